/*
 * Fetches the newest status of the user given as the channel's second word and shows its text, the
 * screen name and the profile description. The argument is checked before any request. When it is
 * missing or still the literal placeholder, the call throws, and the caller shows that message.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace CyveVia
{
    class TwitterModule : SNowModule
    {
        public override string Description()
        {
            return "Twitterの指定したユーザの最新のステータスを取得します。\n引数: ユーザのステータスID";
        }
        public override string Brace0() { return "ステータス"; }
        public override string Brace1() { return "スクリーン名"; }
        public override string Brace2() { return "説明"; }

        public override void GetResults()
        {
            // args[0] is the module name itself, so a user ID needs at least two words, for
            // example "TwitterModule 12345".
            if (args.Length < 2) throw new NotImplementedException("Usage: TwitterModule [ID]");
            // Catches the usage text from Description copied into the channel unchanged.
            if (args[1].Equals("[ID]")) throw new Exception("[ID]をTwitterのステータスIDに置き換えて下さい");
            try
            {
                //   http://twitter.com/statuses/user_timeline/アカウントID.xml?count=1
                using (WebClient wc = new WebClient())
                using (Stream stream = wc.OpenRead(@"http://twitter.com/statuses/user_timeline/" + args[1] + ".xml?count=1"))
                using (XmlReader source = XmlReader.Create(stream))
                {
                    // Each ReadToFollowing only moves forward, so the three fields are found only
                    // in this order: text, then screen_name, then description.
                    source.ReadToFollowing("text"); Result0 = source.ReadString().Trim();
                    source.ReadToFollowing("screen_name"); Result1 = source.ReadString().Trim();
                    source.ReadToFollowing("description"); Result2 = source.ReadString().Trim();
                }
            }
            catch (Exception ex)
            {
                // Errors go to the caller, which shows the failure.
                throw ex;
            }
        }
    }
}
