using System;

namespace CyveVia
{
    /// <summary>
    /// Reads one USEN channel's feed, in Space Shower TV's format. The channel comes from the
    /// second word of the channel string.
    /// </summary>
    public class UsenModule : SSTVModule
    {
        /// <summary>
        /// {0} is replaced by the channel.
        /// </summary>
        public static new string URI = @"http://music.usen.com/nowonair/{0}.xml";

        public override string Description()
        {
            return "USENの指定したチャンネルで放送中の楽曲情報を取得します。\n引数: USENのチャンネル";
        }

        public override void GetResults()
        {
            // With only the module name there is no channel to request.
            if (args.Length < 2) throw new NotImplementedException("Usage: UsenModule [CH]");
            // The literal placeholder "[CH]" means the user never filled in the parameter.
            if (args[1].Equals("[CH]")) throw new Exception("[CH]をUSENのチャンネルに置き換えて下さい");
            GetResults(String.Format(URI, args[1]));
        }
    }
}
