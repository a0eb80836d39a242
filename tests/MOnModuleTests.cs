/*
 * Tests MOnModule's clock-driven reading of a programme feed, where each programme and clip
 * carries a finish time in Unix milliseconds. The helpers build feeds with times relative to now,
 * so which clip is current depends on when GetResults runs. The stub serves whatever the test last
 * wrote to Url, which lets a test swap the feed between polls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace CyveVia.Tests
{
    public class MOnModuleTests : IDisposable
    {
        const string Url = "http://www.m-on.jp/nowonair.xml";
        readonly Feeds feeds = new Feeds();

        public void Dispose()
        {
            feeds.Dispose();
        }

        /// <summary>
        /// Unix milliseconds, ms from now.
        /// </summary>
        static long At(int ms)
        {
            // A negative ms gives a past time: At(-1000) is one second ago.
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ms;
        }

        static string Program(string title, long finish, params string[] clips)
        {
            return "<program>\n<finish>" + finish + "</finish>\n<title>" + title + "</title>\n<info />\n"
                + String.Concat(clips) + "</program>\n";
        }

        static string Clip(string title, string artist, long finish)
        {
            return "<clip>\n<finish>" + finish + "</finish>\n<artist>" + artist + "</artist>\n<title>" + title + "</title>\n</clip>\n";
        }

        static string Feed(params string[] programs)
        {
            return "<?xml version=\"1.0\"?>\n<nowonair>\n" + String.Concat(programs) + "</nowonair>\n";
        }

        /// <summary>
        /// MOnModule as Settings creates it. A fetch or parse error would stop in a modal box, so
        /// the test fails instead of waiting for it.
        /// </summary>
        static SNowModule Start()
        {
            // Wait returns false after 20 s if construction is still blocked, so the assert fails
            // instead of hanging the run.
            Task<SNowModule> start = Task.Run(() => Feeds.Settings("MOnModule").Module);
            Assert.True(start.Wait(20000), "MOnModule showed an error box");
            return start.Result;
        }

        [Fact]
        public void ClipsMoveOnWithTimeThenTheNextProgramme()
        {
            // The first results name Song One, even though its finish is a second past. The next
            // poll moves on to Song Two. After the 2.6 s sleep, Prog One's 2.5 s finish is behind,
            // so the following poll lands on Prog Two's only clip.
            feeds.Write(Url, Feed(
                Program("Prog One", At(2500), Clip("Song One", "Artist One", At(-1000)), Clip("Song Two", "Artist Two", At(2500))),
                Program("Prog Two", At(60000), Clip("Song Three", "Artist Three", At(60000)))));
            SNowModule m = Start();
            ModuleTests.AssertResults(m, "Song One", "Artist One", "Prog One");
            m.GetResults();
            ModuleTests.AssertResults(m, "Song Two", "Artist Two", "Prog One");
            Thread.Sleep(2600);
            m.GetResults();
            ModuleTests.AssertResults(m, "Song Three", "Artist Three", "Prog Two");
            m.MFinalize();
        }

        [Fact]
        public void ReadsAFeedOnOneLine()
        {
            // With every line break removed the whole feed sits on one line, and the title's bare
            // ampersand comes back as written.
            feeds.Write(Url, Feed(Program("Rock & Roll", At(60000), Clip("Song One", "Artist One", At(60000)))).Replace("\n", ""));
            ModuleTests.AssertResults(Start(), "Song One", "Artist One", "Rock & Roll");
        }

        [Fact]
        public void RefetchesWhenTheDocumentRunsOut()
        {
            // Everything here has already finished, so the next poll must fetch again, and it sees
            // the replacement written below.
            feeds.Write(Url, Feed(Program("Old", At(-1000), Clip("Old Song", "Old Artist", At(-1000)))));
            SNowModule m = Start();
            ModuleTests.AssertResults(m, "Old Song", "Old Artist", "Old");
            feeds.Write(Url, Feed(Program("New", At(60000), Clip("New Song", "New Artist", At(60000)))));
            m.GetResults();
            ModuleTests.AssertResults(m, "New Song", "New Artist", "New");
            m.MFinalize();
        }
    }
}
