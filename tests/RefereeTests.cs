/*
 * Drives the referee boxes and gate uploaders through Python scripts started as child processes.
 * Serial devices appear as files in a per-test devices folder, TCP gates connect to a loopback
 * server, and flashed code is kept in a per-test flash folder. The constructor points the program
 * at those folders through environment variables and closes ports left open earlier. Dispose asks
 * each started script to quit, kills any that outlive two seconds, and closes their ports again.
 * Referee callbacks go to OnEvent, which records "team,state" strings that Saw polls for, and
 * tests that swap static handlers or game state restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CS.AI.StateMachine.ZALDEREN;
using CS.Device;
using CS.NorleFen;
using CS.NorleFen.Lib;
using Xunit;

namespace CSNorleFen.Tests
{
    /// <summary>
    /// The referee boxes against the stand-ins of stubs/referee (ZigBee box and wire gates on
    /// pseudo-terminals announced in a private CSRS_DEVICES folder, TCP gates on loopback) and the
    /// uploaders against the tool-chain stand-ins of stubs/arduino (flashes kept in a private CSRS_FLASH).
    /// </summary>
    public class RefereeTests : IDisposable
    {
        /// <summary>
        /// Every process StandIn starts is kept here so Dispose can end them all.
        /// </summary>
        readonly List<Process> standIns = new List<Process>();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own fresh pair of
        /// folders: devices holds a file per announced port (named like COM8), and flash holds what
        /// the uploads produce.
        /// </summary>
        readonly string devices = InstallTree.Temp("devices"), flash = InstallTree.Temp("flash");
        /// <summary>
        /// Callbacks stored as "team,state" strings, e.g. "1,1" for a start gate and "1,2" for an
        /// end gate as the tests assert; every access takes the list's lock.
        /// </summary>
        readonly List<string> events = new List<string>();

        public RefereeTests()
        {
            InstallTree.Init();
            // These variables must be set before any box connects or server starts in a test body.
            Environment.SetEnvironmentVariable("CSRS_DEVICES", devices);
            Environment.SetEnvironmentVariable("CSRS_FLASH", flash);
            Environment.SetEnvironmentVariable("CSRS_REFEREE_BIND", "127.0.0.1");
            // Closes ports left open by an earlier test before this one starts.
            CloseGonePorts();
        }

        public void Dispose()
        {
            // Quit goes to every script first so they wind down together; the second loop then
            // waits up to 2000 ms for each, kills the rest and ignores processes already gone.
            foreach (Process p in standIns) Say(p, "quit");
            foreach (Process p in standIns)
                try { if (!p.WaitForExit(2000)) p.Kill(); } catch (Exception) { }
            // The ended scripts' port files are gone, so the unplug check closes their ports
            // before the next test.
            CloseGonePorts();
        }

        /// <summary>Closes the ports whose device went away (as the program's unplug check does).</summary>
        static void CloseGonePorts()
        {
            // DetectUnplug returns a positive number while it finds a port to close (the tests see
            // 8 and 10); the loop stops once it returns 0 or less, or after 20 rounds.
            for (int i = 0; i < 20 && CsDevManager.DetectUnplug() > 0; i++) { }
        }

        Process StandIn(string script, string args, string port = null)
        {
            string path = Path.Combine(InstallTree.Root, "..", "stubs", "referee", script);
            // Standard input is redirected so Say can send commands; args are passed as given, so
            // callers quote paths themselves, as the --keep arguments do.
            Process p = Process.Start(new ProcessStartInfo("python3", "\"" + path + "\" " + args) { UseShellExecute = false, RedirectStandardInput = true });
            standIns.Add(p);
            // With a port name, waits up to 5 s for its file in devices so the port exists before
            // the test connects to it.
            if (port != null) Assert.True(Until(() => File.Exists(Path.Combine(devices, port)), 5000), "stand-in port " + port);
            return p;
        }

        static void Say(Process p, string line)
        {
            // A write can fail once the script has exited (Dispose sends quit again after a test
            // already did), so errors are swallowed.
            try { p.StandardInput.WriteLine(line); p.StandardInput.Flush(); } catch (Exception) { }
        }

        void OnEvent(int team, int state)
        {
            lock (events) events.Add(team + "," + state);
        }

        bool Saw(string e, Action tick = null, int ms = 3000)
        {
            // Polls for up to ms (3000 by default) until event e was recorded, calling tick on
            // every poll; the TCP test passes TCPRefereeBox.Update there.
            return Game.Until(() => { tick?.Invoke(); lock (events) return events.Contains(e); }, ms);
        }

        /// <summary>Waits without running the message loop: a control panel left open by another test
        /// class would otherwise take its game tick (unplug check, game clock) in between.</summary>
        static bool Until(Func<bool> done, int ms)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                // Checks done every 20 ms; true as soon as it holds, false once ms has passed.
                if (sw.ElapsedMilliseconds > ms) return false;
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        static object Call(object o, string method, params object[] args)
        {
            // Calls a private instance method by name, as the forms' load and click handlers are
            // not public; a misspelt name ends the test with a NullReferenceException.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port; the listener is stopped so the
            // referee server can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void ZigBeeBoxReportsStartAndEndRestartsAndIsSeenUnplugged()
        {
            Process box = StandIn("zigbee_referee.py", "--port COM8 --serial 0B1C2D3E4F50", "COM8");
            var referee = new CarRacingReferee { OnRefereeStateChange = OnEvent };
            // A port with no device refuses the connection; COM8 accepts it and GetCOMID gives its
            // number, 8.
            Assert.False(referee.Connect(new ComPara("COM99")));
            Assert.True(referee.Connect(new ComPara("COM8")));
            Assert.Equal(8, referee.GetCOMID());

            // "S" makes the box report a start gate, recorded as team 1, state 1.
            Say(box, "S");
            Assert.True(Saw("1,1"), "start gate");
            // After the restart command BlueState returns to 0; clearing events lets the exact
            // sequence after the restart be checked.
            referee.SendRestartCMD();
            Assert.True(Until(() => referee.BlueState == 0, 3000), "restart");
            lock (events) events.Clear();
            Say(box, "S");
            Assert.True(Saw("1,1"), "start gate after the restart");
            Say(box, "E");
            Assert.True(Saw("1,2"), "end gate");
            // Exactly one start and then one end, in that order, with no repeats.
            lock (events) Assert.Equal(new[] { "1,1", "1,2" }, events);

            // Quitting removes the port file; DetectUnplug then reports port 8 and Close leaves
            // the referee disconnected.
            Say(box, "quit");
            Assert.True(Until(() => !File.Exists(Path.Combine(devices, "COM8")), 3000));
            Assert.Equal(8, CsDevManager.DetectUnplug());
            referee.Close();
            Assert.False(referee.IsConnected);
        }

        [Fact]
        public void TcpGatesRegisterIgnoreEndBeforeStartAndSeeADuplicate()
        {
            int port = FreePort();
            // The static handler is saved here and restored in finally so later tests keep theirs.
            var handler = TCPRefereeBox.OnRefereeStateChange;
            TCPRefereeBox.OnRefereeStateChange = OnEvent;
            try
            {
                Assert.True(TCPRefereeBox.StartServer(port));
                Process gates = StandIn("tcp_gates.py", "--server 127.0.0.1:" + port + " --gates SE");
                // "--gates SE" registers one start and one end gate, so no duplicate start exists
                // yet.
                Assert.True(Until(() => TCPRefereeBox.IsStartRegged() && TCPRefereeBox.IsEndRegged(), 5000), "gates registered");
                Assert.False(TCPRefereeBox.IsStartDuplicate());
                TCPRefereeBox.SetReady();

                // The end gate passed before the start gate is no event.
                Say(gates, "E");
                // Update runs for 800 ms with a condition that never holds, giving an early
                // end-gate message every chance to produce an event before the empty check.
                Until(() => { TCPRefereeBox.Update(); return false; }, 800);
                lock (events) Assert.Empty(events);
                Say(gates, "S");
                Assert.True(Saw("1,1", TCPRefereeBox.Update), "start gate");
                Say(gates, "E");
                Assert.True(Saw("1,2", TCPRefereeBox.Update), "end gate");

                // A second script registering another start gate makes IsStartDuplicate true; once
                // it quits, Update runs until the duplicate clears.
                Process second = StandIn("tcp_gates.py", "--server 127.0.0.1:" + port + " --gates S");
                Assert.True(Until(() => TCPRefereeBox.IsStartDuplicate(), 5000), "duplicate start gate");
                Say(second, "quit");
                Assert.True(Until(() => { TCPRefereeBox.Update(); return !TCPRefereeBox.IsStartDuplicate(); }, 5000), "duplicate gone");
            }
            finally
            {
                TCPRefereeBox.OnRefereeStateChange = handler;
            }
        }

        [Fact]
        public void WireGatesStartAndEndTheRealFieldGameAndAnUnpluggedGateIsDropped()
        {
            Process start = StandIn("wire_gate.py", "--port COM9 --serial 0C1D2E3F4051 --id 111111 --gate S", "COM9");
            Process end = StandIn("wire_gate.py", "--port COM10 --serial 0D1E2F405162 --id 222222 --gate E", "COM10");
            // Static game globals and both box handlers are captured so finally restores them
            // whatever the test changes.
            var blue = AllEntities.Virtual_Blue;
            var referee = AllEntities.Referee;
            var state = GameInfo.game_state;
            var field = GameInfo.BlueBot.field_state;
            var onTcp = TCPRefereeBox.OnRefereeStateChange;
            var onWire = WireRefereeBox.OnRefereeStateChange;
            try
            {
                AllEntities.Virtual_Blue = new BRASAREL_WheelWithArm_RobotEntity();
                AllEntities.Referee = new CarRacingReferee();
                GameControl.InitDelegates();
                // Each script registers by its --gate option: COM9 as the start gate, COM10 as the
                // end gate.
                Assert.True(WireRefereeBox.Connect(new ComPara("COM9")));
                Assert.True(WireRefereeBox.Connect(new ComPara("COM10")));
                Assert.True(WireRefereeBox.IsStartGateRegged() && WireRefereeBox.IsEndGateRegged());

                // Play with a Real field and a reset box is the state from which a start pass
                // moves the field to Virtual and an end pass moves it to Simulate.
                GameInfo.game_state = GameState.Play;
                GameInfo.BlueBot.field_state = FieldState.Real;
                WireRefereeBox.Reset();
                // The bare robot has no AI loader: its Play (LoadAI) throws after the field state changed.
                Action tick = () => { try { WireRefereeBox.UpdateConnectionStatus(); } catch (NullReferenceException) { } };
                // The end gate passed before the start gate neither ends the run nor spends the reset.
                Say(end, "pass");
                // A never-true condition over 800 ms leaves time for a wrongly counted end pass to
                // change the field state.
                Until(() => { tick(); return false; }, 800);
                Assert.Equal(FieldState.Real, GameInfo.BlueBot.field_state);
                Say(start, "pass");
                Assert.True(Until(() => { tick(); return GameInfo.BlueBot.field_state == FieldState.Virtual; }, 3000), "start gate starts the robot");
                Say(end, "pass");
                Assert.True(Until(() => { tick(); return GameInfo.BlueBot.field_state == FieldState.Simulate; }, 3000), "end gate ends the run");

                // Unplugging the end gate: DetectUnplug reports port 10 and UpdateConnectionStatus
                // then drops only the end gate's registration.
                Say(end, "quit");
                Assert.True(Until(() => !File.Exists(Path.Combine(devices, "COM10")), 3000));
                Assert.Equal(10, CsDevManager.DetectUnplug());
                WireRefereeBox.UpdateConnectionStatus();
                Assert.False(WireRefereeBox.IsEndGateRegged());
                Assert.True(WireRefereeBox.IsStartGateRegged());
            }
            finally
            {
                AllEntities.Virtual_Blue = blue;
                AllEntities.Referee = referee;
                GameInfo.game_state = state;
                GameInfo.BlueBot.field_state = field;
                TCPRefereeBox.OnRefereeStateChange = onTcp;
                WireRefereeBox.OnRefereeStateChange = onWire;
            }
        }

        [Fact]
        public void WireGateSketchIsWrittenCompiledAndUploadedAndNoPortIsRefused()
        {
            string kept = Path.Combine(flash, "gate.cpp");
            // --keep makes the script write what it is flashed to the kept path.
            StandIn("wire_gate.py", "--port COM11 --serial 0E1F20314253 --keep \"" + kept + "\"", "COM11");
            // Refreshes the port information before the form loads, so COM11 is among its choices.
            ComPortInfo.Update_COMPortsInfo();
            string cid;
            // Any message box is closed with OK and logged in d.Seen, which must stay empty for a
            // clean upload.
            using (var form = new RefereeBox_WireUpload_Form())
            using (var d = new Dialogs().OnMessageBox())
            {
                // Reading Handle creates the form's window without showing it.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                Call(form, "RefereeBox_WireUpload_Form_Load", null, EventArgs.Empty);
                var ports = Game.Field<ComboBox>(form, "cB_ComPort");
                var info = Game.Field<RichTextBox>(form, "rTB_Info");

                // With no port selected, OK only reports the problem and Uploading_State stays 0.
                ports.SelectedIndex = -1;
                Call(form, "bt_OK_Click", null, EventArgs.Empty);
                Assert.Contains("No COM port is selected!", info.Text);
                Assert.Equal(0, Game.Field<int>(form, "Uploading_State"));

                ports.SelectedItem = ports.Items.Cast<object>().Single(p => p.ToString() == "COM11");
                // The end radio button sets the role that shows up later as st_end = 'E' in the
                // sketch.
                Game.Field<RadioButton>(form, "radioButton_End").Checked = true;
                Game.Field<ComboBox>(form, "comboBox_Type").SelectedIndex = 3;
                // The ID shown by the form is read before uploading; its first six characters must
                // appear in AI_MyID.
                cid = Game.Field<TextBox>(form, "tB_CID").Text;
                Call(form, "bt_OK_Click", null, EventArgs.Empty);
                // The form's timer runs the compile and upload steps.
                Assert.True(Game.Until(() => Game.Field<int>(form, "Uploading_State") == 0, 60000), "upload steps");
                Assert.Contains("Uploaded Successfully", info.Text);
                Assert.Empty(d.Seen);
            }
            Assert.True(Until(() => File.Exists(kept), 5000), "gate flashed");
            string sketch = File.ReadAllText(kept);
            Assert.Contains("char st_end = 'E';", sketch);
            // For an ID starting 123456 the expected text is char AI_MyID[6] =
            // {'1','2','3','4','5','6'};.
            Assert.Contains("char AI_MyID[6] = {'" + string.Join("','", cid.Take(6)) + "'};", sketch);
            Assert.True(WireRefereeBox.Connect(new ComPara("COM11")));
            // The flashed script, now on COM11, registers as an end gate.
            Assert.True(Until(WireRefereeBox.IsEndGateRegged, 3000), "flashed gate registers as end gate");
        }

        [Fact]
        public void EditorUploadsTheGeneratedCodeButNotASyntaxErrorNorWithoutAPort()
        {
            string kept = Path.Combine(flash, "robot.cpp");
            StandIn("wire_gate.py", "--port COM12 --serial 0F2031425364 --keep \"" + kept + "\"", "COM12");
            string dir = InstallTree.Temp("upload");
            // The form is given p.c, yet the flashed file must start with the header followed by
            // p_real.c, so that file holds the code that is uploaded.
            string real = Path.Combine(dir, "p_real.c");
            File.WriteAllText(Path.Combine(dir, "p.c"), "int x;\n");
            File.WriteAllText(real, "void setup() { }\nvoid loop() { int y = 1; }\n");
            const string header = "#define RoboTypeID 3\r\n";
            using (var form = new ArduinoUploaderFrm(Path.Combine(dir, "p.c"), header))
            {
                var ports = Game.Field<ComboBox>(form, "cB_ComPort");
                var info = Game.Field<TextBox>(form, "tb_Info");
                ports.SelectedItem = "COM12";
                Call(form, "bt_Upload_Click", null, EventArgs.Empty);
                Assert.Contains("Uploaded Successfully", info.Text);
                Assert.True(Until(() => File.Exists(kept), 5000), "robot flashed");
                Assert.StartsWith(header + File.ReadAllText(real), File.ReadAllText(kept));

                // Removing the .hex files from the good upload lets the final check show that
                // neither later attempt produced one.
                foreach (string f in Directory.GetFiles(flash, "*.hex")) File.Delete(f);
                // An unclosed brace must be reported as a syntax error with nothing uploaded.
                File.WriteAllText(real, "void loop() { int y = 1;\n");
                Call(form, "bt_Upload_Click", null, EventArgs.Empty);
                Assert.Contains("Syntax Error!", info.Text);
                Assert.DoesNotContain("Uploaded Successfully", info.Text);

                // Without a port, the click opens exactly one message box, which Dialogs closes.
                ports.SelectedIndex = -1;
                using (var d = new Dialogs().OnMessageBox())
                {
                    Call(form, "bt_Upload_Click", null, EventArgs.Empty);
                    Assert.Single(d.Seen);
                }
                Assert.Empty(Directory.GetFiles(flash, "*.hex"));
            }
        }
    }
}
