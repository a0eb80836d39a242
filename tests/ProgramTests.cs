/*
 * Runs the program end to end in its own process and reads what it sent from the log the messenger
 * stub writes, one line per message. Each test gets a fresh HOME, so stored user settings start
 * absent unless a test edits them. http_proxy sends the program's feed requests to the Feeds stub.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace CyveVia.Tests
{
    /// <summary>
    /// Runs the built CyveVia.exe as stubs/start does, with its own HOME and two messenger windows.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        readonly Feeds feeds = new Feeds();
        readonly string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ProgramTests()
        {
            Directory.CreateDirectory(home);
        }

        public void Dispose()
        {
            feeds.Dispose();
            Directory.Delete(home, true);
        }

        /// <summary>
        /// Starts the program, waits for the first poll's two messages and kills it.
        /// </summary>
        string[] Start()
        {
            string log = Path.Combine(home, "messenger.log");
            // The old log is deleted so that the wait counts only this run's lines.
            File.Delete(log);
            ProcessStartInfo start = new ProcessStartInfo("mono", "CyveVia.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["http_proxy"] = feeds.Proxy;
            start.EnvironmentVariables["MESSENGER_WINDOWS"] = "2";
            start.EnvironmentVariables["MESSENGER_LOG"] = log;
            using (Process program = Process.Start(start))
            {
                // The loop polls every 100 ms, up to 600 times (60 s), until the log holds two
                // complete lines: one per window of the first poll. Then the program is killed. If
                // the time runs out, fewer lines are returned.
                for (int i = 0; i < 600 && !(File.Exists(log) && File.ReadAllText(log).Count(c => c == '\n') >= 2); i++)
                {
                    Thread.Sleep(100);
                }
                program.Kill();
            }
            return File.ReadAllLines(log);
        }

        [Fact]
        public void StartBroadcastsTheFirstPollToEveryWindow()
        {
            feeds.Write(SSTVModule.URI, ModuleTests.Item);
            Assert.Equal(new[] {
                @"1 1351 CyveVia\0Music\01\0{0} - {1}\0Song\0Artist\0Prog",
                @"2 1351 CyveVia\0Music\01\0{0} - {1}\0Song\0Artist\0Prog" }, Start());
        }

        [Fact]
        public void ZeroSendFlagsAnEmptySong()
        {
            feeds.Write(SSTVModule.URI, "<nowonair><item programname=\"Prog\" songname=\"\" artistname=\"\" /></nowonair>");
            // On first start, an empty song and artist put 0 in the third field, so ZeroSend
            // begins on.
            Assert.Equal(@"1 1351 CyveVia\0Music\00\0{0} - {1}\0\0\0Prog", Start()[0]);

            // The next start reads ZeroSend off, after a clean exit.
            string config = Directory.GetFiles(home, "user.config", SearchOption.AllDirectories)[0];
            string text = File.ReadAllText(config);
            foreach (string setting in new[] { "Terminated=True", "ZeroSend=False", "Format={0} - {1}", "Channel=SSTVModule" })
            {
                string[] pair = setting.Split('=');
                // For each pair, everything after that setting's <value> up to the next < is
                // replaced. ${1} keeps the matched prefix, so ZeroSend's True becomes False.
                text = Regex.Replace(text, "(\"" + pair[0] + "\"[^>]*>\\s*<value>)[^<]*", "${1}" + pair[1]);
            }
            File.WriteAllText(config, text);
            // With ZeroSend off, the third field is 1 even though the song and artist are empty.
            Assert.Equal(@"1 1351 CyveVia\0Music\01\0{0} - {1}\0\0\0Prog", Start()[0]);
        }

        [Fact]
        public void FailedPollSendsTheError()
        {
            // No feed is written here, so the fetch fails. The fields are split on a literal
            // backslash-zero, and the error text lands in the programme field.
            string[] fields = Regex.Split(Start()[0], @"\\0");
            Assert.Equal(new[] { "1 1351 CyveVia", "Music", "0", "{0} - {1}", "", "" }, fields.Take(6));
            Assert.Contains("404", fields[6]);
        }
    }
}
