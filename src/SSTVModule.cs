/*
 * Reads one XML feed per call and takes the program, song and artist names from the attributes of
 * its first item element. Nothing is kept between calls, so the base Initialize and MFinalize are
 * enough.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace CyveVia
{
    public class SSTVModule : SNowModule
    {
        /// <summary>
        /// Static and public, so every instance reads the same address unless the overload with a
        /// uri argument is used.
        /// </summary>
        public static string URI = @"http://www.spaceshowertv.com/00common/xml/sstv_nowonair.xml"; // 放送局個別に設定可

        public override string Description()
        {
            return "スペースシャワーTVで放送中の番組名と楽曲情報を取得します。";
        }
        public override string Brace2() { return "番組名"; }

        public override void GetResults()
        {
            GetResults(URI);
        }

        public void GetResults(string uri)
        {
            try
            {
                // Each poll releases its connection, or later polls wait for a free one.
                using (WebClient wc = new WebClient())
                using (Stream stream = wc.OpenRead(uri))
                using (XmlReader source = XmlReader.Create(stream))
                {
                    // If no item element exists, the reader ends up past the document and each
                    // GetAttribute returns null instead of a name.
                    source.ReadToFollowing("item");
                    Result2 = source.GetAttribute("programname");
                    Result0 = source.GetAttribute("songname");
                    Result1 = source.GetAttribute("artistname");
                }
            }
            catch (Exception ex)
            {
                // Errors are passed up so that the caller's catch reports the failure.
                throw ex;
            }
        }
    }
}
