namespace CS.AI.StateMachine.ZALDEREN
{
    partial class RED_StateMachineForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the editor's controls in the pixel layout of the 820x640 skin bitmaps: the tree
        /// on the left, the sixteen condition rows (in the order of LoadConditionPanel) in the
        /// middle, the actions on the right. lb_GUILocation sits at (500,500) so that
        /// UpdateControlsPositionStart can undo any automatic scaling. Tree_Menu's items keep the
        /// indices the handlers use: 0 insert, 1 delete, 2 copy, 3 paste, 4 cut, 5 move up,
        /// 6 move down, 7 rename.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Tree_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addLeafAtSubLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeStripMenuItem_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeStripMenuItem_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeStripMenuItem_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.image_TreeLevel = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Variables_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timer_SC = new System.Windows.Forms.Timer(this.components);
            this.bt_NewProject = new System.Windows.Forms.Button();
            this.bt_Load_Strategy = new System.Windows.Forms.Button();
            this.bt_Save_Strategy = new System.Windows.Forms.Button();
            this.bt_BuildRealAI = new System.Windows.Forms.Button();
            this.bt_Uploader = new System.Windows.Forms.Button();
            this.bt_Test_Play = new System.Windows.Forms.Button();
            this.bt_CSharp = new System.Windows.Forms.Button();
            this.bt_UI_Python = new System.Windows.Forms.Button();
            this.bt_Edit_AIFun = new System.Windows.Forms.Button();
            this.bt_Add_Var = new System.Windows.Forms.Button();
            this.tree_Strategy = new System.Windows.Forms.TreeView();
            this.pB_ST_Add = new System.Windows.Forms.PictureBox();
            this.pB_ST_Delete = new System.Windows.Forms.PictureBox();
            this.pB_ST_MoveUp = new System.Windows.Forms.PictureBox();
            this.pB_ST_MoveDown = new System.Windows.Forms.PictureBox();
            this.pB_Help = new System.Windows.Forms.PictureBox();
            this.label_State = new System.Windows.Forms.Label();
            this.bt_info_US = new System.Windows.Forms.Button();
            this.bt_info_US_CN = new System.Windows.Forms.Button();
            this.nUD_USF_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_USF_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_USL_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_USL_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_USR_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_USR_Max = new System.Windows.Forms.NumericUpDown();
            this.bt_info_Robot = new System.Windows.Forms.Button();
            this.bt_info_Robot_CN = new System.Windows.Forms.Button();
            this.nUD_POSX_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_POSX_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_POSY_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_POSY_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_Rot_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_Rot_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_OFANG_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_OFANG_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_OFDIS_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_OFDIS_Max = new System.Windows.Forms.NumericUpDown();
            this.bt_info_NavPt = new System.Windows.Forms.Button();
            this.bt_info_NavPt_CN = new System.Windows.Forms.Button();
            this.nUD_NPID_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_NPID_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_NPDist_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_NPDist_Max = new System.Windows.Forms.NumericUpDown();
            this.bt_info_Center = new System.Windows.Forms.Button();
            this.bt_info_Center_CN = new System.Windows.Forms.Button();
            this.nUD_CtrID_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_CtrID_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_CtrDist_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_CtrDist_Max = new System.Windows.Forms.NumericUpDown();
            this.bt_info_Station = new System.Windows.Forms.Button();
            this.bt_info_Station_CN = new System.Windows.Forms.Button();
            this.nUD_CPID_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_CPID_Max = new System.Windows.Forms.NumericUpDown();
            this.nUD_CPDist_Min = new System.Windows.Forms.NumericUpDown();
            this.nUD_CPDist_Max = new System.Windows.Forms.NumericUpDown();
            this.bt_info_Time = new System.Windows.Forms.Button();
            this.bt_info_Time_CN = new System.Windows.Forms.Button();
            this.tb_Time_Min = new System.Windows.Forms.TextBox();
            this.tb_Time_Max = new System.Windows.Forms.TextBox();
            this.nUD_StateMin = new System.Windows.Forms.NumericUpDown();
            this.nUD_StateMax = new System.Windows.Forms.NumericUpDown();
            this.bt_info_AdvCon = new System.Windows.Forms.Button();
            this.bt_info_AdvCon_CN = new System.Windows.Forms.Button();
            this.cb_AddOr = new System.Windows.Forms.ComboBox();
            this.bt_AdvCon_Edit = new System.Windows.Forms.Button();
            this.tb_Adv_State = new System.Windows.Forms.TextBox();
            this.bt_info_Duration = new System.Windows.Forms.Button();
            this.bt_info_Duration_CN = new System.Windows.Forms.Button();
            this.cb_Duration = new System.Windows.Forms.ComboBox();
            this.bt_info_Wheelspeed = new System.Windows.Forms.Button();
            this.bt_info_Wheelspeed_CN = new System.Windows.Forms.Button();
            this.NUD_WheelLeft = new System.Windows.Forms.NumericUpDown();
            this.NUD_WheelRight = new System.Windows.Forms.NumericUpDown();
            this.bt_info_LED = new System.Windows.Forms.Button();
            this.bt_info_LED_CN = new System.Windows.Forms.Button();
            this.cb_LED = new System.Windows.Forms.ComboBox();
            this.nUD_SetState = new System.Windows.Forms.NumericUpDown();
            this.bt_info_AdvAct = new System.Windows.Forms.Button();
            this.bt_info_AdvAct_CN = new System.Windows.Forms.Button();
            this.bt_AdvAct_Edit = new System.Windows.Forms.Button();
            this.tb_Adv_Action = new System.Windows.Forms.TextBox();
            this.lb_GUILocation = new System.Windows.Forms.Label();
            this.Tree_Menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_Add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_Delete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_MoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_MoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USF_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USF_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USL_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USL_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USR_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USR_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSX_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSX_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSY_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSY_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Rot_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Rot_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFANG_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFANG_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFDIS_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFDIS_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPID_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPID_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPDist_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPDist_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrID_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrID_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrDist_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrDist_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPID_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPID_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPDist_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPDist_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_StateMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_StateMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_WheelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_WheelRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_SetState)).BeginInit();
            this.SuspendLayout();
            // 
            // Tree_Menu
            // 
            this.Tree_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLeafAtSubLevelToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.TreeStripMenuItem_Copy,
            this.TreeStripMenuItem_Paste,
            this.TreeStripMenuItem_Cut,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.changeNameToolStripMenuItem});
            this.Tree_Menu.Name = "Tree_Menu";
            this.Tree_Menu.Size = new System.Drawing.Size(181, 180);
            // 
            // addLeafAtSubLevelToolStripMenuItem
            // 
            this.addLeafAtSubLevelToolStripMenuItem.Name = "addLeafAtSubLevelToolStripMenuItem";
            this.addLeafAtSubLevelToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addLeafAtSubLevelToolStripMenuItem.Text = "Insert New Statement";
            this.addLeafAtSubLevelToolStripMenuItem.Click += new System.EventHandler(this.addLeafAtSubLevelToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // TreeStripMenuItem_Copy
            // 
            this.TreeStripMenuItem_Copy.Name = "TreeStripMenuItem_Copy";
            this.TreeStripMenuItem_Copy.Size = new System.Drawing.Size(180, 22);
            this.TreeStripMenuItem_Copy.Text = "Copy";
            this.TreeStripMenuItem_Copy.Click += new System.EventHandler(this.TreeStripMenuItem_Copy_Click);
            // 
            // TreeStripMenuItem_Paste
            // 
            this.TreeStripMenuItem_Paste.Name = "TreeStripMenuItem_Paste";
            this.TreeStripMenuItem_Paste.Size = new System.Drawing.Size(180, 22);
            this.TreeStripMenuItem_Paste.Text = "Paste";
            this.TreeStripMenuItem_Paste.Click += new System.EventHandler(this.TreeStripMenuItem_Paste_Click);
            // 
            // TreeStripMenuItem_Cut
            // 
            this.TreeStripMenuItem_Cut.Name = "TreeStripMenuItem_Cut";
            this.TreeStripMenuItem_Cut.Size = new System.Drawing.Size(180, 22);
            this.TreeStripMenuItem_Cut.Text = "Cut";
            this.TreeStripMenuItem_Cut.Click += new System.EventHandler(this.TreeStripMenuItem_Cut_Click);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.moveDownToolStripMenuItem.Text = "Move down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // changeNameToolStripMenuItem
            // 
            this.changeNameToolStripMenuItem.Name = "changeNameToolStripMenuItem";
            this.changeNameToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.changeNameToolStripMenuItem.Text = "Rename";
            this.changeNameToolStripMenuItem.Click += new System.EventHandler(this.changeNameToolStripMenuItem_Click);
            // 
            // image_TreeLevel
            // 
            this.image_TreeLevel.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.image_TreeLevel.ImageSize = new System.Drawing.Size(16, 16);
            this.image_TreeLevel.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Variables_Menu
            // 
            this.Variables_Menu.Name = "Variables_Menu";
            this.Variables_Menu.Size = new System.Drawing.Size(61, 4);
            // 
            // timer_SC
            // 
            this.timer_SC.Interval = 100;
            this.timer_SC.Tick += new System.EventHandler(this.timer_SC_Tick);
            // 
            // bt_NewProject
            // 
            this.bt_NewProject.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_NewProject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_NewProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_NewProject.FlatAppearance.BorderSize = 0;
            this.bt_NewProject.ForeColor = System.Drawing.Color.White;
            this.bt_NewProject.Text = "New";
            this.bt_NewProject.UseVisualStyleBackColor = false;
            this.bt_NewProject.Location = new System.Drawing.Point(10, 8);
            this.bt_NewProject.Name = "bt_NewProject";
            this.bt_NewProject.Size = new System.Drawing.Size(80, 44);
            this.bt_NewProject.TabIndex = 0;
            this.bt_NewProject.Click += new System.EventHandler(this.bt_NewProject_Click);
            this.bt_NewProject.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_NewProject.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Load_Strategy
            // 
            this.bt_Load_Strategy.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Load_Strategy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Load_Strategy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Load_Strategy.FlatAppearance.BorderSize = 0;
            this.bt_Load_Strategy.ForeColor = System.Drawing.Color.White;
            this.bt_Load_Strategy.Text = "Load";
            this.bt_Load_Strategy.UseVisualStyleBackColor = false;
            this.bt_Load_Strategy.Location = new System.Drawing.Point(95, 8);
            this.bt_Load_Strategy.Name = "bt_Load_Strategy";
            this.bt_Load_Strategy.Size = new System.Drawing.Size(80, 44);
            this.bt_Load_Strategy.TabIndex = 1;
            this.bt_Load_Strategy.Click += new System.EventHandler(this.bt_Load_Strategy_Click);
            this.bt_Load_Strategy.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Load_Strategy.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Save_Strategy
            // 
            this.bt_Save_Strategy.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Save_Strategy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Save_Strategy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Save_Strategy.FlatAppearance.BorderSize = 0;
            this.bt_Save_Strategy.ForeColor = System.Drawing.Color.White;
            this.bt_Save_Strategy.Text = "Save";
            this.bt_Save_Strategy.UseVisualStyleBackColor = false;
            this.bt_Save_Strategy.Location = new System.Drawing.Point(180, 8);
            this.bt_Save_Strategy.Name = "bt_Save_Strategy";
            this.bt_Save_Strategy.Size = new System.Drawing.Size(80, 44);
            this.bt_Save_Strategy.TabIndex = 2;
            this.bt_Save_Strategy.Click += new System.EventHandler(this.bt_Save_Strategy_Click);
            this.bt_Save_Strategy.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Save_Strategy.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_BuildRealAI
            // 
            this.bt_BuildRealAI.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_BuildRealAI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_BuildRealAI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_BuildRealAI.FlatAppearance.BorderSize = 0;
            this.bt_BuildRealAI.ForeColor = System.Drawing.Color.White;
            this.bt_BuildRealAI.Text = "Build";
            this.bt_BuildRealAI.UseVisualStyleBackColor = false;
            this.bt_BuildRealAI.Location = new System.Drawing.Point(265, 8);
            this.bt_BuildRealAI.Name = "bt_BuildRealAI";
            this.bt_BuildRealAI.Size = new System.Drawing.Size(80, 44);
            this.bt_BuildRealAI.TabIndex = 3;
            this.bt_BuildRealAI.Click += new System.EventHandler(this.bt_BuildRealAI_Click);
            this.bt_BuildRealAI.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_BuildRealAI.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Uploader
            // 
            this.bt_Uploader.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Uploader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Uploader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Uploader.FlatAppearance.BorderSize = 0;
            this.bt_Uploader.ForeColor = System.Drawing.Color.White;
            this.bt_Uploader.Text = "Upload";
            this.bt_Uploader.UseVisualStyleBackColor = false;
            this.bt_Uploader.Location = new System.Drawing.Point(350, 8);
            this.bt_Uploader.Name = "bt_Uploader";
            this.bt_Uploader.Size = new System.Drawing.Size(80, 44);
            this.bt_Uploader.TabIndex = 4;
            this.bt_Uploader.Click += new System.EventHandler(this.bt_Uploader_Click);
            this.bt_Uploader.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Uploader.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Test_Play
            // 
            this.bt_Test_Play.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Test_Play.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Test_Play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Test_Play.FlatAppearance.BorderSize = 0;
            this.bt_Test_Play.ForeColor = System.Drawing.Color.White;
            this.bt_Test_Play.Text = "Test";
            this.bt_Test_Play.UseVisualStyleBackColor = false;
            this.bt_Test_Play.Location = new System.Drawing.Point(435, 8);
            this.bt_Test_Play.Name = "bt_Test_Play";
            this.bt_Test_Play.Size = new System.Drawing.Size(80, 44);
            this.bt_Test_Play.TabIndex = 5;
            this.bt_Test_Play.Click += new System.EventHandler(this.bt_Test_Play_Click);
            this.bt_Test_Play.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Test_Play.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_CSharp
            // 
            this.bt_CSharp.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_CSharp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_CSharp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_CSharp.FlatAppearance.BorderSize = 0;
            this.bt_CSharp.ForeColor = System.Drawing.Color.White;
            this.bt_CSharp.Text = "C Code";
            this.bt_CSharp.UseVisualStyleBackColor = false;
            this.bt_CSharp.Location = new System.Drawing.Point(520, 8);
            this.bt_CSharp.Name = "bt_CSharp";
            this.bt_CSharp.Size = new System.Drawing.Size(80, 44);
            this.bt_CSharp.TabIndex = 6;
            this.bt_CSharp.Click += new System.EventHandler(this.bt_CSharp_Click);
            this.bt_CSharp.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_CSharp.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_UI_Python
            // 
            this.bt_UI_Python.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_UI_Python.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_UI_Python.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_UI_Python.FlatAppearance.BorderSize = 0;
            this.bt_UI_Python.ForeColor = System.Drawing.Color.White;
            this.bt_UI_Python.Text = "Python";
            this.bt_UI_Python.UseVisualStyleBackColor = false;
            this.bt_UI_Python.Location = new System.Drawing.Point(520, 8);
            this.bt_UI_Python.Name = "bt_UI_Python";
            this.bt_UI_Python.Size = new System.Drawing.Size(50, 44);
            this.bt_UI_Python.TabIndex = 7;
            this.bt_UI_Python.Click += new System.EventHandler(this.bt_UI_Python_Click);
            this.bt_UI_Python.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_UI_Python.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Edit_AIFun
            // 
            this.bt_Edit_AIFun.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Edit_AIFun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Edit_AIFun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Edit_AIFun.FlatAppearance.BorderSize = 0;
            this.bt_Edit_AIFun.ForeColor = System.Drawing.Color.White;
            this.bt_Edit_AIFun.Text = "AI Func";
            this.bt_Edit_AIFun.UseVisualStyleBackColor = false;
            this.bt_Edit_AIFun.Location = new System.Drawing.Point(605, 8);
            this.bt_Edit_AIFun.Name = "bt_Edit_AIFun";
            this.bt_Edit_AIFun.Size = new System.Drawing.Size(50, 44);
            this.bt_Edit_AIFun.TabIndex = 8;
            this.bt_Edit_AIFun.Click += new System.EventHandler(this.bt_Edit_AIFun_Click);
            this.bt_Edit_AIFun.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Edit_AIFun.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // bt_Add_Var
            // 
            this.bt_Add_Var.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_Add_Var.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Add_Var.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Add_Var.FlatAppearance.BorderSize = 0;
            this.bt_Add_Var.ForeColor = System.Drawing.Color.White;
            this.bt_Add_Var.Text = "Variables";
            this.bt_Add_Var.UseVisualStyleBackColor = false;
            this.bt_Add_Var.Location = new System.Drawing.Point(690, 8);
            this.bt_Add_Var.Name = "bt_Add_Var";
            this.bt_Add_Var.Size = new System.Drawing.Size(80, 44);
            this.bt_Add_Var.TabIndex = 9;
            this.bt_Add_Var.Click += new System.EventHandler(this.bt_Add_Var_Click);
            this.bt_Add_Var.MouseHover += new System.EventHandler(this.bt_AllButtons_MouseHover);
            this.bt_Add_Var.MouseLeave += new System.EventHandler(this.bt_AllButtons_MouseLeave);
            // 
            // tree_Strategy
            // 
            this.tree_Strategy.BackColor = System.Drawing.Color.FromArgb(30, 30, 36);
            this.tree_Strategy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tree_Strategy.ContextMenuStrip = this.Tree_Menu;
            this.tree_Strategy.ForeColor = System.Drawing.Color.White;
            this.tree_Strategy.HideSelection = false;
            this.tree_Strategy.ImageIndex = 0;
            this.tree_Strategy.ImageList = this.image_TreeLevel;
            this.tree_Strategy.ItemHeight = 20;
            this.tree_Strategy.Location = new System.Drawing.Point(10, 60);
            this.tree_Strategy.Name = "tree_Strategy";
            this.tree_Strategy.SelectedImageIndex = 0;
            this.tree_Strategy.Size = new System.Drawing.Size(265, 526);
            this.tree_Strategy.TabIndex = 10;
            this.tree_Strategy.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_Strategy_BeforeSelect);
            this.tree_Strategy.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_Strategy_AfterSelect);
            // 
            // pB_ST_Add
            // 
            this.pB_ST_Add.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.pB_ST_Add.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pB_ST_Add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pB_ST_Add.TabStop = false;
            this.pB_ST_Add.Location = new System.Drawing.Point(10, 594);
            this.pB_ST_Add.Name = "pB_ST_Add";
            this.pB_ST_Add.Size = new System.Drawing.Size(32, 32);
            this.pB_ST_Add.TabIndex = 11;
            this.pB_ST_Add.Click += new System.EventHandler(this.pB_ST_Add_Click);
            this.toolTip1.SetToolTip(this.pB_ST_Add, CBase.LanHelp.Get("Insert new statement", "插入新语句"));
            // 
            // pB_ST_Delete
            // 
            this.pB_ST_Delete.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.pB_ST_Delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pB_ST_Delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pB_ST_Delete.TabStop = false;
            this.pB_ST_Delete.Location = new System.Drawing.Point(47, 594);
            this.pB_ST_Delete.Name = "pB_ST_Delete";
            this.pB_ST_Delete.Size = new System.Drawing.Size(32, 32);
            this.pB_ST_Delete.TabIndex = 12;
            this.pB_ST_Delete.Click += new System.EventHandler(this.pB_ST_Delete_Click);
            this.toolTip1.SetToolTip(this.pB_ST_Delete, CBase.LanHelp.Get("Delete statement", "删除语句"));
            // 
            // pB_ST_MoveUp
            // 
            this.pB_ST_MoveUp.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.pB_ST_MoveUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pB_ST_MoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pB_ST_MoveUp.TabStop = false;
            this.pB_ST_MoveUp.Location = new System.Drawing.Point(84, 594);
            this.pB_ST_MoveUp.Name = "pB_ST_MoveUp";
            this.pB_ST_MoveUp.Size = new System.Drawing.Size(32, 32);
            this.pB_ST_MoveUp.TabIndex = 13;
            this.pB_ST_MoveUp.Click += new System.EventHandler(this.pB_ST_MoveUp_Click);
            this.toolTip1.SetToolTip(this.pB_ST_MoveUp, CBase.LanHelp.Get("Move up", "上移"));
            // 
            // pB_ST_MoveDown
            // 
            this.pB_ST_MoveDown.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.pB_ST_MoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pB_ST_MoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pB_ST_MoveDown.TabStop = false;
            this.pB_ST_MoveDown.Location = new System.Drawing.Point(121, 594);
            this.pB_ST_MoveDown.Name = "pB_ST_MoveDown";
            this.pB_ST_MoveDown.Size = new System.Drawing.Size(32, 32);
            this.pB_ST_MoveDown.TabIndex = 14;
            this.pB_ST_MoveDown.Click += new System.EventHandler(this.pB_ST_MoveDown_Click);
            this.toolTip1.SetToolTip(this.pB_ST_MoveDown, CBase.LanHelp.Get("Move down", "下移"));
            // 
            // pB_Help
            // 
            this.pB_Help.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.pB_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pB_Help.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pB_Help.TabStop = false;
            this.pB_Help.Location = new System.Drawing.Point(243, 594);
            this.pB_Help.Name = "pB_Help";
            this.pB_Help.Size = new System.Drawing.Size(32, 32);
            this.pB_Help.TabIndex = 15;
            this.pB_Help.Click += new System.EventHandler(this.pB_Help_Click);
            this.toolTip1.SetToolTip(this.pB_Help, CBase.LanHelp.Get("Help", "帮助"));
            // 
            // label_State
            // 
            this.label_State.ForeColor = System.Drawing.Color.White;
            this.label_State.BackColor = System.Drawing.Color.Transparent;
            this.label_State.Text = "";
            this.label_State.Location = new System.Drawing.Point(160, 600);
            this.label_State.Name = "label_State";
            this.label_State.Size = new System.Drawing.Size(80, 20);
            this.label_State.TabIndex = 16;
            // 
            // bt_info_US
            // 
            this.bt_info_US.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_US.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_US.FlatAppearance.BorderSize = 0;
            this.bt_info_US.ForeColor = System.Drawing.Color.White;
            this.bt_info_US.UseVisualStyleBackColor = false;
            this.bt_info_US.Location = new System.Drawing.Point(408, 84);
            this.bt_info_US.Name = "bt_info_US";
            this.bt_info_US.Size = new System.Drawing.Size(20, 20);
            this.bt_info_US.TabIndex = 17;
            this.bt_info_US.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_US_CN
            // 
            this.bt_info_US_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_US_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_US_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_US_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_US_CN.UseVisualStyleBackColor = false;
            this.bt_info_US_CN.Location = new System.Drawing.Point(408, 84);
            this.bt_info_US_CN.Name = "bt_info_US_CN";
            this.bt_info_US_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_US_CN.TabIndex = 18;
            this.bt_info_US_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // nUD_USF_Min
            // 
            this.nUD_USF_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USF_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_USF_Min.Minimum = new decimal(0);
            this.nUD_USF_Min.Maximum = new decimal(255);
            this.nUD_USF_Min.Value = new decimal(0);
            this.nUD_USF_Min.Location = new System.Drawing.Point(432, 84);
            this.nUD_USF_Min.Name = "nUD_USF_Min";
            this.nUD_USF_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_USF_Min.TabIndex = 19;
            // 
            // nUD_USF_Max
            // 
            this.nUD_USF_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USF_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_USF_Max.Minimum = new decimal(0);
            this.nUD_USF_Max.Maximum = new decimal(255);
            this.nUD_USF_Max.Value = new decimal(255);
            this.nUD_USF_Max.Location = new System.Drawing.Point(495, 84);
            this.nUD_USF_Max.Name = "nUD_USF_Max";
            this.nUD_USF_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_USF_Max.TabIndex = 20;
            // 
            // nUD_USL_Min
            // 
            this.nUD_USL_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USL_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_USL_Min.Minimum = new decimal(0);
            this.nUD_USL_Min.Maximum = new decimal(255);
            this.nUD_USL_Min.Value = new decimal(0);
            this.nUD_USL_Min.Location = new System.Drawing.Point(432, 111);
            this.nUD_USL_Min.Name = "nUD_USL_Min";
            this.nUD_USL_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_USL_Min.TabIndex = 21;
            // 
            // nUD_USL_Max
            // 
            this.nUD_USL_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USL_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_USL_Max.Minimum = new decimal(0);
            this.nUD_USL_Max.Maximum = new decimal(255);
            this.nUD_USL_Max.Value = new decimal(255);
            this.nUD_USL_Max.Location = new System.Drawing.Point(495, 111);
            this.nUD_USL_Max.Name = "nUD_USL_Max";
            this.nUD_USL_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_USL_Max.TabIndex = 22;
            // 
            // nUD_USR_Min
            // 
            this.nUD_USR_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USR_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_USR_Min.Minimum = new decimal(0);
            this.nUD_USR_Min.Maximum = new decimal(255);
            this.nUD_USR_Min.Value = new decimal(0);
            this.nUD_USR_Min.Location = new System.Drawing.Point(432, 138);
            this.nUD_USR_Min.Name = "nUD_USR_Min";
            this.nUD_USR_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_USR_Min.TabIndex = 23;
            // 
            // nUD_USR_Max
            // 
            this.nUD_USR_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_USR_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_USR_Max.Minimum = new decimal(0);
            this.nUD_USR_Max.Maximum = new decimal(255);
            this.nUD_USR_Max.Value = new decimal(255);
            this.nUD_USR_Max.Location = new System.Drawing.Point(495, 138);
            this.nUD_USR_Max.Name = "nUD_USR_Max";
            this.nUD_USR_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_USR_Max.TabIndex = 24;
            // 
            // bt_info_Robot
            // 
            this.bt_info_Robot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Robot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Robot.FlatAppearance.BorderSize = 0;
            this.bt_info_Robot.ForeColor = System.Drawing.Color.White;
            this.bt_info_Robot.UseVisualStyleBackColor = false;
            this.bt_info_Robot.Location = new System.Drawing.Point(408, 165);
            this.bt_info_Robot.Name = "bt_info_Robot";
            this.bt_info_Robot.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Robot.TabIndex = 25;
            this.bt_info_Robot.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Robot_CN
            // 
            this.bt_info_Robot_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Robot_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Robot_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Robot_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Robot_CN.UseVisualStyleBackColor = false;
            this.bt_info_Robot_CN.Location = new System.Drawing.Point(408, 165);
            this.bt_info_Robot_CN.Name = "bt_info_Robot_CN";
            this.bt_info_Robot_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Robot_CN.TabIndex = 26;
            this.bt_info_Robot_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // nUD_POSX_Min
            // 
            this.nUD_POSX_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_POSX_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_POSX_Min.Minimum = new decimal(0);
            this.nUD_POSX_Min.Maximum = new decimal(1999);
            this.nUD_POSX_Min.Value = new decimal(0);
            this.nUD_POSX_Min.Location = new System.Drawing.Point(432, 165);
            this.nUD_POSX_Min.Name = "nUD_POSX_Min";
            this.nUD_POSX_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_POSX_Min.TabIndex = 27;
            // 
            // nUD_POSX_Max
            // 
            this.nUD_POSX_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_POSX_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_POSX_Max.Minimum = new decimal(0);
            this.nUD_POSX_Max.Maximum = new decimal(1999);
            this.nUD_POSX_Max.Value = new decimal(1999);
            this.nUD_POSX_Max.Location = new System.Drawing.Point(495, 165);
            this.nUD_POSX_Max.Name = "nUD_POSX_Max";
            this.nUD_POSX_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_POSX_Max.TabIndex = 28;
            // 
            // nUD_POSY_Min
            // 
            this.nUD_POSY_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_POSY_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_POSY_Min.Minimum = new decimal(0);
            this.nUD_POSY_Min.Maximum = new decimal(1999);
            this.nUD_POSY_Min.Value = new decimal(0);
            this.nUD_POSY_Min.Location = new System.Drawing.Point(432, 192);
            this.nUD_POSY_Min.Name = "nUD_POSY_Min";
            this.nUD_POSY_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_POSY_Min.TabIndex = 29;
            // 
            // nUD_POSY_Max
            // 
            this.nUD_POSY_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_POSY_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_POSY_Max.Minimum = new decimal(0);
            this.nUD_POSY_Max.Maximum = new decimal(1999);
            this.nUD_POSY_Max.Value = new decimal(1999);
            this.nUD_POSY_Max.Location = new System.Drawing.Point(495, 192);
            this.nUD_POSY_Max.Name = "nUD_POSY_Max";
            this.nUD_POSY_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_POSY_Max.TabIndex = 30;
            // 
            // nUD_Rot_Min
            // 
            this.nUD_Rot_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_Rot_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_Rot_Min.Minimum = new decimal(0);
            this.nUD_Rot_Min.Maximum = new decimal(360);
            this.nUD_Rot_Min.Value = new decimal(0);
            this.nUD_Rot_Min.Location = new System.Drawing.Point(432, 219);
            this.nUD_Rot_Min.Name = "nUD_Rot_Min";
            this.nUD_Rot_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_Rot_Min.TabIndex = 31;
            // 
            // nUD_Rot_Max
            // 
            this.nUD_Rot_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_Rot_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_Rot_Max.Minimum = new decimal(0);
            this.nUD_Rot_Max.Maximum = new decimal(360);
            this.nUD_Rot_Max.Value = new decimal(360);
            this.nUD_Rot_Max.Location = new System.Drawing.Point(495, 219);
            this.nUD_Rot_Max.Name = "nUD_Rot_Max";
            this.nUD_Rot_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_Rot_Max.TabIndex = 32;
            this.nUD_Rot_Min.Leave += new System.EventHandler(this.nUD_Rot_Min_Leave);
            this.nUD_Rot_Max.Leave += new System.EventHandler(this.nUD_Rot_Max_Leave);
            // 
            // nUD_OFANG_Min
            // 
            this.nUD_OFANG_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_OFANG_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_OFANG_Min.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.nUD_OFANG_Min.Maximum = new decimal(180);
            this.nUD_OFANG_Min.Value = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.nUD_OFANG_Min.Location = new System.Drawing.Point(432, 246);
            this.nUD_OFANG_Min.Name = "nUD_OFANG_Min";
            this.nUD_OFANG_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_OFANG_Min.TabIndex = 33;
            // 
            // nUD_OFANG_Max
            // 
            this.nUD_OFANG_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_OFANG_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_OFANG_Max.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.nUD_OFANG_Max.Maximum = new decimal(180);
            this.nUD_OFANG_Max.Value = new decimal(180);
            this.nUD_OFANG_Max.Location = new System.Drawing.Point(495, 246);
            this.nUD_OFANG_Max.Name = "nUD_OFANG_Max";
            this.nUD_OFANG_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_OFANG_Max.TabIndex = 34;
            // 
            // nUD_OFDIS_Min
            // 
            this.nUD_OFDIS_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_OFDIS_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_OFDIS_Min.Minimum = new decimal(0);
            this.nUD_OFDIS_Min.Maximum = new decimal(3000);
            this.nUD_OFDIS_Min.Value = new decimal(0);
            this.nUD_OFDIS_Min.Location = new System.Drawing.Point(432, 273);
            this.nUD_OFDIS_Min.Name = "nUD_OFDIS_Min";
            this.nUD_OFDIS_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_OFDIS_Min.TabIndex = 35;
            // 
            // nUD_OFDIS_Max
            // 
            this.nUD_OFDIS_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_OFDIS_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_OFDIS_Max.Minimum = new decimal(0);
            this.nUD_OFDIS_Max.Maximum = new decimal(3000);
            this.nUD_OFDIS_Max.Value = new decimal(3000);
            this.nUD_OFDIS_Max.Location = new System.Drawing.Point(495, 273);
            this.nUD_OFDIS_Max.Name = "nUD_OFDIS_Max";
            this.nUD_OFDIS_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_OFDIS_Max.TabIndex = 36;
            // 
            // bt_info_NavPt
            // 
            this.bt_info_NavPt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_NavPt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_NavPt.FlatAppearance.BorderSize = 0;
            this.bt_info_NavPt.ForeColor = System.Drawing.Color.White;
            this.bt_info_NavPt.UseVisualStyleBackColor = false;
            this.bt_info_NavPt.Location = new System.Drawing.Point(408, 300);
            this.bt_info_NavPt.Name = "bt_info_NavPt";
            this.bt_info_NavPt.Size = new System.Drawing.Size(20, 20);
            this.bt_info_NavPt.TabIndex = 37;
            this.bt_info_NavPt.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_NavPt_CN
            // 
            this.bt_info_NavPt_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_NavPt_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_NavPt_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_NavPt_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_NavPt_CN.UseVisualStyleBackColor = false;
            this.bt_info_NavPt_CN.Location = new System.Drawing.Point(408, 300);
            this.bt_info_NavPt_CN.Name = "bt_info_NavPt_CN";
            this.bt_info_NavPt_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_NavPt_CN.TabIndex = 38;
            this.bt_info_NavPt_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // nUD_NPID_Min
            // 
            this.nUD_NPID_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_NPID_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_NPID_Min.Minimum = new decimal(0);
            this.nUD_NPID_Min.Maximum = new decimal(100);
            this.nUD_NPID_Min.Value = new decimal(0);
            this.nUD_NPID_Min.Location = new System.Drawing.Point(432, 300);
            this.nUD_NPID_Min.Name = "nUD_NPID_Min";
            this.nUD_NPID_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_NPID_Min.TabIndex = 39;
            // 
            // nUD_NPID_Max
            // 
            this.nUD_NPID_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_NPID_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_NPID_Max.Minimum = new decimal(0);
            this.nUD_NPID_Max.Maximum = new decimal(100);
            this.nUD_NPID_Max.Value = new decimal(100);
            this.nUD_NPID_Max.Location = new System.Drawing.Point(495, 300);
            this.nUD_NPID_Max.Name = "nUD_NPID_Max";
            this.nUD_NPID_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_NPID_Max.TabIndex = 40;
            // 
            // nUD_NPDist_Min
            // 
            this.nUD_NPDist_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_NPDist_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_NPDist_Min.Minimum = new decimal(0);
            this.nUD_NPDist_Min.Maximum = new decimal(3000);
            this.nUD_NPDist_Min.Value = new decimal(0);
            this.nUD_NPDist_Min.Location = new System.Drawing.Point(432, 327);
            this.nUD_NPDist_Min.Name = "nUD_NPDist_Min";
            this.nUD_NPDist_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_NPDist_Min.TabIndex = 41;
            // 
            // nUD_NPDist_Max
            // 
            this.nUD_NPDist_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_NPDist_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_NPDist_Max.Minimum = new decimal(0);
            this.nUD_NPDist_Max.Maximum = new decimal(3000);
            this.nUD_NPDist_Max.Value = new decimal(3000);
            this.nUD_NPDist_Max.Location = new System.Drawing.Point(495, 327);
            this.nUD_NPDist_Max.Name = "nUD_NPDist_Max";
            this.nUD_NPDist_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_NPDist_Max.TabIndex = 42;
            // 
            // bt_info_Center
            // 
            this.bt_info_Center.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Center.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Center.FlatAppearance.BorderSize = 0;
            this.bt_info_Center.ForeColor = System.Drawing.Color.White;
            this.bt_info_Center.UseVisualStyleBackColor = false;
            this.bt_info_Center.Location = new System.Drawing.Point(408, 354);
            this.bt_info_Center.Name = "bt_info_Center";
            this.bt_info_Center.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Center.TabIndex = 43;
            this.bt_info_Center.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Center_CN
            // 
            this.bt_info_Center_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Center_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Center_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Center_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Center_CN.UseVisualStyleBackColor = false;
            this.bt_info_Center_CN.Location = new System.Drawing.Point(408, 354);
            this.bt_info_Center_CN.Name = "bt_info_Center_CN";
            this.bt_info_Center_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Center_CN.TabIndex = 44;
            this.bt_info_Center_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // nUD_CtrID_Min
            // 
            this.nUD_CtrID_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CtrID_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_CtrID_Min.Minimum = new decimal(0);
            this.nUD_CtrID_Min.Maximum = new decimal(100);
            this.nUD_CtrID_Min.Value = new decimal(0);
            this.nUD_CtrID_Min.Location = new System.Drawing.Point(432, 354);
            this.nUD_CtrID_Min.Name = "nUD_CtrID_Min";
            this.nUD_CtrID_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_CtrID_Min.TabIndex = 45;
            // 
            // nUD_CtrID_Max
            // 
            this.nUD_CtrID_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CtrID_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_CtrID_Max.Minimum = new decimal(0);
            this.nUD_CtrID_Max.Maximum = new decimal(100);
            this.nUD_CtrID_Max.Value = new decimal(100);
            this.nUD_CtrID_Max.Location = new System.Drawing.Point(495, 354);
            this.nUD_CtrID_Max.Name = "nUD_CtrID_Max";
            this.nUD_CtrID_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_CtrID_Max.TabIndex = 46;
            // 
            // nUD_CtrDist_Min
            // 
            this.nUD_CtrDist_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CtrDist_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_CtrDist_Min.Minimum = new decimal(0);
            this.nUD_CtrDist_Min.Maximum = new decimal(3000);
            this.nUD_CtrDist_Min.Value = new decimal(0);
            this.nUD_CtrDist_Min.Location = new System.Drawing.Point(432, 381);
            this.nUD_CtrDist_Min.Name = "nUD_CtrDist_Min";
            this.nUD_CtrDist_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_CtrDist_Min.TabIndex = 47;
            // 
            // nUD_CtrDist_Max
            // 
            this.nUD_CtrDist_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CtrDist_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_CtrDist_Max.Minimum = new decimal(0);
            this.nUD_CtrDist_Max.Maximum = new decimal(3000);
            this.nUD_CtrDist_Max.Value = new decimal(3000);
            this.nUD_CtrDist_Max.Location = new System.Drawing.Point(495, 381);
            this.nUD_CtrDist_Max.Name = "nUD_CtrDist_Max";
            this.nUD_CtrDist_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_CtrDist_Max.TabIndex = 48;
            // 
            // bt_info_Station
            // 
            this.bt_info_Station.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Station.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Station.FlatAppearance.BorderSize = 0;
            this.bt_info_Station.ForeColor = System.Drawing.Color.White;
            this.bt_info_Station.UseVisualStyleBackColor = false;
            this.bt_info_Station.Location = new System.Drawing.Point(408, 408);
            this.bt_info_Station.Name = "bt_info_Station";
            this.bt_info_Station.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Station.TabIndex = 49;
            this.bt_info_Station.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Station_CN
            // 
            this.bt_info_Station_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Station_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Station_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Station_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Station_CN.UseVisualStyleBackColor = false;
            this.bt_info_Station_CN.Location = new System.Drawing.Point(408, 408);
            this.bt_info_Station_CN.Name = "bt_info_Station_CN";
            this.bt_info_Station_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Station_CN.TabIndex = 50;
            this.bt_info_Station_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // nUD_CPID_Min
            // 
            this.nUD_CPID_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CPID_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_CPID_Min.Minimum = new decimal(0);
            this.nUD_CPID_Min.Maximum = new decimal(100);
            this.nUD_CPID_Min.Value = new decimal(0);
            this.nUD_CPID_Min.Location = new System.Drawing.Point(432, 408);
            this.nUD_CPID_Min.Name = "nUD_CPID_Min";
            this.nUD_CPID_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_CPID_Min.TabIndex = 51;
            // 
            // nUD_CPID_Max
            // 
            this.nUD_CPID_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CPID_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_CPID_Max.Minimum = new decimal(0);
            this.nUD_CPID_Max.Maximum = new decimal(100);
            this.nUD_CPID_Max.Value = new decimal(100);
            this.nUD_CPID_Max.Location = new System.Drawing.Point(495, 408);
            this.nUD_CPID_Max.Name = "nUD_CPID_Max";
            this.nUD_CPID_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_CPID_Max.TabIndex = 52;
            // 
            // nUD_CPDist_Min
            // 
            this.nUD_CPDist_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CPDist_Min.ForeColor = System.Drawing.Color.White;
            this.nUD_CPDist_Min.Minimum = new decimal(0);
            this.nUD_CPDist_Min.Maximum = new decimal(3000);
            this.nUD_CPDist_Min.Value = new decimal(0);
            this.nUD_CPDist_Min.Location = new System.Drawing.Point(432, 435);
            this.nUD_CPDist_Min.Name = "nUD_CPDist_Min";
            this.nUD_CPDist_Min.Size = new System.Drawing.Size(58, 20);
            this.nUD_CPDist_Min.TabIndex = 53;
            // 
            // nUD_CPDist_Max
            // 
            this.nUD_CPDist_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_CPDist_Max.ForeColor = System.Drawing.Color.White;
            this.nUD_CPDist_Max.Minimum = new decimal(0);
            this.nUD_CPDist_Max.Maximum = new decimal(3000);
            this.nUD_CPDist_Max.Value = new decimal(3000);
            this.nUD_CPDist_Max.Location = new System.Drawing.Point(495, 435);
            this.nUD_CPDist_Max.Name = "nUD_CPDist_Max";
            this.nUD_CPDist_Max.Size = new System.Drawing.Size(58, 20);
            this.nUD_CPDist_Max.TabIndex = 54;
            // 
            // bt_info_Time
            // 
            this.bt_info_Time.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Time.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Time.FlatAppearance.BorderSize = 0;
            this.bt_info_Time.ForeColor = System.Drawing.Color.White;
            this.bt_info_Time.UseVisualStyleBackColor = false;
            this.bt_info_Time.Location = new System.Drawing.Point(408, 462);
            this.bt_info_Time.Name = "bt_info_Time";
            this.bt_info_Time.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Time.TabIndex = 55;
            this.bt_info_Time.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Time_CN
            // 
            this.bt_info_Time_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Time_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Time_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Time_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Time_CN.UseVisualStyleBackColor = false;
            this.bt_info_Time_CN.Location = new System.Drawing.Point(408, 462);
            this.bt_info_Time_CN.Name = "bt_info_Time_CN";
            this.bt_info_Time_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Time_CN.TabIndex = 56;
            this.bt_info_Time_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // tb_Time_Min
            // 
            this.tb_Time_Min.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.tb_Time_Min.ForeColor = System.Drawing.Color.White;
            this.tb_Time_Min.Text = "0";
            this.tb_Time_Min.Location = new System.Drawing.Point(432, 462);
            this.tb_Time_Min.Name = "tb_Time_Min";
            this.tb_Time_Min.Size = new System.Drawing.Size(58, 20);
            this.tb_Time_Min.TabIndex = 57;
            this.tb_Time_Min.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Time_KeyPress);
            // 
            // tb_Time_Max
            // 
            this.tb_Time_Max.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.tb_Time_Max.ForeColor = System.Drawing.Color.White;
            this.tb_Time_Max.Text = "1000";
            this.tb_Time_Max.Location = new System.Drawing.Point(495, 462);
            this.tb_Time_Max.Name = "tb_Time_Max";
            this.tb_Time_Max.Size = new System.Drawing.Size(58, 20);
            this.tb_Time_Max.TabIndex = 58;
            this.tb_Time_Max.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Time_KeyPress);
            // 
            // nUD_StateMin
            // 
            this.nUD_StateMin.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_StateMin.ForeColor = System.Drawing.Color.White;
            this.nUD_StateMin.Minimum = new decimal(0);
            this.nUD_StateMin.Maximum = new decimal(100);
            this.nUD_StateMin.Value = new decimal(0);
            this.nUD_StateMin.Location = new System.Drawing.Point(432, 489);
            this.nUD_StateMin.Name = "nUD_StateMin";
            this.nUD_StateMin.Size = new System.Drawing.Size(58, 20);
            this.nUD_StateMin.TabIndex = 59;
            // 
            // nUD_StateMax
            // 
            this.nUD_StateMax.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_StateMax.ForeColor = System.Drawing.Color.White;
            this.nUD_StateMax.Minimum = new decimal(0);
            this.nUD_StateMax.Maximum = new decimal(100);
            this.nUD_StateMax.Value = new decimal(100);
            this.nUD_StateMax.Location = new System.Drawing.Point(495, 489);
            this.nUD_StateMax.Name = "nUD_StateMax";
            this.nUD_StateMax.Size = new System.Drawing.Size(58, 20);
            this.nUD_StateMax.TabIndex = 60;
            // 
            // bt_info_AdvCon
            // 
            this.bt_info_AdvCon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_AdvCon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_AdvCon.FlatAppearance.BorderSize = 0;
            this.bt_info_AdvCon.ForeColor = System.Drawing.Color.White;
            this.bt_info_AdvCon.UseVisualStyleBackColor = false;
            this.bt_info_AdvCon.Location = new System.Drawing.Point(408, 520);
            this.bt_info_AdvCon.Name = "bt_info_AdvCon";
            this.bt_info_AdvCon.Size = new System.Drawing.Size(20, 20);
            this.bt_info_AdvCon.TabIndex = 61;
            this.bt_info_AdvCon.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_AdvCon_CN
            // 
            this.bt_info_AdvCon_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_AdvCon_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_AdvCon_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_AdvCon_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_AdvCon_CN.UseVisualStyleBackColor = false;
            this.bt_info_AdvCon_CN.Location = new System.Drawing.Point(408, 520);
            this.bt_info_AdvCon_CN.Name = "bt_info_AdvCon_CN";
            this.bt_info_AdvCon_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_AdvCon_CN.TabIndex = 62;
            this.bt_info_AdvCon_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // cb_AddOr
            // 
            this.cb_AddOr.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.cb_AddOr.ForeColor = System.Drawing.Color.White;
            this.cb_AddOr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_AddOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_AddOr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_AddOr.FormattingEnabled = true;
            this.cb_AddOr.Items.AddRange(new object[] { "||", "&&" });
            this.cb_AddOr.Location = new System.Drawing.Point(432, 519);
            this.cb_AddOr.Name = "cb_AddOr";
            this.cb_AddOr.Size = new System.Drawing.Size(58, 21);
            this.cb_AddOr.TabIndex = 63;
            this.cb_AddOr.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cb_AddOr_DrawItem);
            // 
            // bt_AdvCon_Edit
            // 
            this.bt_AdvCon_Edit.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_AdvCon_Edit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_AdvCon_Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_AdvCon_Edit.ForeColor = System.Drawing.Color.White;
            this.bt_AdvCon_Edit.Text = "Edit";
            this.bt_AdvCon_Edit.UseVisualStyleBackColor = false;
            this.bt_AdvCon_Edit.Location = new System.Drawing.Point(495, 518);
            this.bt_AdvCon_Edit.Name = "bt_AdvCon_Edit";
            this.bt_AdvCon_Edit.Size = new System.Drawing.Size(58, 24);
            this.bt_AdvCon_Edit.TabIndex = 64;
            this.bt_AdvCon_Edit.Click += new System.EventHandler(this.bt_AdvCon_Edit_Click);
            // 
            // tb_Adv_State
            // 
            this.tb_Adv_State.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.tb_Adv_State.ForeColor = System.Drawing.Color.White;
            this.tb_Adv_State.Multiline = true;
            this.tb_Adv_State.ReadOnly = true;
            this.tb_Adv_State.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_Adv_State.Location = new System.Drawing.Point(285, 548);
            this.tb_Adv_State.Name = "tb_Adv_State";
            this.tb_Adv_State.Size = new System.Drawing.Size(268, 82);
            this.tb_Adv_State.TabIndex = 65;
            // 
            // bt_info_Duration
            // 
            this.bt_info_Duration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Duration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Duration.FlatAppearance.BorderSize = 0;
            this.bt_info_Duration.ForeColor = System.Drawing.Color.White;
            this.bt_info_Duration.UseVisualStyleBackColor = false;
            this.bt_info_Duration.Location = new System.Drawing.Point(655, 84);
            this.bt_info_Duration.Name = "bt_info_Duration";
            this.bt_info_Duration.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Duration.TabIndex = 66;
            this.bt_info_Duration.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Duration_CN
            // 
            this.bt_info_Duration_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Duration_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Duration_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Duration_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Duration_CN.UseVisualStyleBackColor = false;
            this.bt_info_Duration_CN.Location = new System.Drawing.Point(655, 84);
            this.bt_info_Duration_CN.Name = "bt_info_Duration_CN";
            this.bt_info_Duration_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Duration_CN.TabIndex = 67;
            this.bt_info_Duration_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // cb_Duration
            // 
            this.cb_Duration.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.cb_Duration.ForeColor = System.Drawing.Color.White;
            this.cb_Duration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_Duration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Duration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_Duration.FormattingEnabled = true;
            this.cb_Duration.MaxDropDownItems = 16;
            this.cb_Duration.Location = new System.Drawing.Point(680, 83);
            this.cb_Duration.Name = "cb_Duration";
            this.cb_Duration.Size = new System.Drawing.Size(128, 21);
            this.cb_Duration.TabIndex = 68;
            this.cb_Duration.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cb_Duration_DrawItem);
            this.cb_Duration.SelectedIndexChanged += new System.EventHandler(this.cb_Duration_SelectedIndexChanged);
            // 
            // bt_info_Wheelspeed
            // 
            this.bt_info_Wheelspeed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Wheelspeed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Wheelspeed.FlatAppearance.BorderSize = 0;
            this.bt_info_Wheelspeed.ForeColor = System.Drawing.Color.White;
            this.bt_info_Wheelspeed.UseVisualStyleBackColor = false;
            this.bt_info_Wheelspeed.Location = new System.Drawing.Point(655, 111);
            this.bt_info_Wheelspeed.Name = "bt_info_Wheelspeed";
            this.bt_info_Wheelspeed.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Wheelspeed.TabIndex = 69;
            this.bt_info_Wheelspeed.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_Wheelspeed_CN
            // 
            this.bt_info_Wheelspeed_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_Wheelspeed_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_Wheelspeed_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_Wheelspeed_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_Wheelspeed_CN.UseVisualStyleBackColor = false;
            this.bt_info_Wheelspeed_CN.Location = new System.Drawing.Point(655, 111);
            this.bt_info_Wheelspeed_CN.Name = "bt_info_Wheelspeed_CN";
            this.bt_info_Wheelspeed_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_Wheelspeed_CN.TabIndex = 70;
            this.bt_info_Wheelspeed_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // NUD_WheelLeft
            // 
            this.NUD_WheelLeft.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.NUD_WheelLeft.ForeColor = System.Drawing.Color.White;
            this.NUD_WheelLeft.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.NUD_WheelLeft.Maximum = new decimal(100);
            this.NUD_WheelLeft.Value = new decimal(0);
            this.NUD_WheelLeft.Location = new System.Drawing.Point(680, 111);
            this.NUD_WheelLeft.Name = "NUD_WheelLeft";
            this.NUD_WheelLeft.Size = new System.Drawing.Size(64, 20);
            this.NUD_WheelLeft.TabIndex = 71;
            this.NUD_WheelLeft.Leave += new System.EventHandler(this.NUD_WheelLeft_Leave);
            // 
            // NUD_WheelRight
            // 
            this.NUD_WheelRight.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.NUD_WheelRight.ForeColor = System.Drawing.Color.White;
            this.NUD_WheelRight.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.NUD_WheelRight.Maximum = new decimal(100);
            this.NUD_WheelRight.Value = new decimal(0);
            this.NUD_WheelRight.Location = new System.Drawing.Point(680, 138);
            this.NUD_WheelRight.Name = "NUD_WheelRight";
            this.NUD_WheelRight.Size = new System.Drawing.Size(64, 20);
            this.NUD_WheelRight.TabIndex = 72;
            this.NUD_WheelRight.Leave += new System.EventHandler(this.NUD_WheelRight_Leave);
            // 
            // bt_info_LED
            // 
            this.bt_info_LED.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_LED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_LED.FlatAppearance.BorderSize = 0;
            this.bt_info_LED.ForeColor = System.Drawing.Color.White;
            this.bt_info_LED.UseVisualStyleBackColor = false;
            this.bt_info_LED.Location = new System.Drawing.Point(655, 165);
            this.bt_info_LED.Name = "bt_info_LED";
            this.bt_info_LED.Size = new System.Drawing.Size(20, 20);
            this.bt_info_LED.TabIndex = 73;
            this.bt_info_LED.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_LED_CN
            // 
            this.bt_info_LED_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_LED_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_LED_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_LED_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_LED_CN.UseVisualStyleBackColor = false;
            this.bt_info_LED_CN.Location = new System.Drawing.Point(655, 165);
            this.bt_info_LED_CN.Name = "bt_info_LED_CN";
            this.bt_info_LED_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_LED_CN.TabIndex = 74;
            this.bt_info_LED_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // cb_LED
            // 
            this.cb_LED.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.cb_LED.ForeColor = System.Drawing.Color.White;
            this.cb_LED.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_LED.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_LED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_LED.FormattingEnabled = true;
            this.cb_LED.Items.AddRange(new object[] { "0 Off", "1 Load/Unload", "2 On" });
            this.cb_LED.Location = new System.Drawing.Point(680, 164);
            this.cb_LED.Name = "cb_LED";
            this.cb_LED.Size = new System.Drawing.Size(128, 21);
            this.cb_LED.TabIndex = 75;
            this.cb_LED.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cb_LED_DrawItem);
            // 
            // nUD_SetState
            // 
            this.nUD_SetState.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.nUD_SetState.ForeColor = System.Drawing.Color.White;
            this.nUD_SetState.Minimum = new decimal(0);
            this.nUD_SetState.Maximum = new decimal(100);
            this.nUD_SetState.Value = new decimal(0);
            this.nUD_SetState.Location = new System.Drawing.Point(680, 192);
            this.nUD_SetState.Name = "nUD_SetState";
            this.nUD_SetState.Size = new System.Drawing.Size(64, 20);
            this.nUD_SetState.TabIndex = 76;
            // 
            // bt_info_AdvAct
            // 
            this.bt_info_AdvAct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_AdvAct.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_AdvAct.FlatAppearance.BorderSize = 0;
            this.bt_info_AdvAct.ForeColor = System.Drawing.Color.White;
            this.bt_info_AdvAct.UseVisualStyleBackColor = false;
            this.bt_info_AdvAct.Location = new System.Drawing.Point(655, 222);
            this.bt_info_AdvAct.Name = "bt_info_AdvAct";
            this.bt_info_AdvAct.Size = new System.Drawing.Size(20, 20);
            this.bt_info_AdvAct.TabIndex = 77;
            this.bt_info_AdvAct.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_info_AdvAct_CN
            // 
            this.bt_info_AdvAct_CN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_info_AdvAct_CN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_info_AdvAct_CN.FlatAppearance.BorderSize = 0;
            this.bt_info_AdvAct_CN.ForeColor = System.Drawing.Color.White;
            this.bt_info_AdvAct_CN.UseVisualStyleBackColor = false;
            this.bt_info_AdvAct_CN.Location = new System.Drawing.Point(655, 222);
            this.bt_info_AdvAct_CN.Name = "bt_info_AdvAct_CN";
            this.bt_info_AdvAct_CN.Size = new System.Drawing.Size(20, 20);
            this.bt_info_AdvAct_CN.TabIndex = 78;
            this.bt_info_AdvAct_CN.Click += new System.EventHandler(this.bt_ShowInfo_Click);
            // 
            // bt_AdvAct_Edit
            // 
            this.bt_AdvAct_Edit.BackColor = System.Drawing.Color.FromArgb(62, 62, 68);
            this.bt_AdvAct_Edit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_AdvAct_Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_AdvAct_Edit.ForeColor = System.Drawing.Color.White;
            this.bt_AdvAct_Edit.Text = "Edit";
            this.bt_AdvAct_Edit.UseVisualStyleBackColor = false;
            this.bt_AdvAct_Edit.Location = new System.Drawing.Point(680, 220);
            this.bt_AdvAct_Edit.Name = "bt_AdvAct_Edit";
            this.bt_AdvAct_Edit.Size = new System.Drawing.Size(64, 24);
            this.bt_AdvAct_Edit.TabIndex = 79;
            this.bt_AdvAct_Edit.Click += new System.EventHandler(this.bt_AdvAct_Edit_Click);
            // 
            // tb_Adv_Action
            // 
            this.tb_Adv_Action.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.tb_Adv_Action.ForeColor = System.Drawing.Color.White;
            this.tb_Adv_Action.Multiline = true;
            this.tb_Adv_Action.ReadOnly = true;
            this.tb_Adv_Action.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_Adv_Action.Location = new System.Drawing.Point(565, 250);
            this.tb_Adv_Action.Name = "tb_Adv_Action";
            this.tb_Adv_Action.Size = new System.Drawing.Size(243, 200);
            this.tb_Adv_Action.TabIndex = 80;
            this.tb_Adv_Action.TextChanged += new System.EventHandler(this.tb_Adv_Action_TextChanged);
            // 
            // lb_GUILocation
            // 
            this.lb_GUILocation.Text = "";
            this.lb_GUILocation.Location = new System.Drawing.Point(500, 500);
            this.lb_GUILocation.Name = "lb_GUILocation";
            this.lb_GUILocation.Size = new System.Drawing.Size(10, 10);
            this.lb_GUILocation.TabIndex = 81;
            // 
            // captions (the skin bitmaps carry none)
            // 
            AddCaption(CBase.LanHelp.Get("Conditions", "条件"), 285, 60, 140);
            AddCaption(CBase.LanHelp.Get("Min", "最小"), 432, 60, 58);
            AddCaption(CBase.LanHelp.Get("Max", "最大"), 495, 60, 58);
            AddCaption(CBase.LanHelp.Get("US front", "前超声波"), 285, 86, 120);
            AddCaption(CBase.LanHelp.Get("US left", "左超声波"), 285, 113, 120);
            AddCaption(CBase.LanHelp.Get("US right", "右超声波"), 285, 140, 120);
            AddCaption(CBase.LanHelp.Get("Position X", "位置 X"), 285, 167, 120);
            AddCaption(CBase.LanHelp.Get("Position Y", "位置 Y"), 285, 194, 120);
            AddCaption(CBase.LanHelp.Get("Rotation", "方向"), 285, 221, 120);
            AddCaption(CBase.LanHelp.Get("Offset angle", "偏移角度"), 285, 248, 120);
            AddCaption(CBase.LanHelp.Get("Offset distance", "偏移距离"), 285, 275, 120);
            AddCaption(CBase.LanHelp.Get("Nav point ID", "导航点编号"), 285, 302, 120);
            AddCaption(CBase.LanHelp.Get("Nav point dist.", "导航点距离"), 285, 329, 120);
            AddCaption(CBase.LanHelp.Get("Center ID", "中心编号"), 285, 356, 120);
            AddCaption(CBase.LanHelp.Get("Center dist.", "中心距离"), 285, 383, 120);
            AddCaption(CBase.LanHelp.Get("Station ID", "站点编号"), 285, 410, 120);
            AddCaption(CBase.LanHelp.Get("Station dist.", "站点距离"), 285, 437, 120);
            AddCaption(CBase.LanHelp.Get("Time (s)", "时间 (秒)"), 285, 464, 120);
            AddCaption(CBase.LanHelp.Get("My state", "我的状态"), 285, 491, 120);
            AddCaption(CBase.LanHelp.Get("Advanced condition", "高级条件"), 285, 522, 120);
            AddCaption(CBase.LanHelp.Get("Actions", "行动"), 565, 60, 140);
            AddCaption(CBase.LanHelp.Get("Duration", "持续时间"), 565, 86, 88);
            AddCaption(CBase.LanHelp.Get("Left wheel", "左轮速度"), 565, 113, 88);
            AddCaption(CBase.LanHelp.Get("Right wheel", "右轮速度"), 565, 140, 88);
            AddCaption(CBase.LanHelp.Get("LED", "指示灯"), 565, 167, 88);
            AddCaption(CBase.LanHelp.Get("Set state", "设置状态"), 565, 194, 88);
            AddCaption(CBase.LanHelp.Get("Adv. action", "高级行动"), 565, 224, 88);
            // 
            // RED_StateMachineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(36, 36, 42);
            this.ClientSize = new System.Drawing.Size(820, 640);
            this.Controls.Add(this.bt_NewProject);
            this.Controls.Add(this.bt_Load_Strategy);
            this.Controls.Add(this.bt_Save_Strategy);
            this.Controls.Add(this.bt_BuildRealAI);
            this.Controls.Add(this.bt_Uploader);
            this.Controls.Add(this.bt_Test_Play);
            this.Controls.Add(this.bt_CSharp);
            this.Controls.Add(this.bt_UI_Python);
            this.Controls.Add(this.bt_Edit_AIFun);
            this.Controls.Add(this.bt_Add_Var);
            this.Controls.Add(this.tree_Strategy);
            this.Controls.Add(this.pB_ST_Add);
            this.Controls.Add(this.pB_ST_Delete);
            this.Controls.Add(this.pB_ST_MoveUp);
            this.Controls.Add(this.pB_ST_MoveDown);
            this.Controls.Add(this.pB_Help);
            this.Controls.Add(this.label_State);
            this.Controls.Add(this.bt_info_US);
            this.Controls.Add(this.bt_info_US_CN);
            this.Controls.Add(this.nUD_USF_Min);
            this.Controls.Add(this.nUD_USF_Max);
            this.Controls.Add(this.nUD_USL_Min);
            this.Controls.Add(this.nUD_USL_Max);
            this.Controls.Add(this.nUD_USR_Min);
            this.Controls.Add(this.nUD_USR_Max);
            this.Controls.Add(this.bt_info_Robot);
            this.Controls.Add(this.bt_info_Robot_CN);
            this.Controls.Add(this.nUD_POSX_Min);
            this.Controls.Add(this.nUD_POSX_Max);
            this.Controls.Add(this.nUD_POSY_Min);
            this.Controls.Add(this.nUD_POSY_Max);
            this.Controls.Add(this.nUD_Rot_Min);
            this.Controls.Add(this.nUD_Rot_Max);
            this.Controls.Add(this.nUD_OFANG_Min);
            this.Controls.Add(this.nUD_OFANG_Max);
            this.Controls.Add(this.nUD_OFDIS_Min);
            this.Controls.Add(this.nUD_OFDIS_Max);
            this.Controls.Add(this.bt_info_NavPt);
            this.Controls.Add(this.bt_info_NavPt_CN);
            this.Controls.Add(this.nUD_NPID_Min);
            this.Controls.Add(this.nUD_NPID_Max);
            this.Controls.Add(this.nUD_NPDist_Min);
            this.Controls.Add(this.nUD_NPDist_Max);
            this.Controls.Add(this.bt_info_Center);
            this.Controls.Add(this.bt_info_Center_CN);
            this.Controls.Add(this.nUD_CtrID_Min);
            this.Controls.Add(this.nUD_CtrID_Max);
            this.Controls.Add(this.nUD_CtrDist_Min);
            this.Controls.Add(this.nUD_CtrDist_Max);
            this.Controls.Add(this.bt_info_Station);
            this.Controls.Add(this.bt_info_Station_CN);
            this.Controls.Add(this.nUD_CPID_Min);
            this.Controls.Add(this.nUD_CPID_Max);
            this.Controls.Add(this.nUD_CPDist_Min);
            this.Controls.Add(this.nUD_CPDist_Max);
            this.Controls.Add(this.bt_info_Time);
            this.Controls.Add(this.bt_info_Time_CN);
            this.Controls.Add(this.tb_Time_Min);
            this.Controls.Add(this.tb_Time_Max);
            this.Controls.Add(this.nUD_StateMin);
            this.Controls.Add(this.nUD_StateMax);
            this.Controls.Add(this.bt_info_AdvCon);
            this.Controls.Add(this.bt_info_AdvCon_CN);
            this.Controls.Add(this.cb_AddOr);
            this.Controls.Add(this.bt_AdvCon_Edit);
            this.Controls.Add(this.tb_Adv_State);
            this.Controls.Add(this.bt_info_Duration);
            this.Controls.Add(this.bt_info_Duration_CN);
            this.Controls.Add(this.cb_Duration);
            this.Controls.Add(this.bt_info_Wheelspeed);
            this.Controls.Add(this.bt_info_Wheelspeed_CN);
            this.Controls.Add(this.NUD_WheelLeft);
            this.Controls.Add(this.NUD_WheelRight);
            this.Controls.Add(this.bt_info_LED);
            this.Controls.Add(this.bt_info_LED_CN);
            this.Controls.Add(this.cb_LED);
            this.Controls.Add(this.nUD_SetState);
            this.Controls.Add(this.bt_info_AdvAct);
            this.Controls.Add(this.bt_info_AdvAct_CN);
            this.Controls.Add(this.bt_AdvAct_Edit);
            this.Controls.Add(this.tb_Adv_Action);
            this.Controls.Add(this.lb_GUILocation);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RED_StateMachineForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AI Development Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RED_StateMachineForm_FormClosing);
            this.Load += new System.EventHandler(this.RED_StateMachineForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RED_StateMachineForm_KeyPress);
            this.Tree_Menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_Add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_Delete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_MoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_ST_MoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USF_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USF_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USL_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USL_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USR_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_USR_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSX_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSX_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSY_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_POSY_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Rot_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Rot_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFANG_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFANG_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFDIS_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_OFDIS_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPID_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPID_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPDist_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NPDist_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrID_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrID_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrDist_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CtrDist_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPID_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPID_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPDist_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_CPDist_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_StateMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_StateMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_WheelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_WheelRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_SetState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds a plain caption straight onto the form, so the two scaling passes move it with
        /// the control it names.
        /// </summary>
        private void AddCaption(string text, int x, int y, int width)
        {
            System.Windows.Forms.Label lb = new System.Windows.Forms.Label();
            lb.AutoSize = false;
            lb.BackColor = System.Drawing.Color.Transparent;
            lb.ForeColor = System.Drawing.Color.White;
            lb.Location = new System.Drawing.Point(x, y);
            lb.Size = new System.Drawing.Size(width, 18);
            lb.Text = text;
            this.Controls.Add(lb);
        }

        #endregion
    }
}
