using System;
using System.Text;
using System.Threading;
using CBase;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// The real wheel robot on a serial port (AllEntities.Real_Blue), reached through
    /// CS.Device.CsDevManager. While it is not connected (ConnectedState 0) the game-loop calls
    /// do nothing.
    /// The link is text, as ParsePacket and CsDevManager.Send(char[]) carry characters: each packet
    /// is one line of "KEY:value;" pairs ended by "\r\n", with the keys of the robot's recorded
    /// frames (CompetitionLog).
    /// To the robot: "ID:&lt;id&gt;;" (connect; the robot answers "ID:&lt;id&gt;;OK:1;" when the id
    /// is its own, OK:0 otherwise), "W1:&lt;left&gt;;W2:&lt;right&gt;;" (wheel speeds) and
    /// "CMD:START;", "CMD:PLAY;", "CMD:PAUSE;", "CMD:STOP;" (game state).
    /// From the robot, after a connect, its sensors: USF, USL, USR (ultrasonic front/left/right),
    /// AIPX, AIPY, AIRY (position and rotation), DANG, DDIS (delta angle and distance), NPID, NPDS
    /// (navigation point), DCID, DCDS (delivery centre), CPID, CPDS (station), T (time in ms),
    /// ST (state), W1, W2 (wheel speeds applied) and LED1.
    /// </summary>
    public class WheelBot_Real
    {
        public string nickname = "";
        /// <summary>
        /// The robot id the user enters when connecting.
        /// </summary>
        public string MyID = "";
        public ComPara PortPara;
        /// <summary>
        /// 0 not connected; otherwise connected.
        /// </summary>
        public int ConnectedState = 0;

        private BotInOutData _Data = new BotInOutData();

        /// <summary>What the reading thread received and Update has not parsed yet.</summary>
        private readonly StringBuilder _Received = new StringBuilder();

        /// <summary>The answer to the last "ID:" packet: -1 none yet, 0 refused, 1 accepted.</summary>
        private int _IDAnswer = -1;
        private string _IDAsked = "";

        /// <summary>How long Connect waits for the robot to answer its id.</summary>
        public static int ConnectTimeout = 2000;

        public WheelBot_Real(string name, ComPara port_para, string id)
        {
            nickname = name;
            PortPara = port_para;
            MyID = id;
        }

        public bool Connect(ComPara port_para, string robotID)
        {
            if (port_para == null || robotID == null || robotID.Trim().Length == 0) return false;
            robotID = robotID.Trim();
            if (ConnectedState != 0) CsDevManager.Close(PortPara, MyID);

            lock (_Received) { _Received.Length = 0; _IDAnswer = -1; _IDAsked = robotID; }
            _Data = new BotInOutData();
            if (!CsDevManager.Open(port_para, robotID, ParsePacket))
            {
                LanHelp.Show("Can not open " + port_para.PortName + "!", "无法打开串口 " + port_para.PortName + "！");
                return false;
            }
            PortPara = port_para;
            Send("ID:" + robotID + ";");

            // The robot answers the id packet; the answer is read here, before the game loop runs.
            DateTime end = DateTime.Now.AddMilliseconds(ConnectTimeout);
            while (DateTime.Now < end)
            {
                Update_Received();
                if (_IDAnswer >= 0) break;
                Thread.Sleep(20);
            }
            if (_IDAnswer != 1)
            {
                CsDevManager.Close(port_para, robotID);
                if (_IDAnswer == 0)
                    LanHelp.Show("The robot on " + port_para.PortName + " is not robot " + robotID + "!",
                        port_para.PortName + " 上的机器人不是 " + robotID + "！");
                else
                    LanHelp.Show("Robot " + robotID + " does not answer on " + port_para.PortName + "!",
                        "机器人 " + robotID + " 在 " + port_para.PortName + " 上没有应答！");
                return false;
            }
            MyID = robotID;
            ConnectedState = 1;
            SetSpeed(0, 0);
            return true;
        }

        /// <summary>
        /// Stops the robot; the link stays: GameControl.ResetRobotAll closes the robot before a game
        /// starts it, and the panel selects a connected robot again without the connect dialog. The
        /// link ends when the robot's port goes (Update). Returns ConnectedState.
        /// </summary>
        public int Close()
        {
            // An unplugged port ignores it.
            SetSpeed(0, 0);
            return ConnectedState;
        }

        /// <summary>
        /// The last sensor values the robot reported.
        /// </summary>
        public BotInOutData GetData()
        {
            BotInOutData d = _Data, c = new BotInOutData();
            c.USF = d.USF; c.USL = d.USL; c.USR = d.USR;
            c.PosX = d.PosX; c.PosY = d.PosY; c.Rotation = d.Rotation;
            c.DeltaAngle = d.DeltaAngle; c.DeltaDist = d.DeltaDist;
            c.NavPtID = d.NavPtID; c.NavPtDist = d.NavPtDist;
            c.CtrID = d.CtrID; c.CtrDist = d.CtrDist;
            c.StnID = d.StnID; c.StnDist = d.StnDist;
            c.Time = d.Time; c.MyState = d.MyState;
            c.Wheel_L = d.Wheel_L; c.Wheel_R = d.Wheel_R; c.LED = d.LED;
            return c;
        }

        /// <summary>
        /// COM number of the robot's port, compared with CsDevManager.DetectUnplug; 0 when not
        /// connected.
        /// </summary>
        public int GetCOMID()
        {
            if (ConnectedState == 0 || PortPara == null) return 0;
            return Module1.GetCOMNumber(PortPara.PortName);
        }

        public void SetSpeed(int left, int right)
        {
            if (ConnectedState == 0) return;
            Send("W1:" + left + ";W2:" + right + ";");
        }

        public void Start()
        {
            if (ConnectedState == 0) return;
            Send("CMD:START;");
        }

        public void Stop()
        {
            if (ConnectedState == 0) return;
            Send("CMD:STOP;");
        }

        public void Play()
        {
            if (ConnectedState == 0) return;
            Send("CMD:PLAY;");
        }

        public void Pause()
        {
            if (ConnectedState == 0) return;
            Send("CMD:PAUSE;");
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop: takes in the sensor packets received
        /// since the last tick.
        /// </summary>
        public void Update()
        {
            if (ConnectedState == 0) return;
            // CsDevManager.DetectUnplug closed the port of an unplugged robot.
            lock (CsDevManager.DMComPorts)
                if (!CsDevManager.DMComPorts.Exists(p => p.Para.PortName == PortPara.PortName)) ConnectedState = 0;
            Update_Received();
        }

        private void Send(string packet)
        {
            CsDevManager.Send(PortPara, (packet + "\r\n").ToCharArray());
        }

        /// <summary>The ParsePacket given to CsDevManager.Open; runs on the port's reading thread.</summary>
        private void ParsePacket(char[] data)
        {
            lock (_Received)
            {
                _Received.Append(data);
                // A robot that sends no line end must not fill the memory.
                if (_Received.Length > 65536) _Received.Remove(0, _Received.Length - 4096);
            }
        }

        /// <summary>Parses the complete lines received so far.</summary>
        private void Update_Received()
        {
            string text;
            lock (_Received)
            {
                string all = _Received.ToString();
                int end = all.LastIndexOf('\n');
                if (end < 0) return;
                text = all.Substring(0, end + 1);
                _Received.Remove(0, end + 1);
            }
            foreach (string line in text.Split('\n'))
            {
                string packet = line.Trim();
                if (packet.Length > 0) ParseLine(packet);
            }
        }

        private void ParseLine(string packet)
        {
            BotInOutData d = _Data;
            string id = null;
            foreach (string pair in packet.Split(';'))
            {
                int i = pair.IndexOf(':');
                if (i <= 0) continue;
                string key = pair.Substring(0, i).Trim();
                string sv = pair.Substring(i + 1).Trim();
                int v;
                if (key == "ID") { id = sv; continue; }
                if (!int.TryParse(sv, out v)) continue;
                switch (key)
                {
                    // Only the answer to the id asked for counts.
                    case "OK": if (id == _IDAsked) _IDAnswer = v == 1 ? 1 : 0; break;
                    case "USF": d.USF = v; break;
                    case "USL": d.USL = v; break;
                    case "USR": d.USR = v; break;
                    case "AIPX": d.PosX = v; break;
                    case "AIPY": d.PosY = v; break;
                    case "AIRY": d.Rotation = v; break;
                    case "DANG": d.DeltaAngle = v; break;
                    case "DDIS": d.DeltaDist = v; break;
                    case "NPID": d.NavPtID = v; break;
                    case "NPDS": d.NavPtDist = v; break;
                    case "DCID": d.CtrID = v; break;
                    case "DCDS": d.CtrDist = v; break;
                    case "CPID": d.StnID = v; break;
                    case "CPDS": d.StnDist = v; break;
                    // ms from the robot, hundredths of a second in BotInOutData.
                    case "T": d.Time = v / 10; break;
                    case "ST": d.MyState = v; break;
                    case "W1": d.Wheel_L = v; break;
                    case "W2": d.Wheel_R = v; break;
                    case "LED1": d.LED = v; break;
                }
            }
        }
    }
}
