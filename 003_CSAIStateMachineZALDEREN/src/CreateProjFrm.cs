/*
 * Collects the team and project settings for a new AI. The constructor prefills the four boxes and
 * falls back to the AI root folder when none is given. OK runs TakeFields, which validates the
 * input, ends the folder with a separator and creates it, and only on success copies the values
 * into the public fields and closes with OK. Cancel closes with Cancel and leaves the public
 * fields untouched. Browse replaces the folder text with a directory the user picks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CBase;
using CS.Base.Doc;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Asks for the team and the project of a new AI. After ShowDialog returns OK the caller reads
    /// pTeamID, pTeamName, pProjName and pProjFolder; pProjFolder always ends with a path
    /// separator, because the callers append the file name to it directly.
    /// </summary>
    public class CreateProjFrm : Form
    {
        /// <summary>
        /// All four are written together, only by TakeFields, and only after every check has
        /// passed.
        /// </summary>
        public string pTeamID = "";
        public string pTeamName = "";
        public string pProjName = "";
        public string pProjFolder = "";

        protected IContainer components = null;
        protected Label lb_TeamID;
        protected Label lb_TeamName;
        protected Label lb_ProjName;
        protected Label lb_ProjFolder;
        protected TextBox tb_TeamID;
        protected TextBox tb_TeamName;
        protected TextBox tb_ProjName;
        protected TextBox tb_ProjFolder;
        protected Button bt_Browse;
        protected Button bt_OK;
        protected Button bt_Cancel;

        public CreateProjFrm(string teamID, string teamName, string projName, string projFolder)
        {
            InitializeComponent();
            tb_TeamID.Text = teamID ?? "";
            tb_TeamName.Text = teamName ?? "";
            tb_ProjName.Text = projName ?? "";
            // If the root lookup throws, the error is logged and the box is left empty, so
            // TakeFields later asks the user to choose a folder.
            if (projFolder == null || projFolder.Length == 0)
            {
                // A project without a folder starts in the AI folder of the install tree.
                try { projFolder = CSF.Get(CSFolder.AIRoot); }
                catch (Exception ex) { CSF.Log(ex.Message); projFolder = ""; }
            }
            tb_ProjFolder.Text = projFolder ?? "";
        }

        /// <summary>
        /// Checks the fields and copies them into the public members. A team name and a project
        /// name that can be a file name are required; a missing folder is created.
        /// </summary>
        protected bool TakeFields()
        {
            // Trimmed values are the ones stored. The team ID is not checked and may be empty.
            string team = tb_TeamName.Text.Trim();
            string proj = tb_ProjName.Text.Trim();
            string folder = tb_ProjFolder.Text.Trim();
            if (team.Length == 0)
            {
                LanHelp.Show("Please enter the team name!", "请输入队名!");
                return false;
            }
            // Backslash, slash and colon are refused explicitly because the invalid-character set
            // differs by platform; for example, "a:b" fails on every system.
            if (proj.Length == 0 || proj.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || proj.IndexOfAny(new char[] { '\\', '/', ':' }) >= 0)
            {
                LanHelp.Show("Please enter a project name that can be a file name!", "请输入可以作为文件名的工程名!");
                return false;
            }
            if (folder.Length == 0)
            {
                LanHelp.Show("Please choose the project folder!", "请选择工程文件夹!");
                return false;
            }
            // Either slash counts as an existing ending; otherwise "C:\AI" becomes "C:\AI\" on
            // Windows.
            if (!folder.EndsWith("\\") && !folder.EndsWith("/"))
                folder += Path.DirectorySeparatorChar;
            try
            {
                // A failure here, for example a bad path or missing rights, is shown to the user
                // and keeps the dialog open.
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                LanHelp.Show("The folder can't be created: " + ex.Message, "无法创建文件夹: " + ex.Message);
                return false;
            }
            pTeamID = tb_TeamID.Text.Trim();
            pTeamName = team;
            pProjName = proj;
            pProjFolder = folder;
            return true;
        }

        /// <summary>
        /// Overridable, so a derived dialog can replace this check-then-close sequence.
        /// </summary>
        protected virtual void bt_OK_Click(object sender, EventArgs e)
        {
            if (!TakeFields())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void bt_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The browser starts at the typed folder only when it exists; otherwise it uses its
            // default start.
            if (Directory.Exists(tb_ProjFolder.Text))
                fbd.SelectedPath = tb_ProjFolder.Text;
            if (fbd.ShowDialog(this) == DialogResult.OK)
                tb_ProjFolder.Text = fbd.SelectedPath;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lb_TeamID = new Label();
            this.lb_TeamName = new Label();
            this.lb_ProjName = new Label();
            this.lb_ProjFolder = new Label();
            this.tb_TeamID = new TextBox();
            this.tb_TeamName = new TextBox();
            this.tb_ProjName = new TextBox();
            this.tb_ProjFolder = new TextBox();
            this.bt_Browse = new Button();
            this.bt_OK = new Button();
            this.bt_Cancel = new Button();
            this.SuspendLayout();

            Label[] labels = { lb_TeamID, lb_TeamName, lb_ProjName, lb_ProjFolder };
            TextBox[] boxes = { tb_TeamID, tb_TeamName, tb_ProjName, tb_ProjFolder };
            string[] names = { "lb_TeamID", "lb_TeamName", "lb_ProjName", "lb_ProjFolder" };
            string[] texts = { LanHelp.Get("Team ID", "队伍编号"), LanHelp.Get("Team name", "队名"),
                LanHelp.Get("Project name", "工程名"), LanHelp.Get("Project folder", "工程文件夹") };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].ForeColor = Color.White;
                labels[i].Location = new Point(16, 22 + i * 32);
                labels[i].Name = names[i];
                labels[i].Text = texts[i];
                boxes[i].BackColor = Color.FromArgb(62, 62, 68);
                boxes[i].ForeColor = Color.White;
                boxes[i].Location = new Point(130, 19 + i * 32);
                boxes[i].Name = names[i].Replace("lb_", "tb_");
                boxes[i].Size = new Size(i == 3 ? 250 : 300, 20);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }

            this.bt_Browse.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Browse.FlatStyle = FlatStyle.Flat;
            this.bt_Browse.ForeColor = Color.White;
            this.bt_Browse.Location = new Point(385, 114);
            this.bt_Browse.Name = "bt_Browse";
            this.bt_Browse.Size = new Size(45, 24);
            this.bt_Browse.TabIndex = 4;
            this.bt_Browse.Text = "...";
            this.bt_Browse.UseVisualStyleBackColor = false;
            this.bt_Browse.Click += new EventHandler(this.bt_Browse_Click);

            this.bt_OK.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.ForeColor = Color.White;
            this.bt_OK.Location = new Point(230, 158);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(95, 28);
            this.bt_OK.TabIndex = 5;
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);

            this.bt_Cancel.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.ForeColor = Color.White;
            this.bt_Cancel.Location = new Point(335, 158);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(95, 28);
            this.bt_Cancel.TabIndex = 7;
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new EventHandler(this.bt_Cancel_Click);

            this.CancelButton = this.bt_Cancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(450, 200);
            this.Controls.Add(this.bt_Browse);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateProjFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanHelp.Get("New Project", "新建工程");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
