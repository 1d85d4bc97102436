/*
 * Dialog for the TCP referee: Start launches the static TCPRefereeBox server on the port from the
 * numeric box (1 to 65535, default 6000), and the label lists whether the server runs, whether
 * each gate is registered and whether a gate registered twice. The label changes only on Start or
 * Refresh; nothing polls it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Starts the TCP referee server and shows which gates have registered with it.
    /// </summary>
    public class TCPRefereeBoxFrm : Form
    {
        private Label lb_Port, lb_State;
        private NumericUpDown nUD_Port;
        private Button bt_Start, bt_Refresh, bt_Close;

        public TCPRefereeBoxFrm()
        {
            InitializeComponent();
            ShowState();
        }

        private static string YesNo(bool b)
        {
            return b ? LanHelp.Get("yes", "是") : LanHelp.Get("no", "否");
        }

        private void ShowState()
        {
            try
            {
                // A gate shows as registered only when it exists and reports registered; the
                // duplicate note rests on its own test. Exceptions become the label text.
                lb_State.Text = LanHelp.Get("Server: ", "服务器：") + YesNo(TCPRefereeBox.hasServer()) + "\r\n"
                    + LanHelp.Get("Start gate registered: ", "起点门已注册：") + YesNo(TCPRefereeBox.hasStartGate() && TCPRefereeBox.IsStartRegged())
                    + (TCPRefereeBox.IsStartDuplicate() ? LanHelp.Get(" (duplicate)", "（重复）") : "") + "\r\n"
                    + LanHelp.Get("End gate registered: ", "终点门已注册：") + YesNo(TCPRefereeBox.hasEndGate() && TCPRefereeBox.IsEndRegged())
                    + (TCPRefereeBox.IsEndDuplicate() ? LanHelp.Get(" (duplicate)", "（重复）") : "");
            }
            catch (Exception ex)
            {
                lb_State.Text = ex.Message;
            }
        }

        private void bt_Start_Click(object sender, EventArgs e)
        {
            try
            {
                // Start does nothing when a server already runs, so pressing it again keeps the
                // first port; only a failed start shows a message.
                if (!TCPRefereeBox.hasServer() && !TCPRefereeBox.StartServer((int)nUD_Port.Value))
                    LanHelp.Show("Can't start the referee server!", "无法启动裁判服务器！");
            }
            catch (Exception ex)
            {
                LanHelp.Show("Can't start the referee server: " + ex.Message, "无法启动裁判服务器：" + ex.Message);
            }
            ShowState();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Port = new Label();
            this.lb_Port.AutoSize = true;
            this.lb_Port.Location = new Point(15, 15);
            this.lb_Port.Text = LanHelp.Get("TCP Port", "TCP 端口");
            this.nUD_Port = new NumericUpDown();
            this.nUD_Port.Location = new Point(100, 12);
            this.nUD_Port.Maximum = 65535;
            this.nUD_Port.Minimum = 1;
            this.nUD_Port.Name = "nUD_Port";
            this.nUD_Port.Size = new Size(80, 21);
            this.nUD_Port.Value = 6000;
            this.lb_State = new Label();
            this.lb_State.Location = new Point(15, 45);
            this.lb_State.Name = "lb_State";
            this.lb_State.Size = new Size(300, 60);
            this.bt_Start = new Button();
            this.bt_Start.Location = new Point(75, 112);
            this.bt_Start.Name = "bt_Start";
            this.bt_Start.Size = new Size(75, 28);
            this.bt_Start.Text = LanHelp.Get("Start", "启动");
            this.bt_Start.Click += new EventHandler(this.bt_Start_Click);
            this.bt_Refresh = new Button();
            this.bt_Refresh.Location = new Point(160, 112);
            this.bt_Refresh.Name = "bt_Refresh";
            this.bt_Refresh.Size = new Size(75, 28);
            this.bt_Refresh.Text = LanHelp.Get("Refresh", "刷新");
            this.bt_Refresh.Click += (s, e) => ShowState();
            this.bt_Close = new Button();
            this.bt_Close.DialogResult = DialogResult.Cancel;
            this.bt_Close.Location = new Point(245, 112);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(75, 28);
            this.bt_Close.Text = LanHelp.Get("Close", "关闭");
            this.CancelButton = this.bt_Close;
            this.ClientSize = new Size(335, 152);
            this.Controls.AddRange(new Control[] { this.lb_Port, this.nUD_Port, this.lb_State, this.bt_Start, this.bt_Refresh, this.bt_Close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TCPRefereeBoxFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("TCP Referee Box", "TCP 裁判门");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
