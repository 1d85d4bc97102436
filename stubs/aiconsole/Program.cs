// STAND-IN for the AI server console that runs the user's robot AI for the program (the
// program reaches it through 005_CSNorleFenLib/src/AILoader.cs over a shared memory map, one
// map per robot, named like "Virtual_BlueBot_AI"; function ids as in 001_CS/src/MMF_AI_Server/FunID.cs).
// It loads the AI file that LoadAI names and calls it for real:
//   - a C AI: the shared library built with tcc from the generated C (exports GetTeamName,
//     GetDebugInfo, SetGameID, SetDataAI, GetCommand, AILoop; optional GetGameID and, if the
//     template exports them, AddTaskItem, SetTaskString, AddDeliveryItem, RequestItems),
//     opened with dlopen (LoadLibrary on Windows);
//   - a Python AI (.py): run by a child python3 that imports it and answers the same calls
//     line by line over stdin/stdout.
// The map layout and the request/answer protocol are described in AILoader.cs.
//
// Usage: mono AIConsoleStandIn.exe [--map <name>]... [--pid <pid of the program>] [--quiet]
// Without --map it serves "Virtual_BlueBot_AI". Without --pid it ends after a process running
// CSNorleFen.exe has been seen and has ended.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace AIConsoleStandIn
{
    enum FunID
    {
        LoadAI = 1, UnLoadAI = 2, SetGameID = 3, GetGameID = 5, GetDebugInfo = 6,
        SetSensorDataAndAILoop = 9, GetActuatorCommand = 10, ImageProcess = 14,
        AddDeliveryItem = 19, RequestItems = 20, SetTaskString = 21, AddTaskItem = 22,
    }

    /// <summary>One loaded AI. Missing optional functions make the call answer false.</summary>
    interface IRobotAI : IDisposable
    {
        string TeamName();
        string DebugInfo();
        void SetGameID(int id);
        int? GetGameID();
        void SetDataAI(int[] data);
        void AILoop();
        int[] GetCommand();
        bool AddTaskItem(int id, int station, int action);
        bool SetTaskString(string task);
        bool AddDeliveryItem(int[] item6);
        int[] RequestItems(int n);          // null: not valid / not exported
    }

    // ------------------------------------------------------------------ C AI (shared library)
    class CAI : IRobotAI
    {
        [DllImport("libdl.so.2")] static extern IntPtr dlopen(string file, int mode);
        [DllImport("libdl.so.2")] static extern IntPtr dlsym(IntPtr h, string name);
        [DllImport("libdl.so.2")] static extern int dlclose(IntPtr h);
        [DllImport("libdl.so.2")] static extern IntPtr dlerror();
        [DllImport("kernel32")] static extern IntPtr LoadLibrary(string file);
        [DllImport("kernel32")] static extern IntPtr GetProcAddress(IntPtr h, string name);
        [DllImport("kernel32")] static extern bool FreeLibrary(IntPtr h);
        static readonly bool Win = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate IntPtr StrFn();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void VoidFn();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int IntFn();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void IntArgFn(int a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void Int3Fn(int a, int b, int c);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void Int6Fn(int a, int b, int c, int d, int e, int f);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void Arr2Fn([In, Out] int[] packet, [In, Out] int[] ai_in);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void ArrFn([In, Out] int[] a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int ArrIntFn([In, Out] int[] a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void CharFn(byte[] s);

        const int N = 256;                  // room for any number of pins
        IntPtr _H;
        StrFn _GetTeamName, _GetDebugInfo;
        IntArgFn _SetGameID;
        IntFn _GetGameID;
        Arr2Fn _SetDataAI;
        ArrFn _GetCommand;
        VoidFn _AILoop;
        Int3Fn _AddTaskItem;
        CharFn _SetTaskString;
        Int6Fn _AddDeliveryItem;
        ArrIntFn _RequestItems;

        public CAI(string file)
        {
            _H = Win ? LoadLibrary(file) : dlopen(file, 2 /* RTLD_NOW */);
            if (_H == IntPtr.Zero)
                throw new Exception("cannot load " + file + (Win ? "" : ": " + Marshal.PtrToStringAnsi(dlerror())));
            _GetTeamName = Fn<StrFn>("GetTeamName", true);
            _GetDebugInfo = Fn<StrFn>("GetDebugInfo", true);
            _SetGameID = Fn<IntArgFn>("SetGameID", true);
            _SetDataAI = Fn<Arr2Fn>("SetDataAI", true);
            _GetCommand = Fn<ArrFn>("GetCommand", true);
            _AILoop = Fn<VoidFn>("AILoop", true);
            _GetGameID = Fn<IntFn>("GetGameID", false);
            _AddTaskItem = Fn<Int3Fn>("AddTaskItem", false);
            _SetTaskString = Fn<CharFn>("SetTaskString", false);
            _AddDeliveryItem = Fn<Int6Fn>("AddDeliveryItem", false);
            _RequestItems = Fn<ArrIntFn>("RequestItems", false);
        }

        T Fn<T>(string name, bool needed) where T : class
        {
            IntPtr p = Win ? GetProcAddress(_H, name) : dlsym(_H, name);
            if (p == IntPtr.Zero)
            {
                if (needed) { Dispose(); throw new Exception("the AI exports no " + name); }
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(p, typeof(T)) as T;
        }

        public string TeamName() { return Marshal.PtrToStringAnsi(_GetTeamName()) ?? ""; }
        public string DebugInfo() { return Marshal.PtrToStringAnsi(_GetDebugInfo()) ?? ""; }
        public void SetGameID(int id) { _SetGameID(id); }
        public int? GetGameID() { return _GetGameID == null ? (int?)null : _GetGameID(); }
        public void SetDataAI(int[] data)
        {
            int[] ai_in = new int[N];
            Array.Copy(data, ai_in, Math.Min(N, data.Length));
            _SetDataAI(new int[N + 1], ai_in);
        }
        public void AILoop() { _AILoop(); }
        public int[] GetCommand() { int[] o = new int[N]; _GetCommand(o); return o; }
        public bool AddTaskItem(int id, int station, int action)
        {
            if (_AddTaskItem == null) return false;
            _AddTaskItem(id, station, action);
            return true;
        }
        public bool SetTaskString(string task)
        {
            if (_SetTaskString == null) return false;
            _SetTaskString(Encoding.UTF8.GetBytes((task ?? "") + "\0"));
            return true;
        }
        public bool AddDeliveryItem(int[] v)
        {
            if (_AddDeliveryItem == null) return false;
            _AddDeliveryItem(v[0], v[1], v[2], v[3], v[4], v[5]);
            return true;
        }
        public int[] RequestItems(int n)
        {
            int[] r = new int[Math.Max(n, N)];
            return _RequestItems != null && _RequestItems(r) != 0 ? r : null;
        }
        public void Dispose()
        {
            if (_H == IntPtr.Zero) return;
            if (Win) FreeLibrary(_H); else dlclose(_H);
            _H = IntPtr.Zero;
        }
    }

    // ------------------------------------------------------------------ Python AI (child python3)
    class PyAI : IRobotAI
    {
        // Imports the AI and calls its functions: one JSON line [name, [args]] in, one line out:
        // "=value" (lists as space separated ints), "-" when the AI has no such function, "!" on error.
        const string Driver = @"import sys, os, json, traceback, importlib.util
out = sys.stdout
sys.stdout = sys.stderr
sys.path.insert(0, os.path.dirname(os.path.abspath(sys.argv[1])))
try:
    spec = importlib.util.spec_from_file_location('DRANEBEX_AI', sys.argv[1])
    m = importlib.util.module_from_spec(spec)
    spec.loader.exec_module(m)
    out.write('=\n')
except BaseException:
    traceback.print_exc()
    out.write('!\n')
out.flush()
for line in sys.stdin:
    name, args = json.loads(line)
    f = getattr(m, name, None)
    if f is None:
        r = '-'
    else:
        try:
            v = f(*args)
            if isinstance(v, (list, tuple)):
                r = '=' + ' '.join(str(int(x)) for x in v)
            else:
                r = '=' + ('' if v is None else str(v).replace('\r', ' ').replace('\n', ' '))
        except BaseException:
            traceback.print_exc()
            r = '!'
    out.write(r + '\n')
    out.flush()
";
        Process _P;
        int _Game = 0;

        public PyAI(string file)
        {
            string driver = Path.Combine(Path.GetTempPath(), "aiconsole_standin_driver.py");
            File.WriteAllText(driver, Driver);
            ProcessStartInfo si = new ProcessStartInfo("python3", "-u \"" + driver + "\" \"" + file + "\"");
            si.UseShellExecute = false;
            si.RedirectStandardInput = true;
            si.RedirectStandardOutput = true;
            si.StandardOutputEncoding = Encoding.UTF8;
            si.EnvironmentVariables["PYTHONIOENCODING"] = "utf-8";
            si.WorkingDirectory = Path.GetDirectoryName(file);
            _P = Process.Start(si);
            string first = _P.StandardOutput.ReadLine();
            if (first != "=") { Dispose(); throw new Exception("python3 could not import " + file); }
        }

        /// <summary>Calls name(args) in the AI; null when the AI has no such function.</summary>
        string Call(string name, params object[] args)
        {
            StringBuilder sb = new StringBuilder("[" + Json(name) + ", [");
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0) sb.Append(", ");
                if (args[i] is int[] a) sb.Append("[" + string.Join(", ", a) + "]");
                else if (args[i] is string s) sb.Append(Json(s));
                else sb.Append(args[i]);
            }
            sb.Append("]]");
            _P.StandardInput.WriteLine(sb.ToString());
            _P.StandardInput.Flush();
            string r = _P.StandardOutput.ReadLine();
            if (r == null) throw new Exception("python3 has ended");
            if (r == "!") throw new Exception("the AI failed in " + name + " (see the traceback above)");
            return r == "-" ? null : r.Substring(1);
        }

        static string Json(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < 32 || c > 126) sb.Append("\\u" + ((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        static int[] Ints(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return new int[0];
            return Array.ConvertAll(s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        }

        public string TeamName() { return Call("GetTeamName") ?? ""; }
        public string DebugInfo()
        {
            string s = Call("GetDebugInfo");
            if (s != null) return s;
            string names = Call("GetDebugVar_Name");                // the generated file has these two
            int[] values = Ints(Call("GetDebugVar_Value"));
            if (names == null) return "";
            string[] n = names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n.Length && i < values.Length; i++) sb.Append(n[i].Trim() + "=" + values[i] + ";");
            return sb.ToString();
        }
        public void SetGameID(int id) { Call("SetGameID", id); _Game = id; }
        public int? GetGameID()
        {
            string s = Call("GetGameID");
            return s == null ? _Game : int.Parse(s);
        }
        public void SetDataAI(int[] data) { Call("SetDataAI", data); }
        public void AILoop() { Call("AILoop"); }
        public int[] GetCommand() { return Ints(Call("GetCommand")); }
        public bool AddTaskItem(int id, int station, int action) { return Call("AddTaskItem", id, station, action) != null; }
        public bool SetTaskString(string task) { return Call("SetTaskString", task ?? "") != null; }
        public bool AddDeliveryItem(int[] v) { return Call("AddDeliveryItem", v[0], v[1], v[2], v[3], v[4], v[5]) != null; }
        public int[] RequestItems(int n)
        {
            string s = Call("RequestItems");
            return string.IsNullOrWhiteSpace(s) ? null : Ints(s);
        }
        public void Dispose()
        {
            try
            {
                _P.StandardInput.Close();               // python3 ends at the end of its input
                Process p = _P;                         // not waited for here: the call is answered at once
                new Thread(() => { try { if (!p.WaitForExit(1000)) p.Kill(); } catch { } }) { IsBackground = true }.Start();
            }
            catch { }
        }
    }

    // ------------------------------------------------------------------ one map (one robot)
    class Link
    {
        const int SIZE = 2 * 1024 * 1024, REQ_DATA = 64, ANS_DATA = SIZE - 65536;     // as AILoader.cs
        public readonly string Name;
        readonly MemoryMappedViewAccessor _Acc;
        int _Seen, _Beat;
        IRobotAI _AI;
        int _Game;

        public Link(string name)
        {
            Name = name;
            MemoryMappedFile mmf;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                mmf = MemoryMappedFile.CreateOrOpen(name, SIZE);
            else
                mmf = MemoryMappedFile.CreateFromFile("/dev/shm/" + name, FileMode.OpenOrCreate, null, SIZE);
            _Acc = mmf.CreateViewAccessor(0, SIZE);
            _Seen = _Acc.ReadInt32(0);          // a request left from an earlier run is not answered
        }

        /// <summary>Answers the pending request, if any. Returns true when there was one.</summary>
        public bool Poll()
        {
            _Acc.Write(8, ++_Beat);
            int seq = _Acc.ReadInt32(0);
            if (seq == _Seen) return false;
            _Seen = seq;
            Thread.MemoryBarrier();
            FunID fid = (FunID)_Acc.ReadInt32(12);
            int n = Clamp(_Acc.ReadInt32(20), (ANS_DATA - REQ_DATA) / 4);
            int[] ints = new int[n];
            _Acc.ReadArray(REQ_DATA, ints, 0, n);
            byte[] s = new byte[Clamp(_Acc.ReadInt32(24), ANS_DATA - REQ_DATA - n * 4)];
            _Acc.ReadArray(REQ_DATA + n * 4, s, 0, s.Length);
            byte[] data = new byte[Clamp(_Acc.ReadInt32(28), ANS_DATA - REQ_DATA - n * 4 - s.Length)];
            _Acc.ReadArray(REQ_DATA + n * 4 + s.Length, data, 0, data.Length);

            int[] ansInts = new int[0];
            string ansStr = "";
            bool ok;
            try
            {
                ok = Do(fid, ints, Encoding.UTF8.GetString(s), data, ref ansInts, ref ansStr);
            }
            catch (Exception ex)
            {
                Program.Log(Name + ": " + fid + ": " + ex.Message);
                ok = false;
                ansStr = ex.Message;
            }
            byte[] a = Encoding.UTF8.GetBytes(ansStr ?? "");
            if (ansInts.Length * 4 + a.Length > SIZE - ANS_DATA) a = new byte[0];
            _Acc.Write(32, ok ? 1 : 0);
            _Acc.Write(36, ansInts.Length);
            _Acc.Write(40, a.Length);
            _Acc.WriteArray(ANS_DATA, ansInts, 0, ansInts.Length);
            _Acc.WriteArray(ANS_DATA + ansInts.Length * 4, a, 0, a.Length);
            Thread.MemoryBarrier();
            _Acc.Write(4, seq);
            return true;
        }

        static int Clamp(int v, int max) { return Math.Max(0, Math.Min(v, max)); }

        bool Do(FunID fid, int[] ints, string str, byte[] data, ref int[] ansInts, ref string ansStr)
        {
            if (fid == FunID.LoadAI)
            {
                Unload();
                string file = Environment.OSVersion.Platform == PlatformID.Win32NT ? str : str.Replace('\\', '/');
                if (!File.Exists(file)) throw new Exception("no such AI file: " + file);
                file = Path.GetFullPath(file);
                _AI = file.EndsWith(".py", StringComparison.OrdinalIgnoreCase) ? (IRobotAI)new PyAI(file) : new CAI(file);
                ansStr = _AI.TeamName();
                Program.Log(Name + ": loaded " + file + ", team \"" + ansStr + "\"");
                return true;
            }
            if (fid == FunID.UnLoadAI) { Unload(); return true; }
            if (_AI == null) return false;
            switch (fid)
            {
                case FunID.SetGameID:
                    if (ints.Length < 1) return false;
                    _AI.SetGameID(ints[0]);
                    _Game = ints[0];
                    return true;
                case FunID.GetGameID:
                    ansInts = new int[] { _AI.GetGameID() ?? _Game };
                    return true;
                case FunID.GetDebugInfo:
                    ansStr = _AI.DebugInfo();
                    return true;
                case FunID.SetSensorDataAndAILoop:
                    _AI.SetDataAI(ints);
                    _AI.AILoop();
                    return true;
                case FunID.GetActuatorCommand:
                    {
                        int[] cmd = _AI.GetCommand();
                        ansInts = new int[ints.Length > 0 ? Clamp(ints[0], 1024) : cmd.Length];
                        Array.Copy(cmd, ansInts, Math.Min(cmd.Length, ansInts.Length));
                        return true;
                    }
                case FunID.RequestItems:
                    {
                        int n = ints.Length > 0 ? Clamp(ints[0], 1024) : 0;
                        int[] r = _AI.RequestItems(n);
                        if (r == null) return false;
                        ansInts = new int[n];
                        Array.Copy(r, ansInts, Math.Min(n, r.Length));
                        return true;
                    }
                case FunID.AddTaskItem:
                    return ints.Length >= 3 && _AI.AddTaskItem(ints[0], ints[1], ints[2]);
                case FunID.SetTaskString:
                    return _AI.SetTaskString(str);
                case FunID.AddDeliveryItem:         // total number, then 6 ints per item
                    {
                        if (data.Length < 4) return false;
                        int total = BitConverter.ToInt32(data, 0);
                        bool ok = true;
                        for (int i = 0; i < total && 4 + i * 24 + 24 <= data.Length; i++)
                        {
                            int[] v = new int[6];
                            Buffer.BlockCopy(data, 4 + i * 24, v, 0, 24);
                            ok = _AI.AddDeliveryItem(v) && ok;
                        }
                        return ok;
                    }
                default:                            // ImageProcess: the AI exports nothing for images
                    return false;
            }
        }

        void Unload()
        {
            if (_AI == null) return;
            _AI.Dispose();
            _AI = null;
            Program.Log(Name + ": AI unloaded");
        }
    }

    static class Program
    {
        static bool _Quiet;

        public static void Log(string s)
        {
            if (!_Quiet) Console.WriteLine(s);
        }

        static int Main(string[] args)
        {
            int pid = -1;
            List<string> maps = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--pid" && i + 1 < args.Length) pid = int.Parse(args[++i]);
                else if (args[i] == "--map" && i + 1 < args.Length) maps.Add(args[++i]);
                else if (args[i] == "--quiet") _Quiet = true;
            }
            if (maps.Count == 0) maps.Add("Virtual_BlueBot_AI");
            List<Link> links = maps.ConvertAll(m => new Link(m));
            Log("stand-in AI console: serving " + string.Join(", ", maps));

            Stopwatch real = Stopwatch.StartNew();
            double nextCheck = 0, lastRequest = 0;
            bool seen = pid > 0;
            while (true)
            {
                bool any = false;
                foreach (Link l in links) any |= l.Poll();
                double now = real.Elapsed.TotalSeconds;
                if (any) lastRequest = now;
                if (now >= nextCheck)
                {
                    nextCheck = now + 1;
                    bool alive = pid > 0 ? IsAlive(pid) : ProgramRunning();
                    if (alive) seen = true;
                    else if (seen) break;
                }
                if (now - lastRequest < 0.005) Thread.Yield();      // a burst of calls: answer at once
                else Thread.Sleep(1);
            }
            Log("stand-in AI console: the program has ended");
            return 0;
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
    }
}
