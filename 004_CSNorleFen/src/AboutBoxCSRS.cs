/*
 * Fills a fixed About dialog with the running assembly's name and version, the current platform id
 * when one is set, and the OS and runtime versions.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CBase;

namespace CS.NorleFen
{
    /// <summary>
    /// The Help / About box: program name, version and the running platform.
    /// </summary>
    public class AboutBoxCSRS : Form
    {
        private Label lb_Info;
        private Button bt_OK;

        public AboutBoxCSRS()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            // The platform line is left out when no current platform is set, so the label then
            // shows three lines instead of four.
            lb_Info.Text = asm.GetName().Name + "\r\n"
                + LanHelp.Get("Version ", "版本 ") + asm.GetName().Version + "\r\n"
                + (CS.Base.Doc.ZALDEREN_SYS.curPltfm != null ? LanHelp.Get("Platform: ", "平台：") + CS.Base.Doc.ZALDEREN_SYS.curPltfm.AppID + "\r\n" : "")
                + Environment.OSVersion + ", CLR " + Environment.Version;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Info = new Label();
            this.lb_Info.Location = new Point(15, 15);
            this.lb_Info.Name = "lb_Info";
            this.lb_Info.Size = new Size(330, 80);
            this.bt_OK = new Button();
            this.bt_OK.DialogResult = DialogResult.OK;
            this.bt_OK.Location = new Point(265, 100);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(80, 28);
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.Click += (s, e) => Close();
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_OK;
            this.ClientSize = new Size(360, 140);
            this.Controls.AddRange(new Control[] { this.lb_Info, this.bt_OK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxCSRS";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("About", "关于");
            this.ResumeLayout(false);
        }
    }
}
