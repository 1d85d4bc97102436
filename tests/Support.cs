using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CS.Base.Doc;
using Xunit;

// The program's forms share one UI thread under Mono: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CSNorleFen.Tests
{
    /// <summary>The install tree the tests run in, set up as the program sets itself up.</summary>
    static class InstallTree
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(InstallTree).Assembly.Location);
        public static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", ".."));
        static bool inited;

        public static void Init()
        {
            Environment.CurrentDirectory = Bin;
            if (inited) return;
            Environment.SetEnvironmentVariable("CSRS_LICENCE_SERVER", "http://127.0.0.1:" + LicenceServer.Port);
            ZALDEREN_SYS.Init("ZALDEREN", 6);
            // The skins that the control panel unpacks at its start (ControlForm.LoadMediaResource).
            BRASAREL.Archive.UnZipFile(CSF.Get(CSFolder.ADC_Resource) + "ZALDEREN.cz", BRASAREL.Archive.GetMap());
            inited = true;
        }

        public static string Temp(string name)
        {
            string d = Path.Combine(Path.GetTempPath(), "csnf_tests", name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// Makes a script the default application for a MIME type in the XDG folders of this run
        /// (run-tests.sh's temporary ones), as a desktop sets one; returns the file where the
        /// script writes down what it is given to open.
        /// </summary>
        public static string DefaultApplication(string mime)
        {
            string dir = Temp("opener"), opened = Path.Combine(dir, "opened"), name = Path.GetFileName(dir) + ".desktop";
            string apps = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "applications");
            Directory.CreateDirectory(apps);
            File.WriteAllText(Path.Combine(dir, "open.sh"), "echo \"$1\" > " + opened + ".part && mv " + opened + ".part " + opened + "\n");
            File.WriteAllText(Path.Combine(apps, name), "[Desktop Entry]\nType=Application\nName=Opener\nExec=sh " + Path.Combine(dir, "open.sh") + " %u\n");
            File.AppendAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "mimeapps.list"), "[Default Applications]\n" + mime + "=" + name + "\n");
            return opened;
        }
    }

    /// <summary>Answers the program's dialogs while a call that opens them runs on this thread.</summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        // when each form's last answer ended: a form still shown 700 ms later (a refusal kept it open) is answered again
        readonly Dictionary<Form, DateTime> done = new Dictionary<Form, DateTime>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    DateTime at;
                    // a form under a modal box of its own is disabled: only the box is answered
                    if (!f.Visible || !f.Enabled || (done.TryGetValue(f, out at) && (DateTime.Now - at).TotalMilliseconds < 700)) continue;
                    foreach (var a in answers)
                    {
                        if (!a.Key(f)) continue;
                        done[f] = DateTime.MaxValue;
                        Seen.Add(f.GetType().Name + ": " + f.Text);
                        Action<Form> answer = a.Value;
                        Form form = f;
                        // Answered after this tick returns: an answer may open a modal dialog of its own.
                        f.BeginInvoke((MethodInvoker)(() => { answer(form); done[form] = DateTime.Now; }));
                        break;
                    }
                }
            };
            timer.Start();
        }

        public Dialogs On<T>(Action<T> answer) where T : Form
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => answer((T)f)));
            return this;
        }

        /// <summary>Mono's file dialogs are forms of their own (CommonDialog.DialogForm): the file name is typed and the Save/Open button pressed.</summary>
        public Dialogs OnFileDialog(string file)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
            {
                All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                All<Button>(f).First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            }));
            return this;
        }

        /// <summary>Mono's message box is a form of its own; it is closed with OK.</summary>
        public Dialogs OnMessageBox(Action<Form> answer = null)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm",
                answer ?? (f => { f.DialogResult = DialogResult.OK; f.Close(); })));
            return this;
        }

        /// <summary>Clicks the button of a dialog with this text or name (Mono's message box: "Yes", "No", "OK").</summary>
        public static void Press(Form f, string button)
        {
            All<Button>(f).First(b => b.Text == button || b.Name == button).PerformClick();
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Keys as the user's keyboard gives them: the X server's test extension presses them, and the
    /// program takes them on the window that holds its focus.
    /// </summary>
    static class Keyboard
    {
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [System.Runtime.InteropServices.DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool down, IntPtr delay);
        static readonly IntPtr display = XOpenDisplay(null);
        public const int Up = 0xff52, Alt = 0xffe9, Control = 0xffe3, P = 'p', M = 'm';

        /// <summary>Presses the keys in this order, or releases them in the reverse order.</summary>
        public static void Press(bool down, params int[] keysyms)
        {
            foreach (int k in down ? keysyms : Enumerable.Reverse(keysyms))
                XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)k), down, IntPtr.Zero);
            XFlush(display);
        }
    }

    /// <summary>The licence stand-in of stubs/licence on a free loopback port, for the tests that register.</summary>
    public sealed class LicenceServer : IDisposable
    {
        public static readonly int Port = FreePort();
        readonly System.Diagnostics.Process server;
        public readonly List<string> Requests = new List<string>();

        static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public LicenceServer()
        {
            string script = Path.Combine(InstallTree.Root, "..", "stubs", "licence", "licence_server.py");
            var psi = new System.Diagnostics.ProcessStartInfo("python3", "\"" + script + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server = System.Diagnostics.Process.Start(psi);
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Requests) Requests.Add(e.Data); };
            server.BeginOutputReadLine();
            System.Threading.Thread.Sleep(500);
        }

        public void Dispose()
        {
            try { server.Kill(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// The program as a user starts it, once for every test class that needs it running (one
    /// program per process: its state is static and its link and AI console have fixed names).
    /// The simulator and AI console stand-ins go first and end with this process (--pid); the
    /// main frame's map wizard is answered Experience, U19, C, which opens the first map of the
    /// free Experience pack.
    /// </summary>
    static class RunningProgram
    {
        static CS.NorleFen.DRANEBEXSimForm frame;

        public static CS.NorleFen.DRANEBEXSimForm Frame
        {
            get
            {
                if (frame != null) return frame;
                InstallTree.Init();
                string stubs = Path.Combine(InstallTree.Root, "..", "stubs");
                string pid = " --quiet --pid " + System.Diagnostics.Process.GetCurrentProcess().Id;
                foreach (string exe in new[] { "sim/SimStandIn.exe", "aiconsole/AIConsoleStandIn.exe" })
                {
                    string[] p = exe.Split('/');
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                        "\"" + Path.Combine(stubs, p[0], "bin", "Debug", "net48", p[1]) + "\"" + pid) { UseShellExecute = false });
                    System.Threading.Thread.Sleep(1000);    // the simulator first: it clears the link that the program then opens
                }
                frame = new CS.NorleFen.DRANEBEXSimForm(CS.NorleFen.ControlForm.MyKey);
                using (new Dialogs().On<CS.NorleFen.MapSelectForm>(m =>
                {
                    foreach (string b in ZALDEREN_SYS.bIsZALDERENInstanced ? new[] { "pB_Experience", "pictureBox_C" } : new[] { "pB_Experience", "pB_U19", "pictureBox_C" })
                    {
                        Control c = (Control)typeof(CS.NorleFen.MapSelectForm).GetField(b, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(m);
                        typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
                    }
                }).OnMessageBox())
                    frame.Show();
                return frame;
            }
        }

        public static CS.NorleFen.ControlForm Panel { get { return Application.OpenForms.OfType<CS.NorleFen.ControlForm>().Single(); } }
    }
}
