using System;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Referee gates reached over TCP: a server in this program, a start gate and an end gate
    /// that register with it. Without a server nothing is registered; starting the server and
    /// the gate protocol are filled by the referee issue and throw NotImplementedException until
    /// then.
    /// </summary>
    public static class TCPRefereeBox
    {
        public static RefereeStateChange_Event OnRefereeStateChange;

        /// <summary>
        /// Distance thresholds of the start and end gates (RBDistance.xml).
        /// </summary>
        private static int StartDistanceTh = 0;
        private static int EndDistanceTh = 0;

        private static bool bServer = false;

        public static void SetStartDistanceTh(int th)
        {
            StartDistanceTh = th;
        }

        public static void SetEndDistanceTh(int th)
        {
            EndDistanceTh = th;
        }

        /// <summary>
        /// Starts the server the gates connect to (TCPRefereeBoxFrm).
        /// </summary>
        public static bool StartServer(int port)
        {
            throw new NotImplementedException("TCPRefereeBox.StartServer (issue 13).");
        }

        public static bool hasServer()
        {
            return bServer;
        }

        public static bool hasStartGate()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.hasStartGate (issue 13).");
        }

        public static bool hasEndGate()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.hasEndGate (issue 13).");
        }

        public static bool IsStartRegged()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.IsStartRegged (issue 13).");
        }

        public static bool IsEndRegged()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.IsEndRegged (issue 13).");
        }

        public static bool IsStartDuplicate()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.IsStartDuplicate (issue 13).");
        }

        public static bool IsEndDuplicate()
        {
            if (!bServer) return false;
            throw new NotImplementedException("TCPRefereeBox.IsEndDuplicate (issue 13).");
        }

        /// <summary>
        /// Arms the gates for a new game.
        /// </summary>
        public static void SetReady()
        {
            throw new NotImplementedException("TCPRefereeBox.SetReady (issue 13).");
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop while the TCP gates are in use.
        /// </summary>
        public static void Update()
        {
            if (!bServer) return;
            throw new NotImplementedException("TCPRefereeBox.Update (issue 13).");
        }
    }
}
