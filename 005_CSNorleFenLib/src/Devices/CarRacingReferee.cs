using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using CS.Device;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// A referee gate event: team (1 is the blue robot) and state (1 start gate passed, 2 end
    /// gate passed), as GameControl.OnRefereeStateChange reads them.
    /// </summary>
    public delegate void RefereeStateChange_Event(int team, int state);

    /// <summary>
    /// The text link the referee boxes and gates speak, serial or TCP: one packet a line of
    /// KEY:value; pairs (e.g. "TEAM:1;STATE:1;", "GATE:S;ID:4F2A1C;", "D:35;").
    /// </summary>
    internal class RefereeLink
    {
        private readonly StringBuilder _line = new StringBuilder();

        /// <summary>Adds received characters; returns the pairs of each completed line.</summary>
        public List<Dictionary<string, string>> Add(char[] data, int count)
        {
            List<Dictionary<string, string>> packets = new List<Dictionary<string, string>>();
            for (int i = 0; i < count; i++)
            {
                char c = data[i];
                if (c == '\n' || c == '\r')
                {
                    if (_line.Length > 0) packets.Add(Parse(_line.ToString()));
                    _line.Length = 0;
                }
                else if (_line.Length < 1024)
                    _line.Append(c);
            }
            return packets;
        }

        public static Dictionary<string, string> Parse(string line)
        {
            Dictionary<string, string> kv = new Dictionary<string, string>();
            foreach (string pair in line.Split(';'))
            {
                int i = pair.IndexOf(':');
                if (i > 0) kv[pair.Substring(0, i).Trim().ToUpperInvariant()] = pair.Substring(i + 1).Trim();
            }
            return kv;
        }

        public static int ToInt(Dictionary<string, string> kv, string key, int def)
        {
            string s;
            int v;
            return kv.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : def;
        }

        /// <summary>
        /// The gate letter of a gate's packet: 'S' for the start gate, 'E' for the end gate (the
        /// sketches send S/E or sSt/sEd), '\0' when the packet names none.
        /// </summary>
        public static char GateOf(Dictionary<string, string> kv)
        {
            string g;
            if (!kv.TryGetValue("GATE", out g) && !kv.TryGetValue("G", out g)) return '\0';
            g = g.ToUpperInvariant();
            if (g == "S" || g == "SST" || g == "START") return 'S';
            if (g == "E" || g == "SED" || g == "END") return 'E';
            return '\0';
        }

        /// <summary>
        /// Raises the event on the thread that connected the box (the UI thread of the program)
        /// when it has a message loop, otherwise on the calling thread.
        /// </summary>
        public static void Raise(RefereeStateChange_Event handler, SynchronizationContext ctx, int team, int state)
        {
            if (handler == null) return;
            if (ctx != null) ctx.Post(o => handler(team, state), null);
            else handler(team, state);
        }
    }

    /// <summary>
    /// The ZigBee referee box on a serial port (AllEntities.Referee): it watches the gates itself
    /// and reports the blue robot's state ("TEAM:1;STATE:s;", 0 ready, 1 start gate passed, 2 end
    /// gate passed); it answers "CMD:QUERY;" with "REF:&lt;id&gt;;TEAM:1;STATE:s;" and
    /// "CMD:RESTART;" by setting its state back to 0.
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

        private const string DeviceName = "Referee";
        private readonly RefereeLink _link = new RefereeLink();
        private SynchronizationContext _ctx;
        private volatile bool _answered;

        /// <summary>
        /// Opens the box on the chosen port (RefereeBoxForm); true when the box answered the query.
        /// </summary>
        public bool Connect(ComPara port_para)
        {
            if (_IsConnected) Close();
            PortPara = port_para;
            _ctx = SynchronizationContext.Current;
            _answered = false;
            if (!CsDevManager.Open(port_para, DeviceName, OnData)) return false;
            for (int i = 0; i < 10 && !_answered; i++)
            {
                CsDevManager.Send(port_para, "CMD:QUERY;\r\n".ToCharArray());
                for (int j = 0; j < 10 && !_answered; j++) Thread.Sleep(20);
            }
            if (!_answered)
            {
                CsDevManager.Close(port_para, DeviceName);
                return false;
            }
            _IsConnected = true;
            return true;
        }

        private void OnData(char[] data)
        {
            foreach (Dictionary<string, string> kv in _link.Add(data, data.Length))
            {
                bool answer = kv.ContainsKey("REF");
                int team = RefereeLink.ToInt(kv, "TEAM", 0);
                int state = RefereeLink.ToInt(kv, "STATE", -1);
                if (team == 1 && state >= 0)
                {
                    int old = BlueState;
                    BlueState = state;
                    // The answer to the query only tells the state; a change reported later is an event.
                    if (!answer && _answered && state != old && state != 0)
                        RefereeLink.Raise(OnRefereeStateChange, _ctx, team, state);
                }
                if (answer) _answered = true;
            }
        }

        public void SendRestartCMD()
        {
            if (PortPara == null) return;
            CsDevManager.Send(PortPara, "CMD:RESTART;\r\n".ToCharArray());
        }

        /// <summary>
        /// COM number of the box's port, compared with CsDevManager.DetectUnplug; 0 when not
        /// connected.
        /// </summary>
        public int GetCOMID()
        {
            if (!_IsConnected) return 0;
            return Module1.GetCOMNumber(PortPara.PortName);
        }

        public void Close()
        {
            if (!_IsConnected) return;
            _IsConnected = false;
            CsDevManager.Close(PortPara, DeviceName);
        }
    }
}
