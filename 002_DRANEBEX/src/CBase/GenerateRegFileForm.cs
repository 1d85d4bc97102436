/*
 * Asks the user, after a failed online registration, whether to save a registration-info file, and
 * returns the chosen path. The Save button opens a save dialog that defaults to RegInfo.rgi. Only
 * an accepted save dialog sets MyInfoFile and closes the form with OK, while Cancel or closing the
 * window leaves MyInfoFile null, so an OK result means a path was chosen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CBase
{
    /// <summary>
    /// Offered when online registration fails: the user may save a registration-info file (to
    /// send for an activation file). MyInfoFile is the chosen file, or null.
    /// </summary>
    public class GenerateRegFileForm : Form
    {
        public string MyInfoFile = null;

        public GenerateRegFileForm()
        {
            Text = LanHelp.Get("Registration Info File", "注册信息文件");
            ClientSize = new Size(420, 130);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = LanHelp.Get("Online registration failed. Save a registration info file?", "在线注册失败。是否保存注册信息文件？"), Location = new Point(15, 20), Size = new Size(390, 40) });
            Button save = new Button { Text = LanHelp.Get("Save...", "保存..."), Location = new Point(220, 85), Size = new Size(85, 30) };
            Button cancel = new Button { Text = LanHelp.Get("Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(315, 85), Size = new Size(85, 30) };
            save.Click += (s, e) =>
            {
                SaveFileDialog dlg = new SaveFileDialog { Filter = "Registration Info (*.rgi)|*.rgi", FileName = "RegInfo.rgi" };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    MyInfoFile = dlg.FileName;
                    // Setting DialogResult before Close makes ShowDialog return OK. A dismissed
                    // save dialog leaves this form open, so the user can try again or cancel.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            Controls.Add(save);
            Controls.Add(cancel);
            CancelButton = cancel;
        }
    }
}
