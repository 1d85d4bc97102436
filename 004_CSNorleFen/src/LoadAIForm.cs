/*
 * Runs a modal dialog where the user picks an AI program file for the robot, either by browsing or
 * from up to six recent-file buttons. The chosen path goes into a read-only text box and is copied
 * to AIFile when OK is pressed. OK accepts the path only if the file exists, then records it in
 * the recent-file list, saves that list and closes with DialogResult.OK. When the task manager
 * reports tasks, up to six task radio buttons replace the last three recent-file buttons, and
 * choosing one sets the shared current task index. The borderless-looking form can be dragged by
 * holding the left button on its body.
 */
using CS.Base.Doc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;
using CS.NorleFen.Lib;


namespace CS.NorleFen
{
    public class LoadAIForm : System.Windows.Forms.Form
    {
        #region Form Drag
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Native calls used together to let a click on the form body act like a click on its title
        /// bar, which moves the window.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, 
                         int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion
        BRASAREL_WheelWithArm_RobotEntity robot;
        /// <summary>
        /// Holds the selected program path and is read by the caller after OK; an empty value means
        /// no path was given, which lets Load preselect the newest recent file.
        /// </summary>
        public string AIFile = "";
        /// <summary>
        /// Only this constructor wires up the drag-to-move handler.
        /// </summary>
        public LoadAIForm( ref BRASAREL_WheelWithArm_RobotEntity rob)
        {
            InitializeComponent_Inner();
            robot = rob ;

            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoadAIForm_MouseDown); 
        }
        private void LoadAIForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the mouse capture first lets the window manager take over the drag
                // started by the caption hit message.
                try { ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0); } catch (Exception) { } // user32 is missing under Mono
            }
        }
        void InitializeComponent_Inner()
        {
         this.InitializeComponent();
        }
        public LoadAIForm(string AI_File ,ref BRASAREL_WheelWithArm_RobotEntity rob)
        {
            // Set before InitializeComponent so that Load both shows this path and skips
            // preselecting a recent file.
            AIFile = AI_File;
            InitializeComponent_Inner();
            robot = rob;
        }

        /// <summary>
        /// Recent program paths, newest first by button order; null until Load runs and never null
        /// after it.
        /// </summary>
        List<String> DLLFiles;
        /// <summary>
        /// Fills button number i, counting from 1, from DLLFiles[i - 1], showing the file name over
        /// its folder with the full path as tooltip. Buttons past the end are disabled, for example
        /// with two recent files buttons 3 to 6 show only their number, which keeps bt_RCFile_Click
        /// from indexing past the list.
        /// </summary>
        void AddFileToButton(Button bt, int i)
        {
            if (i > DLLFiles.Count)
            {
                bt.Text = i.ToString() + ".    ";
                bt.Enabled = false;
            }
            else
            {
                FileInfo f = new FileInfo(DLLFiles[i - 1]);
                bt.Text = i.ToString() + ".    " + f.Name + "\r\n"+ f.DirectoryName;
                toolTip1.SetToolTip(bt, f.FullName);
            }
        }

        void LoadAIForm_Load(object sender, System.EventArgs e)
        {
            this.tb_VirtualGame.Text = AIFile;
            DLLFiles = CSF.GetRecentDLLFiles();
            if (DLLFiles == null) DLLFiles = new List<string>();
            AddFileToButton(bt_RFile1, 1);
            AddFileToButton(bt_RFile2, 2);
            AddFileToButton(bt_RFile3, 3);
            AddFileToButton(bt_RFile4, 4);
            AddFileToButton(bt_RFile5, 5);
            AddFileToButton(bt_RFile6, 6);
            // Preselect the newest file only when one exists, because the click handler indexes
            // DLLFiles directly, and only when no file was given to the constructor.
            if(DLLFiles.Count>0 && string.IsNullOrEmpty(AIFile))    bt_RCFile_Click(bt_RFile1, null);
            // Any language other than Chinese switches the captions to English.
            if (CBase.LanHelp.iLanShow != CBase.LanguageID.Chinese)
            {
                label_Title.Text = "Load AI Program";
                label_AIProgram.Text = "AI Program";
                // Moves the text box 32 pixels right and narrows it by 32 so its right edge stays
                // put: 101 + 630 and 133 + 598 both end at 731.
                tb_VirtualGame.Location = new Point(tb_VirtualGame.Location.X + 32, tb_VirtualGame.Location.Y);
                tb_VirtualGame.Size = new Size(tb_VirtualGame.Size.Width - 32, tb_VirtualGame.Size.Height);
                label_RecentAI.Text = "Recent AI Programs";
                label_IndividualTask.Text = "Tasks of Individual Challenge";
                bt_OK.Text = "OK";
                bt_Cancel.Text = "Cancel";
            }
            RadioButton[] taskButtons = new RadioButton[] { rb_Task1, rb_Task2, rb_Task3, rb_Task4, rb_Task5, rb_Task6 };
            for (int i = 0; i < taskButtons.Length; i++)
            { taskButtons[i].Visible = false; }
            label_IndividualTask.Visible = false;
            // Task radio buttons sit in the area of recent buttons 4 to 6, so those buttons are
            // hidden while tasks are shown.
            if(ICh_Task_Manager.HasTask() && ICh_Task_Manager.MyTaskList.Count>0)
            {
                label_IndividualTask.Visible = true;
                bt_RFile4.Visible = bt_RFile5.Visible = bt_RFile6.Visible = false;
                for (int i = 0; i < ICh_Task_Manager.MyTaskList.Count ; i++)
                {
                    // Only six radio buttons exist, so tasks past the sixth are not shown.
                    if (i > 5)  break;
                    taskButtons[i].Visible = true;
                    taskButtons[i].Text = ICh_Task_Manager.MyTaskList[i].TaskName;
                    // Checking a radio button here raises its CheckedChanged handler, and
                    // unchecking a sibling raises that sibling's handler as well.
                    if (i == ICh_Task_Manager.curTask)  taskButtons[i].Checked = true;
                }
            }
        }

        

        public void SetTitle(string title)
        {
        }

        private void bt_Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void bt_OK_Click(object sender, System.EventArgs e)
        {
            // The text box is read-only, so its text comes only from Load, a recent-file button or
            // the browse dialog.
            AIFile = tb_VirtualGame.Text;
            if (!System.IO.File.Exists(AIFile))
            {
                // Shows the English or the Chinese text according to the current language and
                // leaves the dialog open so the user can pick again.
                CBase.LanHelp.Show("Not Existing AI File!\r\n;" + AIFile
                    , "机器人智能程序: " + AIFile + ", 不存在。");
                return;
            }
            CSF.AddRecentFile_DLLFile(AIFile);
            DialogResult = DialogResult.OK;
            // Saving follows the add so the new entry is part of what gets written.
            CSF.SaveRecentFiles();
            this.Close();
        }

        /// <summary>
        /// Maps the clicked button to its 1-based slot, defaulting to 1, and copies that recent
        /// path to both the text box and AIFile. Load also calls it directly with bt_RFile1 and a
        /// null event argument.
        /// </summary>
        private void bt_RCFile_Click(object sender, System.EventArgs e)
        {
            int i = 1;
            if (sender == bt_RFile2)    i = 2;
            if (sender == bt_RFile3)    i = 3;
            if (sender == bt_RFile4)    i = 4;
            if (sender == bt_RFile5)    i = 5;
            if (sender == bt_RFile6)    i = 6;
            ((Button)sender).Select() ;
            AIFile = tb_VirtualGame.Text = DLLFiles[i - 1] ;
        }

        /// <summary>
        /// Browsing only fills the text box; AIFile is updated when OK is pressed.
        /// </summary>
        private void bt_VirtualGame_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = CSF.Get(CSFolder.VirtualTurtlebot);
            //file type
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.DevApp)  dlg.Filter = "Load AI|*.dll|All Files|*.*";
            else dlg.Filter = "Load AI(*.dll,*py)|*.dll;*.py|All Files|*.*";
            //restore current dir
            dlg.RestoreDirectory = true;

            dlg.Multiselect = false;
            dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.tb_VirtualGame.Text = dlg.FileName ;
            }
            dlg.Dispose();
        }

        private void bt_VirtualGame_Net_Click(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Each task handler runs whenever its button's Checked value changes in either direction
        /// and writes its own zero-based index to the shared current task, so the last change to
        /// fire decides the value.
        /// </summary>
        private void rb_Task1_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 0;
        }

        private void rb_Task2_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 1;
        }

        private void rb_Task3_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 2;
        }

        private void rb_Task4_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 3;
        }

        private void rb_Task5_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 4;
        }

        private void rb_Task6_CheckedChanged(object sender, EventArgs e)
        {
            ICh_Task_Manager.curTask = 5;
        }

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.TextBox tb_VirtualGame;
        private System.Windows.Forms.Button bt_VirtualGame;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_OK;
        private System.Windows.Forms.Label label_AIProgram;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label_RecentAI;
        private System.Windows.Forms.Button bt_RFile1;
        private System.Windows.Forms.Button bt_RFile2;
        private System.Windows.Forms.Button bt_RFile3;
        private System.Windows.Forms.Button bt_RFile4;
        private System.Windows.Forms.Button bt_RFile5;
        private System.Windows.Forms.Button bt_RFile6;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_IndividualTask;
        private System.Windows.Forms.RadioButton rb_Task6;
        private System.Windows.Forms.RadioButton rb_Task5;
        private System.Windows.Forms.RadioButton rb_Task4;
        private System.Windows.Forms.RadioButton rb_Task2;
        private System.Windows.Forms.RadioButton rb_Task3;
        private System.Windows.Forms.RadioButton rb_Task1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: recent-file buttons stacked 50 pixels apart from y 150, task
        /// radio buttons in two columns overlapping buttons 4 to 6, and rb_Task1 checked by
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Title = new System.Windows.Forms.Label();
            this.tb_VirtualGame = new System.Windows.Forms.TextBox();
            this.label_AIProgram = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bt_OK = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_VirtualGame = new System.Windows.Forms.Button();
            this.label_RecentAI = new System.Windows.Forms.Label();
            this.bt_RFile1 = new System.Windows.Forms.Button();
            this.bt_RFile2 = new System.Windows.Forms.Button();
            this.bt_RFile3 = new System.Windows.Forms.Button();
            this.bt_RFile4 = new System.Windows.Forms.Button();
            this.bt_RFile5 = new System.Windows.Forms.Button();
            this.bt_RFile6 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_IndividualTask = new System.Windows.Forms.Label();
            this.rb_Task6 = new System.Windows.Forms.RadioButton();
            this.rb_Task5 = new System.Windows.Forms.RadioButton();
            this.rb_Task4 = new System.Windows.Forms.RadioButton();
            this.rb_Task2 = new System.Windows.Forms.RadioButton();
            this.rb_Task3 = new System.Windows.Forms.RadioButton();
            this.rb_Task1 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.BackColor = System.Drawing.Color.Transparent;
            this.label_Title.Font = new System.Drawing.Font("Microsoft YaHei", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.label_Title.Location = new System.Drawing.Point(295, 27);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(246, 36);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Load AI Program";
            // 
            // tb_VirtualGame
            // 
            this.tb_VirtualGame.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.tb_VirtualGame.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_VirtualGame.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.tb_VirtualGame.Location = new System.Drawing.Point(101, 79);
            this.tb_VirtualGame.Name = "tb_VirtualGame";
            this.tb_VirtualGame.ReadOnly = true;
            this.tb_VirtualGame.Size = new System.Drawing.Size(630, 25);
            this.tb_VirtualGame.TabIndex = 1;
            // 
            // label_AIProgram
            // 
            this.label_AIProgram.AutoSize = true;
            this.label_AIProgram.BackColor = System.Drawing.Color.Transparent;
            this.label_AIProgram.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AIProgram.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.label_AIProgram.Location = new System.Drawing.Point(21, 80);
            this.label_AIProgram.Name = "label_AIProgram";
            this.label_AIProgram.Size = new System.Drawing.Size(74, 22);
            this.label_AIProgram.TabIndex = 7;
            this.label_AIProgram.Text = "智能程序";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // bt_OK
            // 
            this.bt_OK.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.bt_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_OK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_OK.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_OK.Location = new System.Drawing.Point(284, 467);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(92, 39);
            this.bt_OK.TabIndex = 6;
            this.bt_OK.Text = "OK ";
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.bt_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_Cancel.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_Cancel.Location = new System.Drawing.Point(448, 468);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(96, 39);
            this.bt_Cancel.TabIndex = 5;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // bt_VirtualGame
            // 
            this.bt_VirtualGame.BackgroundImage = global::CS.NorleFen.Properties.Resources.AI_openProject_normal;
            this.bt_VirtualGame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_VirtualGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_VirtualGame.ForeColor = System.Drawing.Color.White;
            this.bt_VirtualGame.Location = new System.Drawing.Point(737, 70);
            this.bt_VirtualGame.Name = "bt_VirtualGame";
            this.bt_VirtualGame.Size = new System.Drawing.Size(40, 42);
            this.bt_VirtualGame.TabIndex = 4;
            this.bt_VirtualGame.UseVisualStyleBackColor = true;
            this.bt_VirtualGame.Click += new System.EventHandler(this.bt_VirtualGame_Click);
            // 
            // label_RecentAI
            // 
            this.label_RecentAI.AutoSize = true;
            this.label_RecentAI.BackColor = System.Drawing.Color.Transparent;
            this.label_RecentAI.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RecentAI.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.label_RecentAI.Location = new System.Drawing.Point(21, 122);
            this.label_RecentAI.Name = "label_RecentAI";
            this.label_RecentAI.Size = new System.Drawing.Size(106, 22);
            this.label_RecentAI.TabIndex = 7;
            this.label_RecentAI.Text = "最近智能程序";
            // 
            // bt_RFile1
            // 
            this.bt_RFile1.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile1.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile1.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile1.Location = new System.Drawing.Point(66, 150);
            this.bt_RFile1.Name = "bt_RFile1";
            this.bt_RFile1.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile1.TabIndex = 6;
            this.bt_RFile1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile1.UseVisualStyleBackColor = false;
            this.bt_RFile1.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // bt_RFile2
            // 
            this.bt_RFile2.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile2.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile2.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile2.Location = new System.Drawing.Point(66, 200);
            this.bt_RFile2.Name = "bt_RFile2";
            this.bt_RFile2.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile2.TabIndex = 6;
            this.bt_RFile2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile2.UseVisualStyleBackColor = false;
            this.bt_RFile2.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // bt_RFile3
            // 
            this.bt_RFile3.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile3.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile3.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile3.Location = new System.Drawing.Point(66, 250);
            this.bt_RFile3.Name = "bt_RFile3";
            this.bt_RFile3.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile3.TabIndex = 6;
            this.bt_RFile3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile3.UseVisualStyleBackColor = false;
            this.bt_RFile3.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // bt_RFile4
            // 
            this.bt_RFile4.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile4.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile4.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile4.Location = new System.Drawing.Point(66, 300);
            this.bt_RFile4.Name = "bt_RFile4";
            this.bt_RFile4.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile4.TabIndex = 6;
            this.bt_RFile4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile4.UseVisualStyleBackColor = false;
            this.bt_RFile4.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // bt_RFile5
            // 
            this.bt_RFile5.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile5.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile5.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile5.Location = new System.Drawing.Point(66, 350);
            this.bt_RFile5.Name = "bt_RFile5";
            this.bt_RFile5.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile5.TabIndex = 6;
            this.bt_RFile5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile5.UseVisualStyleBackColor = false;
            this.bt_RFile5.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // bt_RFile6
            // 
            this.bt_RFile6.BackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            this.bt_RFile6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_RFile6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_RFile6.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_RFile6.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.bt_RFile6.Location = new System.Drawing.Point(66, 400);
            this.bt_RFile6.Name = "bt_RFile6";
            this.bt_RFile6.Size = new System.Drawing.Size(711, 50);
            this.bt_RFile6.TabIndex = 6;
            this.bt_RFile6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_RFile6.UseVisualStyleBackColor = false;
            this.bt_RFile6.Click += new System.EventHandler(this.bt_RCFile_Click);
            // 
            // label_IndividualTask
            // 
            this.label_IndividualTask.AutoSize = true;
            this.label_IndividualTask.BackColor = System.Drawing.Color.Transparent;
            this.label_IndividualTask.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_IndividualTask.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.label_IndividualTask.Location = new System.Drawing.Point(30, 318);
            this.label_IndividualTask.Name = "label_IndividualTask";
            this.label_IndividualTask.Size = new System.Drawing.Size(122, 22);
            this.label_IndividualTask.TabIndex = 9;
            this.label_IndividualTask.Text = "个人挑战赛任务";
            // 
            // rb_Task6
            // 
            this.rb_Task6.AutoSize = true;
            this.rb_Task6.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task6.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task6.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task6.Location = new System.Drawing.Point(412, 410);
            this.rb_Task6.Name = "rb_Task6";
            this.rb_Task6.Size = new System.Drawing.Size(74, 25);
            this.rb_Task6.TabIndex = 10;
            this.rb_Task6.TabStop = true;
            this.rb_Task6.Text = "任务 6";
            this.rb_Task6.UseVisualStyleBackColor = false;
            this.rb_Task6.CheckedChanged += new System.EventHandler(this.rb_Task6_CheckedChanged);
            // 
            // rb_Task5
            // 
            this.rb_Task5.AutoSize = true;
            this.rb_Task5.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task5.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task5.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task5.Location = new System.Drawing.Point(76, 410);
            this.rb_Task5.Name = "rb_Task5";
            this.rb_Task5.Size = new System.Drawing.Size(74, 25);
            this.rb_Task5.TabIndex = 11;
            this.rb_Task5.TabStop = true;
            this.rb_Task5.Text = "任务 5";
            this.rb_Task5.UseVisualStyleBackColor = false;
            this.rb_Task5.CheckedChanged += new System.EventHandler(this.rb_Task5_CheckedChanged);
            // 
            // rb_Task4
            // 
            this.rb_Task4.AutoSize = true;
            this.rb_Task4.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task4.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task4.Location = new System.Drawing.Point(412, 378);
            this.rb_Task4.Name = "rb_Task4";
            this.rb_Task4.Size = new System.Drawing.Size(74, 25);
            this.rb_Task4.TabIndex = 12;
            this.rb_Task4.TabStop = true;
            this.rb_Task4.Text = "任务 4";
            this.rb_Task4.UseVisualStyleBackColor = false;
            this.rb_Task4.CheckedChanged += new System.EventHandler(this.rb_Task4_CheckedChanged);
            // 
            // rb_Task2
            // 
            this.rb_Task2.AutoSize = true;
            this.rb_Task2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task2.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task2.Location = new System.Drawing.Point(412, 347);
            this.rb_Task2.Name = "rb_Task2";
            this.rb_Task2.Size = new System.Drawing.Size(74, 25);
            this.rb_Task2.TabIndex = 13;
            this.rb_Task2.TabStop = true;
            this.rb_Task2.Text = "任务 2";
            this.rb_Task2.UseVisualStyleBackColor = false;
            this.rb_Task2.CheckedChanged += new System.EventHandler(this.rb_Task2_CheckedChanged);
            // 
            // rb_Task3
            // 
            this.rb_Task3.AutoSize = true;
            this.rb_Task3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task3.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task3.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task3.Location = new System.Drawing.Point(76, 378);
            this.rb_Task3.Name = "rb_Task3";
            this.rb_Task3.Size = new System.Drawing.Size(74, 25);
            this.rb_Task3.TabIndex = 14;
            this.rb_Task3.TabStop = true;
            this.rb_Task3.Text = "任务 3";
            this.rb_Task3.UseVisualStyleBackColor = false;
            this.rb_Task3.CheckedChanged += new System.EventHandler(this.rb_Task3_CheckedChanged);
            // 
            // rb_Task1
            // 
            this.rb_Task1.AutoSize = true;
            this.rb_Task1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rb_Task1.Checked = true;
            this.rb_Task1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Task1.ForeColor = System.Drawing.Color.FromArgb(240, 230, 200);
            this.rb_Task1.Location = new System.Drawing.Point(76, 347);
            this.rb_Task1.Name = "rb_Task1";
            this.rb_Task1.Size = new System.Drawing.Size(74, 25);
            this.rb_Task1.TabIndex = 15;
            this.rb_Task1.TabStop = true;
            this.rb_Task1.Text = "任务 1";
            this.rb_Task1.UseVisualStyleBackColor = false;
            this.rb_Task1.CheckedChanged += new System.EventHandler(this.rb_Task1_CheckedChanged);
            // 
            // LoadAIForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(72, 36, 48);
            this.BackgroundImage = global::CS.NorleFen.Properties.Resources.Frame_5_Updated;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(811, 530);
            this.ControlBox = false;
            this.Controls.Add(this.label_IndividualTask);
            this.Controls.Add(this.rb_Task6);
            this.Controls.Add(this.rb_Task5);
            this.Controls.Add(this.rb_Task4);
            this.Controls.Add(this.rb_Task2);
            this.Controls.Add(this.rb_Task3);
            this.Controls.Add(this.rb_Task1);
            this.Controls.Add(this.label_RecentAI);
            this.Controls.Add(this.label_AIProgram);
            this.Controls.Add(this.bt_RFile6);
            this.Controls.Add(this.bt_RFile3);
            this.Controls.Add(this.bt_RFile5);
            this.Controls.Add(this.bt_RFile2);
            this.Controls.Add(this.bt_RFile4);
            this.Controls.Add(this.bt_RFile1);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_VirtualGame);
            this.Controls.Add(this.tb_VirtualGame);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LoadAIForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoadAIForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
