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
            inited = true;
        }

        public static string Temp(string name)
        {
            string d = Path.Combine(Path.GetTempPath(), "csnf_tests", name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }

    /// <summary>Answers the program's dialogs while a call that opens them runs on this thread.</summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        readonly HashSet<Form> done = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (done.Contains(f) || !f.Visible) continue;
                    foreach (var a in answers)
                    {
                        if (!a.Key(f)) continue;
                        done.Add(f);
                        Seen.Add(f.GetType().Name + ": " + f.Text);
                        Action<Form> answer = a.Value;
                        Form form = f;
                        // Answered after this tick returns: an answer may open a modal dialog of its own.
                        f.BeginInvoke((MethodInvoker)(() => answer(form)));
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

        /// <summary>Mono's message box is a form of its own; it is closed with OK.</summary>
        public Dialogs OnMessageBox(Action<Form> answer = null)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm",
                answer ?? (f => { f.DialogResult = DialogResult.OK; f.Close(); })));
            return this;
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
}
