/*
 * Dialog for naming or renaming a statement. The constructor that takes a name prefills the box.
 * OK trims the text and stores it in mn_name only if something remains. Cancel returns without
 * changing mn_name. Enter and Escape act as OK and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CBase;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Asks for the name of a statement. The caller reads mn_name after ShowDialog returns OK; an
    /// empty name is refused and the dialog stays open.
    /// </summary>
    public class NodeNameForm : Form
    {
        public string mn_name = "";

        private IContainer components = null;
        private Label label1;
        private TextBox tb_Name;
        private Button bt_OK;
        private Button bt_Cancel;

        public NodeNameForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens with the current name filled in, for renaming.
        /// </summary>
        public NodeNameForm(string name) : this()
        {
            // A null name keeps the empty default, so the box never receives null.
            if (name != null)
                mn_name = name;
            tb_Name.Text = mn_name;
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty, and the stored name is trimmed, so "  Go
            // " is stored as "Go".
            string name = tb_Name.Text == null ? "" : tb_Name.Text.Trim();
            if (name.Length == 0)
            {
                LanHelp.Show("Please give the statement a name!", "请输入语句的名字!");
                tb_Name.Focus();
                return;
            }
            mn_name = name;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            // On Cancel, mn_name keeps whatever the constructor put in it.
            DialogResult = DialogResult.Cancel;
            Close();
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
            this.label1 = new Label();
            this.tb_Name = new TextBox();
            this.bt_OK = new Button();
            this.bt_Cancel = new Button();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(16, 22);
            this.label1.Name = "label1";
            this.label1.Text = LanHelp.Get("Statement name", "语句名字");

            this.tb_Name.BackColor = Color.FromArgb(62, 62, 68);
            this.tb_Name.ForeColor = Color.White;
            this.tb_Name.Location = new Point(130, 19);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Size = new Size(200, 20);
            this.tb_Name.TabIndex = 0;

            this.bt_OK.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.ForeColor = Color.White;
            this.bt_OK.Location = new Point(130, 58);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(95, 28);
            this.bt_OK.TabIndex = 1;
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);

            this.bt_Cancel.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.ForeColor = Color.White;
            this.bt_Cancel.Location = new Point(235, 58);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(95, 28);
            this.bt_Cancel.TabIndex = 2;
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new EventHandler(this.bt_Cancel_Click);

            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(350, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_Name);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeNameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanHelp.Get("Statement", "语句");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
