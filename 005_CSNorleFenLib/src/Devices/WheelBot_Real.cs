using System;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// The real wheel robot on a serial port (AllEntities.Real_Blue), reached through
    /// CS.Device.CsDevManager. While it is not connected (ConnectedState 0) the game-loop calls
    /// do nothing. The serial link itself (packets, speeds, sensors) is filled by the real-robot
    /// issue and throws NotImplementedException until then.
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

        public WheelBot_Real(string name, ComPara port_para, string id)
        {
            nickname = name;
            PortPara = port_para;
            MyID = id;
        }

        public bool Connect(ComPara port_para, string RobotID)
        {
            throw new NotImplementedException("WheelBot_Real.Connect: serial link of the real robot (issue 12).");
        }

        /// <summary>
        /// Returns the CsDevManager.Close result; 0 when nothing was connected.
        /// </summary>
        public int Close()
        {
            if (ConnectedState == 0) return 0;
            throw new NotImplementedException("WheelBot_Real.Close: serial link of the real robot (issue 12).");
        }

        /// <summary>
        /// The last sensor values the robot reported.
        /// </summary>
        public BotInOutData GetData()
        {
            return _Data;
        }

        /// <summary>
        /// COM number of the robot's port, compared with CsDevManager.DetectUnplug; 0 when not
        /// connected.
        /// </summary>
        public int GetCOMID()
        {
            if (ConnectedState == 0) return 0;
            throw new NotImplementedException("WheelBot_Real.GetCOMID (issue 12).");
        }

        public void SetSpeed(int left, int right)
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.SetSpeed (issue 12).");
        }

        public void Start()
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.Start (issue 12).");
        }

        public void Stop()
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.Stop (issue 12).");
        }

        public void Play()
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.Play (issue 12).");
        }

        public void Pause()
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.Pause (issue 12).");
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop.
        /// </summary>
        public void Update()
        {
            if (ConnectedState == 0) return;
            throw new NotImplementedException("WheelBot_Real.Update (issue 12).");
        }
    }
}
