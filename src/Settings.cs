/*
 * Keeps the user's settings in fields, copies them to and from the stored application settings,
 * and creates the module named by Channel. The constructor loads the stored values and offers a
 * reset when Terminated shows the last run did not end through Terminate. It then clears and saves
 * that flag at once, so a crash before Terminate is noticed at the next start. Save writes the
 * values back, SaveAndRenewModule also swaps the module, and Terminate saves, sets the flag and
 * finalizes the module. The Properties class is the generated store with a default for each
 * setting.
 */
using System;
using System.Windows.Forms;
using System.Reflection;


namespace CyveVia
{
    public class Settings
    {
        /// <summary>
        /// GetModule searches only these types, matching them by plain class name.
        /// </summary>
        private static Type[] Modules =
            new Type[] { 
            typeof(SSTVModule),
            typeof(MOnModule),
            typeof(VMCModule),
            typeof(UsenModule),
            typeof(TwitterModule)
            };
        // Setting
        public string Format;
        public int RenewInterval;
        public string Channel;
        public bool ZeroSend;
        public SNowModule Module;

        public Settings()
        {
            Format = Properties.Settings.Default.Format;
            RenewInterval = Properties.Settings.Default.RenewInterval;
            Channel = Properties.Settings.Default.Channel;
            ZeroSend = Properties.Settings.Default.ZeroSend;

            // The stored default is True, so the first run never asks about a reset.
            if (!Properties.Settings.Default.Terminated)
            {
                DialogResult result = MessageBox.Show("前回正常に終了しませんでした。設定を初期化しますか？",
                    "確認", MessageBoxButtons.YesNo, MessageBoxIcon.None);
                if (result == DialogResult.Yes)
                {
                    SetDefault();
                }
            }
            Properties.Settings.Default.Terminated = false;
            Properties.Settings.Default.Save();
            // The whole Channel string is passed to Initialize, so words after the module name
            // become the module's arguments.
            Module = GetModule(Channel);
            Module.Initialize(Channel);
        }

        // リフレクションがよくわからなかった時に考えた方法
        // => モジュールを追加した場合は更に手を加える必要がある
        private SNowModule GetModule(string chs)
        {
            foreach (Type T in Modules)
            {
                // Listed types that do not derive from SNowModule are skipped.
                if (!T.IsSubclassOf(typeof(SNowModule))) continue;
                // Takes the type name without its namespace, for example "CyveVia.MOnModule"
                // becomes "MOnModule".
                string name = T.ToString().Substring(T.ToString().LastIndexOf('.') + 1);
                // Matches the exact name or the name followed by a space. "TwitterModule 123"
                // selects TwitterModule, but "TwitterModuleX" matches nothing.
                if (chs.Equals(name) || chs.StartsWith(name + " "))
                {
                    // Each module is created through its parameterless constructor.
                    return (SNowModule)T.GetConstructor(new Type[] { }).Invoke(new object[] { });
                }
            }
            // No match gives NullModule, whose polls throw, so a wrong Channel shows up as a poll
            // error and not as a startup failure.
            return new NullModule();
        }

        /// <summary>
        /// Uses a separate instance and leaves Module alone. MFinalize runs on both the failure and
        /// the success path, so nothing is left behind.
        /// </summary>
        public void TestModule(string chs)
        {
            // 取得結果をチェック
            SNowModule M = GetModule(chs);
            M.Initialize(chs);
            string str = chs;
            str += "\n\n説明: " + M.Description();
            try
            {
                M.GetResults();
            }
            catch (Exception ex)
            {
                str += "\n\n情報の取得に失敗しました: " + ex.Message;
                MessageBox.Show(str, "取得失敗");
                M.MFinalize();
                return;
            }
            // Lists each result under its number and its module's label.
            str += "\n\n{0}: " + M.Brace0() + ": " + M.Result0;
            str += "\n{1}: " + M.Brace1() + ": " + M.Result1;
            str += "\n{2}: " + M.Brace2() + ": " + M.Result2;
            str += "\n\nこのモジュールでよろしければ更新ボタンを押してください。";
            MessageBox.Show(str, "取得結果");
            M.MFinalize();
        }

        /// <summary>
        /// Changes only the fields, with the same values as the generated defaults. Nothing is
        /// stored until Save or Terminate.
        /// </summary>
        public void SetDefault()
        {
            Format = "{0} - {1}";
            RenewInterval = 120;
            Channel = "SSTVModule";
            ZeroSend = true;
        }
        public void Save()
        {
            Properties.Settings.Default.Format = Format;
            Properties.Settings.Default.RenewInterval = RenewInterval;
            Properties.Settings.Default.Channel = Channel;
            Properties.Settings.Default.ZeroSend = ZeroSend;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// The old module is finalized before the new one is created, so what it set up in
        /// Initialize is released first.
        /// </summary>
        public void SaveAndRenewModule()
        {
            Save();
            Module.MFinalize();
            Module = GetModule(Channel);
            Module.Initialize(Channel);
        }
        /// <summary>
        /// Writes the same values as Save and also sets Terminated, the flag the next start checks.
        /// </summary>
        public void Terminate()
        {
            Properties.Settings.Default.Format = Format;
            Properties.Settings.Default.RenewInterval = RenewInterval;
            Properties.Settings.Default.Channel = Channel;
            Properties.Settings.Default.ZeroSend = ZeroSend;
            Properties.Settings.Default.Terminated = true;
            Properties.Settings.Default.Save();
            Module.MFinalize();
        }
    }
}



namespace CyveVia.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// One synchronized instance shared by every caller through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));


        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{0} - {1}")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string Format {
            get {
                return ((string)(this["Format"]));
            }
            set {
                this["Format"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int RenewInterval {
            get {
                return ((int)(this["RenewInterval"]));
            }
            set {
                this["RenewInterval"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SSTVModule")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string Channel {
            get {
                return ((string)(this["Channel"]));
            }
            set {
                this["Channel"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool ZeroSend {
            get {
                return ((bool)(this["ZeroSend"]));
            }
            set {
                this["ZeroSend"] = value;
            }
        }

        /// <summary>
        /// Defaults to True, so a missing stored value counts as a clean exit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Terminated {
            get {
                return ((bool)(this["Terminated"]));
            }
            set {
                this["Terminated"] = value;
            }
        }
    }
}
