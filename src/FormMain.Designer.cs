namespace cash_server
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelWorkDir = new System.Windows.Forms.Label();
            this.textBoxWorkDir = new System.Windows.Forms.TextBox();
            this.buttonWorkDir = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emptyToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.verToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerLostFiles = new System.Windows.Forms.Timer(this.components);
            this.checkBoxSystray = new System.Windows.Forms.CheckBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonLog = new System.Windows.Forms.Button();
            this.textBoxLogFile = new System.Windows.Forms.TextBox();
            this.labelLogFile = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.retryToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.setupToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.dataGridView1 = new cash_server.NumberedDataGridView();
            this.col_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWorkDir
            // 
            this.labelWorkDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWorkDir.AutoSize = true;
            this.labelWorkDir.Location = new System.Drawing.Point(12, 227);
            this.labelWorkDir.Name = "labelWorkDir";
            this.labelWorkDir.Size = new System.Drawing.Size(78, 13);
            this.labelWorkDir.TabIndex = 1;
            this.labelWorkDir.Text = "&Work Directory";
            // 
            // textBoxWorkDir
            // 
            this.textBoxWorkDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWorkDir.Location = new System.Drawing.Point(15, 243);
            this.textBoxWorkDir.Name = "textBoxWorkDir";
            this.textBoxWorkDir.Size = new System.Drawing.Size(521, 20);
            this.textBoxWorkDir.TabIndex = 2;
            // 
            // buttonWorkDir
            // 
            this.buttonWorkDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWorkDir.Location = new System.Drawing.Point(542, 241);
            this.buttonWorkDir.Name = "buttonWorkDir";
            this.buttonWorkDir.Size = new System.Drawing.Size(38, 23);
            this.buttonWorkDir.TabIndex = 3;
            this.buttonWorkDir.Text = "...";
            this.buttonWorkDir.UseVisualStyleBackColor = true;
            this.buttonWorkDir.Click += new System.EventHandler(this.buttonWorkDir_Click);
            this.buttonWorkDir.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonWorkDir_MouseUp);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripSplitButton,
            this.retryToolStripDropDownButton,
            this.emptyToolStripStatusLabel,
            this.setupToolStripDropDownButton,
            this.verToolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.TabIndex = 8;
            // 
            // statusToolStripSplitButton
            // 
            this.statusToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem});
            this.statusToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusToolStripSplitButton.Name = "statusToolStripSplitButton";
            this.statusToolStripSplitButton.Size = new System.Drawing.Size(53, 20);
            this.statusToolStripSplitButton.Text = "status";
            this.statusToolStripSplitButton.ToolTipText = "F7 / F8";
            this.statusToolStripSplitButton.ButtonClick += new System.EventHandler(this.statusToolStripSplitButton_ButtonClick);
            this.statusToolStripSplitButton.DropDownOpening += new System.EventHandler(this.statusToolStripSplitButton_DropDownOpening);
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.startToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.startToolStripMenuItem.Text = "Start";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // emptyToolStripStatusLabel
            // 
            this.emptyToolStripStatusLabel.Name = "emptyToolStripStatusLabel";
            this.emptyToolStripStatusLabel.Size = new System.Drawing.Size(362, 17);
            this.emptyToolStripStatusLabel.Spring = true;
            this.emptyToolStripStatusLabel.Text = "(blank)";
            // 
            // verToolStripStatusLabel
            // 
            this.verToolStripStatusLabel.Name = "verToolStripStatusLabel";
            this.verToolStripStatusLabel.Size = new System.Drawing.Size(23, 17);
            this.verToolStripStatusLabel.Text = "ver";
            // 
            // timerLostFiles
            // 
            this.timerLostFiles.Interval = 2000;
            this.timerLostFiles.Tick += new System.EventHandler(this.timerLostFiles_Tick);
            // 
            // checkBoxSystray
            // 
            this.checkBoxSystray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSystray.AutoSize = true;
            this.checkBoxSystray.Location = new System.Drawing.Point(15, 316);
            this.checkBoxSystray.Name = "checkBoxSystray";
            this.checkBoxSystray.Size = new System.Drawing.Size(118, 17);
            this.checkBoxSystray.TabIndex = 7;
            this.checkBoxSystray.Text = "Minimize on Systray";
            this.checkBoxSystray.UseVisualStyleBackColor = true;
            this.checkBoxSystray.CheckedChanged += new System.EventHandler(this.checkBoxSystray_CheckedChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "ZFPCash Server";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreWindowToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(167, 54);
            // 
            // restoreWindowToolStripMenuItem
            // 
            this.restoreWindowToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.restoreWindowToolStripMenuItem.Name = "restoreWindowToolStripMenuItem";
            this.restoreWindowToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.restoreWindowToolStripMenuItem.Text = "Restore Window";
            this.restoreWindowToolStripMenuItem.Click += new System.EventHandler(this.restoreWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // buttonLog
            // 
            this.buttonLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLog.Location = new System.Drawing.Point(542, 284);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(38, 23);
            this.buttonLog.TabIndex = 6;
            this.buttonLog.Text = "...";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // textBoxLogFile
            // 
            this.textBoxLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLogFile.Location = new System.Drawing.Point(15, 286);
            this.textBoxLogFile.Name = "textBoxLogFile";
            this.textBoxLogFile.Size = new System.Drawing.Size(521, 20);
            this.textBoxLogFile.TabIndex = 5;
            // 
            // labelLogFile
            // 
            this.labelLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLogFile.AutoSize = true;
            this.labelLogFile.Location = new System.Drawing.Point(12, 270);
            this.labelLogFile.Name = "labelLogFile";
            this.labelLogFile.Size = new System.Drawing.Size(44, 13);
            this.labelLogFile.TabIndex = 4;
            this.labelLogFile.Text = "&Log File";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "Log Files|*.log;*.txt|All Files|*.*";
            this.saveFileDialog1.OverwritePrompt = false;
            // 
            // retryToolStripDropDownButton
            // 
            this.retryToolStripDropDownButton.Image = global::cash_server.Properties.Resources.RepeatHS;
            this.retryToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.retryToolStripDropDownButton.Name = "retryToolStripDropDownButton";
            this.retryToolStripDropDownButton.ShowDropDownArrow = false;
            this.retryToolStripDropDownButton.Size = new System.Drawing.Size(119, 20);
            this.retryToolStripDropDownButton.Text = "Retry Ignored Files";
            this.retryToolStripDropDownButton.Click += new System.EventHandler(this.retryToolStripDropDownButton_Click);
            // 
            // setupToolStripDropDownButton
            // 
            this.setupToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.setupToolStripDropDownButton.Image = global::cash_server.Properties.Resources.gear_1;
            this.setupToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setupToolStripDropDownButton.Name = "setupToolStripDropDownButton";
            this.setupToolStripDropDownButton.ShowDropDownArrow = false;
            this.setupToolStripDropDownButton.Size = new System.Drawing.Size(20, 20);
            this.setupToolStripDropDownButton.Text = "Zfpcash Setup";
            this.setupToolStripDropDownButton.Click += new System.EventHandler(this.setupToolStripDropDownButton_Click);
            this.setupToolStripDropDownButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.setupToolStripDropDownButton_MouseUp);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_time,
            this.col_file,
            this.col_status});
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 50;
            this.dataGridView1.Size = new System.Drawing.Size(592, 210);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // col_time
            // 
            dataGridViewCellStyle2.Format = "T";
            dataGridViewCellStyle2.NullValue = null;
            this.col_time.DefaultCellStyle = dataGridViewCellStyle2;
            this.col_time.HeaderText = "Time";
            this.col_time.Name = "col_time";
            this.col_time.ReadOnly = true;
            // 
            // col_file
            // 
            this.col_file.HeaderText = "File";
            this.col_file.Name = "col_file";
            this.col_file.ReadOnly = true;
            this.col_file.Width = 200;
            // 
            // col_status
            // 
            this.col_status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_status.HeaderText = "Result";
            this.col_status.Name = "col_status";
            this.col_status.ReadOnly = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.Controls.Add(this.buttonLog);
            this.Controls.Add(this.textBoxLogFile);
            this.Controls.Add(this.labelLogFile);
            this.Controls.Add(this.checkBoxSystray);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonWorkDir);
            this.Controls.Add(this.textBoxWorkDir);
            this.Controls.Add(this.labelWorkDir);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZFPCash Server";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NumberedDataGridView dataGridView1;
        private System.Windows.Forms.Label labelWorkDir;
        private System.Windows.Forms.TextBox textBoxWorkDir;
        private System.Windows.Forms.Button buttonWorkDir;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripSplitButton statusToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.Timer timerLostFiles;
        private System.Windows.Forms.ToolStripStatusLabel emptyToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel verToolStripStatusLabel;
        private System.Windows.Forms.ToolStripDropDownButton setupToolStripDropDownButton;
        private System.Windows.Forms.CheckBox checkBoxSystray;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem restoreWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_file;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_status;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.TextBox textBoxLogFile;
        private System.Windows.Forms.Label labelLogFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripDropDownButton retryToolStripDropDownButton;
    }
}
