using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;

namespace CS.NorleFen
{
    /// <summary>
    /// Debug window of the control panel: shows the debug text that the robot's AI reports, which
    /// ControlForm hands over on every tick of its game loop.
    /// </summary>
    public class RobotDebugInfo : Form
    {
        /// <summary>
        /// Which robot's text is shown; 11 is the virtual blue robot, the one ControlForm feeds.
        /// </summary>
        public int DebugRobot = 11;

        private TextBox tB_DebugInfo;

        public RobotDebugInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// bReplace true shows info in place of the old text; false appends it as a new line.
        /// Unchanged text is not written again, so the box does not flicker at the tick rate.
        /// </summary>
        public void UpdateDebugInfo(string info, bool bReplace)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, bool>(UpdateDebugInfo), info, bReplace);
                return;
            }
            if (info == null) info = "";
            info = info.Replace("\r\n", "\n").Replace("\n", "\r\n");
            if (bReplace)
            {
                if (tB_DebugInfo.Text != info) tB_DebugInfo.Text = info;
            }
            else
                tB_DebugInfo.AppendText(info + "\r\n");
        }

        private void InitializeComponent()
        {
            this.tB_DebugInfo = new TextBox();
            this.SuspendLayout();
            this.tB_DebugInfo.Dock = DockStyle.Fill;
            this.tB_DebugInfo.Multiline = true;
            this.tB_DebugInfo.ReadOnly = true;
            this.tB_DebugInfo.ScrollBars = ScrollBars.Both;
            this.tB_DebugInfo.WordWrap = false;
            this.tB_DebugInfo.BackColor = Color.FromArgb(12, 28, 37);
            this.tB_DebugInfo.ForeColor = Color.LightYellow;
            this.tB_DebugInfo.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.tB_DebugInfo.Name = "tB_DebugInfo";
            this.ClientSize = new Size(360, 300);
            this.Controls.Add(this.tB_DebugInfo);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "RobotDebugInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Robot Debug Information", "机器人调试信息");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
