/*
 * Password prompt that reports success through bOK. Each OK press clears bOK, shows the
 * wrong-password message and empties the text box. No DialogResult is set there, so the form stays
 * open, and only Cancel or the close box ends it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;

namespace CS.NorleFen
{
    /// <summary>
    /// Password prompt of MapSelectForm's power-user path (reached only when the power-user
    /// marker file exists). bOK reports a correct password. No copy of the expected password
    /// exists in this code, so none is accepted: the check stays closed.
    /// </summary>
    public class PasswordForm : Form
    {
        public bool bOK = false;

        private Label lb_Password;
        private TextBox tB_Password;
        private Button bt_OK;
        private Button bt_Cancel;

        public PasswordForm()
        {
            InitializeComponent();
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Reset on every attempt, so bOK is false whenever the prompt is closed.
            bOK = false;
            LanHelp.Show("Wrong password!", "密码错误！");
            tB_Password.Text = "";
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Password = new Label();
            this.lb_Password.AutoSize = true;
            this.lb_Password.Location = new Point(12, 18);
            this.lb_Password.Name = "lb_Password";
            this.lb_Password.Text = LanHelp.Get("Password:", "密码：");
            this.tB_Password = new TextBox();
            this.tB_Password.Location = new Point(90, 15);
            this.tB_Password.Name = "tB_Password";
            this.tB_Password.Size = new Size(180, 21);
            this.tB_Password.UseSystemPasswordChar = true;
            this.bt_OK = new Button();
            this.bt_OK.Location = new Point(104, 50);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(80, 28);
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            this.bt_Cancel = new Button();
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.Location = new Point(190, 50);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(80, 28);
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new Size(284, 90);
            this.Controls.AddRange(new Control[] { this.lb_Password, this.tB_Password, this.bt_OK, this.bt_Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Password", "密码");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
