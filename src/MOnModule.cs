using System;
using System.Linq;
using System.Net;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CyveVia
{
    class MOnModule : SNowModule
    {
        // http://www.m-on.jp/nowonair.xml
        XmlReader reader;
        /// <summary>
        /// Both end times are Unix milliseconds, compared against NowUnix().
        /// </summary>
        long LastProgramEnd;
        long LastSongEnd;
        string tempfile;
        StreamReader tempstream;

        public override string Description()
        {
            return "MUSIC ON! TVでオンエア中の番組名と楽曲情報を取得します。";
        }
        public override string Brace2() { return "番組名"; }

        private long NowUnix()
        {
            // The 1970 epoch is built with an unspecified kind and compared against UTC time, so
            // the result is milliseconds since the Unix epoch.
            return (long)(DateTime.Now.ToUniversalTime() - (new DateTime(1970, 1, 1, 0, 0, 0))).TotalMilliseconds;
        }

        public override void Initialize(string str)
        {
            base.Initialize(str);
            tempfile = Path.GetTempFileName();
            GetXml();
        }

        public override void MFinalize()
        {
            // GetXml closes the reader and the stream on a parse error, so both are closed only
            // while the reader is still open.
            if (reader != null && reader.ReadState != ReadState.Closed)
            {
                reader.Close();
                tempstream.Close();
            }
            File.Delete(tempfile);
        }

        public override void GetResults()
        {
            // err marks that this call has already refetched once. A second failure in the same
            // call throws instead of fetching again.
            bool err = false;
            if (reader == null || reader.ReadState == ReadState.Closed)
            {
                GetXml();
                err = true;
            }
            long now = NowUnix();
            // Skips past finished programmes in the forward-only reader until one ends after now.
            // Each pass reads the next program element.
            while (now.CompareTo(LastProgramEnd) > 0)
            {
                if (!reader.ReadToFollowing("program")) { ReloadXml(err); return; }
                if (!reader.ReadToFollowing("finish")) { ReloadXml(err); return; }
                LastProgramEnd = long.Parse(reader.ReadString());
                if (!reader.ReadToFollowing("title")) { ReloadXml(err); return; }
                Result2 = reader.ReadString().Trim();
                reader.ReadToFollowing("info");
            }
            while (now.CompareTo(LastSongEnd) > 0)
            {
                // No more clips in this programme means no song is playing, so the song time is
                // pinned to the programme end.
                if (!reader.ReadToNextSibling("clip"))
                {
                    LastSongEnd = LastProgramEnd;
                    Result0 = "";
                    Result1 = "";
                    return;
                }
                if (!reader.ReadToFollowing("finish")) { ReloadXml(err); return; }
                LastSongEnd = long.Parse(reader.ReadString());
                if (!reader.ReadToFollowing("artist")) { ReloadXml(err); return; }
                Result1 = reader.ReadString().Trim();
                if (!reader.ReadToFollowing("title")) { ReloadXml(err); return; }
                Result0 = reader.ReadString().Trim();
                reader.ReadToNextSibling("next");
            }
        }

        /// <summary>
        /// Reaching the end of the document means the cached file is out of date, so it fetches a
        /// new copy. If a refetch already happened in this call, or the new copy cannot be fetched
        /// or read, it fails instead.
        /// </summary>
        private void ReloadXml(bool err)
        {
            reader.Close();
            tempstream.Close();
            if (!err) GetXml();
            if (err || reader.ReadState == ReadState.Closed) throw new Exception("XMLの取得に失敗しました");
        }

        private void GetXml()
        {
            // XML変換: 番組名に「&」が含まれているとき、「&amp;」に変換する
            try
            {
                File.Delete(tempfile);
                WebClient wc = new WebClient();
                // Both are closed even when the download breaks off, so the temp file is released.
                using (StreamReader source = new StreamReader(wc.OpenRead(@"http://www.m-on.jp/nowonair.xml")))
                using (StreamWriter tempwriter = new StreamWriter(File.Create(tempfile)))
                {
                    // Each line is written right after it is read, and line breaks are dropped.
                    while (!source.EndOfStream)
                    {
                        string str = source.ReadLine();
                        // Every '&' that does not begin an entity or character reference is escaped.
                        if (str.Contains('&'))
                        {
                            str = Regex.Replace(str, "&(?!(amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;");
                        }
                        tempwriter.Write(str);
                    }
                }
            }
            catch (Exception ex)
            {
                // Zero end times make the next GetResults try to read again right away.
                LastProgramEnd = 0;
                LastSongEnd = 0;
                MessageBox.Show(ex.ToString());
                return;
            }

            // MUSIC ON! TVからXMLを取得し解析
            try
            {
                // The stream is kept in tempstream so it can be closed together with the reader.
                reader = XmlReader.Create(tempstream = new StreamReader(tempfile));
                reader.ReadToFollowing("program");
                reader.ReadToFollowing("finish");
                LastProgramEnd = long.Parse(reader.ReadString());
                reader.ReadToFollowing("title");
                Result2 = reader.ReadString().Trim();
                reader.ReadToFollowing("info");
                if (!reader.ReadToNextSibling("clip"))
                {
                    LastSongEnd = LastProgramEnd;
                    Result0 = "";
                    Result1 = "";
                    return;
                }
                reader.ReadToFollowing("finish");
                LastSongEnd = long.Parse(reader.ReadString());
                reader.ReadToFollowing("artist");
                Result1 = reader.ReadString().Trim();
                reader.ReadToFollowing("title");
                Result0 = reader.ReadString().Trim();
                reader.ReadToNextSibling("next");
            }
            catch (Exception ex)
            {
                LastProgramEnd = 0;
                LastSongEnd = 0;
                reader.Close();
                tempstream.Close();
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
