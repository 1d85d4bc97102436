using System.Drawing;
using System.Windows.Forms;

namespace CBase
{
    /// <summary>
    /// A plain message window: the text in a read-only box and an OK button.
    /// </summary>
    public class CsBotInfoForm : Form
    {
        public CsBotInfoForm(string info)
        {
            Text = LanHelp.Get("Information", "信息");
            ClientSize = new Size(480, 260);
            StartPosition = FormStartPosition.CenterScreen;
            TextBox tb = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = info, Location = new Point(10, 10), Size = new Size(460, 200) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(390, 222), Size = new Size(80, 28) };
            Controls.Add(tb);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
