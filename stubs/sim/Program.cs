// STAND-IN for the 3D simulator that the program starts and talks to over the shared
// memory map BRASAREL_DRANEBEX_MSF (see 001_CS/src/CS/Base/Doc/MSG_Manager.cs).
// It renders nothing and has no scene: it only answers the link. It acks the program's
// packets, records (prints) the entities it is told to create, keeps the robot's pose by
// integrating the wheel speeds of each actuator command (SetCommand_InSim 130), and about
// 38 times a second sends the robot its sensor frame (UpdateSensor_InApp 131: the three
// ultrasonic sensors measure to the field's edge, see Sonar; a laser scan that reaches
// nothing) and its pose (UpdateState_InApp 62), and once a second a blank
// view of each robot camera (132, 201, 202). The view messages (cameras, windows, status bar,
// lasers, delivery system) are only printed. It ends when the program has ended.
//
// Usage: mono SimStandIn.exe [--pid <pid of the program>] [--quiet]
// Without --pid it waits for a process running CSNorleFen.exe and ends after that one ends.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Threading;

namespace SimStandIn
{
    class Entity
    {
        public int ID;
        public string Type = "", Mesh = "";
        public float X, Y, Z, RX, RY, RZ;
        public int Status;
    }

    static class Program
    {
        const int HALF = 524288;                    // host half [0, HALF), our half [HALF, 2*HALF)
        const int GOManager = 168, RobotID = 6000;
        const float SpeedK = 0.005f;                // m/s per wheel speed unit
        const float WheelBase = 0.1f;               // m
        const float Dt = 1f / 38f;                  // s per sensor frame

        static MemoryMappedViewAccessor _Acc;
        static readonly Dictionary<int, Entity> _Entities = new Dictionary<int, Entity>();
        static readonly List<float[]> _Stations = new List<float[]>();     // id, x, z
        static int _HostPkt = 0, _MyPkt = 10, _Ticks = 0;
        static int _L, _R, _LED1, _LED2;
        static bool _Physics = true, _Quiet;
        static float _SimTime, _DeltaAngle, _DeltaDist;

        static int Main(string[] args)
        {
            int pid = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--pid" && i + 1 < args.Length) pid = int.Parse(args[++i]);
                if (args[i] == "--quiet") _Quiet = true;
            }
            MemoryMappedFile mmf;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                mmf = MemoryMappedFile.CreateOrOpen("BRASAREL_DRANEBEX_MSF", HALF * 2L);
            else
                mmf = MemoryMappedFile.CreateFromFile("/dev/shm/BRASAREL_DRANEBEX_MSF", FileMode.OpenOrCreate, null, HALF * 2L);
            _Acc = mmf.CreateViewAccessor(0, HALF * 2L);
            _Acc.WriteArray(0, new byte[HALF * 2], 0, HALF * 2);     // start clean: drop what an earlier run left
            Log("stand-in simulator: link open, no rendering");

            Stopwatch real = Stopwatch.StartNew();
            double nextFrame = 0, nextCheck = 0;
            bool seen = pid > 0;
            while (true)
            {
                ReadHost();
                double now = real.Elapsed.TotalSeconds;
                if (now >= nextFrame)
                {
                    nextFrame = Math.Max(nextFrame + Dt, now - 0.5);
                    Step();
                    WritePacket((float)now);
                }
                if (now >= nextCheck)
                {
                    nextCheck = now + 1;
                    bool alive = pid > 0 ? IsAlive(pid) : ProgramRunning();
                    if (alive) seen = true;
                    else if (seen) break;
                }
                Thread.Sleep(2);
            }
            Log("stand-in simulator: the program has ended");
            return 0;
        }

        static void Log(string s)
        {
            if (!_Quiet) Console.WriteLine(s);
        }

        static bool IsAlive(int pid)
        {
            try { return !Process.GetProcessById(pid).HasExited; }
            catch { return false; }
        }

