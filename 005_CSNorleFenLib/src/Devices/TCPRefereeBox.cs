/*
 * Runs a TCP server that start and end gate sensors connect to, records which gate each connection
 * is and the smallest distance it reported, and turns those distances into referee states for team
 * 1. StartServer launches a background accept thread, which starts one reader thread per gate.
 * Readers parse lines with RefereeLink, answer registrations and update their Gate under the Gates
 * lock. Update, run from the game loop, drops closed gates, takes and clears each gate's minimum
 * distance, and raises OnRefereeStateChange outside the lock. SetReady must come before a game,
 * since states are only produced while armed and the end state disarms.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Referee gates reached over TCP: a server in this program, a start gate and an end gate
    /// that register with it ("GATE:S;ID:&lt;id&gt;;", answered "REG:OK;") and then report the
    /// distance their sensor measures ("D:&lt;cm&gt;;"). SetReady arms them ("CMD:READY;"); once armed,
    /// a distance below the start threshold raises state 1 and then one below the end threshold
    /// state 2, from Update on the game loop. The server listens on the address of the setting
    /// CSRS_REFEREE_BIND (environment; all addresses when unset).
    /// </summary>
    public static class TCPRefereeBox
    {
        public static RefereeStateChange_Event OnRefereeStateChange;

        /// <summary>
        /// Distance thresholds of the start and end gates (RBDistance.xml), in cm; these defaults
        /// stay when the file does not hold two values.
        /// </summary>
        private static int StartDistanceTh = 20;
        private static int EndDistanceTh = 20;

        /// <summary>
        /// Set once the listener has started. The accept loop and every query below check it.
        /// </summary>
        private static bool bServer = false;

        private class Gate
        {
            public TcpClient Client;
            /// <summary>
            /// 'S' or 'E' once a packet has named the gate, and '\0' until then, so an unidentified
            /// connection counts as neither gate.
            /// </summary>
            public char Letter;
            public string ID = "";
            /// <summary>
            /// Smallest distance reported since the last Update or SetReady. int.MaxValue means no
            /// reading, which never falls below a threshold.
            /// </summary>
            public int MinDistance = int.MaxValue;
            /// <summary>
            /// Cleared when the reader thread ends. Update then removes the gate from the list.
            /// </summary>
            public bool Alive = true;
        }

        private static readonly List<Gate> Gates = new List<Gate>();
        private static TcpListener Listener;
        /// <summary>
        /// bArmed means states can be produced. bStartPassed means state 1 was raised, so only the
        /// end gate is judged next. Both are written under the Gates lock.
        /// </summary>
        private static bool bArmed, bStartPassed;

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
            // A second call keeps the running server and ignores the new port.
            if (bServer) return true;
            try
            {
                string bind = Environment.GetEnvironmentVariable("CSRS_REFEREE_BIND");
                // An address that cannot be parsed throws, and the catch below handles it like a
                // failed start.
                IPAddress address = string.IsNullOrEmpty(bind) ? IPAddress.Any : IPAddress.Parse(bind);
                Listener = new TcpListener(address, port);
                Listener.Start();
            }
            catch (Exception ex)
            {
                BRASAREL.Archive.Log("TCPRefereeBox.StartServer: " + ex.Message);
                Listener = null;
                return false;
            }
            bServer = true;
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
            return true;
        }

        private static void Accept()
        {
            while (bServer)
            {
                try
                {
                    // AcceptTcpClient blocks until a gate connects. The gate is listed before any
                    // data arrives, so it counts as alive but has no letter until it identifies
                    // itself.
                    Gate gate = new Gate { Client = Listener.AcceptTcpClient() };
                    lock (Gates) Gates.Add(gate);
                    Thread reader = new Thread(() => Read(gate));
                    reader.IsBackground = true;
                    reader.Start();
                }
                catch (Exception)
                {
                    // Errors while the server is running are ignored, and the loop waits for the
                    // next connection.
                    if (!bServer) break;
                }
            }
        }

        private static void Read(Gate gate)
        {
            RefereeLink link = new RefereeLink();
            byte[] buf = new byte[512];
            char[] chars = new char[512];
            try
            {
                NetworkStream s = gate.Client.GetStream();
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                {
                    // Each received byte becomes one char for the ASCII protocol. RefereeLink
                    // keeps an unfinished line across reads.
                    for (int i = 0; i < n; i++) chars[i] = (char)buf[i];
                    foreach (Dictionary<string, string> kv in link.Add(chars, n))
                    {
                        char letter = RefereeLink.GateOf(kv);
                        string id;
                        lock (Gates)
                        {
                            // Letter, ID and distance change under the lock because Update and the
                            // Count queries read them from other threads.
                            if (letter != '\0') gate.Letter = letter;
                            if (kv.TryGetValue("ID", out id)) gate.ID = id;
                            int d = RefereeLink.ToInt(kv, "D", -1);
                            // Only the smallest distance survives until Update reads it. For
                            // example, readings of 35, 12 and 18 within one tick leave 12, which
                            // is below a threshold of 20.
                            if (d >= 0 && d < gate.MinDistance) gate.MinDistance = d;
                        }
                        // Every packet that names a gate while the gate has an ID gets REG:OK, so
                        // a repeated registration is answered again.
                        if (letter != '\0' && !string.IsNullOrEmpty(gate.ID)) Send(gate, "REG:OK;");
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the stream ends or a read throws.
            lock (Gates) gate.Alive = false;
            try { gate.Client.Close(); } catch (Exception) { }
        }

        private static void Send(Gate gate, string text)
        {
            try
            {
                // Each message goes out as one ASCII line ending in CR LF.
                byte[] b = Encoding.ASCII.GetBytes(text + "\r\n");
                // Write errors are swallowed, so a lost gate does not stop SetReady from reaching
                // the other gates.
                gate.Client.GetStream().Write(b, 0, b.Length);
            }
            catch (Exception)
            {
            }
        }

        private static int Count(char letter, bool regged)
        {
            int n = 0;
            lock (Gates)
            {
                foreach (Gate g in Gates)
                    if (g.Alive && g.Letter == letter && (!regged || g.ID.Length > 0)) n++;
            }
            return n;
        }

        public static bool hasServer()
        {
            return bServer;
        }

        public static bool hasStartGate()
        {
            if (!bServer) return false;
            return Count('S', false) > 0;
        }

        public static bool hasEndGate()
        {
            if (!bServer) return false;
            return Count('E', false) > 0;
        }

        public static bool IsStartRegged()
        {
            if (!bServer) return false;
            return Count('S', true) > 0;
        }

        public static bool IsEndRegged()
        {
            if (!bServer) return false;
            return Count('E', true) > 0;
        }

        public static bool IsStartDuplicate()
        {
            if (!bServer) return false;
            // True when more than one live connection calls itself the start gate.
            return Count('S', false) > 1;
        }

        public static bool IsEndDuplicate()
        {
            if (!bServer) return false;
            return Count('E', false) > 1;
        }

        /// <summary>
        /// Arms the gates for a new game.
        /// </summary>
        public static void SetReady()
        {
            lock (Gates)
            {
                foreach (Gate g in Gates)
                {
                    // Readings from before arming are discarded for every listed gate, dead ones
                    // included.
                    g.MinDistance = int.MaxValue;
                    if (g.Alive) Send(g, "CMD:READY;");
                }
                bArmed = true;
                bStartPassed = false;
            }
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop while the TCP gates are in use.
        /// </summary>
        public static void Update()
        {
            if (!bServer) return;
            int state = 0;
            lock (Gates)
            {
                // Gates whose reader has ended are dropped here; this is the only place the list
                // shrinks.
                Gates.RemoveAll(g => !g.Alive);
                foreach (Gate g in Gates)
                {
                    int d = g.MinDistance;
                    // Every gate's minimum is cleared on each tick, armed or not, so each tick
                    // judges only the readings since the previous one.
                    g.MinDistance = int.MaxValue;
                    // At most one state is produced per tick. Once state is set, the remaining
                    // gates are only cleared.
                    if (!bArmed || state != 0) continue;
                    // With both thresholds at 20, a start-gate reading of 12 gives state 1. The
                    // end gate is watched after that, and a later 15 from it gives state 2 and
                    // disarms until the next SetReady.
                    if (!bStartPassed && g.Letter == 'S' && d < StartDistanceTh)
                    {
                        bStartPassed = true;
                        state = 1;
                    }
                    else if (bStartPassed && g.Letter == 'E' && d < EndDistanceTh)
                    {
                        bArmed = false;
                        state = 2;
                    }
                }
            }
            // Raised after the lock is released, on the thread that called Update, and always for
            // team 1.
            if (state != 0 && OnRefereeStateChange != null) OnRefereeStateChange(1, state);
        }
    }
}
