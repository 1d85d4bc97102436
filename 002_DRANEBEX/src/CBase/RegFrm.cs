/*
 * Collects an e-mail, a serial number or activation-file path, and a registration mode for the
 * named platform. The constructor builds the controls, and OK_Click copies the trimmed entries
 * into the public fields and validates them. Only when every check passes does the form close with
 * OK. The public fields therefore hold usable values only after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CBase
{
    /// <summary>
    /// Registration of a pack: e-mail and serial number, registered online (iAT "1") or from an
    /// activation file (iAT "2"). OK is refused while the e-mail, the serial number or the file
    /// is missing.
    /// </summary>
    public class RegFrm : Form
    {
        public string Email_CS = "";
        public string SerialNumber = "";
        /// <summary>
        /// The default "1" (online) matches rbOnline being checked when the form opens.
        /// </summary>
        public string iAT = "1";
        public string ActivationFile = "";

        private TextBox tbEmail = new TextBox();
        private TextBox tbSerial = new TextBox();
        private TextBox tbFile = new TextBox();
        private RadioButton rbOnline = new RadioButton();
        private RadioButton rbFile = new RadioButton();

        public RegFrm(string platform, int type)
        {
            Text = LanHelp.Get("Registration : ", "注册 : ") + platform;
            ClientSize = new Size(460, 230);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AddRow(LanHelp.Get("E-mail", "电子邮箱"), tbEmail, 15);
            AddRow(LanHelp.Get("Serial Number", "序列号"), tbSerial, 50);
            rbOnline.Text = LanHelp.Get("Register online", "在线注册");
            rbOnline.Location = new Point(15, 85);
            rbOnline.AutoSize = true;
            rbOnline.Checked = true;
            rbFile.Text = LanHelp.Get("Activation file", "激活文件");
            rbFile.Location = new Point(15, 115);
            rbFile.AutoSize = true;
            tbFile.Location = new Point(140, 113);
            tbFile.Size = new Size(220, 23);
            Button browse = new Button { Text = "...", Location = new Point(370, 112), Size = new Size(70, 25) };
            browse.Click += (s, e) =>
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // Choosing a file also switches to activation-file mode, so the path is used
                // without the user ticking the radio button.
                if (dlg.ShowDialog() == DialogResult.OK) { tbFile.Text = dlg.FileName; rbFile.Checked = true; }
            };
            Button ok = new Button { Text = LanHelp.Get("Register", "注册"), Location = new Point(260, 185), Size = new Size(85, 30) };
            Button cancel = new Button { Text = LanHelp.Get("Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(355, 185), Size = new Size(85, 30) };
            ok.Click += OK_Click;
            // The e-mail and serial boxes and their labels were already added by AddRow, so they
            // are not in this list.
            Controls.AddRange(new Control[] { rbOnline, rbFile, tbFile, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string label, TextBox tb, int y)
        {
            // The label sits 3 pixels lower than the box so that its text lines up with the text
            // in the box.
            Controls.Add(new Label { Text = label, Location = new Point(15, y + 3), AutoSize = true });
            tb.Location = new Point(140, y);
            tb.Size = new Size(300, 23);
            Controls.Add(tb);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // The fields are overwritten before validation, so after a refused OK they hold the
            // rejected input.
            Email_CS = tbEmail.Text.Trim();
            SerialNumber = tbSerial.Text.Trim();
            ActivationFile = tbFile.Text.Trim();
            iAT = rbFile.Checked ? "2" : "1";
            if (Email_CS.Length == 0)
            {
                LanHelp.Show("Please enter your e-mail.", "请输入电子邮箱。");
                return;
            }
            // The serial number is checked only in online mode, and the file only in file mode.
            // For example, file mode with an empty serial number passes.
            if (iAT == "1" && SerialNumber.Length == 0)
            {
                LanHelp.Show("Please enter the serial number.", "请输入序列号。");
                return;
            }
            if (iAT == "2" && ActivationFile.Length == 0)
            {
                LanHelp.Show("Please choose the activation file.", "请选择激活文件。");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
