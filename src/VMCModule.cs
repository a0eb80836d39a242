using System;

namespace CyveVia
{
    /// <summary>
    /// VMC's feed is in Space Shower TV's format, so it is read through SSTVModule.GetResults(uri).
    /// </summary>
    public class VMCModule : SSTVModule
    {
        public static new string URI = @"http://www.spaceshowertv.com/00common/xml/vmc_nowonair.xml";

        public override string Description()
        {
            return "VMCで放送中の番組名と楽曲情報を取得します。";
        }

        public override void GetResults()
        {
            GetResults(URI);
        }
    }
}
