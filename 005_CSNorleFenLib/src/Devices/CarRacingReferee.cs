using System;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// A referee gate event: team (1 is the blue robot) and state (1 start gate passed, 2 end
    /// gate passed), as GameControl.OnRefereeStateChange reads them.
    /// </summary>
    public delegate void RefereeStateChange_Event(int team, int state);

    /// <summary>
    /// The ZigBee referee box on a serial port (AllEntities.Referee). While it is not connected
    /// the queries report so; the serial protocol is filled by the referee issue and throws
    /// NotImplementedException until then.
    /// </summary>
    public class CarRacingReferee
    {
        public RefereeStateChange_Event OnRefereeStateChange;

        /// <summary>
        /// State of the blue robot's gates as the box reports it; 0 after a restart.
        /// </summary>
        public int BlueState = 0;

        public ComPara PortPara;

        private bool _IsConnected = false;
        public bool IsConnected
        {
            get { return _IsConnected; }
        }

        /// <summary>
        /// Opens the box on the chosen port (RefereeBoxForm).
        /// </summary>
        public bool Connect(ComPara port_para)
        {
            throw new NotImplementedException("CarRacingReferee.Connect: serial referee box (issue 13).");
        }

        public void SendRestartCMD()
        {
            throw new NotImplementedException("CarRacingReferee.SendRestartCMD (issue 13).");
        }

        /// <summary>
        /// COM number of the box's port, compared with CsDevManager.DetectUnplug; 0 when not
        /// connected.
        /// </summary>
        public int GetCOMID()
        {
            if (!_IsConnected) return 0;
            throw new NotImplementedException("CarRacingReferee.GetCOMID (issue 13).");
        }

        public void Close()
        {
            if (!_IsConnected) return;
            throw new NotImplementedException("CarRacingReferee.Close (issue 13).");
        }
    }
}
