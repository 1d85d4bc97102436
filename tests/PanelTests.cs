/*
 * Starts the simulator and console processes once per test class, builds the main frame through
 * the map wizard, and drives its control panel from xUnit tests, either by calling private
 * handlers through reflection or by pressing real keys. Lines the simulator prints are collected
 * on a background thread into one locked list. Each test clears that list through Mark, then waits
 * for its own lines with Printed or Lines, which pump the WinForms message loop while polling. All
 * tests share one fixture, so tests that start a game, a replay or a recording restore what they
 * changed in finally blocks for the tests after them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CS.Base.Doc;
using CS.NorleFen;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using Xunit;

namespace CSNorleFen.Tests
{
    /// <summary>
    /// The program as a user starts it: the simulator stand-in (stubs/sim, whose printed lines are
    /// kept), the AI console stand-in, and the main frame whose control panel opens on the first
    /// Experience map (wizard: Experience, U19, first map, C).
    /// </summary>
    public sealed class PanelProgram : IDisposable
    {
        /// <summary>
        /// Both processes are killed in Dispose; only the simulator's output is redirected and
        /// read.
        /// </summary>
        readonly Process sim, console;
        /// <summary>
        /// Filled from the simulator's output thread and read from the test thread, so every access
        /// takes its lock.
        /// </summary>
        readonly List<string> lines = new List<string>();
        public readonly DRANEBEXSimForm Frame;

        /// <summary>
        /// Order matters: the simulator and console have to be running before the frame is built,
        /// and the wizard and message box answers are registered before Show, because those dialogs
        /// appear during Show.
        /// </summary>
        public PanelProgram()
        {
            InstallTree.Init();
            string stubs = Path.Combine(InstallTree.Root, "..", "stubs");
            // Both processes get this process's id on their command line.
            int me = Process.GetCurrentProcess().Id;
            sim = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(stubs, "sim", "bin", "Debug", "net48", "SimStandIn.exe") + "\" --pid " + me)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // A null Data marks the end of the stream and is not stored.
            sim.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            sim.BeginOutputReadLine();
            console = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(stubs, "aiconsole", "bin", "Debug", "net48", "AIConsoleStandIn.exe") + "\" --quiet --pid " + me)
            { UseShellExecute = false });
            // Gives the two processes a head start before the frame is created.
            Thread.Sleep(1500);
            // Another class's fixture may have stopped the link thread before: the program starts it afresh.
            typeof(MSG_Manager).GetField("bStopMSG_Thread", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            Frame = new DRANEBEXSimForm(ControlForm.MyKey);
            using (new Dialogs().On<MapSelectForm>(PickMap).OnMessageBox())
                Frame.Show();
            // Frames count as arrived once the virtual blue robot exists and reports a USF reading
            // above zero; ten seconds without that fails the whole fixture.
            Assert.True(WaitFor(() => AllEntities.Virtual_Blue != null && AllEntities.Virtual_Blue.GetData().USF > 0, 10000), "no sensor frames from the simulator");
        }

        /// <summary>Experience, U19 (the wizard jumps there itself once it has been used), C: Experience confirms the pack's first map.</summary>
        public static void PickMap(MapSelectForm f)
        {
            // Read before the first click, so the U19 step is skipped exactly when the wizard had
            // already been used before this pick.
            bool jumps = ZALDEREN_SYS.bIsZALDERENInstanced;
            Call(f, "pB_Experience_Click", null, EventArgs.Empty);
            if (!jumps) Call(f, "pB_U19_Click", null, EventArgs.Empty);
            Call(f, "pictureBox_C_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Read through the frame on every access, so after a map change it yields the new panel
        /// rather than the disposed one.
        /// </summary>
        public ControlForm Panel => Get<ControlForm>(Frame, "myCtlForm");

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Walks from the runtime type up through its base types, so private handlers declared on a
        /// base class are found too. The name has to exist somewhere in that chain and must not be
        /// overloaded on the type where it is found. Extra arguments map onto the parameters, e.g.
        /// (null, EventArgs.Empty) become sender and e.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetMethod(name, Any) is MethodInfo m) return m.Invoke(o, args);
        }

        /// <summary>
        /// Same walk for fields; the stored value is cast to T, so a wrong T throws
        /// InvalidCastException.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return (T)f.GetValue(o);
        }

        /// <summary>Forgets the lines printed so far, so that a test waits for its own.</summary>
        public void Mark() { lock (lines) lines.Clear(); }

        /// <summary>
        /// Matches by prefix, so "WHEELS 0 0" also matches a longer line that begins with it; lines
        /// cleared by Mark no longer count.
        /// </summary>
        public bool Printed(string start, int ms = 4000) => WaitFor(() => { lock (lines) return lines.Any(l => l.StartsWith(start)); }, ms);

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while new lines keep
        /// arriving.
        /// </summary>
        public List<string> Lines(string start) { lock (lines) return lines.Where(l => l.StartsWith(start)).ToList(); }

        /// <summary>Waits with the program's message loop running (its 32 ms game loop is a form timer).</summary>
        public static bool WaitFor(Func<bool> done, int ms = 4000)
        {
            Stopwatch w = Stopwatch.StartNew();
            // The condition is tested before any wait, so one that is already true returns at
            // once. The timeout is only checked after a failed test, so the condition is evaluated
            // at least once.
            while (!done())
            {
                if (w.ElapsedMilliseconds > ms) return false;
                // Pumping messages lets form timers and dialog events run on this thread while it
                // waits; without it the game loop would stall and the condition could not change.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            // Closing would ask to quit and end the process: the forms are only disposed.
            try { Panel.Dispose(); Frame.Dispose(); } catch (Exception) { }
            // Kill throws if a process has already exited; that is ignored so the other process
            // still gets killed.
            foreach (Process p in new[] { sim, console })
                try { p.Kill(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// One PanelProgram is built for the whole class and passed to each test's constructor, so
    /// state that one test leaves in the program is seen by the next.
    /// </summary>
    public class PanelTests : IClassFixture<PanelProgram>
    {
        /// <summary>
        /// Floats within 0.0015 count as equal; GetHashCode returns a constant so hashing never
        /// separates two near values and the decision is left to Equals.
        /// </summary>
        class Near : IEqualityComparer<float>
        {
            public bool Equals(float a, float b) => Math.Abs(a - b) < 0.0015f;
            public int GetHashCode(float a) => 0;
        }

        readonly PanelProgram prog;
        /// <summary>
        /// Read from AllEntities on each access rather than cached.
        /// </summary>
        static BRASAREL_WheelWithArm_RobotEntity Robot => AllEntities.Virtual_Blue;

        public PanelTests(PanelProgram prog)
        {
            this.prog = prog;
            InstallTree.Init();
            // Drops the lines the previous test left, so Printed only sees this test's output.
            prog.Mark();
        }

        /// <summary>
        /// Calls the panel's key handler directly with the panel as sender, skipping focus and the
        /// keyboard; Press covers that path.
        /// </summary>
        void Key(string handler, Keys key) => PanelProgram.Call(prog.Panel, handler, prog.Panel, new KeyEventArgs(key));

        [Fact]
        public void ArrowKeysDriveTheSelectedRobotAndReleaseStopsIt()
        {
            // Kept so the test can show the robot moved, not just that the command was sent.
            float z0 = Robot.Position.Z;
            Key("ControlForm_KeyDown", Keys.Up);
            Assert.True(prog.Printed("WHEELS 30 30"));
            // Needs both the wheel reading coming back from the simulator and more than 0.01 of
            // movement along Z.
            Assert.True(PanelProgram.WaitFor(() => Robot.GetData().Wheel_L == 30 && Math.Abs(Robot.Position.Z - z0) > 0.01f));
            Key("ControlForm_KeyUp", Keys.Up);
            Assert.True(prog.Printed("WHEELS 0 0"));
            Assert.True(PanelProgram.WaitFor(() => Robot.GetData().Wheel_L == 0));

            // Turning sends opposite wheel values: 10 and -10 for Right, the reverse for Left.
            // Each key is released before the next one is pressed, so the commands do not mix.
            Key("ControlForm_KeyDown", Keys.Right);
            Assert.True(prog.Printed("WHEELS 10 -10"));
            Key("ControlForm_KeyUp", Keys.Right);
            Key("ControlForm_KeyDown", Keys.Left);
            Assert.True(prog.Printed("WHEELS -10 10"));
            Key("ControlForm_KeyUp", Keys.Left);
        }

        [Fact]
        public void TheKeysThatTheEventCarriesShowTheVersionAndEmptyTheTeamResults()
        {
            using (var d = new Dialogs().OnMessageBox())
            {
                Key("ControlForm_KeyDown", Keys.Control | Keys.P);
                // Exactly one message box has to be seen for Ctrl+P.
                Assert.True(PanelProgram.WaitFor(() => d.Seen.Count == 1));
            }
            // The results list comes from the panel's config field; one entry is added so that
            // emptying it can be observed.
            var results = PanelProgram.Get<CS.NorleFen.Lib.CFG.DraneBexConfig>(prog.Panel, "_DraneBexCfg").Results;
            results.Add(new NorleFenTeamResult());
            Key("ControlForm_KeyDown", Keys.Alt | Keys.C);
            Assert.Empty(results);
        }

        [Fact]
        public void ResetResetPointsAndFieldViewPutTheRobotAtTheStartPoint()
        {
            var cfg = PanelProgram.Get<CS.NorleFen.Lib.CFG.DraneBexConfig>(prog.Panel, "_DraneBexCfg");
            CS.Math3D.CVector6 sp = cfg.Field.GetStartPoint();
            // Set 0.5 off the start point in X and Z and turned 90 degrees, so the later checks
            // can tell a reset from no reset.
            Robot.SetPose(new CS.Math3D.Vector3(sp.X + 0.5f, sp.Y, sp.Z + 0.5f), new CS.Math3D.Vector3(0, 90, 0));
            Assert.True(prog.Printed("POSE"));

            // The button asks first: No leaves the robot where it is.
            using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                PanelProgram.Call(prog.Panel, "pB_Blue_Relocate_Click", PanelProgram.Get<PictureBox>(prog.Panel, "pB_Blue_Relocate"), EventArgs.Empty);
            // Compared to three decimal places: the position still carries the 0.5 offset.
            Assert.Equal(sp.X + 0.5f, Robot.Position.X, 3);

            // Cleared so the next POSE line comes from the reset and not from the SetPose above.
            prog.Mark();
            using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.Yes; f.Close(); }))
                PanelProgram.Call(prog.Panel, "pB_Blue_Relocate_Click", PanelProgram.Get<PictureBox>(prog.Panel, "pB_Blue_Relocate"), EventArgs.Empty);
            Assert.True(prog.Printed("INFO Reset."));
            AssertAtStart(sp);

            // The reset-point list starts with the start point; the field view relocates without asking.
            Robot.SetPose(new CS.Math3D.Vector3(sp.X + 0.5f, sp.Y, sp.Z), new CS.Math3D.Vector3(0, 0, 0));
            // Refills the combo box so index 0 exists; setting SelectedIndex then raises the
            // change that is expected to relocate the robot.
            PanelProgram.Call(prog.Panel, "UpdateResetPointToComboBox");
            PanelProgram.Get<MyComboBox>(prog.Panel, "mCB_ResetPts").SelectedIndex = 0;
            AssertAtStart(sp);
            Robot.SetPose(new CS.Math3D.Vector3(sp.X + 0.5f, sp.Y, sp.Z), new CS.Math3D.Vector3(0, 0, 0));
            MyComboBox view = PanelProgram.Get<MyComboBox>(prog.Panel, "comboBox_FieldView");
            // The handler is invoked directly, with the combo box as sender.
            PanelProgram.Call(prog.Panel, "comboBox_FieldView_SelectedIndexChanged", view, EventArgs.Empty);
            AssertAtStart(sp);
        }

        void AssertAtStart(CS.Math3D.CVector6 sp)
        {
            // From the reset until the simulator has applied it, no older pose frame moves the robot back.
            Assert.True(PanelProgram.WaitFor(() =>
            {
                // These throw on the first poll that sees the robot elsewhere, so a single stale
                // frame fails the test rather than being waited out.
                Assert.Equal(sp.X, Robot.Position.X, 3);
                Assert.Equal(sp.Z, Robot.Position.Z, 3);
                // The echoed line carries at most three decimals, e.g. a start point (1.5, 0,
                // -2.25) gives "POSE 1.5 0 -2.25"; the wait ends once the simulator has printed
                // it.
                return prog.Lines(string.Format("POSE {0:0.###} {1:0.###} {2:0.###}", sp.X, sp.Y, sp.Z)).Count > 0;
            }));
            // Cleared so the next call waits for its own echo.
            prog.Mark();
        }

        static void OK(Form f)
        {
            // Every checkbox is ticked before OK, so every option in the dialog is turned on.
            foreach (CheckBox c in Dialogs.All<CheckBox>(f)) c.Checked = true;
            // First throws if the dialog has no button named bt_OK.
            Dialogs.All<Button>(f).First(b => b.Name == "bt_OK").PerformClick();
        }

        [Fact]
        public void EachViewMenuReachesTheSimulatorAsItsMessage()
        {
            // The view menu handlers live on the frame, not on the panel.
            void Click(string handler) => PanelProgram.Call(prog.Frame, handler, null, EventArgs.Empty);

            Click("csBotFrontCameraToolStripMenuItem_Click");
            Assert.True(prog.Printed("MAPPARA camera 6000"));
            // Choosing the front camera also sends DELIVERYSYSTEM 0.
            Assert.True(prog.Printed("DELIVERYSYSTEM 0"));
            Click("csBotFollowingCameraToolStripMenuItem_Click");
            Assert.True(prog.Printed("MAPPARA camera 6001"));
            Click("mainCameraToolStripMenuItem_Click");
            Assert.True(prog.Printed("MAPPARA camera 1000"));
            Click("Display_DeliverySystem_TSMI_Click");
            Assert.True(prog.Printed("DELIVERYSYSTEM 2"));
            // The status bar item toggles: the first click sends 0, the second sends 1.
            Click("StatusBar_ToolStripMenuItem_Click");
            Assert.True(prog.Printed("STATUSBAR 0"));
            Click("StatusBar_ToolStripMenuItem_Click");
            Assert.True(prog.Printed("STATUSBAR 1"));

            // Each of the six laser items is toggled once, then TopBack a second time, and the
            // mask the simulator receives changes from 0x3F to 0x3D.
            foreach (string laser in new[] { "TopFront", "TopBack", "BottomFront", "BottomBack", "BottomLeft", "BottomRight" })
                Click("Robot_" + laser + "_Laser_TSMI_Click");
            Assert.True(prog.Printed("BOTPARA 6000 laser 0x3F"));
            Click("Robot_TopBack_Laser_TSMI_Click");
            Assert.True(prog.Printed("BOTPARA 6000 laser 0x3D"));

            // Each settings dialog these menus open is answered by ticking its checkboxes and
            // pressing OK; the graphic settings dialog first gets entry 2 in its first combo box,
            // which comes back as quality 2.
            using (new Dialogs().On<CSBotSettingForm>(OK).On<GlobalCameraWinForm>(OK).On<GraphicSettingForm>(f =>
            {
                Dialogs.All<ComboBox>(f).First().SelectedIndex = 2;
                OK(f);
            }))
            {
                Click("Robot_FrontCamera_TSMI_Click");
                // BOTPARA repeats the laser mask set above alongside the camera flags, so earlier
                // state shows up in later messages.
                Assert.True(prog.Printed("BOTPARA 6000 laser 0x3D front 1 left 0"));
                Click("Robot_LeftCamera_TSMI_Click");
                Click("Robot_RightCamera_TSMI_Click");
                Assert.True(prog.Printed("BOTPARA 6000 laser 0x3D front 1 left 1 right 1"));
                Click("OverheadCamera_TSMI_Click");
                Assert.True(prog.Printed("OVERHEADWIN 1"));
                Click("GraphicSetting_ToolStripMenuItem_Click");
                Assert.True(prog.Printed("MAPPARA camera 1000 quality 2 shadow 1"));
            }

            // The scoreboard is the frame's own panel: no message, it hides and comes back.
            ScoreBoardForm sb = PanelProgram.Get<ScoreBoardForm>(prog.Frame, "scoreBoardForm");
            // The scoreboard toggles visibility without any simulator message.
            Click("showScoreBoard_ToolStripMenuItem_Click");
            Assert.False(sb.Visible);
            Click("showScoreBoard_ToolStripMenuItem_Click");
            Assert.True(sb.Visible);
        }

        static string BuildAI()
        {
            // Compiled with tcc into the temp folder; the wait for the compiler to exit comes
            // before the path is used.
            string lib = Path.Combine(InstallTree.Temp("panel"), "ai_turn.dll");
            Process tcc = Process.Start(new ProcessStartInfo("tcc", "-shared -o \"" + lib + "\" \"" + Path.Combine(InstallTree.Root, "..", "tests", "data", "ai_turn.c") + "\"") { UseShellExecute = false });
            tcc.WaitForExit();
            return lib;
        }

        [Fact]
        public void TheDebugWindowShowsTheAIsTextWhileAGameRuns()
        {
            // LoadAI has to succeed before the game starts.
            Assert.True(Robot.LoadAI(BuildAI()));
            try
            {
                GameControl.GameStart_Virtual();
                PanelProgram.Call(prog.Panel, "pB_Debug_Click", null, EventArgs.Empty);
                RobotDebugInfo dbg = PanelProgram.Get<RobotDebugInfo>(prog.Panel, "RobotDebugForm");
                TextBox text = Dialogs.All<TextBox>(dbg).First();
                // The text box has to start with a US_Front value and a semicolon within six
                // seconds; on failure its current text becomes the assertion message.
                Assert.True(PanelProgram.WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(text.Text, @"^US_Front=\d+;"), 6000), text.Text);
            }
            finally
            {
                // Stops the AI and returns to Ready, so later tests in the shared fixture do not
                // run inside a game.
                PanelProgram.Call(prog.Panel, "AI_Stop");
                GameInfo.game_state = GameState.Ready;
            }
        }

        /// <summary>
        /// A game record: the team line, the time line (m:ss:mmm at the end) and 58-piece frames,
        /// the pose scaled by 1000 and then the values in the order the replay reads them.
        /// </summary>
        static string Record(int frames, bool withTime = true)
        {
            // The second line is either the game time line or, when withTime is false, a line that
            // cannot be read as one.
            var lines = new List<string> { "Team ID: Replay Team", withTime ? "Game: 13:05; 0:10:000" : "AIFile: none" };
            // Frame i has PX 100+10i, PZ 200+5i, RY 1000i, T 10i and WL i mod 50; e.g. frame 7
            // gives PX 170, PZ 235, T 70 and WL 7.
            for (int i = 0; i < frames; i++)
                lines.Add("DT:12/18/2026 1:05:00 PM;PX:" + (100 + i * 10) + ";PY:0;PZ:" + (200 + i * 5) + ";RX:0;RY:" + (i * 1000) + ";RZ:0;"
                    + "USF:11;USL:12;USR:13;PX:14;PY:15;R:16;DA:17;DD:18;NID:19;ND:20;CID:21;CD:22;SID:23;SD:24;"
                    + "T:" + i * 10 + ";ST:1;WL:" + (i % 50) + ";WR:-7;LED:1;X1:0;X2:0;");
            // A trailing junk line; the frame count checks expect it to be skipped.
            lines.Add("a line that is no frame");
            // The same path on every call, so each record replaces the previous one.
            string f = Path.Combine(InstallTree.Temp("replay"), "game.txt");
            File.WriteAllLines(f, lines);
            return f;
        }

        List<ControlForm.ReplayRecord> LoadRecord(string file, Action open = null)
        {
            // Status 1 is the state that loading an AI leaves, as the Alt+P test shows. Without an
            // open action the test sets it itself.
            if (open == null) GameInfo.iCSRS_Replay_Status = 1;
            using (new Dialogs().On<Form>(f =>
            {
                // Only the file dialog's inner form is answered: its file name box gets the path
                // and its open button is invoked, as a user typing the path would do.
                if (f.GetType().Name != "DialogForm") return;
                FileDialog fd = PanelProgram.Get<FileDialog>(f, "owner");
                PanelProgram.Get<ComboBox>(fd, "fileNameComboBox").Text = file;
                PanelProgram.Call(fd, "OnClickOpenSaveButton", null, EventArgs.Empty);
            }))
                (open ?? (() => PanelProgram.Call(prog.Panel, "CSRS_Replay_LoadData")))();
            // Returns the panel's list, which holds the frames the load accepted.
            return PanelProgram.Get<List<ControlForm.ReplayRecord>>(prog.Panel, "CSRS_Replay_Data");
        }

        [Fact]
        public void ARecordedGameReplaysThroughSetPose()
        {
            try
            {
                List<ControlForm.ReplayRecord> data = LoadRecord(Record(120));
                // 120 frames are accepted and raise the status to 2.
                Assert.Equal(2, GameInfo.iCSRS_Replay_Status);
                Assert.Equal("Replay Team", GameInfo.BlueBot.TeamName);
                Assert.Equal(120, data.Count);
                // Each field from its own place in the line.
                BotInOutData io = data[7].myIO;
                // Frame 7 traces back to Record: PX 14 and PY 15 are the sensor fields, not the
                // pose; Time 70 is 10*7 and Wheel_L 7 is 7 mod 50.
                Assert.Equal(new[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 70, 1, 7, -7, 1 },
                    new[] { io.USF, io.USL, io.USR, io.PosX, io.PosY, io.Rotation, io.DeltaAngle, io.DeltaDist, io.NavPtID, io.NavPtDist,
                        io.CtrID, io.CtrDist, io.StnID, io.StnDist, io.Time, io.MyState, io.Wheel_L, io.Wheel_R, io.LED });
                // The pose PX 170 divided by 1000.
                Assert.Equal(0.17f, data[7].PX, 3);
                // No frame times: the frames are spread over the 10 s of the second line.
                Assert.Equal(10f / 119 * 7, data[7].TimeF, 3);
                // The last frame sits at exactly 10 s; the step is 10/119 s, so frame 7 sits at
                // about 0.588 s.
                Assert.Equal(10f, data[119].TimeF, 3);

                // Playing, the panel puts the robot at the pose of the frame the replay clock has reached.
                GameInfo.game_state = GameState.Play;
                // Message boxes during the replay are dismissed so polling goes on; five echoed
                // POSE lines are enough.
                using (new Dialogs().OnMessageBox())
                    Assert.True(PanelProgram.WaitFor(() => prog.Lines("POSE").Count >= 5));
                foreach (string pose in prog.Lines("POSE"))
                {
                    // Takes the three numbers after POSE.
                    float[] v = pose.Split(' ').Skip(1).Take(3).Select(float.Parse).ToArray();
                    // Recovers the frame index from X, e.g. X 0.17 gives i = 7, then checks Z
                    // against that frame: 0.2 + 0.005*7 = 0.235.
                    int i = (int)Math.Round((v[0] - 0.1f) / 0.01f);
                    Assert.Equal(new[] { 0.1f + 0.01f * i, 0.001f, 0.2f + 0.005f * i }, v, new Near());
                }
            }
            finally
            {
                // Restores Ready, replay status 0, and physics on both the simulator and the robot
                // for the tests that follow.
                GameInfo.game_state = GameState.Ready;
                GameInfo.iCSRS_Replay_Status = 0;
                MSG_Manager.Set_Physics(true);
                Robot.SetPhysic(true);
            }
        }

        /// <summary>Presses the keys once the panel holds the focus again, as a user does after a dialog has gone.</summary>
        void Press(Action whileDown, params int[] keys)
        {
            // The wait's result is ignored; the keys go to whatever holds the focus then.
            PanelProgram.WaitFor(() => prog.Panel.ContainsFocus);
            Keyboard.Press(true, keys);
            // Keys are released in finally, so a failing assertion never leaves them held down.
            try { whileDown(); }
            finally { Keyboard.Press(false, keys); }
        }

        [Fact]
        public void TheArrowKeysDriveAgainAfterTheResetDialogCloses()
        {
            // Two rounds: the second shows that real keys reach the panel after the first round's
            // reset dialog has closed.
            for (int i = 0; i < 2; i++)
            {
                prog.Mark();
                // WHEELS 30 30 has to arrive while Up is held, and WHEELS 0 0 after release.
                Press(() => Assert.True(prog.Printed("WHEELS 30 30")), Keyboard.Up);
                Assert.True(prog.Printed("WHEELS 0 0"));
                using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.Yes; f.Close(); }))
                    PanelProgram.Call(prog.Panel, "pB_Blue_Relocate_Click", PanelProgram.Get<PictureBox>(prog.Panel, "pB_Blue_Relocate"), EventArgs.Empty);
            }
        }

        [Fact]
        public void AfterLoadAIAltPOpensTheRecordAndPlayReplaysIt()
        {
            string lib = Path.Combine(InstallTree.Temp("panel"), "CSRS_Replay_ai.dll");
            // The built AI is loaded under a second file name in the same temp folder.
            File.Copy(BuildAI(), lib);
            try
            {
                // The Load AI dialog gets the library path and is confirmed; afterwards the replay
                // status has to be 1.
                using (new Dialogs().OnMessageBox().On<LoadAIForm>(f =>
                {
                    PanelProgram.Get<TextBox>(f, "tb_VirtualGame").Text = lib;
                    Dialogs.Press(f, "bt_OK");
                }))
                    PanelProgram.Call(prog.Panel, "pB_Blue_Load_Click", null, EventArgs.Empty);
                Assert.Equal(1, GameInfo.iCSRS_Replay_Status);
                // Alt+P is held until the record has loaded (status 2, up to 8 s). LoadRecord's
                // hook answers the file dialog that Alt+P opens, and all 120 frames come back.
                Assert.Equal(120, LoadRecord(Record(120), () => Press(() => PanelProgram.WaitFor(() => GameInfo.iCSRS_Replay_Status == 2, 8000), Keyboard.Alt, Keyboard.P)).Count);
                Assert.Equal(2, GameInfo.iCSRS_Replay_Status);

                prog.Mark();
                using (new Dialogs().OnMessageBox())
                {
                    PanelProgram.Call(prog.Panel, "pB_GamePlay_Click", null, EventArgs.Empty);
                    Assert.True(PanelProgram.WaitFor(() => prog.Lines("POSE").Count >= 5));
                }
                // Frame 0 has PX 100, so some echoed pose has to start at X 0.1.
                Assert.Contains(prog.Lines("POSE"), l => l.StartsWith("POSE 0.1"));
            }
            finally
            {
                PanelProgram.Call(prog.Panel, "AI_Stop");
                GameInfo.game_state = GameState.Ready;
                GameInfo.iCSRS_Replay_Status = 0;
                MSG_Manager.Set_Physics(true);
                Robot.SetPhysic(true);
            }
        }

        [Fact]
        public void ARecordTooShortOrWithoutItsTimeLineIsNotReplayed()
        {
            try
            {
                // 90 frames are not replayed while 120 are; the status stays at 1.
                LoadRecord(Record(90));
                Assert.Equal(1, GameInfo.iCSRS_Replay_Status);
                // One frame among a hundred lines: a replay steps from its first frame to the next.
                string one = Record(1);
                // Junk lines pad the file to over a hundred lines while leaving only one frame.
                File.AppendAllLines(one, Enumerable.Repeat("a line that is no frame", 100));
                LoadRecord(one);
                Assert.Equal(1, GameInfo.iCSRS_Replay_Status);
                // A record without its time line brings up a message box, answered here.
                using (new Dialogs().OnMessageBox())
                    LoadRecord(Record(120, false));
                Assert.Equal(1, GameInfo.iCSRS_Replay_Status);
            }
            finally
            {
                GameInfo.iCSRS_Replay_Status = 0;
            }
        }

        [Fact]
        public void ARecordingOfTheSensorStreamThatStopsByItselfPutsTheMenuBack()
        {
            // The menu item's text shows the state: it changes while recording and has to return
            // to its starting text afterwards.
            ToolStripMenuItem item = PanelProgram.Get<ToolStripMenuItem>(prog.Frame, "Robot_RecordSensorDataStream_TSMI");
            string start = item.Text;
            try
            {
                using (new Dialogs().OnMessageBox())
                {
                    PanelProgram.Call(prog.Frame, "Robot_RecordSensorDataStream_TSMI_Click", item, EventArgs.Empty);
                    Assert.NotEqual(start, item.Text);
                    // The robot stops the recording itself after its 24000th frame.
                    AllEntities.Virtual_Blue.StopRecordRobotDataStream();
                    Assert.True(PanelProgram.WaitFor(() => item.Text == start, 3000));
                }
                Assert.True(AllEntities.Virtual_Blue.IsRobotDataStreamStopped());
            }
            finally
            {
                // Stopping again in finally ends a recording left running when an assertion
                // failed.
                AllEntities.Virtual_Blue.StopRecordRobotDataStream();
            }
        }

        [Fact]
        public void HelpOpensTheHelpFileOfTheInstallTreeAndAboutNamesTheProgram()
        {
            // Built from the install tree's help folder plus Help/CSRS_Help.pdf.
            string help = CSF.Get(CSFolder.CSF_Help) + "Help" + Path.DirectorySeparatorChar + "CSRS_Help.pdf";
            Assert.True(File.Exists(help));
            // Whether .pdf has an associated opener decides which outcome is expected below.
            bool opener = CS.AI.StateMachine.ZALDEREN.FileAssociation.IsAssociated(".pdf");
            string opened = opener ? InstallTree.DefaultApplication("application/pdf") : null;
            string shown = null;
            // A message box, if any, is read and closed, and its text becomes shown.
            using (new Dialogs().OnMessageBox(f => { shown = PanelProgram.Get<string>(f, "msgbox_text"); f.Close(); }))
            {
                PanelProgram.Call(prog.Frame, "help2_ToolStripMenuItem_Click", null, EventArgs.Empty);
                // Ends when a message was shown or, with an opener, once the default application's
                // file exists; the result is not checked here, because the assertions below cover
                // it.
                PanelProgram.WaitFor(() => shown != null || opener && File.Exists(opened), 5000);
            }
            // The system's opener hands the file to the default application for PDF; without an
            // opener the user is asked to set one. The file is never missing.
            if (opener) Assert.Equal(Path.GetFullPath(help), shown ?? File.ReadAllText(opened).Trim());
            else Assert.Contains("default application", shown);

            PanelProgram.Call(prog.Frame, "aboutGP_ToolStripMenuItem_Click", null, EventArgs.Empty);
            // Single fails unless exactly one About box is open.
            AboutBoxCSRS about = Application.OpenForms.OfType<AboutBoxCSRS>().Single();
            // The first label has to hold the program name and its version on lines of their own,
            // separated by CRLF.
            Assert.Contains("CSNorleFen\r\nVersion " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n", Dialogs.All<Label>(about).First().Text);
            about.Close();
        }

        [Fact]
        public void ExitAsksFirstAndNoKeepsTheProgram()
        {
            using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                PanelProgram.Call(prog.Frame, "Exit_ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(prog.Frame.Visible);
            // No leaves the frame visible with its close-cancel flag set.
            Assert.True(prog.Frame.bDRANEBEXSimClosing_Cancel);
        }

        [Fact]
        public void ChangeMapUnloadsTheSceneAndLoadsTheMapPickedInTheWizard()
        {
            // Kept to check that it gets replaced and disposed.
            ControlForm old = prog.Panel;
            // The same wizard answers as at startup pick the map again.
            using (new Dialogs().OnMessageBox().On<MapSelectForm>(PanelProgram.PickMap))
                PanelProgram.Call(prog.Frame, "MapSelection_ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(prog.Printed("UNLOAD"));
            Assert.True(prog.Printed("CREATE 6000"));
            Assert.NotSame(old, prog.Panel);
            Assert.True(old.IsDisposed);
            Assert.True(prog.Panel.Visible);
            // Sensor frames have to arrive again for the newly loaded map within six seconds.
            Assert.True(PanelProgram.WaitFor(() => AllEntities.Virtual_Blue.GetData().USF > 0, 6000));
        }
    }
}
