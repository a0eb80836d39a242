using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyveVia
{
    /// <summary>
    /// Shows the results of the last poll and edits the settings.
    /// </summary>
    public partial class Form1 : Form
    {
        public Settings CSettings;
        private TextBox[] resultTextBoxes;

        public Form1(Settings settings)
        {
            InitializeComponent();
            resultTextBoxes = new TextBox[] { resultTextBox0, resultTextBox1, resultTextBox2 };
            CSettings = settings;
            ShowSettings();
            // Main starts Application.Run() without a form, so the window shows itself.
            Show();
        }

        private void ShowSettings()
        {
            formatTextBox.Text = CSettings.Format;
            intervalUpDown.Value = CSettings.RenewInterval;
            channelComboBox.Text = CSettings.Channel;
            zeroSendCheckBox.Checked = CSettings.ZeroSend;
        }

        public void setTitle(string title)
        {
            Text = title;
        }

        public void setStatusBar(string text)
        {
            statusLabel.Text = text;
        }

        /// <summary>
        /// n is the placeholder number: 0 song, 1 artist, 2 programme.
        /// </summary>
        public void setTextBox(int n, string text)
        {
            resultTextBoxes[n].Text = text;
        }

        /// <summary>
        /// Lit after a good poll, dimmed after a failed one.
        /// </summary>
        public void lightTextBox(bool ok)
        {
            foreach (TextBox t in resultTextBoxes)
            {
                t.ForeColor = ok ? SystemColors.WindowText : SystemColors.GrayText;
            }
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            CSettings.TestModule(channelComboBox.Text);
        }

        private void renewButton_Click(object sender, EventArgs e)
        {
            CSettings.Format = formatTextBox.Text;
            CSettings.RenewInterval = (int)intervalUpDown.Value;
            CSettings.Channel = channelComboBox.Text;
            CSettings.ZeroSend = zeroSendCheckBox.Checked;
            CSettings.SaveAndRenewModule();
        }

        private void defaultButton_Click(object sender, EventArgs e)
        {
            CSettings.SetDefault();
            ShowSettings();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            CSettings.Terminate();
            Application.Exit();
        }
    }
}
