using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

// The tests share Properties.Settings.Default and the default web proxy.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyveVia.Tests
{
    /// <summary>
    /// Serves the feeds that a test writes through stubs/feeds.py on loopback, and points this
    /// process's WebClient at it.
    /// </summary>
    sealed class Feeds : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Proxy;
        readonly Process server;

        public Feeds()
        {
            Directory.CreateDirectory(dir);
            server = Process.Start(new ProcessStartInfo("python3", "feeds.py \"" + dir + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            });
            Proxy = "http://127.0.0.1:" + server.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new WebProxy(Proxy);
        }

        /// <summary>
        /// Serves text at the address url, as a module requests it.
        /// </summary>
        public void Write(string url, string text)
        {
            string path = Path.Combine(dir, url.Substring("http://".Length).Split('?')[0]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Builds Settings as Main does, after a clean exit, with the channel given.
        /// </summary>
        public static Settings Settings(string channel)
        {
            Properties.Settings.Default.Terminated = true;
            Properties.Settings.Default.Channel = channel;
            return new Settings();
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(dir, true);
        }
    }
}
