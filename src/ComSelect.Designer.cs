namespace CCRServer
{
    partial class ComSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComSelect));
            this.menuStripDisconnect = new System.Windows.Forms.MenuStrip();
            this.MenuStripItemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lbAvailablePorts = new System.Windows.Forms.ListBox();
            this.btnSelectPort = new System.Windows.Forms.Button();
            this.pbComSelectBanner = new System.Windows.Forms.PictureBox();
            this.lblComNote = new System.Windows.Forms.Label();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStripDisconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbComSelectBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripDisconnect
            // 
            this.menuStripDisconnect.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripDisconnect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripItemDisconnect});
            this.menuStripDisconnect.Location = new System.Drawing.Point(0, 0);
            this.menuStripDisconnect.Name = "menuStripDisconnect";
            this.menuStripDisconnect.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStripDisconnect.Size = new System.Drawing.Size(389, 28);
            this.menuStripDisconnect.TabIndex = 0;
            this.menuStripDisconnect.Text = "menuStrip1";
            // 
            // MenuStripItemDisconnect
            // 
            this.MenuStripItemDisconnect.Name = "MenuStripItemDisconnect";
            this.MenuStripItemDisconnect.Size = new System.Drawing.Size(94, 24);
            this.MenuStripItemDisconnect.Text = "Disconnect";
            this.MenuStripItemDisconnect.Click += new System.EventHandler(this.onMenuStripItemDisconnectClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(73, 252);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(101, 32);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.onBtnRefreshClick);
            this.btnRefresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onBtnRefreshKeyDown);
            // 
            // lbAvailablePorts
            // 
            this.lbAvailablePorts.FormattingEnabled = true;
            this.lbAvailablePorts.ItemHeight = 16;
            this.lbAvailablePorts.Location = new System.Drawing.Point(99, 119);
            this.lbAvailablePorts.Margin = new System.Windows.Forms.Padding(4);
            this.lbAvailablePorts.Name = "lbAvailablePorts";
            this.lbAvailablePorts.Size = new System.Drawing.Size(167, 116);
            this.lbAvailablePorts.TabIndex = 4;
            // 
            // btnSelectPort
            // 
            this.btnSelectPort.Location = new System.Drawing.Point(183, 252);
            this.btnSelectPort.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectPort.Name = "btnSelectPort";
            this.btnSelectPort.Size = new System.Drawing.Size(108, 32);
            this.btnSelectPort.TabIndex = 3;
            this.btnSelectPort.Text = "Select Port";
            this.btnSelectPort.UseVisualStyleBackColor = true;
            this.btnSelectPort.Click += new System.EventHandler(this.onBtnSelectPortClick);
            this.btnSelectPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onBtnSelectPortKeyDown);
            // 
            // pbComSelectBanner
            // 
            this.pbComSelectBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbComSelectBanner.Image")));
            this.pbComSelectBanner.Location = new System.Drawing.Point(0, 30);
            this.pbComSelectBanner.Margin = new System.Windows.Forms.Padding(4);
            this.pbComSelectBanner.Name = "pbComSelectBanner";
            this.pbComSelectBanner.Size = new System.Drawing.Size(389, 68);
            this.pbComSelectBanner.TabIndex = 6;
            this.pbComSelectBanner.TabStop = false;
            // 
            // lblComNote
            // 
            this.lblComNote.AutoSize = true;
            this.lblComNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblComNote.Location = new System.Drawing.Point(103, 292);
            this.lblComNote.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblComNote.Name = "lblComNote";
            this.lblComNote.Size = new System.Drawing.Size(155, 17);
            this.lblComNote.TabIndex = 7;
            this.lblComNote.Text = "*Most likely NOT COM3";
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Enabled = true;
            this.RefreshTimer.Interval = 5000;
            this.RefreshTimer.Tick += new System.EventHandler(this.onRefreshTimerTick);
            // 
            // ComSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 327);
            this.Controls.Add(this.lblComNote);
            this.Controls.Add(this.pbComSelectBanner);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lbAvailablePorts);
            this.Controls.Add(this.btnSelectPort);
            this.Controls.Add(this.menuStripDisconnect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripDisconnect;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "ComSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CCR - COM Port Select";
            this.Shown += new System.EventHandler(this.onComSelectShow);
            this.menuStripDisconnect.ResumeLayout(false);
            this.menuStripDisconnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbComSelectBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.MenuStrip menuStripDisconnect;
        private System.Windows.Forms.ToolStripMenuItem MenuStripItemDisconnect;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ListBox lbAvailablePorts;
        private System.Windows.Forms.Button btnSelectPort;
        private System.Windows.Forms.PictureBox pbComSelectBanner;
        private System.Windows.Forms.Label lblComNote;
        private System.Windows.Forms.Timer RefreshTimer;
    }
}
