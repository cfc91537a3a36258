namespace CCRServer
{
    partial class CCRServer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCRServer));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTrainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeTrainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbAvailableTrains = new System.Windows.Forms.ListBox();
            this.lblAvailableTrains = new System.Windows.Forms.Label();
            this.gbTrains = new System.Windows.Forms.GroupBox();
            this.lblOccupiedTrains = new System.Windows.Forms.Label();
            this.lbOccupiedTrains = new System.Windows.Forms.ListBox();
            this.gbTracks = new System.Windows.Forms.GroupBox();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.gbTrains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(972, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disconnectToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(181, 26);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.onDisconnectClick);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(157, 26);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.onExitClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTrainToolStripMenuItem,
            this.removeTrainToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // addTrainToolStripMenuItem
            // 
            this.addTrainToolStripMenuItem.Name = "addTrainToolStripMenuItem";
            this.addTrainToolStripMenuItem.Size = new System.Drawing.Size(174, 26);
            this.addTrainToolStripMenuItem.Text = "Add Train";
            this.addTrainToolStripMenuItem.Click += new System.EventHandler(this.onAddTrainClick);
            // 
            // removeTrainToolStripMenuItem
            // 
            this.removeTrainToolStripMenuItem.Name = "removeTrainToolStripMenuItem";
            this.removeTrainToolStripMenuItem.Size = new System.Drawing.Size(174, 26);
            this.removeTrainToolStripMenuItem.Text = "Remove Train";
            this.removeTrainToolStripMenuItem.Click += new System.EventHandler(this.onRemoveTrainClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // lbAvailableTrains
            // 
            this.lbAvailableTrains.FormattingEnabled = true;
            this.lbAvailableTrains.ItemHeight = 16;
            this.lbAvailableTrains.Location = new System.Drawing.Point(6, 55);
            this.lbAvailableTrains.Name = "lbAvailableTrains";
            this.lbAvailableTrains.Size = new System.Drawing.Size(120, 84);
            this.lbAvailableTrains.TabIndex = 1;
            // 
            // lblAvailableTrains
            // 
            this.lblAvailableTrains.AutoSize = true;
            this.lblAvailableTrains.Location = new System.Drawing.Point(6, 35);
            this.lblAvailableTrains.Name = "lblAvailableTrains";
            this.lblAvailableTrains.Size = new System.Drawing.Size(109, 17);
            this.lblAvailableTrains.TabIndex = 2;
            this.lblAvailableTrains.Text = "Available Trains";
            // 
            // gbTrains
            // 
            this.gbTrains.Controls.Add(this.lblOccupiedTrains);
            this.gbTrains.Controls.Add(this.lbOccupiedTrains);
            this.gbTrains.Controls.Add(this.lblAvailableTrains);
            this.gbTrains.Controls.Add(this.lbAvailableTrains);
            this.gbTrains.Location = new System.Drawing.Point(12, 111);
            this.gbTrains.Name = "gbTrains";
            this.gbTrains.Size = new System.Drawing.Size(134, 311);
            this.gbTrains.TabIndex = 3;
            this.gbTrains.TabStop = false;
            this.gbTrains.Text = "Train Information";
            // 
            // lblOccupiedTrains
            // 
            this.lblOccupiedTrains.AutoSize = true;
            this.lblOccupiedTrains.Location = new System.Drawing.Point(6, 201);
            this.lblOccupiedTrains.Name = "lblOccupiedTrains";
            this.lblOccupiedTrains.Size = new System.Drawing.Size(112, 17);
            this.lblOccupiedTrains.TabIndex = 3;
            this.lblOccupiedTrains.Text = "Occupied Trains";
            // 
            // lbOccupiedTrains
            // 
            this.lbOccupiedTrains.FormattingEnabled = true;
            this.lbOccupiedTrains.ItemHeight = 16;
            this.lbOccupiedTrains.Location = new System.Drawing.Point(6, 221);
            this.lbOccupiedTrains.Name = "lbOccupiedTrains";
            this.lbOccupiedTrains.Size = new System.Drawing.Size(120, 84);
            this.lbOccupiedTrains.TabIndex = 2;
            // 
            // gbTracks
            // 
            this.gbTracks.Location = new System.Drawing.Point(152, 111);
            this.gbTracks.Name = "gbTracks";
            this.gbTracks.Size = new System.Drawing.Size(200, 100);
            this.gbTracks.TabIndex = 4;
            this.gbTracks.TabStop = false;
            this.gbTracks.Text = "Track Information";
            // 
            // pbBanner
            // 
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 31);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(597, 54);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbBanner.TabIndex = 5;
            this.pbBanner.TabStop = false;
            // 
            // CCRServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(972, 516);
            this.Controls.Add(this.pbBanner);
            this.Controls.Add(this.gbTracks);
            this.Controls.Add(this.gbTrains);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CCRServer";
            this.Text = "CCRServer";
            this.Shown += new System.EventHandler(this.onShow);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbTrains.ResumeLayout(false);
            this.gbTrains.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTrainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeTrainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ListBox lbAvailableTrains;
        private System.Windows.Forms.Label lblAvailableTrains;
        private System.Windows.Forms.GroupBox gbTrains;
        private System.Windows.Forms.ListBox lbOccupiedTrains;
        private System.Windows.Forms.Label lblOccupiedTrains;
        private System.Windows.Forms.GroupBox gbTracks;
        private System.Windows.Forms.PictureBox pbBanner;
    }
}
