/*
 * Checks each feed-reading module through the Settings that builds it from a channel string. The
 * stub serves a fixed feed at the module's address, Poll runs GetResults three times, and
 * AssertResults compares Result0 to Result2 in the order song, artist, programme. A channel string
 * with a missing or placeholder argument, or an unknown module name, must raise an exception with
 * a fixed message.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace CyveVia.Tests
{
    public class ModuleTests : IDisposable
    {
        /// <summary>
        /// This is one item with programme, song and artist attributes; ProgramTests serves it too.
        /// </summary>
        internal const string Item = "<nowonair><item programname=\"Prog\" songname=\"Song\" artistname=\"Artist\" /></nowonair>";
        readonly Feeds feeds = new Feeds();

        public void Dispose()
        {
            feeds.Dispose();
        }

        internal static void AssertResults(SNowModule m, string song, string artist, string programme)
        {
            Assert.Equal(new[] { song, artist, programme }, new[] { m.Result0, m.Result1, m.Result2 });
        }

        static SNowModule Poll(string channel)
        {
            SNowModule m = Feeds.Settings(channel).Module;
            // The first poll runs on the test thread, so its exception reaches Assert.ThrowsAny
            // directly with its own message.
            m.GetResults();
            // The timer polls again: a poll that keeps its connection makes the third wait for one.
            Assert.True(Task.Run(() => { m.GetResults(); m.GetResults(); }).Wait(20000), "a poll waited for a connection");
            return m;
        }

        [Fact]
        public void SSTVModuleReadsTheFirstItem()
        {
            // A second item, Next, follows, but the results must still come from the first item.
            feeds.Write(SSTVModule.URI, Item.Replace("</nowonair>", "<item programname=\"Next\" /></nowonair>"));
            AssertResults(Poll("SSTVModule"), "Song", "Artist", "Prog");
        }

        [Fact]
        public void VMCModuleReadsItsOwnFeed()
        {
            feeds.Write(VMCModule.URI, Item);
            AssertResults(Poll("VMCModule"), "Song", "Artist", "Prog");
        }

        [Fact]
        public void UsenModuleReadsTheChannelGiven()
        {
            // String.Format fills {0} with A01, giving the same address the module builds from the
            // channel's second word.
            feeds.Write(String.Format(UsenModule.URI, "A01"), Item);
            AssertResults(Poll("UsenModule A01"), "Song", "Artist", "Prog");
        }

        [Fact]
        public void UsenModuleWantsAChannel()
        {
            Assert.Equal("Usage: UsenModule [CH]", Assert.ThrowsAny<Exception>(() => Poll("UsenModule")).Message);
            Assert.Equal("[CH]をUSENのチャンネルに置き換えて下さい", Assert.ThrowsAny<Exception>(() => Poll("UsenModule [CH]")).Message);
        }

        [Fact]
        public void TwitterModuleReadsTheLatestStatus()
        {
            Assert.Equal("Usage: TwitterModule [ID]", Assert.ThrowsAny<Exception>(() => Poll("TwitterModule")).Message);
            Assert.Equal("[ID]をTwitterのステータスIDに置き換えて下さい", Assert.ThrowsAny<Exception>(() => Poll("TwitterModule [ID]")).Message);
            // The status text is padded with spaces, and Result0 must come back trimmed. The three
            // results are the text, screen_name and description.
            feeds.Write("http://twitter.com/statuses/user_timeline/cyve.xml", "<statuses><status><text> Now playing </text>"
                + "<user><screen_name>cyve</screen_name><description>Music fan</description></user></status></statuses>");
            AssertResults(Poll("TwitterModule cyve"), "Now playing", "cyve", "Music fan");
        }

        [Fact]
        public void UnknownChannelGivesNullModule()
        {
            // A name that only begins with a module's name selects no module.
            Assert.Equal("モジュールが選択されていません", Assert.ThrowsAny<Exception>(() => Poll("SSTVModuleX")).Message);
        }
    }
}
