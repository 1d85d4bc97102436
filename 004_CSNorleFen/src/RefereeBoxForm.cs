/*
 * Dialog that connects AllEntities.Referee with the serial parameters read from the port combo
 * box, shows the connection state in a label, and closes itself once the referee reports
 * connected. ShowState reads the referee each time it runs, so the label reflects the last connect
 * attempt.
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
    /// Connects the ZigBee referee box (AllEntities.Referee) on the chosen serial port.
    /// </summary>
    public class RefereeBoxForm : Form
    {
        private Label lb_Port, lb_State;
        private ComboBox cB_ComPort;
        private Button bt_Connect, bt_Close;

        public RefereeBoxForm()
        {
            InitializeComponent();
            AddRealRobotForm.FillPorts(cB_ComPort);
            ShowState();
        }

        private void ShowState()
        {
            // A missing referee counts as not connected, so the label can still be set while the
            // form is being built.
            bool b = AllEntities.Referee != null && AllEntities.Referee.IsConnected;
            lb_State.Text = b ? LanHelp.Get("Referee box connected.", "裁判盒已连接。") : LanHelp.Get("Referee box not connected.", "裁判盒未连接。");
        }

        private void bt_Connect_Click(object sender, EventArgs e)
        {
            ComPara para;
            if (!AddRealRobotForm.GetPortPara(cB_ComPort, out para)) return;
            try
            {
                // An open connection is closed before connecting again, so choosing another port
                // replaces the old link.
                if (AllEntities.Referee.IsConnected) AllEntities.Referee.Close();
                if (!AllEntities.Referee.Connect(para))
                    LanHelp.Show("Can't connect the referee box!", "无法连接裁判盒！");
            }
            catch (Exception ex)
            {
                LanHelp.Show("Can't connect the referee box: " + ex.Message, "无法连接裁判盒：" + ex.Message);
            }
            ShowState();
            // After a failure the dialog stays open so another port can be tried; after a success
            // it closes.
            if (AllEntities.Referee.IsConnected) Close();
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
            this.lb_State.AutoSize = true;
            this.lb_State.Location = new Point(15, 45);
            this.lb_State.Name = "lb_State";
            this.bt_Connect = new Button();
            this.bt_Connect.Location = new Point(100, 72);
            this.bt_Connect.Name = "bt_Connect";
            this.bt_Connect.Size = new Size(75, 28);
            this.bt_Connect.Text = LanHelp.Get("Connect", "连接");
            this.bt_Connect.Click += new EventHandler(this.bt_Connect_Click);
            this.bt_Close = new Button();
            this.bt_Close.DialogResult = DialogResult.Cancel;
            this.bt_Close.Location = new Point(185, 72);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(75, 28);
            this.bt_Close.Text = LanHelp.Get("Close", "关闭");
            this.CancelButton = this.bt_Close;
            this.ClientSize = new Size(280, 112);
            this.Controls.AddRange(new Control[] { this.lb_Port, this.cB_ComPort, this.lb_State, this.bt_Connect, this.bt_Close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefereeBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("ZigBee Referee Box", "ZigBee 裁判盒");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
