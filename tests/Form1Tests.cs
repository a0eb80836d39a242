/*
 * Drives Form1 through its named controls as a user would, then checks the stored settings and the
 * Settings object the form holds. Each test owns a Feeds, so module requests go to the loopback
 * stub. Properties.Settings.Default.Reload rereads storage, so the assertions see what was saved
 * rather than what sits in memory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CyveVia.Tests
{
    public class Form1Tests : IDisposable
    {
        readonly Feeds feeds = new Feeds();

        public void Dispose()
        {
            feeds.Dispose();
        }

        /// <summary>
        /// Passing true searches inside the group boxes that hold every field. An absent name makes
        /// [0] throw, which fails the test.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void RenewSavesTheFieldsAndSwitchesTheModule()
        {
            Form1 form = new Form1(Feeds.Settings("SSTVModule"));
            Find<TextBox>(form, "formatTextBox").Text = "{1} / {0}";
            // 60 lies inside intervalUpDown's range of 1 to 86400; a value outside that range
            // would throw.
            Find<NumericUpDown>(form, "intervalUpDown").Value = 60;
            Find<ComboBox>(form, "channelComboBox").Text = "UsenModule A01";
            Find<CheckBox>(form, "zeroSendCheckBox").Checked = false;
            Find<Button>(form, "renewButton").PerformClick();

            Properties.Settings.Default.Reload();
            Assert.Equal(new object[] { "{1} / {0}", 60, "UsenModule A01", false },
                new object[] { Properties.Settings.Default.Format, Properties.Settings.Default.RenewInterval,
                    Properties.Settings.Default.Channel, Properties.Settings.Default.ZeroSend });
            Assert.IsType<UsenModule>(form.CSettings.Module);
            form.Dispose();
        }

        [Fact]
        public void ClosingTerminatesTheSettings()
        {
            // The feed is written before the form is built, since building the Settings creates
            // the module at once.
            feeds.Write("http://www.m-on.jp/nowonair.xml", "<nowonair><program><finish>0</finish><title>P</title></program></nowonair>");
            Form1 form = new Form1(Feeds.Settings("MOnModule"));
            // The private tempfile field is read by reflection. It must exist after construction
            // and be gone once Close raises FormClosed, which calls Terminate.
            string tempfile = (string)typeof(MOnModule).GetField("tempfile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.CSettings.Module);
            Assert.True(File.Exists(tempfile));
            form.Close();

            Properties.Settings.Default.Reload();
            Assert.True(Properties.Settings.Default.Terminated);
            Assert.False(File.Exists(tempfile));
        }
    }
}
