namespace CS.NorleFen
{
    partial class DRANEBEXSimForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRANEBEXSimForm));
            this.spCt_SB = new System.Windows.Forms.SplitContainer();
            this.spCt_CF = new System.Windows.Forms.SplitContainer();
            this.panel_SEL = new SelectablePanel();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.Game_StripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MapSelection_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.View_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScoreBoard_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.RenderingSetting_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_FrontCamera_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_LeftCamera_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_RightCamera_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_TopFront_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_TopBack_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_BottomFront_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_BottomBack_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_BottomLeft_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_BottomRight_Laser_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Robot_CaptureSensorData_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_RecordSensorDataStream_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.MainWindow_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CSBotFrontCamera_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csBot_FollowingCamera_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Display_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Display_OverheadCamera_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.Display_DeliverySystem_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.help2_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutGP_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerStart = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spCt_SB)).BeginInit();
            this.spCt_SB.Panel2.SuspendLayout();
            this.spCt_SB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCt_CF)).BeginInit();
            this.spCt_CF.Panel2.SuspendLayout();
            this.spCt_CF.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // spCt_SB
            // 
            this.spCt_SB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCt_SB.IsSplitterFixed = true;
            this.spCt_SB.Location = new System.Drawing.Point(0, 0);
            this.spCt_SB.Name = "spCt_SB";
            this.spCt_SB.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spCt_SB.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.spCt_SB.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.spCt_SB.Panel1.Resize += new System.EventHandler(this.spCt_SB_Panel1_Resize);
            this.spCt_SB.Panel2.Controls.Add(this.spCt_CF);
            this.spCt_SB.Size = new System.Drawing.Size(1182, 701);
            this.spCt_SB.SplitterDistance = 384;
            this.spCt_SB.SplitterWidth = 1;
            this.spCt_SB.TabIndex = 1;
            // 
            // spCt_CF
            // 
            this.spCt_CF.BackColor = System.Drawing.Color.Transparent;
            this.spCt_CF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCt_CF.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spCt_CF.IsSplitterFixed = true;
            this.spCt_CF.Location = new System.Drawing.Point(0, 0);
            this.spCt_CF.Margin = new System.Windows.Forms.Padding(0);
            this.spCt_CF.Name = "spCt_CF";
            this.spCt_CF.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.spCt_CF.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.spCt_CF.Panel2.Controls.Add(this.panel_SEL);
            this.spCt_CF.Size = new System.Drawing.Size(1182, 316);
            this.spCt_CF.SplitterDistance = 302;
            this.spCt_CF.SplitterWidth = 1;
            this.spCt_CF.TabIndex = 0;
            // 
            // panel_SEL
            // 
            this.panel_SEL.BackColor = System.Drawing.Color.Transparent;
            this.panel_SEL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_SEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_SEL.Location = new System.Drawing.Point(0, 0);
            this.panel_SEL.Name = "panel_SEL";
            this.panel_SEL.Size = new System.Drawing.Size(879, 316);
            this.panel_SEL.TabIndex = 1;
            this.panel_SEL.TabStop = true;
            this.panel_SEL.Resize += new System.EventHandler(this.panel_SEL_Resize);
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.SystemColors.Control;
            this.MainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Game_StripMenuItem,
            this.View_ToolStripMenuItem,
            this.Robot_ToolStripMenuItem,
            this.MainWindow_ToolStripMenuItem,
            this.Display_TSMI,
            this.help_ToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1182, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            // 
            // Game_StripMenuItem
            // 
            this.Game_StripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MapSelection_ToolStripMenuItem,
            this.toolStripSeparator1,
            this.Exit_ToolStripMenuItem});
            this.Game_StripMenuItem.Name = "Game_StripMenuItem";
            this.Game_StripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.Game_StripMenuItem.Text = "Map Selection";
            // 
            // MapSelection_ToolStripMenuItem
            // 
            this.MapSelection_ToolStripMenuItem.Name = "MapSelection_ToolStripMenuItem";
            this.MapSelection_ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.MapSelection_ToolStripMenuItem.Text = "Map Selection";
            this.MapSelection_ToolStripMenuItem.Click += new System.EventHandler(this.MapSelection_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(146, 6);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.Exit_ToolStripMenuItem.Text = "Exit";
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.Exit_ToolStripMenuItem_Click);
            // 
            // View_ToolStripMenuItem
            // 
            this.View_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBar_ToolStripMenuItem,
            this.ScoreBoard_ToolStripMenuItem,
            this.toolStripSeparator2,
            this.RenderingSetting_ToolStripMenuItem});
            this.View_ToolStripMenuItem.Name = "View_ToolStripMenuItem";
            this.View_ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.View_ToolStripMenuItem.Text = "View";
            // 
            // StatusBar_ToolStripMenuItem
            // 
            this.StatusBar_ToolStripMenuItem.Image = global::CS.NorleFen.Properties.Resources.tick;
            this.StatusBar_ToolStripMenuItem.Name = "StatusBar_ToolStripMenuItem";
            this.StatusBar_ToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.StatusBar_ToolStripMenuItem.Text = "Status Bar";
            this.StatusBar_ToolStripMenuItem.Click += new System.EventHandler(this.StatusBar_ToolStripMenuItem_Click);
            // 
            // ScoreBoard_ToolStripMenuItem
            // 
            this.ScoreBoard_ToolStripMenuItem.Image = global::CS.NorleFen.Properties.Resources.tick;
            this.ScoreBoard_ToolStripMenuItem.Name = "ScoreBoard_ToolStripMenuItem";
            this.ScoreBoard_ToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.ScoreBoard_ToolStripMenuItem.Text = "Score Board";
            this.ScoreBoard_ToolStripMenuItem.Click += new System.EventHandler(this.showScoreBoard_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // RenderingSetting_ToolStripMenuItem
            // 
            this.RenderingSetting_ToolStripMenuItem.Name = "RenderingSetting_ToolStripMenuItem";
            this.RenderingSetting_ToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.RenderingSetting_ToolStripMenuItem.Text = "Rendering Setting";
            this.RenderingSetting_ToolStripMenuItem.Click += new System.EventHandler(this.GraphicSetting_ToolStripMenuItem_Click);
            // 
            // Robot_ToolStripMenuItem
            // 
            this.Robot_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Robot_FrontCamera_TSMI,
            this.Robot_LeftCamera_TSMI,
            this.Robot_RightCamera_TSMI,
            this.Robot_TopFront_Laser_TSMI,
            this.Robot_TopBack_Laser_TSMI,
            this.Robot_BottomFront_Laser_TSMI,
            this.Robot_BottomBack_Laser_TSMI,
            this.Robot_BottomLeft_Laser_TSMI,
            this.Robot_BottomRight_Laser_TSMI,
            this.toolStripSeparator3,
            this.Robot_CaptureSensorData_TSMI,
            this.Robot_RecordSensorDataStream_TSMI});
            this.Robot_ToolStripMenuItem.Name = "Robot_ToolStripMenuItem";
            this.Robot_ToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.Robot_ToolStripMenuItem.Text = "Robot";
            // 
            // Robot_FrontCamera_TSMI
            // 
            this.Robot_FrontCamera_TSMI.Name = "Robot_FrontCamera_TSMI";
            this.Robot_FrontCamera_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_FrontCamera_TSMI.Text = "Front Camera ";
            this.Robot_FrontCamera_TSMI.Click += new System.EventHandler(this.Robot_FrontCamera_TSMI_Click);
            // 
            // Robot_LeftCamera_TSMI
            // 
            this.Robot_LeftCamera_TSMI.Name = "Robot_LeftCamera_TSMI";
            this.Robot_LeftCamera_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_LeftCamera_TSMI.Text = "Left Camera";
            this.Robot_LeftCamera_TSMI.Click += new System.EventHandler(this.Robot_LeftCamera_TSMI_Click);
            // 
            // Robot_RightCamera_TSMI
            // 
            this.Robot_RightCamera_TSMI.Name = "Robot_RightCamera_TSMI";
            this.Robot_RightCamera_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_RightCamera_TSMI.Text = "Right Camera";
            this.Robot_RightCamera_TSMI.Click += new System.EventHandler(this.Robot_RightCamera_TSMI_Click);
            // 
            // Robot_TopFront_Laser_TSMI
            // 
            this.Robot_TopFront_Laser_TSMI.Name = "Robot_TopFront_Laser_TSMI";
            this.Robot_TopFront_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_TopFront_Laser_TSMI.Text = "Top-Front Laser";
            this.Robot_TopFront_Laser_TSMI.Click += new System.EventHandler(this.Robot_TopFront_Laser_TSMI_Click);
            // 
            // Robot_TopBack_Laser_TSMI
            // 
            this.Robot_TopBack_Laser_TSMI.Name = "Robot_TopBack_Laser_TSMI";
            this.Robot_TopBack_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_TopBack_Laser_TSMI.Text = "Top-Back Laser";
            this.Robot_TopBack_Laser_TSMI.Click += new System.EventHandler(this.Robot_TopBack_Laser_TSMI_Click);
            // 
            // Robot_BottomFront_Laser_TSMI
            // 
            this.Robot_BottomFront_Laser_TSMI.Name = "Robot_BottomFront_Laser_TSMI";
            this.Robot_BottomFront_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_BottomFront_Laser_TSMI.Text = "Bottom-Front Laser";
            this.Robot_BottomFront_Laser_TSMI.Click += new System.EventHandler(this.Robot_BottomFront_Laser_TSMI_Click);
            // 
            // Robot_BottomBack_Laser_TSMI
            // 
            this.Robot_BottomBack_Laser_TSMI.Name = "Robot_BottomBack_Laser_TSMI";
            this.Robot_BottomBack_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_BottomBack_Laser_TSMI.Text = "Bottom-Back Laser";
            this.Robot_BottomBack_Laser_TSMI.Click += new System.EventHandler(this.Robot_BottomBack_Laser_TSMI_Click);
            // 
            // Robot_BottomLeft_Laser_TSMI
            // 
            this.Robot_BottomLeft_Laser_TSMI.Name = "Robot_BottomLeft_Laser_TSMI";
            this.Robot_BottomLeft_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_BottomLeft_Laser_TSMI.Text = "Bottom-Left Laser";
            this.Robot_BottomLeft_Laser_TSMI.Click += new System.EventHandler(this.Robot_BottomLeft_Laser_TSMI_Click);
            // 
            // Robot_BottomRight_Laser_TSMI
            // 
            this.Robot_BottomRight_Laser_TSMI.Name = "Robot_BottomRight_Laser_TSMI";
            this.Robot_BottomRight_Laser_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_BottomRight_Laser_TSMI.Text = "Bottom-Right Laser";
            this.Robot_BottomRight_Laser_TSMI.Click += new System.EventHandler(this.Robot_BottomRight_Laser_TSMI_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(213, 6);
            // 
            // Robot_CaptureSensorData_TSMI
            // 
            this.Robot_CaptureSensorData_TSMI.Name = "Robot_CaptureSensorData_TSMI";
            this.Robot_CaptureSensorData_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_CaptureSensorData_TSMI.Text = "Capture Sensor Data";
            this.Robot_CaptureSensorData_TSMI.Click += new System.EventHandler(this.Robot_CaptureSensorData_TSMI_Click);
            // 
            // Robot_RecordSensorDataStream_TSMI
            // 
            this.Robot_RecordSensorDataStream_TSMI.Name = "Robot_RecordSensorDataStream_TSMI";
            this.Robot_RecordSensorDataStream_TSMI.Size = new System.Drawing.Size(216, 22);
            this.Robot_RecordSensorDataStream_TSMI.Text = "Record Sensor Data Stream";
            this.Robot_RecordSensorDataStream_TSMI.Click += new System.EventHandler(this.Robot_RecordSensorDataStream_TSMI_Click);
            // 
            // MainWindow_ToolStripMenuItem
            // 
            this.MainWindow_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainCameraToolStripMenuItem,
            this.CSBotFrontCamera_ToolStripMenuItem,
            this.csBot_FollowingCamera_ToolStripMenuItem});
            this.MainWindow_ToolStripMenuItem.Name = "MainWindow_ToolStripMenuItem";
            this.MainWindow_ToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.MainWindow_ToolStripMenuItem.Text = "Main Camera";
            // 
            // mainCameraToolStripMenuItem
            // 
            this.mainCameraToolStripMenuItem.Image = global::CS.NorleFen.Properties.Resources.tick;
            this.mainCameraToolStripMenuItem.Name = "mainCameraToolStripMenuItem";
            this.mainCameraToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.mainCameraToolStripMenuItem.Text = "Global Camera";
            this.mainCameraToolStripMenuItem.Click += new System.EventHandler(this.mainCameraToolStripMenuItem_Click);
            // 
            // CSBotFrontCamera_ToolStripMenuItem
            // 
            this.CSBotFrontCamera_ToolStripMenuItem.Name = "CSBotFrontCamera_ToolStripMenuItem";
            this.CSBotFrontCamera_ToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.CSBotFrontCamera_ToolStripMenuItem.Text = "CSBot Front Camera";
            this.CSBotFrontCamera_ToolStripMenuItem.Click += new System.EventHandler(this.csBotFrontCameraToolStripMenuItem_Click);
            // 
            // csBot_FollowingCamera_ToolStripMenuItem
            // 
            this.csBot_FollowingCamera_ToolStripMenuItem.Name = "csBot_FollowingCamera_ToolStripMenuItem";
            this.csBot_FollowingCamera_ToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.csBot_FollowingCamera_ToolStripMenuItem.Text = "CSBot Following Camera";
            this.csBot_FollowingCamera_ToolStripMenuItem.Click += new System.EventHandler(this.csBotFollowingCameraToolStripMenuItem_Click);
            // 
            // Display_TSMI
            // 
            this.Display_TSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Display_OverheadCamera_TSMI,
            this.Display_DeliverySystem_TSMI});
            this.Display_TSMI.Name = "Display_TSMI";
            this.Display_TSMI.Size = new System.Drawing.Size(57, 20);
            this.Display_TSMI.Text = "Display";
            // 
            // Display_OverheadCamera_TSMI
            // 
            this.Display_OverheadCamera_TSMI.Name = "Display_OverheadCamera_TSMI";
            this.Display_OverheadCamera_TSMI.Size = new System.Drawing.Size(169, 22);
            this.Display_OverheadCamera_TSMI.Text = "Overhead Camera";
            this.Display_OverheadCamera_TSMI.Click += new System.EventHandler(this.OverheadCamera_TSMI_Click);
            // 
            // Display_DeliverySystem_TSMI
            // 
            this.Display_DeliverySystem_TSMI.Name = "Display_DeliverySystem_TSMI";
            this.Display_DeliverySystem_TSMI.Size = new System.Drawing.Size(169, 22);
            this.Display_DeliverySystem_TSMI.Text = "Delivery System";
            this.Display_DeliverySystem_TSMI.Click += new System.EventHandler(this.Display_DeliverySystem_TSMI_Click);
            // 
            // help_ToolStripMenuItem
            // 
            this.help_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.help2_ToolStripMenuItem,
            this.aboutGP_ToolStripMenuItem});
            this.help_ToolStripMenuItem.Name = "help_ToolStripMenuItem";
            this.help_ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.help_ToolStripMenuItem.Text = "Help";
            // 
            // help2_ToolStripMenuItem
            // 
            this.help2_ToolStripMenuItem.Name = "help2_ToolStripMenuItem";
            this.help2_ToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.help2_ToolStripMenuItem.Text = "Help";
            this.help2_ToolStripMenuItem.Click += new System.EventHandler(this.help2_ToolStripMenuItem_Click);
            // 
            // aboutGP_ToolStripMenuItem
            // 
            this.aboutGP_ToolStripMenuItem.Name = "aboutGP_ToolStripMenuItem";
            this.aboutGP_ToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.aboutGP_ToolStripMenuItem.Text = "About CoSpacRobot Auto-Delivering";
            this.aboutGP_ToolStripMenuItem.Click += new System.EventHandler(this.aboutGP_ToolStripMenuItem_Click);
            // 
            // timerStart
            // 
            this.timerStart.Tick += new System.EventHandler(this.timerStart_Tick);
            // 
            // DRANEBEXSimForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1182, 701);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.spCt_SB);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(600, 600);
            this.Name = "DRANEBEXSimForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CoSpaceRobot Studio";
            this.Activated += new System.EventHandler(this.DRANEBEXSimForm_Activated);
            this.Deactivate += new System.EventHandler(this.DRANEBEXSimForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRANEBEXSimForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DRANEBEXSimForm_FormClosed);
            this.Load += new System.EventHandler(this.DRANEBEXSimForm_Load);
            this.spCt_SB.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spCt_SB)).EndInit();
            this.spCt_SB.ResumeLayout(false);
            this.spCt_CF.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spCt_CF)).EndInit();
            this.spCt_CF.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer spCt_SB;
        private SelectablePanel panel_SEL;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem Game_StripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem View_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StatusBar_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RenderingSetting_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MainWindow_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem help_ToolStripMenuItem;
        private System.Windows.Forms.Timer timerStart;
        private System.Windows.Forms.ToolStripMenuItem help2_ToolStripMenuItem;
        private System.Windows.Forms.SplitContainer spCt_CF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ScoreBoard_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Robot_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MapSelection_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mainCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CSBotFrontCamera_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem csBot_FollowingCamera_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutGP_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Robot_LeftCamera_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_RightCamera_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_TopFront_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_TopBack_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_BottomFront_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_BottomBack_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_BottomLeft_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Display_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Display_OverheadCamera_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_BottomRight_Laser_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Display_DeliverySystem_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_FrontCamera_TSMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem Robot_CaptureSensorData_TSMI;
        private System.Windows.Forms.ToolStripMenuItem Robot_RecordSensorDataStream_TSMI;
    }
}
