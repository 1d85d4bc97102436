/*
 * Dialog for the wired referee gates: Connect passes the serial parameters from the port combo box
 * to the static WireRefereeBox, and the label then shows, for the start gate and for the end gate,
 * whether it is registered. Unlike the ZigBee dialog it stays open after connecting, and it can
 * open the gate upload dialog modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.Device;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Connects the wired referee gates on the chosen serial port, shows whether both gates
    /// registered, and opens RefereeBox_WireUpload_Form to flash a gate's sketch.
    /// </summary>
    public class RefereeBoxWireForm : Form
    {
        private Label lb_Port, lb_State;
        private ComboBox cB_ComPort;
        private Button bt_Connect, bt_Upload, bt_Close;

        public RefereeBoxWireForm()
        {
            InitializeComponent();
            AddRealRobotForm.FillPorts(cB_ComPort);
            ShowState();
        }

        private void ShowState()
        {
            // An exception from the gate queries becomes the label text instead of escaping, so a
            // failing query does not reach the constructor or the click handler.
            try
            {
                lb_State.Text = LanHelp.Get("Start gate registered: ", "起点门已注册：") + (WireRefereeBox.IsStartGateRegged() ? "OK" : "-") + "\r\n"
                    + LanHelp.Get("End gate registered: ", "终点门已注册：") + (WireRefereeBox.IsEndGateRegged() ? "OK" : "-");
            }
            catch (Exception ex)
            {
                lb_State.Text = ex.Message;
            }
        }

        private void bt_Connect_Click(object sender, EventArgs e)
        {
            ComPara para;
            if (!AddRealRobotForm.GetPortPara(cB_ComPort, out para)) return;
            try
            {
                // A false result and an exception both end in a message box, and the label is
                // refreshed either way below.
                if (!WireRefereeBox.Connect(para))
                    LanHelp.Show("Can't connect the referee gates!", "无法连接裁判门！");
            }
            catch (Exception ex)
            {
                LanHelp.Show("Can't connect the referee gates: " + ex.Message, "无法连接裁判门：" + ex.Message);
            }
            ShowState();
        }

        private void bt_Upload_Click(object sender, EventArgs e)
        {
            RefereeBox_WireUpload_Form f = new RefereeBox_WireUpload_Form();
            f.ShowDialog();
            // The port list is filled again once the upload dialog closes, so the combo box shows
            // the ports present at that moment.
            AddRealRobotForm.FillPorts(cB_ComPort);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Port = new Label();
            this.lb_Port.AutoSize = true;
            this.lb_Port.Location = new Point(15, 15);
            this.lb_Port.Text = LanHelp.Get("COM Port", "串口");
            this.cB_ComPort = new ComboBox();
            this.cB_ComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_ComPort.Location = new Point(100, 12);
            this.cB_ComPort.Name = "cB_ComPort";
            this.cB_ComPort.Size = new Size(160, 21);
            this.lb_State = new Label();
            this.lb_State.Location = new Point(15, 45);
            this.lb_State.Name = "lb_State";
            this.lb_State.Size = new Size(300, 40);
            this.bt_Connect = new Button();
            this.bt_Connect.Location = new Point(15, 92);
            this.bt_Connect.Name = "bt_Connect";
            this.bt_Connect.Size = new Size(90, 28);
            this.bt_Connect.Text = LanHelp.Get("Connect", "连接");
            this.bt_Connect.Click += new EventHandler(this.bt_Connect_Click);
            this.bt_Upload = new Button();
            this.bt_Upload.Location = new Point(115, 92);
            this.bt_Upload.Name = "bt_Upload";
            this.bt_Upload.Size = new Size(110, 28);
            this.bt_Upload.Text = LanHelp.Get("Upload Gate...", "上传裁判门...");
            this.bt_Upload.Click += new EventHandler(this.bt_Upload_Click);
            this.bt_Close = new Button();
            this.bt_Close.DialogResult = DialogResult.Cancel;
            this.bt_Close.Location = new Point(235, 92);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(80, 28);
            this.bt_Close.Text = LanHelp.Get("Close", "关闭");
            this.CancelButton = this.bt_Close;
            this.ClientSize = new Size(330, 132);
            this.Controls.AddRange(new Control[] { this.lb_Port, this.cB_ComPort, this.lb_State, this.bt_Connect, this.bt_Upload, this.bt_Close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefereeBoxWireForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Wire Referee Box", "有线裁判门");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
