using System;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Referee gates wired to a serial port: a start gate and an end gate that register when
    /// connected. Without a connection nothing is registered; the serial protocol is filled by
    /// the referee issue and throws NotImplementedException until then.
    /// </summary>
    public static class WireRefereeBox
    {
        public static RefereeStateChange_Event OnRefereeStateChange;

        /// <summary>
        /// Distance thresholds of the start and end gates (RBDistance.xml).
        /// </summary>
        private static int StartDistanceTh = 0;
        private static int EndDistanceTh = 0;

        private static bool bConnected = false;

        public static void SetStartDistanceTh(int th)
        {
            StartDistanceTh = th;
        }

        public static void SetEndDistanceTh(int th)
        {
            EndDistanceTh = th;
        }

        /// <summary>
        /// Opens the gates' port (RefereeBoxWireForm).
        /// </summary>
        public static bool Connect(ComPara port_para)
        {
            throw new NotImplementedException("WireRefereeBox.Connect (issue 13).");
        }

        public static bool IsStartGateRegged()
        {
            if (!bConnected) return false;
            throw new NotImplementedException("WireRefereeBox.IsStartGateRegged (issue 13).");
        }

        public static bool IsEndGateRegged()
        {
            if (!bConnected) return false;
            throw new NotImplementedException("WireRefereeBox.IsEndGateRegged (issue 13).");
        }

        /// <summary>
        /// Resets both gates before a game.
        /// </summary>
        public static void Reset()
        {
            throw new NotImplementedException("WireRefereeBox.Reset (issue 13).");
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop while the wire gates are in use.
        /// </summary>
        public static void UpdateConectionStatus()
        {
            if (!bConnected) return;
            throw new NotImplementedException("WireRefereeBox.UpdateConectionStatus (issue 13).");
        }
    }
}
