namespace CyveVia
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.resultGroupBox = new System.Windows.Forms.GroupBox();
            this.label0 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.resultTextBox0 = new System.Windows.Forms.TextBox();
            this.resultTextBox1 = new System.Windows.Forms.TextBox();
            this.resultTextBox2 = new System.Windows.Forms.TextBox();
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.formatTextBox = new System.Windows.Forms.TextBox();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.intervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.channelLabel = new System.Windows.Forms.Label();
            this.channelComboBox = new System.Windows.Forms.ComboBox();
            this.zeroSendCheckBox = new System.Windows.Forms.CheckBox();
            this.testButton = new System.Windows.Forms.Button();
            this.renewButton = new System.Windows.Forms.Button();
            this.defaultButton = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.resultGroupBox.SuspendLayout();
            this.settingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultGroupBox
            // 
            this.resultGroupBox.Controls.Add(this.label0);
            this.resultGroupBox.Controls.Add(this.resultTextBox0);
            this.resultGroupBox.Controls.Add(this.label1);
            this.resultGroupBox.Controls.Add(this.resultTextBox1);
            this.resultGroupBox.Controls.Add(this.label2);
            this.resultGroupBox.Controls.Add(this.resultTextBox2);
            this.resultGroupBox.Location = new System.Drawing.Point(12, 12);
            this.resultGroupBox.Name = "resultGroupBox";
            this.resultGroupBox.Size = new System.Drawing.Size(360, 102);
            this.resultGroupBox.TabStop = false;
            this.resultGroupBox.Text = "取得結果";
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(6, 22);
            this.label0.Name = "label0";
            this.label0.Text = "{0}";
            // 
            // resultTextBox0
            // 
            this.resultTextBox0.Location = new System.Drawing.Point(36, 19);
            this.resultTextBox0.Name = "resultTextBox0";
            this.resultTextBox0.ReadOnly = true;
            this.resultTextBox0.Size = new System.Drawing.Size(318, 19);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 47);
            this.label1.Name = "label1";
            this.label1.Text = "{1}";
            // 
            // resultTextBox1
            // 
            this.resultTextBox1.Location = new System.Drawing.Point(36, 44);
            this.resultTextBox1.Name = "resultTextBox1";
            this.resultTextBox1.ReadOnly = true;
            this.resultTextBox1.Size = new System.Drawing.Size(318, 19);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 72);
            this.label2.Name = "label2";
            this.label2.Text = "{2}";
            // 
            // resultTextBox2
            // 
            this.resultTextBox2.Location = new System.Drawing.Point(36, 69);
            this.resultTextBox2.Name = "resultTextBox2";
            this.resultTextBox2.ReadOnly = true;
            this.resultTextBox2.Size = new System.Drawing.Size(318, 19);
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Controls.Add(this.formatLabel);
            this.settingsGroupBox.Controls.Add(this.formatTextBox);
            this.settingsGroupBox.Controls.Add(this.intervalLabel);
            this.settingsGroupBox.Controls.Add(this.intervalUpDown);
            this.settingsGroupBox.Controls.Add(this.channelLabel);
            this.settingsGroupBox.Controls.Add(this.channelComboBox);
            this.settingsGroupBox.Controls.Add(this.zeroSendCheckBox);
            this.settingsGroupBox.Controls.Add(this.testButton);
            this.settingsGroupBox.Controls.Add(this.renewButton);
            this.settingsGroupBox.Controls.Add(this.defaultButton);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 120);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(360, 148);
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "設定";
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(6, 22);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Text = "書式";
            // 
            // formatTextBox
            // 
            this.formatTextBox.Location = new System.Drawing.Point(96, 19);
            this.formatTextBox.Name = "formatTextBox";
            this.formatTextBox.Size = new System.Drawing.Size(258, 19);
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(6, 47);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Text = "取得間隔(秒)";
            // 
            // intervalUpDown
            // 
            this.intervalUpDown.Location = new System.Drawing.Point(96, 44);
            this.intervalUpDown.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.intervalUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.intervalUpDown.Name = "intervalUpDown";
            this.intervalUpDown.Size = new System.Drawing.Size(80, 19);
            // 
            // channelLabel
            // 
            this.channelLabel.AutoSize = true;
            this.channelLabel.Location = new System.Drawing.Point(6, 72);
            this.channelLabel.Name = "channelLabel";
            this.channelLabel.Text = "チャンネル";
            // 
            // channelComboBox
            // 
            this.channelComboBox.Items.AddRange(new object[] {
            "SSTVModule",
            "MOnModule",
            "VMCModule",
            "UsenModule [CH]",
            "TwitterModule [ID]"});
            this.channelComboBox.Location = new System.Drawing.Point(96, 69);
            this.channelComboBox.Name = "channelComboBox";
            this.channelComboBox.Size = new System.Drawing.Size(258, 20);
            // 
            // zeroSendCheckBox
            // 
            this.zeroSendCheckBox.AutoSize = true;
            this.zeroSendCheckBox.Location = new System.Drawing.Point(8, 95);
            this.zeroSendCheckBox.Name = "zeroSendCheckBox";
            this.zeroSendCheckBox.Text = "曲名とアーティスト名が空のときは0を送る";
            // 
            // testButton
            // 
            this.testButton.Location = new System.Drawing.Point(117, 117);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.Text = "テスト";
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // renewButton
            // 
            this.renewButton.Location = new System.Drawing.Point(198, 117);
            this.renewButton.Name = "renewButton";
            this.renewButton.Size = new System.Drawing.Size(75, 23);
            this.renewButton.Text = "更新";
            this.renewButton.Click += new System.EventHandler(this.renewButton_Click);
            // 
            // defaultButton
            // 
            this.defaultButton.Location = new System.Drawing.Point(279, 117);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(75, 23);
            this.defaultButton.Text = "初期値";
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(384, 298);
            this.Controls.Add(this.resultGroupBox);
            this.Controls.Add(this.settingsGroupBox);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.resultGroupBox.ResumeLayout(false);
            this.resultGroupBox.PerformLayout();
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox resultGroupBox;
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox resultTextBox0;
        private System.Windows.Forms.TextBox resultTextBox1;
        private System.Windows.Forms.TextBox resultTextBox2;
        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.TextBox formatTextBox;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.NumericUpDown intervalUpDown;
        private System.Windows.Forms.Label channelLabel;
        private System.Windows.Forms.ComboBox channelComboBox;
        private System.Windows.Forms.CheckBox zeroSendCheckBox;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.Button renewButton;
        private System.Windows.Forms.Button defaultButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    }
}
