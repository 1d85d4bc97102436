using System;
using System.Collections.Generic;
using System.Threading;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Referee gates wired to serial ports (each gate a board running the sketch that
    /// RefereeBox_WireUpload_Form uploads; one port may also carry both). A gate reports about ten
    /// times a second "ID:&lt;id&gt;;G:&lt;S|E|sSt|sEd&gt;;D:&lt;cm&gt;;" and is registered while it does; Reset
    /// arms the gates ("CMD:RESET;"). Once armed, a distance below the start threshold raises
    /// state 1 and then one below the end threshold state 2, from UpdateConnectionStatus on the
    /// game loop.
    /// </summary>
    public static class WireRefereeBox
    {
        public static RefereeStateChange_Event OnRefereeStateChange;

        /// <summary>
        /// Distance thresholds of the start and end gates (RBDistance.xml), in cm; these defaults
        /// stay when the file does not hold two values.
        /// </summary>
        private static int StartDistanceTh = 20;
        private static int EndDistanceTh = 20;

        private static bool bConnected = false;

        private const string DeviceName = "RefereeGate";

        /// <summary>A gate that stays silent this long is no longer registered.</summary>
        private const int GateTimeoutMs = 3000;

        private class Gate
        {
            public string PortName;
            public string ID = "";
            public int MinDistance = int.MaxValue;
            public DateTime LastSeen;
        }

        private static readonly Dictionary<char, Gate> Gates = new Dictionary<char, Gate>();
        private static readonly List<ComPara> Ports = new List<ComPara>();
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
        /// Opens the gates' port (RefereeBoxWireForm); each port of a gate is connected in turn.
        /// Waits up to 1.5 s for a gate on it to register.
        /// </summary>
        public static bool Connect(ComPara port_para)
        {
            lock (Gates)
            {
                if (Ports.Exists(p => p.PortName == port_para.PortName)) return true;
            }
            RefereeLink link = new RefereeLink();
            string name = port_para.PortName;
            if (!CsDevManager.Open(port_para, DeviceName, data => OnData(link, name, data))) return false;
            lock (Gates)
            {
                Ports.Add(port_para);
            }
            bConnected = true;
            for (int i = 0; i < 75 && !HasGateOn(name); i++) Thread.Sleep(20);
            return true;
        }

        private static bool HasGateOn(string portName)
        {
            lock (Gates)
            {
                foreach (Gate g in Gates.Values)
                    if (g.PortName == portName) return true;
            }
            return false;
        }

        private static void OnData(RefereeLink link, string portName, char[] data)
        {
            foreach (Dictionary<string, string> kv in link.Add(data, data.Length))
            {
                char letter = RefereeLink.GateOf(kv);
                if (letter == '\0') continue;
                lock (Gates)
                {
                    Gate g;
                    if (!Gates.TryGetValue(letter, out g))
                    {
                        g = new Gate();
                        Gates[letter] = g;
                    }
                    g.PortName = portName;
                    string id;
                    if (kv.TryGetValue("ID", out id)) g.ID = id;
                    g.LastSeen = DateTime.Now;
                    int d = RefereeLink.ToInt(kv, "D", -1);
                    if (d >= 0 && d < g.MinDistance) g.MinDistance = d;
                }
            }
        }

        private static bool IsOpen(string portName)
        {
            lock (CsDevManager.DMComPorts)
            {
                return CsDevManager.DMComPorts.Exists(p => p.Para.PortName == portName && p.IsOpen);
            }
        }

        private static bool IsRegged(char letter)
        {
            Gate g;
            lock (Gates)
            {
                if (!Gates.TryGetValue(letter, out g)) return false;
            }
            return (DateTime.Now - g.LastSeen).TotalMilliseconds < GateTimeoutMs && IsOpen(g.PortName);
        }

        public static bool IsStartGateRegged()
        {
            if (!bConnected) return false;
            return IsRegged('S');
        }

        public static bool IsEndGateRegged()
        {
            if (!bConnected) return false;
            return IsRegged('E');
        }

        /// <summary>
        /// Resets both gates before a game.
        /// </summary>
        public static void Reset()
        {
            List<ComPara> ports;
            lock (Gates)
            {
                ports = new List<ComPara>(Ports);
                foreach (Gate g in Gates.Values) g.MinDistance = int.MaxValue;
                bArmed = true;
                bStartPassed = false;
            }
            foreach (ComPara p in ports)
                CsDevManager.Send(p, "CMD:RESET;\r\n".ToCharArray());
        }

        /// <summary>
        /// Called on every tick of ControlForm's game loop while the wire gates are in use.
        /// </summary>
        public static void UpdateConnectionStatus()
        {
            if (!bConnected) return;
            int state = 0;
            lock (Gates)
            {
                // A port that went away (closed by CsDevManager.DetectUnplug) drops its gates.
                Ports.RemoveAll(p => !IsOpen(p.PortName));
                List<char> gone = new List<char>();
                foreach (KeyValuePair<char, Gate> kv in Gates)
                    if (!Ports.Exists(p => p.PortName == kv.Value.PortName)) gone.Add(kv.Key);
                foreach (char c in gone) Gates.Remove(c);
                bConnected = Ports.Count > 0;

                Gate start, end;
                Gates.TryGetValue('S', out start);
                Gates.TryGetValue('E', out end);
                int ds = start == null ? int.MaxValue : start.MinDistance;
                int de = end == null ? int.MaxValue : end.MinDistance;
                if (start != null) start.MinDistance = int.MaxValue;
                if (end != null) end.MinDistance = int.MaxValue;
                if (bArmed && !bStartPassed && ds < StartDistanceTh)
                {
                    bStartPassed = true;
                    state = 1;
                }
                else if (bArmed && bStartPassed && de < EndDistanceTh)
                {
                    bArmed = false;
                    state = 2;
                }
            }
            if (state != 0 && OnRefereeStateChange != null) OnRefereeStateChange(1, state);
        }
    }
}