        static bool ProgramRunning()
        {
            if (Directory.Exists("/proc"))
            {
                foreach (string d in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        if (File.ReadAllText(d + "/cmdline").Contains("CSNorleFen.exe")) return true;
                    }
                    catch { }
                }
                return false;
            }
            return Process.GetProcessesByName("CSNorleFen").Length > 0;
        }

        // ---------------------------------------------------------------- from the program
        static void ReadHost()
        {
            int pkt = _Acc.ReadInt32(0);
            if (pkt == _HostPkt || pkt < 10) return;
            Thread.Sleep(1);                                    // let the writer finish the packet
            pkt = _Acc.ReadInt32(0);
            int len = _Acc.ReadInt32(8);
            if (len > 0 && len <= HALF - 12)
            {
                byte[] body = new byte[len];
                _Acc.ReadArray(12, body, 0, len);
                ParseFrames(body);
            }
            _HostPkt = pkt;
            _Acc.Write(HALF + 4, _HostPkt);                     // ack
        }

        static void ParseFrames(byte[] b)
        {
            int i = 0;
            while (i + 20 <= b.Length)
            {
                if (BitConverter.ToUInt32(b, i) != 0xFFD8FFD8u) { i++; continue; }
                int ent = BitConverter.ToInt32(b, i + 4), cmd = BitConverter.ToInt32(b, i + 8), len = BitConverter.ToInt32(b, i + 12);
                if (len < 0 || i + 20 + len > b.Length || BitConverter.ToUInt32(b, i + 16 + len) != 0xFFD9FFD9u) { i++; continue; }
                byte[] c = new byte[len];
                Array.Copy(b, i + 16, c, 0, len);
                try { OnMessage(ent, cmd, c); }
                catch (Exception ex) { Log("bad message " + ent + "/" + cmd + ": " + ex.Message); }
                i += 20 + len;
            }
        }

        static string ReadString(byte[] c, ref int i)
        {
            int n = BitConverter.ToInt32(c, i);
            i += 4;
            string s = Encoding.UTF8.GetString(c, i, n);
            i += n;
            return s;
        }

        static float F(byte[] c, ref int i) { i += 4; return BitConverter.ToSingle(c, i - 4); }

        static Entity Get(int id)
        {
            Entity e;
            if (!_Entities.TryGetValue(id, out e)) _Entities[id] = e = new Entity { ID = id };
            return e;
        }

        static void OnMessage(int ent, int cmd, byte[] c)
        {
            int i = 0;
            switch (cmd)
            {
                case 10001:                                     // CreateEntity_V2
                    {
                        Entity e = Get(BitConverter.ToInt32(c, 0));
                        i = 4;
                        e.Type = ReadString(c, ref i);
                        e.Mesh = ReadString(c, ref i);
                        e.X = F(c, ref i); e.Y = F(c, ref i); e.Z = F(c, ref i);
                        e.RX = F(c, ref i); e.RY = F(c, ref i); e.RZ = F(c, ref i);
                        Log(string.Format("CREATE {0} {1} {2} pos {3:0.###} {4:0.###} {5:0.###}", e.ID, e.Type, e.Mesh, e.X, e.Y, e.Z));
                        break;
                    }
                case 3:                                         // UnloadScene
                    _Entities.Clear();
                    _Stations.Clear();
                    Log("UNLOAD");
                    break;
                case 61:                                        // SetState_InSim: pose
                    {
                        Entity e = Get(ent);
                        e.X = F(c, ref i); e.Y = F(c, ref i); e.Z = F(c, ref i);
                        e.RX = F(c, ref i); e.RY = F(c, ref i); e.RZ = F(c, ref i);
                        if (ent == RobotID) Log(string.Format("POSE {0:0.###} {1:0.###} {2:0.###} rot {3:0.###}", e.X, e.Y, e.Z, e.RY));
                        break;
                    }
                case 130:                                       // SetCommand_InSim: L, R, LED1, LED2, app, brake
                    if (_L != BitConverter.ToInt32(c, 0) || _R != BitConverter.ToInt32(c, 4))
                        Log("WHEELS " + BitConverter.ToInt32(c, 0) + " " + BitConverter.ToInt32(c, 4));
                    _L = BitConverter.ToInt32(c, 0);
                    _R = BitConverter.ToInt32(c, 4);
                    _LED1 = BitConverter.ToInt16(c, 8);
                    _LED2 = BitConverter.ToInt16(c, 10);
                    break;
                case 140:                                       // SetMileStone_InSim: status, colour
                    Get(ent).Status = BitConverter.ToInt32(c, 0);
                    break;
                case 161:                                       // SetPhysics
                    _Physics = BitConverter.ToBoolean(c, 0);
                    break;
                case 204:                                       // ZALDEREN_UpdateStations_InSim: n, (id, x, z)*n
                    {
                        _Stations.Clear();
                        int n = BitConverter.ToInt32(c, 0);
                        for (int k = 0; k < n && 4 + k * 12 + 12 <= c.Length; k++)
                            _Stations.Add(new float[] { BitConverter.ToInt32(c, 4 + k * 12), BitConverter.ToSingle(c, 8 + k * 12), BitConverter.ToSingle(c, 12 + k * 12) });
                        break;
                    }
                case 9:                                         // ShowInfo_InSim
                    Log("INFO " + ReadString(c, ref i));
                    break;
                // the views: nothing is drawn, each one is only printed as it arrives
                case 4:                                         // SetMapPara_InSim: ground, time scale, step, camera, quality, shadow, sun, factor, status bar, ...
                    {
                        ReadString(c, ref i);
                        i += 8;
                        int fid = BitConverter.ToInt32(c, i), q = BitConverter.ToInt32(c, i + 4);
                        Log(string.Format("MAPPARA camera {0} quality {1} shadow {2} sun {3:0.##} status {4}", fid, q, c[i + 8], BitConverter.ToSingle(c, i + 9), c[i + 17]));
                        break;
                    }
                case 6:                                         // SetShowStatus_InSim
                    Log("STATUSBAR " + c[0]);
                    break;
                case 101:                                       // SetLookAt_InSim: mode (0 main, 1 overhead), position, look-at
                    i = 4;
                    Log(string.Format("LOOKAT {0} {1:0.###} {2:0.###} {3:0.###} at {4:0.###} {5:0.###} {6:0.###}", BitConverter.ToInt32(c, 0), F(c, ref i), F(c, ref i), F(c, ref i), F(c, ref i), F(c, ref i), F(c, ref i)));
                    break;
                case 103:                                       // SetMainCameraWindow_inSim: show, x, y, w, h
                    i = 1;
                    Log(string.Format("OVERHEADWIN {0} {1:0.###} {2:0.###} {3:0.###} {4:0.###}", c[0], F(c, ref i), F(c, ref i), F(c, ref i), F(c, ref i)));
                    break;
                case 133:                                       // SetBotPara_InSim: laser window, front camera, laser bits, left camera, right camera
                    Log(string.Format("BOTPARA {0} laser 0x{1:X2} front {2} left {3} right {4}", ent, BitConverter.ToInt32(c, 34), c[17], c[38], c[55]));
                    break;
                case 203:                                       // ZALDEREN_SetShowTS_InSim
                    Log("DELIVERYSYSTEM " + BitConverter.ToInt32(c, 0));
                    break;
                default:
                    break;
            }
        }

        // ---------------------------------------------------------------- the robot
        static void Step()
        {
            _Ticks++;
            _DeltaAngle = _DeltaDist = 0;
            if (!_Physics) return;
            _SimTime += Dt;
            Entity r;
            if (!_Entities.TryGetValue(RobotID, out r)) return;
            float vl = _L * SpeedK, vr = _R * SpeedK;
            float ds = (vl + vr) / 2 * Dt;
            float dA = (float)((vl - vr) / WheelBase * Dt * 180 / Math.PI);    // clockwise seen from above
            double mid = (r.RY + dA / 2) * Math.PI / 180;
            r.X += (float)(Math.Sin(mid) * ds);
            r.Z += (float)(Math.Cos(mid) * ds);
            r.RY = ((r.RY + dA) % 360 + 360) % 360;
            _DeltaAngle = dA;
            _DeltaDist = ds * 1000;
        }

        // ultrasonic: cm from the robot to the field's edge along its heading turned by turn degrees
        // (clockwise), capped at 255 as the sensor. No message gives the field's size: it is a square
        // around the origin, 4 m wide or 0.3 m beyond the farthest station the program placed.
        static int Sonar(Entity r, float turn)
        {
            float half = 2f;
            foreach (Entity e in _Entities.Values)
                if (e.Type == "MileStone") half = Math.Max(half, Math.Max(Math.Abs(e.X), Math.Abs(e.Z)) + 0.3f);
            double a = (r.RY + turn) * Math.PI / 180, dx = Math.Sin(a), dz = Math.Cos(a), d = 1e9;
            if (Math.Abs(dx) > 1e-6) d = Math.Min(d, ((dx > 0 ? half : -half) - r.X) / dx);
            if (Math.Abs(dz) > 1e-6) d = Math.Min(d, ((dz > 0 ? half : -half) - r.Z) / dz);
            return (int)Math.Max(0, Math.Min(255, d * 100));
        }

        // nearest station: kind 0 any, 1 stations (id >= 0), 2 centers (id < 0)
        static void Nearest(Entity r, int kind, out int id, out int dist)
        {
            id = -1; dist = 0;
            float best = float.MaxValue;
            for (int k = 0; k < _Stations.Count; k++)
            {
                float[] s = _Stations[k];
                if ((kind == 1 && s[0] < 0) || (kind == 2 && s[0] >= 0)) continue;
                float d = (float)Math.Sqrt((s[1] - r.X) * (s[1] - r.X) + (s[2] - r.Z) * (s[2] - r.Z));
                if (d >= best) continue;
                best = d;
                id = kind == 0 ? k : kind == 1 ? (int)s[0] : -1 - (int)s[0];
                dist = (int)(d * 100);
            }
        }

        // ---------------------------------------------------------------- to the program
        static void WritePacket(float realTime)
        {
            Entity r;
            if (!_Entities.TryGetValue(RobotID, out r)) return;
            // one packet at a time: wait until the program has acked the last one (at most 1 s)
            if (_Acc.ReadInt32(4) != _MyPkt && _Ticks % 38 != 0) return;

            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            int nav, navD, ctr, ctrD, stn, stnD;
            Nearest(r, 0, out nav, out navD);
            Nearest(r, 2, out ctr, out ctrD);
            Nearest(r, 1, out stn, out stnD);
            Frame(w, RobotID, 131, s =>
            {
                s.Write(_Ticks);
                s.Write(Sonar(r, 0)); s.Write(Sonar(r, -90)); s.Write(Sonar(r, 90));   // ultrasonic front, left, right: the field's edge
                s.Write((int)Math.Round(_DeltaAngle)); s.Write((int)Math.Round(_DeltaDist));
                s.Write(nav); s.Write(navD);
                s.Write(ctr); s.Write(ctrD);
                s.Write(stn); s.Write(stnD);
                s.Write(_L); s.Write(_R); s.Write(_LED1); s.Write(_LED2);  // wheel and LED feedback
                s.Write(_SimTime); s.Write(realTime);
                s.Write(1080);                                              // laser: 1080 ranges, nothing in reach
                for (int k = 0; k < 1080; k++) s.Write((short)2000);
            });
            if (_Ticks % 38 == 1)                                           // the three cameras, once a second: a blank view
                foreach (int cam in new[] { 132, 201, 202 })
                    Frame(w, RobotID, cam, s => s.Write(BlankView()));
            Frame(w, RobotID, 62, s =>
            {
                s.Write(r.X); s.Write(r.Y); s.Write(r.Z);
                s.Write(r.RX); s.Write(r.RY); s.Write(r.RZ);
            });
            byte[] body = ms.ToArray();
            _MyPkt++;
            _Acc.WriteArray(HALF + 12, body, 0, body.Length);
            _Acc.Write(HALF + 8, body.Length);
            _Acc.Write(HALF + 4, _HostPkt);
            _Acc.Write(HALF, _MyPkt);                                   // written last: the packet is complete
        }

        static byte[] _Blank;
        static byte[] BlankView()
        {
            if (_Blank != null) return _Blank;
            using (var b = new System.Drawing.Bitmap(320, 240))
            using (var ms = new MemoryStream())
            {
                using (var g = System.Drawing.Graphics.FromImage(b)) g.Clear(System.Drawing.Color.Gray);
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return _Blank = ms.ToArray();
            }
        }

        static void Frame(BinaryWriter w, int ent, int cmd, Action<BinaryWriter> content)
        {
            MemoryStream cs = new MemoryStream();
            content(new BinaryWriter(cs));
            byte[] c = cs.ToArray();
            w.Write(0xFFD8FFD8u); w.Write(ent); w.Write(cmd); w.Write(c.Length);
            w.Write(c);
            w.Write(0xFFD9FFD9u);
        }
    }
}
