using System.Windows.Forms;

namespace CS.NorleFen
{
    partial class ControlForm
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
            this.MyUpdate = new System.Windows.Forms.Timer(this.components);
            this.label_Robot = new System.Windows.Forms.Label();
            this.tB_UL_Front = new System.Windows.Forms.TextBox();
            this.tB_PosX = new System.Windows.Forms.TextBox();
            this.tB_Rotation = new System.Windows.Forms.TextBox();
            this.tB_Time = new System.Windows.Forms.TextBox();
            this.tB_Wheel_Left = new System.Windows.Forms.TextBox();
            this.tb_Wheel_Right = new System.Windows.Forms.TextBox();
            this.tB_DeltaDis = new System.Windows.Forms.TextBox();
            this.tB_PosY = new System.Windows.Forms.TextBox();
            this.pB_GameMode_CoSpace = new System.Windows.Forms.PictureBox();
            this.pB_GameMode_Virtual = new System.Windows.Forms.PictureBox();
            this.pB_Debug = new System.Windows.Forms.PictureBox();
            this.pB_Blue_Relocate = new System.Windows.Forms.PictureBox();
            this.pB_Blue_Load = new System.Windows.Forms.PictureBox();
            this.pB_Help = new System.Windows.Forms.PictureBox();
            this.pB_AI = new System.Windows.Forms.PictureBox();
            this.pB_GameStop = new System.Windows.Forms.PictureBox();
            this.pB_CP_LED = new System.Windows.Forms.PictureBox();
            this.pB_Sensor_Zoom = new System.Windows.Forms.PictureBox();
            this.pB_GamePause = new System.Windows.Forms.PictureBox();
            this.pB_GamePlay = new System.Windows.Forms.PictureBox();
            this.PB_Rob_VirtualBlue = new System.Windows.Forms.PictureBox();
            this.PB_Rob_RealBlue = new System.Windows.Forms.PictureBox();
            this.label_ResetPt = new System.Windows.Forms.Label();
            this.label_Field = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tB_UL_Left = new System.Windows.Forms.TextBox();
            this.tB_UL_Right = new System.Windows.Forms.TextBox();
            this.tB_DeltaAngle = new System.Windows.Forms.TextBox();
            this.tB_ColPtID = new System.Windows.Forms.TextBox();
            this.tB_NavPtDis = new System.Windows.Forms.TextBox();
            this.tB_ColPtDist = new System.Windows.Forms.TextBox();
            this.tB_NavPtID = new System.Windows.Forms.TextBox();
            this.pB_US_Front = new System.Windows.Forms.PictureBox();
            this.pB_US_Left = new System.Windows.Forms.PictureBox();
            this.pB_US_Right = new System.Windows.Forms.PictureBox();
            this.pB_RotationZ = new System.Windows.Forms.PictureBox();
            this.pB_Time = new System.Windows.Forms.PictureBox();
            this.tB_CtrDist = new System.Windows.Forms.TextBox();
            this.tB_CtrID = new System.Windows.Forms.TextBox();
            this.ComboBox_Taskes = new CS.NorleFen.MyComboBox();
            this.comboBox_FieldView = new CS.NorleFen.MyComboBox();
            this.mCB_ResetPts = new CS.NorleFen.MyComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameMode_CoSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameMode_Virtual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Debug)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Blue_Relocate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Blue_Load)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_AI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CP_LED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Sensor_Zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GamePause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GamePlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Rob_VirtualBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Rob_RealBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Front)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_RotationZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Time)).BeginInit();
            this.SuspendLayout();
            // 
            // MyUpdate
            // 
            this.MyUpdate.Interval = 32;
            this.MyUpdate.Tick += new System.EventHandler(this.MyUpdate_Tick);
            // 
            // label_Robot
            // 
            this.label_Robot.BackColor = System.Drawing.Color.Transparent;
            this.label_Robot.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Robot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(190)))), ((int)(((byte)(30)))));
            this.label_Robot.Location = new System.Drawing.Point(28, 238);
            this.label_Robot.Name = "label_Robot";
            this.label_Robot.Size = new System.Drawing.Size(102, 18);
            this.label_Robot.TabIndex = 0x28;
            this.label_Robot.Text = "机器人";
            // 
            // tB_UL_Front
            // 
            this.tB_UL_Front.BackColor = System.Drawing.Color.Black;
            this.tB_UL_Front.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_UL_Front.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_UL_Front.ForeColor = System.Drawing.Color.Fuchsia;
            this.tB_UL_Front.Location = new System.Drawing.Point(178, 279);
            this.tB_UL_Front.Margin = new System.Windows.Forms.Padding(0);
            this.tB_UL_Front.Name = "tB_UL_Front";
            this.tB_UL_Front.ReadOnly = true;
            this.tB_UL_Front.Size = new System.Drawing.Size(35, 16);
            this.tB_UL_Front.TabIndex = 0x19;
            this.tB_UL_Front.Text = "888";
            this.tB_UL_Front.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_UL_Front.Visible = false;
            // 
            // tB_PosX
            // 
            this.tB_PosX.BackColor = System.Drawing.Color.Black;
            this.tB_PosX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_PosX.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_PosX.ForeColor = System.Drawing.Color.Red;
            this.tB_PosX.Location = new System.Drawing.Point(67, 473);
            this.tB_PosX.Margin = new System.Windows.Forms.Padding(0);
            this.tB_PosX.Name = "tB_PosX";
            this.tB_PosX.ReadOnly = true;
            this.tB_PosX.Size = new System.Drawing.Size(40, 16);
            this.tB_PosX.TabIndex = 0x19;
            this.tB_PosX.Text = "8888";
            this.tB_PosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_PosX.Visible = false;
            // 
            // tB_Rotation
            // 
            this.tB_Rotation.BackColor = System.Drawing.Color.Black;
            this.tB_Rotation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_Rotation.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_Rotation.ForeColor = System.Drawing.Color.Cyan;
            this.tB_Rotation.Location = new System.Drawing.Point(179, 515);
            this.tB_Rotation.Margin = new System.Windows.Forms.Padding(0);
            this.tB_Rotation.Name = "tB_Rotation";
            this.tB_Rotation.ReadOnly = true;
            this.tB_Rotation.Size = new System.Drawing.Size(32, 16);
            this.tB_Rotation.TabIndex = 0x19;
            this.tB_Rotation.Text = "888";
            this.tB_Rotation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_Rotation.Visible = false;
            // 
            // tB_Time
            // 
            this.tB_Time.BackColor = System.Drawing.Color.Black;
            this.tB_Time.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_Time.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_Time.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_Time.Location = new System.Drawing.Point(180, 535);
            this.tB_Time.Margin = new System.Windows.Forms.Padding(0);
            this.tB_Time.Name = "tB_Time";
            this.tB_Time.ReadOnly = true;
            this.tB_Time.Size = new System.Drawing.Size(33, 16);
            this.tB_Time.TabIndex = 0x19;
            this.tB_Time.Text = "999";
            this.tB_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_Time.Visible = false;
            // 
            // tB_Wheel_Left
            // 
            this.tB_Wheel_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.tB_Wheel_Left.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_Wheel_Left.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_Wheel_Left.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_Wheel_Left.Location = new System.Drawing.Point(117, 578);
            this.tB_Wheel_Left.Margin = new System.Windows.Forms.Padding(0);
            this.tB_Wheel_Left.Name = "tB_Wheel_Left";
            this.tB_Wheel_Left.ReadOnly = true;
            this.tB_Wheel_Left.Size = new System.Drawing.Size(36, 16);
            this.tB_Wheel_Left.TabIndex = 7;
            this.tB_Wheel_Left.Text = "-888";
            this.tB_Wheel_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_Wheel_Left.Visible = false;
            // 
            // tb_Wheel_Right
            // 
            this.tb_Wheel_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.tb_Wheel_Right.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_Wheel_Right.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Wheel_Right.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tb_Wheel_Right.Location = new System.Drawing.Point(170, 578);
            this.tb_Wheel_Right.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Wheel_Right.Name = "tb_Wheel_Right";
            this.tb_Wheel_Right.ReadOnly = true;
            this.tb_Wheel_Right.Size = new System.Drawing.Size(36, 16);
            this.tb_Wheel_Right.TabIndex = 7;
            this.tb_Wheel_Right.Text = "88";
            this.tb_Wheel_Right.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_Wheel_Right.Visible = false;
            // 
            // tB_DeltaDis
            // 
            this.tB_DeltaDis.BackColor = System.Drawing.Color.Black;
            this.tB_DeltaDis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_DeltaDis.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_DeltaDis.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_DeltaDis.Location = new System.Drawing.Point(168, 492);
            this.tB_DeltaDis.Margin = new System.Windows.Forms.Padding(0);
            this.tB_DeltaDis.Name = "tB_DeltaDis";
            this.tB_DeltaDis.ReadOnly = true;
            this.tB_DeltaDis.Size = new System.Drawing.Size(32, 16);
            this.tB_DeltaDis.TabIndex = 0x19;
            this.tB_DeltaDis.Text = "888";
            this.tB_DeltaDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_DeltaDis.Visible = false;
            // 
            // tB_PosY
            // 
            this.tB_PosY.BackColor = System.Drawing.Color.Black;
            this.tB_PosY.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_PosY.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_PosY.ForeColor = System.Drawing.Color.Lime;
            this.tB_PosY.Location = new System.Drawing.Point(67, 492);
            this.tB_PosY.Margin = new System.Windows.Forms.Padding(0);
            this.tB_PosY.Name = "tB_PosY";
            this.tB_PosY.ReadOnly = true;
            this.tB_PosY.Size = new System.Drawing.Size(40, 16);
            this.tB_PosY.TabIndex = 0x19;
            this.tB_PosY.Text = "8888";
            this.tB_PosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_PosY.Visible = false;
            // 
            // pB_GameMode_CoSpace
            // 
            this.pB_GameMode_CoSpace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pB_GameMode_CoSpace.Location = new System.Drawing.Point(81, 165);
            this.pB_GameMode_CoSpace.Name = "pB_GameMode_CoSpace";
            this.pB_GameMode_CoSpace.Size = new System.Drawing.Size(62, 30);
            this.pB_GameMode_CoSpace.TabIndex = 0x2d;
            this.pB_GameMode_CoSpace.TabStop = false;
            this.pB_GameMode_CoSpace.Click += new System.EventHandler(this.pB_GameMode_CoSpace_Click);
            this.pB_GameMode_CoSpace.MouseLeave += new System.EventHandler(this.PB_GameMode_Update);
            this.pB_GameMode_CoSpace.MouseHover += new System.EventHandler(this.PB_GameMode_MouseHover);
            // 
            // pB_GameMode_Virtual
            // 
            this.pB_GameMode_Virtual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pB_GameMode_Virtual.Location = new System.Drawing.Point(19, 165);
            this.pB_GameMode_Virtual.Name = "pB_GameMode_Virtual";
            this.pB_GameMode_Virtual.Size = new System.Drawing.Size(62, 30);
            this.pB_GameMode_Virtual.TabIndex = 0x2d;
            this.pB_GameMode_Virtual.TabStop = false;
            this.pB_GameMode_Virtual.Click += new System.EventHandler(this.pB_GameMode_Virtual_Click);
            this.pB_GameMode_Virtual.MouseLeave += new System.EventHandler(this.PB_GameMode_Update);
            this.pB_GameMode_Virtual.MouseHover += new System.EventHandler(this.PB_GameMode_MouseHover);
            // 
            // pB_Debug
            // 
            this.pB_Debug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pB_Debug.Location = new System.Drawing.Point(83, 99);
            this.pB_Debug.Name = "pB_Debug";
            this.pB_Debug.Size = new System.Drawing.Size(62, 24);
            this.pB_Debug.TabIndex = 0x2d;
            this.pB_Debug.TabStop = false;
            this.pB_Debug.Click += new System.EventHandler(this.pB_Debug_Click);
            // 
            // pB_Blue_Relocate
            // 
            this.pB_Blue_Relocate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pB_Blue_Relocate.Location = new System.Drawing.Point(20, 125);
            this.pB_Blue_Relocate.Name = "pB_Blue_Relocate";
            this.pB_Blue_Relocate.Size = new System.Drawing.Size(62, 24);
            this.pB_Blue_Relocate.TabIndex = 0x2d;
            this.pB_Blue_Relocate.TabStop = false;
            this.pB_Blue_Relocate.Click += new System.EventHandler(this.pB_Blue_Relocate_Click);
            // 
            // pB_Blue_Load
            // 
            this.pB_Blue_Load.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pB_Blue_Load.Location = new System.Drawing.Point(20, 99);
            this.pB_Blue_Load.Name = "pB_Blue_Load";
            this.pB_Blue_Load.Size = new System.Drawing.Size(62, 24);
            this.pB_Blue_Load.TabIndex = 0x2d;
            this.pB_Blue_Load.TabStop = false;
            this.pB_Blue_Load.Click += new System.EventHandler(this.pB_Blue_Load_Click);
            // 
            // pB_Help
            // 
            this.pB_Help.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pB_Help.Location = new System.Drawing.Point(83, 126);
            this.pB_Help.Name = "pB_Help";
            this.pB_Help.Size = new System.Drawing.Size(62, 24);
            this.pB_Help.TabIndex = 0x2d;
            this.pB_Help.TabStop = false;
            this.pB_Help.Click += new System.EventHandler(this.pB_Help_Click);
            // 
            // pB_AI
            // 
            this.pB_AI.BackColor = System.Drawing.Color.Cyan;
            this.pB_AI.Location = new System.Drawing.Point(147, 100);
            this.pB_AI.Name = "pB_AI";
            this.pB_AI.Size = new System.Drawing.Size(66, 49);
            this.pB_AI.TabIndex = 0x2d;
            this.pB_AI.TabStop = false;
            this.toolTip1.SetToolTip(this.pB_AI, "Open AI Development Panal");
            this.pB_AI.Click += new System.EventHandler(this.pB_AI_Click);
            // 
            // pB_GameStop
            // 
            this.pB_GameStop.BackColor = System.Drawing.Color.Gray;
            this.pB_GameStop.Location = new System.Drawing.Point(193, 174);
            this.pB_GameStop.Name = "pB_GameStop";
            this.pB_GameStop.Size = new System.Drawing.Size(22, 22);
            this.pB_GameStop.TabIndex = 0x2d;
            this.pB_GameStop.TabStop = false;
            this.pB_GameStop.Click += new System.EventHandler(this.pB_GameStop_Click);
            // 
            // pB_CP_LED
            // 
            this.pB_CP_LED.BackColor = System.Drawing.Color.Lime;
            this.pB_CP_LED.Location = new System.Drawing.Point(94, 604);
            this.pB_CP_LED.Name = "pB_CP_LED";
            this.pB_CP_LED.Size = new System.Drawing.Size(115, 12);
            this.pB_CP_LED.TabIndex = 0x1a;
            this.pB_CP_LED.TabStop = false;
            // 
            // pB_Sensor_Zoom
            // 
            this.pB_Sensor_Zoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pB_Sensor_Zoom.BackgroundImage = global::CS.NorleFen.Properties.Resources.zoom_out_hightlight;
            this.pB_Sensor_Zoom.Location = new System.Drawing.Point(4, 237);
            this.pB_Sensor_Zoom.Name = "pB_Sensor_Zoom";
            this.pB_Sensor_Zoom.Size = new System.Drawing.Size(18, 18);
            this.pB_Sensor_Zoom.TabIndex = 0x27;
            this.pB_Sensor_Zoom.TabStop = false;
            this.pB_Sensor_Zoom.Click += new System.EventHandler(this.pB_Sensors_Click);
            // 
            // pB_GamePause
            // 
            this.pB_GamePause.BackColor = System.Drawing.Color.Gray;
            this.pB_GamePause.Location = new System.Drawing.Point(146, 172);
            this.pB_GamePause.Name = "pB_GamePause";
            this.pB_GamePause.Size = new System.Drawing.Size(23, 23);
            this.pB_GamePause.TabIndex = 0x2d;
            this.pB_GamePause.TabStop = false;
            this.pB_GamePause.Click += new System.EventHandler(this.pB_GamePause_Click);
            // 
            // pB_GamePlay
            // 
            this.pB_GamePlay.BackColor = System.Drawing.Color.Gray;
            this.pB_GamePlay.Location = new System.Drawing.Point(168, 153);
            this.pB_GamePlay.Name = "pB_GamePlay";
            this.pB_GamePlay.Size = new System.Drawing.Size(26, 26);
            this.pB_GamePlay.TabIndex = 0x2d;
            this.pB_GamePlay.TabStop = false;
            this.pB_GamePlay.Click += new System.EventHandler(this.pB_GamePlay_Click);
            // 
            // PB_Rob_VirtualBlue
            // 
            this.PB_Rob_VirtualBlue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.PB_Rob_VirtualBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PB_Rob_VirtualBlue.Location = new System.Drawing.Point(30, 59);
            this.PB_Rob_VirtualBlue.Name = "PB_Rob_VirtualBlue";
            this.PB_Rob_VirtualBlue.Size = new System.Drawing.Size(36, 31);
            this.PB_Rob_VirtualBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Rob_VirtualBlue.TabIndex = 1;
            this.PB_Rob_VirtualBlue.TabStop = false;
            this.toolTip1.SetToolTip(this.PB_Rob_VirtualBlue, "Connect to Virtual Robot");
            this.PB_Rob_VirtualBlue.Click += new System.EventHandler(this.PB_Rob_Click);
            this.PB_Rob_VirtualBlue.MouseLeave += new System.EventHandler(this.PB_Rob_MouseLeave);
            this.PB_Rob_VirtualBlue.MouseHover += new System.EventHandler(this.PB_Rob_MouseHover);
            // 
            // PB_Rob_RealBlue
            // 
            this.PB_Rob_RealBlue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.PB_Rob_RealBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PB_Rob_RealBlue.Location = new System.Drawing.Point(163, 59);
            this.PB_Rob_RealBlue.Name = "PB_Rob_RealBlue";
            this.PB_Rob_RealBlue.Size = new System.Drawing.Size(36, 31);
            this.PB_Rob_RealBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Rob_RealBlue.TabIndex = 1;
            this.PB_Rob_RealBlue.TabStop = false;
            this.toolTip1.SetToolTip(this.PB_Rob_RealBlue, "Connect to Real Robot");
            this.PB_Rob_RealBlue.Click += new System.EventHandler(this.PB_Rob_Click);
            this.PB_Rob_RealBlue.MouseLeave += new System.EventHandler(this.PB_Rob_MouseLeave);
            this.PB_Rob_RealBlue.MouseHover += new System.EventHandler(this.PB_Rob_MouseHover);
            // 
            // label_ResetPt
            // 
            this.label_ResetPt.BackColor = System.Drawing.Color.Transparent;
            this.label_ResetPt.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ResetPt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(190)))), ((int)(((byte)(30)))));
            this.label_ResetPt.Location = new System.Drawing.Point(46, 6);
            this.label_ResetPt.Margin = new System.Windows.Forms.Padding(0);
            this.label_ResetPt.Name = "label_ResetPt";
            this.label_ResetPt.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_ResetPt.Size = new System.Drawing.Size(51, 32);
            this.label_ResetPt.TabIndex = 0x2a;
            this.label_ResetPt.Text = "Reset Points";
            // 
            // label_Field
            // 
            this.label_Field.BackColor = System.Drawing.Color.Transparent;
            this.label_Field.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Field.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.label_Field.Location = new System.Drawing.Point(5, 211);
            this.label_Field.Margin = new System.Windows.Forms.Padding(0);
            this.label_Field.Name = "label_Field";
            this.label_Field.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_Field.Size = new System.Drawing.Size(43, 22);
            this.label_Field.TabIndex = 2;
            this.label_Field.Text = "场地";
            // 
            // tB_UL_Left
            // 
            this.tB_UL_Left.BackColor = System.Drawing.Color.Black;
            this.tB_UL_Left.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_UL_Left.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_UL_Left.ForeColor = System.Drawing.Color.MediumAquamarine;
            this.tB_UL_Left.Location = new System.Drawing.Point(178, 293);
            this.tB_UL_Left.Margin = new System.Windows.Forms.Padding(0);
            this.tB_UL_Left.Name = "tB_UL_Left";
            this.tB_UL_Left.ReadOnly = true;
            this.tB_UL_Left.Size = new System.Drawing.Size(35, 16);
            this.tB_UL_Left.TabIndex = 0x19;
            this.tB_UL_Left.Text = "888";
            this.tB_UL_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_UL_Left.Visible = false;
            // 
            // tB_UL_Right
            // 
            this.tB_UL_Right.BackColor = System.Drawing.Color.Black;
            this.tB_UL_Right.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_UL_Right.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_UL_Right.ForeColor = System.Drawing.Color.MediumAquamarine;
            this.tB_UL_Right.Location = new System.Drawing.Point(178, 308);
            this.tB_UL_Right.Margin = new System.Windows.Forms.Padding(0);
            this.tB_UL_Right.Name = "tB_UL_Right";
            this.tB_UL_Right.ReadOnly = true;
            this.tB_UL_Right.Size = new System.Drawing.Size(35, 16);
            this.tB_UL_Right.TabIndex = 0x19;
            this.tB_UL_Right.Text = "888";
            this.tB_UL_Right.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_UL_Right.Visible = false;
            // 
            // tB_DeltaAngle
            // 
            this.tB_DeltaAngle.BackColor = System.Drawing.Color.Black;
            this.tB_DeltaAngle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_DeltaAngle.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_DeltaAngle.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_DeltaAngle.Location = new System.Drawing.Point(168, 473);
            this.tB_DeltaAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tB_DeltaAngle.Name = "tB_DeltaAngle";
            this.tB_DeltaAngle.ReadOnly = true;
            this.tB_DeltaAngle.Size = new System.Drawing.Size(32, 16);
            this.tB_DeltaAngle.TabIndex = 0x19;
            this.tB_DeltaAngle.Text = "888";
            this.tB_DeltaAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_DeltaAngle.Visible = false;
            // 
            // tB_ColPtID
            // 
            this.tB_ColPtID.BackColor = System.Drawing.Color.Black;
            this.tB_ColPtID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_ColPtID.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_ColPtID.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_ColPtID.Location = new System.Drawing.Point(71, 430);
            this.tB_ColPtID.Margin = new System.Windows.Forms.Padding(0);
            this.tB_ColPtID.Name = "tB_ColPtID";
            this.tB_ColPtID.ReadOnly = true;
            this.tB_ColPtID.Size = new System.Drawing.Size(32, 16);
            this.tB_ColPtID.TabIndex = 0x31;
            this.tB_ColPtID.Text = "888";
            this.tB_ColPtID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_ColPtID.Visible = false;
            // 
            // tB_NavPtDis
            // 
            this.tB_NavPtDis.BackColor = System.Drawing.Color.Black;
            this.tB_NavPtDis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_NavPtDis.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_NavPtDis.ForeColor = System.Drawing.Color.Cyan;
            this.tB_NavPtDis.Location = new System.Drawing.Point(168, 348);
            this.tB_NavPtDis.Margin = new System.Windows.Forms.Padding(0);
            this.tB_NavPtDis.Name = "tB_NavPtDis";
            this.tB_NavPtDis.ReadOnly = true;
            this.tB_NavPtDis.Size = new System.Drawing.Size(32, 16);
            this.tB_NavPtDis.TabIndex = 0x19;
            this.tB_NavPtDis.Text = "888";
            this.tB_NavPtDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_NavPtDis.Visible = false;
            // 
            // tB_ColPtDist
            // 
            this.tB_ColPtDist.BackColor = System.Drawing.Color.Black;
            this.tB_ColPtDist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_ColPtDist.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_ColPtDist.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_ColPtDist.Location = new System.Drawing.Point(168, 430);
            this.tB_ColPtDist.Margin = new System.Windows.Forms.Padding(0);
            this.tB_ColPtDist.Name = "tB_ColPtDist";
            this.tB_ColPtDist.ReadOnly = true;
            this.tB_ColPtDist.Size = new System.Drawing.Size(32, 16);
            this.tB_ColPtDist.TabIndex = 0x19;
            this.tB_ColPtDist.Text = "888";
            this.tB_ColPtDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_ColPtDist.Visible = false;
            // 
            // tB_NavPtID
            // 
            this.tB_NavPtID.BackColor = System.Drawing.Color.Black;
            this.tB_NavPtID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_NavPtID.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_NavPtID.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_NavPtID.Location = new System.Drawing.Point(71, 348);
            this.tB_NavPtID.Margin = new System.Windows.Forms.Padding(0);
            this.tB_NavPtID.Name = "tB_NavPtID";
            this.tB_NavPtID.ReadOnly = true;
            this.tB_NavPtID.Size = new System.Drawing.Size(32, 16);
            this.tB_NavPtID.TabIndex = 0x19;
            this.tB_NavPtID.Text = "888";
            this.tB_NavPtID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_NavPtID.Visible = false;
            // 
            // pB_US_Front
            // 
            this.pB_US_Front.Location = new System.Drawing.Point(96, 283);
            this.pB_US_Front.Name = "pB_US_Front";
            this.pB_US_Front.Size = new System.Drawing.Size(81, 7);
            this.pB_US_Front.TabIndex = 50;
            this.pB_US_Front.TabStop = false;
            // 
            // pB_US_Left
            // 
            this.pB_US_Left.Location = new System.Drawing.Point(96, 298);
            this.pB_US_Left.Name = "pB_US_Left";
            this.pB_US_Left.Size = new System.Drawing.Size(81, 7);
            this.pB_US_Left.TabIndex = 50;
            this.pB_US_Left.TabStop = false;
            // 
            // pB_US_Right
            // 
            this.pB_US_Right.Location = new System.Drawing.Point(96, 313);
            this.pB_US_Right.Name = "pB_US_Right";
            this.pB_US_Right.Size = new System.Drawing.Size(81, 7);
            this.pB_US_Right.TabIndex = 50;
            this.pB_US_Right.TabStop = false;
            // 
            // pB_RotationZ
            // 
            this.pB_RotationZ.Location = new System.Drawing.Point(108, 519);
            this.pB_RotationZ.Name = "pB_RotationZ";
            this.pB_RotationZ.Size = new System.Drawing.Size(57, 7);
            this.pB_RotationZ.TabIndex = 50;
            this.pB_RotationZ.TabStop = false;
            // 
            // pB_Time
            // 
            this.pB_Time.Location = new System.Drawing.Point(96, 539);
            this.pB_Time.Name = "pB_Time";
            this.pB_Time.Size = new System.Drawing.Size(82, 7);
            this.pB_Time.TabIndex = 50;
            this.pB_Time.TabStop = false;
            // 
            // tB_CtrDist
            // 
            this.tB_CtrDist.BackColor = System.Drawing.Color.Black;
            this.tB_CtrDist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_CtrDist.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_CtrDist.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_CtrDist.Location = new System.Drawing.Point(168, 389);
            this.tB_CtrDist.Margin = new System.Windows.Forms.Padding(0);
            this.tB_CtrDist.Name = "tB_CtrDist";
            this.tB_CtrDist.ReadOnly = true;
            this.tB_CtrDist.Size = new System.Drawing.Size(32, 16);
            this.tB_CtrDist.TabIndex = 0x19;
            this.tB_CtrDist.Text = "888";
            this.tB_CtrDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_CtrDist.Visible = false;
            // 
            // tB_CtrID
            // 
            this.tB_CtrID.BackColor = System.Drawing.Color.Black;
            this.tB_CtrID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_CtrID.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_CtrID.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.tB_CtrID.Location = new System.Drawing.Point(71, 390);
            this.tB_CtrID.Margin = new System.Windows.Forms.Padding(0);
            this.tB_CtrID.Name = "tB_CtrID";
            this.tB_CtrID.ReadOnly = true;
            this.tB_CtrID.Size = new System.Drawing.Size(32, 16);
            this.tB_CtrID.TabIndex = 0x31;
            this.tB_CtrID.Text = "888";
            this.tB_CtrID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tB_CtrID.Visible = false;
            // 
            // ComboBox_Taskes
            // 
            this.ComboBox_Taskes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(28)))), ((int)(((byte)(37)))));
            this.ComboBox_Taskes.CausesValidation = false;
            this.ComboBox_Taskes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBox_Taskes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Taskes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ComboBox_Taskes.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox_Taskes.FormattingEnabled = true;
            this.ComboBox_Taskes.Location = new System.Drawing.Point(39, 202);
            this.ComboBox_Taskes.Name = "ComboBox_Taskes";
            this.ComboBox_Taskes.Size = new System.Drawing.Size(174, 23);
            this.ComboBox_Taskes.TabIndex = 0x2f;
            this.ComboBox_Taskes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_FieldView_DrawItem);
            this.ComboBox_Taskes.SelectedIndexChanged += new System.EventHandler(this.comboBox_FieldView_SelectedIndexChanged);
            this.ComboBox_Taskes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_FieldView_KeyDown);
            // 
            // comboBox_FieldView
            // 
            this.comboBox_FieldView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(28)))), ((int)(((byte)(37)))));
            this.comboBox_FieldView.CausesValidation = false;
            this.comboBox_FieldView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_FieldView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FieldView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_FieldView.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_FieldView.FormattingEnabled = true;
            this.comboBox_FieldView.Location = new System.Drawing.Point(39, 210);
            this.comboBox_FieldView.Name = "comboBox_FieldView";
            this.comboBox_FieldView.Size = new System.Drawing.Size(174, 23);
            this.comboBox_FieldView.TabIndex = 0x2f;
            this.comboBox_FieldView.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_FieldView_DrawItem);
            this.comboBox_FieldView.SelectedIndexChanged += new System.EventHandler(this.comboBox_FieldView_SelectedIndexChanged);
            this.comboBox_FieldView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_FieldView_KeyDown);
            // 
            // mCB_ResetPts
            // 
            this.mCB_ResetPts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(28)))), ((int)(((byte)(37)))));
            this.mCB_ResetPts.CausesValidation = false;
            this.mCB_ResetPts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mCB_ResetPts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCB_ResetPts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mCB_ResetPts.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCB_ResetPts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(183)))), ((int)(((byte)(79)))));
            this.mCB_ResetPts.FormattingEnabled = true;
            this.mCB_ResetPts.Location = new System.Drawing.Point(84, 12);
            this.mCB_ResetPts.Name = "mCB_ResetPts";
            this.mCB_ResetPts.Size = new System.Drawing.Size(101, 23);
            this.mCB_ResetPts.TabIndex = 0x30;
            this.mCB_ResetPts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.mCB_ResetPts_DrawItem);
            this.mCB_ResetPts.SelectedIndexChanged += new System.EventHandler(this.mCB_ResetPts_SelectedIndexChanged);
            this.mCB_ResetPts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mCB_ResetPts_KeyDown);
            // 
            // ControlForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::CS.NorleFen.Properties.Resources.EN_Normal;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(226, 640);
            this.Controls.Add(this.pB_US_Right);
            this.Controls.Add(this.pB_US_Left);
            this.Controls.Add(this.pB_Time);
            this.Controls.Add(this.pB_RotationZ);
            this.Controls.Add(this.pB_US_Front);
            this.Controls.Add(this.tB_CtrID);
            this.Controls.Add(this.tB_ColPtID);
            this.Controls.Add(this.ComboBox_Taskes);
            this.Controls.Add(this.comboBox_FieldView);
            this.Controls.Add(this.mCB_ResetPts);
            this.Controls.Add(this.label_ResetPt);
            this.Controls.Add(this.pB_GameMode_CoSpace);
            this.Controls.Add(this.pB_CP_LED);
            this.Controls.Add(this.tb_Wheel_Right);
            this.Controls.Add(this.tB_Wheel_Left);
            this.Controls.Add(this.tB_Time);
            this.Controls.Add(this.tB_CtrDist);
            this.Controls.Add(this.pB_GameMode_Virtual);
            this.Controls.Add(this.tB_ColPtDist);
            this.Controls.Add(this.tB_NavPtDis);
            this.Controls.Add(this.tB_NavPtID);
            this.Controls.Add(this.tB_DeltaAngle);
            this.Controls.Add(this.tB_DeltaDis);
            this.Controls.Add(this.tB_Rotation);
            this.Controls.Add(this.label_Field);
            this.Controls.Add(this.pB_Debug);
            this.Controls.Add(this.pB_Blue_Relocate);
            this.Controls.Add(this.tB_PosY);
            this.Controls.Add(this.tB_PosX);
            this.Controls.Add(this.pB_Blue_Load);
            this.Controls.Add(this.pB_Help);
            this.Controls.Add(this.pB_AI);
            this.Controls.Add(this.pB_GameStop);
            this.Controls.Add(this.label_Robot);
            this.Controls.Add(this.pB_Sensor_Zoom);
            this.Controls.Add(this.pB_GamePause);
            this.Controls.Add(this.pB_GamePlay);
            this.Controls.Add(this.PB_Rob_VirtualBlue);
            this.Controls.Add(this.PB_Rob_RealBlue);
            this.Controls.Add(this.tB_UL_Right);
            this.Controls.Add(this.tB_UL_Left);
            this.Controls.Add(this.tB_UL_Front);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ControlForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Control Panel";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControlForm_FormClosing);
            this.Load += new System.EventHandler(this.ControlForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ControlForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameMode_CoSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameMode_Virtual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Debug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Blue_Relocate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Blue_Load)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_AI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GameStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CP_LED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Sensor_Zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GamePause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_GamePlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Rob_VirtualBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Rob_RealBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Front)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_US_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_RotationZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Time)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label_Robot;
        private Timer MyUpdate;
        private PictureBox PB_Rob_VirtualBlue;
        private PictureBox PB_Rob_RealBlue;
        private PictureBox pB_Sensor_Zoom;
        private TextBox tB_UL_Front;
        private TextBox tB_PosX;
        private TextBox tB_Rotation;
        private TextBox tB_Time;
        private TextBox tB_Wheel_Left;
        private PictureBox pB_GameStop;
        private PictureBox pB_AI;
        private PictureBox pB_GamePause;
        private PictureBox pB_GamePlay;
        private PictureBox pB_CP_LED;
        private TextBox tB_PosY;
        private PictureBox pB_Help;
        private PictureBox pB_Debug;
        private PictureBox pB_Blue_Load;
        private PictureBox pB_Blue_Relocate;
        private TextBox tB_DeltaDis;
        private PictureBox pB_GameMode_Virtual;
        private PictureBox pB_GameMode_CoSpace;
        private TextBox tb_Wheel_Right;
        private MyComboBox comboBox_FieldView;
        private System.Windows.Forms.Label label_Field;
        private ToolTip toolTip1;
        private MyComboBox mCB_ResetPts;
        private Label label_ResetPt;
        private TextBox tB_UL_Left;
        private TextBox tB_UL_Right;
        private TextBox tB_DeltaAngle;
        private TextBox tB_ColPtID;
        private TextBox tB_NavPtDis;
        private TextBox tB_ColPtDist;
        private TextBox tB_NavPtID;
        private PictureBox pB_US_Front;
        private PictureBox pB_US_Left;
        private PictureBox pB_US_Right;
        private PictureBox pB_RotationZ;
        private PictureBox pB_Time;
        private TextBox tB_CtrDist;
        private TextBox tB_CtrID;
        private MyComboBox ComboBox_Taskes;
    }
}
