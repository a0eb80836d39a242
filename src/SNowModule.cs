/*
 * Defines what every source module provides. GetResults fills the three result strings, and the
 * Brace methods give their labels. Initialize must run first, since it clears the results and sets
 * args. NullModule is the fallback when no module name matches, and every poll on it fails.
 */
using System;

namespace CyveVia
{
    public abstract class SNowModule
    {
        public string Result0;
        public string Result1;
        public string Result2;
        protected string[] args;

        public abstract void GetResults();
        public virtual string Description()
        {
            return "このモジュールには説明がありません。";
        }
        public virtual string Brace0() { return "曲名"; }
        public virtual string Brace1() { return "アーティスト名"; }
        public virtual string Brace2() { return "アルバム名"; }

        public virtual void Initialize(string str)
        {
            Result0 = "";
            Result1 = "";
            Result2 = "";
            // Split with no arguments breaks on whitespace, so "TwitterModule 123" gives args[0]
            // "TwitterModule" and args[1] "123".
            args = str.Split();
        }

        public virtual void MFinalize() { /*何もしない*/ }
    }

    class NullModule : SNowModule
    {
        public override void GetResults()
        {
            throw new NotImplementedException("モジュールが選択されていません");
        }
    }
}
