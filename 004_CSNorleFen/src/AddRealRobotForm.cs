/*
 * Collects the serial port and robot id for connecting a real robot. OK fills the public fields
 * only when a trimmed id and a selected port are both present. The two static helpers work on any
 * combo box passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.Device;

namespace CS.NorleFen
{
    /// <summary>
    /// Connect dialog of the real robot: its serial port and its robot id. OK with no port or
    /// an empty id is refused.
    /// </summary>
    public class AddRealRobotForm : Form
    {
        public ComPara PortPara;
        public string RobotID = "";

        private Label lb_Name, lb_Port, lb_ID;
        private ComboBox cB_ComPort;
        private TextBox tB_RobotID;
        private Button bt_OK, bt_Cancel;

        public AddRealRobotForm(string nickname, string id)
        {
            InitializeComponent();
            lb_Name.Text = nickname;
            tB_RobotID.Text = id;
            FillPorts(cB_ComPort);
        }

        /// <summary>
        /// Lists the USB serial ports that ComPortInfo found.
        /// </summary>
        internal static void FillPorts(ComboBox cb)
        {
            cb.Items.Clear();
            try
            {
                foreach (ComPortInfo port in ComPortInfo.GetUSBComPort())
                    cb.Items.Add(port);
            }
            catch (Exception ex)
            {
                // If enumeration fails partway, the ports added before the error stay in the list
                // and the dialog still opens.
                Console.WriteLine("COM port list: " + ex.Message);
            }
            // Preselecting the first port lets OK work without opening the list. An empty list
            // leaves nothing selected, and GetPortPara then refuses.
            if (cb.Items.Count > 0) cb.SelectedIndex = 0;
        }

        /// <summary>
        /// The port parameters of the chosen port; false (with a message) when none is chosen.
        /// </summary>
        internal static bool GetPortPara(ComboBox cb, out ComPara para)
        {
            // The out value is set before the check, so a refused call still leaves the caller's
            // variable at the default value.
            para = default(ComPara);
            ComPortInfo port = cb.SelectedItem as ComPortInfo;
            if (port == null)
            {
                LanHelp.Show("No COM port is selected!", "没有选择串口!");
                return false;
            }
            para = new ComPara(port.Name);
            return true;
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            string id = tB_RobotID.Text.Trim();
            if (id.Length == 0)
            {
                LanHelp.Show("Please enter the robot ID!", "请输入机器人ID！");
                return;
            }
            // The id is checked first, so an empty id is reported even when no port is selected.
            // PortPara itself is the out target, so a refused port resets it to the default, while
            // RobotID keeps its old value.
            if (!GetPortPara(cB_ComPort, out PortPara)) return;
            RobotID = id;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Name = new Label();
            this.lb_Name.AutoSize = true;
            this.lb_Name.Location = new Point(15, 12);
            this.lb_Name.Name = "lb_Name";
            this.lb_Port = new Label();
            this.lb_Port.AutoSize = true;
            this.lb_Port.Location = new Point(15, 42);
            this.lb_Port.Text = LanHelp.Get("COM Port", "串口");
            this.cB_ComPort = new ComboBox();
            this.cB_ComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_ComPort.Location = new Point(100, 39);
            this.cB_ComPort.Name = "cB_ComPort";
            this.cB_ComPort.Size = new Size(160, 21);
            this.lb_ID = new Label();
            this.lb_ID.AutoSize = true;
            this.lb_ID.Location = new Point(15, 72);
            this.lb_ID.Text = LanHelp.Get("Robot ID", "机器人ID");
            this.tB_RobotID = new TextBox();
            this.tB_RobotID.Location = new Point(100, 69);
            this.tB_RobotID.Name = "tB_RobotID";
            this.tB_RobotID.Size = new Size(160, 21);
            this.bt_OK = new Button();
            this.bt_OK.Location = new Point(100, 104);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(75, 28);
            this.bt_OK.Text = LanHelp.Get("Connect", "连接");
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            this.bt_Cancel = new Button();
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.Location = new Point(185, 104);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(75, 28);
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new Size(280, 144);
            this.Controls.AddRange(new Control[] { this.lb_Name, this.lb_Port, this.cB_ComPort, this.lb_ID, this.tB_RobotID, this.bt_OK, this.bt_Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRealRobotForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Connect Real Robot", "连接实体机器人");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
