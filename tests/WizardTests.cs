/*
 * Drives the map-selection wizard and the simulator link end to end under xUnit, calling the
 * forms' private handlers and loaders by reflection. WizardStandIns is built once per test class:
 * it launches the simulator and news-server processes, gathers their printed lines into lists
 * guarded by locks, and restarts MSG_Manager's link thread when needed. Each test either runs
 * MapSelectForm modally through RunWizard, where a Dialogs hook answers the shown form, or invokes
 * a loader directly. It then asserts on static program state (LanHelp, AllEntities, CSF,
 * ZALDEREN_SYS) and on what the processes printed. The tests share that static state, so several
 * restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CBase;
using CS.Base.Doc;
using CS.NorleFen;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using Xunit;

namespace CSNorleFen.Tests
{
    /// <summary>
    /// The stand-ins the map wizard talks to: the simulator (its printed record of the entities it
    /// is told to create is kept) and the news server, on a free port that the setting
    /// CSRS_NEWS_SERVER points at. The link to the simulator is opened as DRANEBEXSimForm_Load
    /// opens it.
    /// </summary>
    public sealed class WizardStandIns : IDisposable
    {
        /// <summary>
        /// Both processes run for the fixture's whole life and are stopped only in Dispose.
        /// </summary>
        readonly Process sim, news;
        /// <summary>
        /// Appended from the process's output callback on another thread, so every reader takes the
        /// lock on this list, as SimLines and SimSince do.
        /// </summary>
        public readonly List<string> SimLog = new List<string>();
        /// <summary>
        /// Tests lock this list before searching it, because the output callback may be adding to
        /// it at the same moment.
        /// </summary>
        public readonly List<string> NewsLog = new List<string>();

        /// <summary>
        /// Launches without the shell so standard output can be redirected, then reads that output
        /// asynchronously, one line per event, into log.
        /// </summary>
        static Process Start(string file, string args, List<string> log)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // A null Data marks the end of the stream and is not logged; the lock matches the
            // readers' locks.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
            // Without this call no OutputDataReceived events are raised and log stays empty.
            p.BeginOutputReadLine();
            return p;
        }

        public WizardStandIns()
        {
            // Must run before InstallTree.Root is read on the next line.
            InstallTree.Init();
            string stubs = Path.Combine(InstallTree.Root, "..", "stubs");
            // Binding to port 0 lets the OS choose a free loopback port; the listener is stopped
            // at once so the news server can bind that port number.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The script path is quoted so a root containing spaces stays one argument; the port
            // is the last argument.
            news = Start("python3", "\"" + Path.Combine(stubs, "news", "news_server.py") + "\" " + port, NewsLog);
            // Set in this process's environment, where the wizard code under test reads it; the
            // message test replaces it and puts it back.
            Environment.SetEnvironmentVariable("CSRS_NEWS_SERVER", "http://127.0.0.1:" + port);
            // The simulator stand-in goes first: it clears the link that the program then opens.
            sim = Start("mono", "\"" + Path.Combine(stubs, "sim", "bin", "Debug", "net48", "SimStandIn.exe") + "\" --pid " + Process.GetCurrentProcess().Id, SimLog);
            // A fixed pause of one second gives both processes time to start before the link state
            // is read.
            Thread.Sleep(1000);
            // An earlier test class may have stopped the link's thread: it is started again, once.
            FieldInfo stop = typeof(MSG_Manager).GetField("bStopMSG_Thread", BindingFlags.NonPublic | BindingFlags.Static);
            // The link counts as open when the private static _MM_file field is non-null.
            bool open = typeof(MSG_Manager).GetField("_MM_file", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) != null;
            // A restart happens when the link was never opened or its stop flag is set; a running
            // link is left alone so it is not started twice.
            if (!open || (bool)stop.GetValue(null))
            {
                Thread.Sleep(50);
                // The flag is cleared before Start so the new thread does not begin with the stop
                // flag still set.
                stop.SetValue(null, false);
                MSG_Manager.Start();
            }
        }

        /// <summary>
        /// A test saves this count before an action and passes it to SimSince to see only the lines
        /// printed after that point.
        /// </summary>
        public int SimLines { get { lock (SimLog) return SimLog.Count; } }

        public List<string> SimSince(int line)
        {
            // Returns a copy taken under the lock, so the caller can enumerate it while output
            // keeps arriving; with 12 lines logged, SimSince(10) yields the last two.
            lock (SimLog) return SimLog.Skip(line).ToList();
        }

        public void Dispose()
        {
            // Each Kill is wrapped separately, so a failure on one process, such as one that has
            // already exited, still lets the other be killed.
            foreach (Process p in new[] { sim, news })
                try { p.Kill(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// xUnit's class fixture hands one WizardStandIns to every test of this class, so the processes
    /// start once per class.
    /// </summary>
    public class WizardTests : IClassFixture<WizardStandIns>
    {
        readonly WizardStandIns standIns;

        public WizardTests(WizardStandIns standIns)
        {
            this.standIns = standIns;
            // Repeated here because xUnit builds a new WizardTests instance for every test.
            InstallTree.Init();
        }

        static object Field(object o, string name)
        {
            // Looks the field up on the runtime type; a wrong name makes GetField return null and
            // this call throw NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Calls one of the wizard's own event handlers, as a click on that control does.</summary>
        static void Call(object o, string handler, object sender = null)
        {
            // The handler must be a non-public instance method taking (object, EventArgs); sender
            // is null unless given, as PicBox_Pack_Click receives the clicked box.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// Polls every 5 ms, pumping the Windows Forms message queue so forms and callbacks on this
        /// thread keep running; one last check after the deadline decides the result.
        /// </summary>
        static bool Until(Func<bool> cond, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (cond()) return true;
                Thread.Sleep(5);
            }
            return cond();
        }

        /// <summary>
        /// Shows the wizard as ControlForm.InitPlatform does and answers it with the given clicks.
        /// Any other way out of the wizard ends the process (MapSelectForm_FormClosing), so a wizard
        /// still open after the clicks is closed with OK; the test then sees no map chosen.
        /// </summary>
        static MapSelectForm RunWizard(Action<MapSelectForm> clicks, Dialogs dialogs)
        {
            var form = new MapSelectForm(null);
            Exception error = null;
            // The answer registered here runs on the shown MapSelectForm m while ShowDialog below
            // is blocking.
            dialogs.On<MapSelectForm>(m =>
            {
                // A fault in the answer is kept for the test: thrown here it would open Mono's error dialog.
                try { clicks(m); }
                catch (Exception e) { error = e; }
                finally
                {
                    // Setting DialogResult before Close makes ShowDialog return OK; a wizard that
                    // the clicks already closed is not touched.
                    if (m.Visible) { m.DialogResult = DialogResult.OK; m.Close(); }
                }
            });
            form.ShowDialog();
            // The fault is rethrown on the test thread once the dialog has gone, with the original
            // as the inner exception.
            if (error != null) throw new InvalidOperationException("the wizard's answer failed", error);
            // The form comes back closed; curMapCfg holds the chosen map config, or null when none
            // was chosen.
            return form;
        }

        [Fact]
        public void ExperienceLoadsTheFreeMapAndTheSimulatorReceivesRobotCamerasAndMilestones()
        {
            MapSelectForm form;
            using (var d = new Dialogs().OnMessageBox())
            {
                form = RunWizard(m =>
                {
                    Call(m, "pB_Experience_Click");
                    Call(m, "pB_U19_Click");
                    Call(m, "pictureBox_C_Click");
                }, d);
                // Dialogs.Seen records the names of forms shown; this path must finish without any
                // MessageBoxForm.
                Assert.DoesNotContain(d.Seen, s => s.StartsWith("MessageBoxForm"));
            }

            Assert.NotNull(form.curMapCfg);
            Assert.StartsWith("EP", form.curMapCfg.MapID);
            Assert.Equal(ProgramLan.CPP, LanHelp.iProgLan);
            // The expected prefix is the level name that LanHelp.Get picks for the current display
            // language.
            Assert.StartsWith(LanHelp.Get("Auto-Delivering - III", "III - 高级"), ZALDEREN_SYS.curPltfm.ToString());
            Assert.True(File.Exists(CSF.Get(CSFolder.NorleFen_Config) + "Obj.xml"), "the map archive was not unpacked");
            Assert.NotNull(DeliveryTaskManager.GetOriginTask());

            // Saving the line count now means simulator output from before the field load is
            // ignored.
            int from = standIns.SimLines;
            try
            {
                // As InitPlatform does before it loads another map: the milestones of an earlier field go.
                AllEntities.SYS_MileStones.Clear();
                FieldLoader.LoadField(form.curMapCfg);
                int stations = AllEntities.SYS_MileStones.Count;
                Assert.True(stations > 0);
                // Waits up to 10 s for at least one CREATE … MileStone line per loaded milestone;
                // on timeout the message lists everything printed since the load.
                Assert.True(Until(() => standIns.SimSince(from).Count(s => s.StartsWith("CREATE") && s.Contains(" MileStone ")) >= stations, 10000),
                    "the stand-in recorded: " + string.Join(" | ", standIns.SimSince(from)));
                // The robot and camera lines are checked in one snapshot taken after the milestone
                // wait, so they must have arrived by then.
                List<string> made = standIns.SimSince(from);
                Assert.Contains(made, s => s.StartsWith("CREATE") && s.Contains(" Robot "));
                Assert.Contains(made, s => s.StartsWith("CREATE") && s.Contains(" MainCamera "));
                Assert.Contains(made, s => s.StartsWith("CREATE") && s.Contains(" AP_Cam "));
            }
            finally
            {
                // As InitPlatform does before the next map: the milestones belong to this field.
                AllEntities.SYS_MileStones.Clear();
            }
        }

        [Fact]
        public void IndividualLoadsTheIndividualPackWithItsTasks()
        {
            MapSelectForm form;
            try
            {
                using (var d = new Dialogs().OnMessageBox())
                    form = RunWizard(m =>
                    {
                        Call(m, "pB_Edit_AIFun_Click");
                        Call(m, "pictureBox_Python_Click");
                    }, d);
            }
            finally
            {
                // CSF.bIndividualChallenge is static, so it is reset even when the wizard fails
                // and later tests start with it false.
                CSF.bIndividualChallenge = false;
            }

            Assert.NotNull(form.curMapCfg);
            Assert.Equal("ICS", form.curMapCfg.MapID);
            Assert.Equal(ProgramLan.Python, LanHelp.iProgLan);
            // The task list lives in static ICh_Task_Manager state, so it reflects the individual
            // pack that was loaded last.
            Assert.Equal("Go to S2!", ICh_Task_Manager.MyTaskList[0].TaskName);
            Assert.Equal(4, ICh_Task_Manager.MyTaskList.Count);
        }

        [Fact]
        public void ALockedPackShowsTheRegistrationPromptLoadsNothingAndCtrlMSaysUnregistered()
        {
            string sys = CSF.Get(CSFolder.NorleFen_Config) + "System.CFG";
            // DateTime.MinValue stands for a missing file, so the final comparison shows that the
            // locked pack neither created nor rewrote System.CFG.
            DateTime before = File.Exists(sys) ? File.GetLastWriteTimeUtc(sys) : DateTime.MinValue;
            string info = null;
            MapSelectForm form;
            // The registration form is cancelled, the message list closed, and the message box's
            // text captured from its private msgbox_text field; ?. leaves info null if that field
            // is absent.
            using (var d = new Dialogs()
                .On<RegFrm>(f => { f.DialogResult = DialogResult.Cancel; f.Close(); })
                .On<MsgForm>(f => f.Close())
                .OnMessageBox(f =>
                {
                    info = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    f.Close();
                }))
            {
                form = RunWizard(m =>
                {
                    Call(m, "pB_Learn_Click");
                    Call(m, "pB_U19_Click");
                    // The pack box is found by the MapID in the private map field of each
                    // PictureBox's Tag; First throws if no DS1 box exists.
                    PictureBox pack = ((List<PictureBox>)Field(m, "MapLib_PBs"))
                        .First(pb => ((ZALDEREN_SYS.ZALDEREN_Map)Field(pb.Tag, "map")).MapID == "DS1");
                    Call(m, "PicBox_Pack_Click", pack);
                    // then the message list; Ctrl+M is pressed as a user does once the list has gone
                    Assert.True(Until(() => ((Button)Field(m, "bt_Message")).Enabled, 20000));
                    Call(m, "bt_Message_Click");
                    // Waits for the wizard to hold focus so the key press reaches it; the result
                    // of this wait is not checked.
                    Until(() => m.ContainsFocus, 4000);
                    // Control+M is held down until info is captured or 6 s pass, and then
                    // released.
                    Keyboard.Press(true, Keyboard.Control, Keyboard.M);
                    Until(() => info != null, 6000);
                    Keyboard.Press(false, Keyboard.Control, Keyboard.M);
                }, d);
                Assert.Contains(d.Seen, s => s.StartsWith("RegFrm"));
                Assert.Contains(d.Seen, s => s.StartsWith("MsgForm"));
            }

            // No config chosen and a hidden map list show that the locked pack was not loaded.
            Assert.Null(form.curMapCfg);
            Assert.False(((ListBox)Field(form, "listBox_Map")).Visible);
            Assert.Equal(before, File.Exists(sys) ? File.GetLastWriteTimeUtc(sys) : DateTime.MinValue);
            Assert.NotNull(info);
            // The captured text must end in a blank line followed by UnRegistered, with Windows
            // line endings.
            Assert.EndsWith("\r\n\r\nUnRegistered", info);
        }

        [Fact]
        public void MessagesComeFromTheNewsStandInKeepTheirReadFlagsAndTheCacheServesWhenItIsDown()
        {
            // MSG.DAT, the news server address and the display language are all changed by this
            // test, so each is saved here and restored in finally.
            string file = CSF.Get(CSFolder.NorleFen) + "MSG.DAT";
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            string server = Environment.GetEnvironmentVariable("CSRS_NEWS_SERVER");
            LanguageID lan = LanHelp.iLanShow;
            try
            {
                LanHelp.iLanShow = LanguageID.English;
                // N1_EN is cached as already read with an old title; OLD_EN's Time is
                // (Year-2)*10000+101, the first of January two years back in yyyymmdd form.
                var cached = new List<MapSelectForm.MSG_Item>
                {
                    new MapSelectForm.MSG_Item { ID = "N1_EN", Title = "old title", Time = 20200101, bViewed = true },
                    new MapSelectForm.MSG_Item { ID = "OLD_EN", Title = "two years old", Time = (DateTime.Now.Year - 2) * 10000 + 101 },
                };
                // Written with the program's own XML archive call so Init_MSG reads it as its
                // cache.
                BRASAREL.Archive.Save_XMLObj(cached, cached.GetType(), file);

                var form = new MapSelectForm(null);
                MethodInfo initMsg = form.GetType().GetMethod("Init_MSG", BindingFlags.NonPublic | BindingFlags.Instance);
                // Init_MSG is invoked directly, without showing the form, and contacts the server
                // named by CSRS_NEWS_SERVER.
                initMsg.Invoke(form, null);

                var msgs = (List<MapSelectForm.MSG_Item>)Field(form, "MSGs");
                lock (standIns.NewsLog)
                    Assert.Contains(standIns.NewsLog, s => s.Contains("/api/index/getMSG?lan=EN&platform=GP"));
                MapSelectForm.MSG_Item n1 = msgs.Single(m => m.ID == "N1_EN");
                Assert.Equal("Welcome to the delivery challenge", n1.Title);
                // N1_EN keeps its cached read flag while its title comes from the server; N2_EN
                // arrives unread, and OLD_EN is absent from the merged list.
                Assert.True(n1.bViewed);
                Assert.False(msgs.Single(m => m.ID == "N2_EN").bViewed);
                Assert.DoesNotContain(msgs, m => m.ID == "OLD_EN");
                Assert.True((bool)Field(form, "bHasNewMSG"));
                Assert.True(((Button)Field(form, "bt_Message")).Enabled);

                List<string> shown = null;
                // The file whose contents are read below as the address that the http handler was
                // given.
                string opened = InstallTree.DefaultApplication("x-scheme-handler/http");
                using (new Dialogs().OnMessageBox().On<MsgForm>(f =>
                {
                    // The message form's single list box is read, its first row selected and
                    // bt_Open pressed before the form closes.
                    shown = Dialogs.All<ListBox>(f).Single().Items.Cast<object>().Select(o => o.ToString()).ToList();
                    Dialogs.All<ListBox>(f).Single().SelectedIndex = 0;
                    Dialogs.Press(f, "bt_Open");
                    f.Close();
                }))
                    Call(form, "bt_Message_Click");
                // The first message's page, whose address the stand-in served, goes to the default browser.
                Assert.True(PanelProgram.WaitFor(() => File.Exists(opened), 5000));
                Assert.Equal(server + "/msg/N1_EN", File.ReadAllText(opened).Trim());
                // Two rows, none in Chinese, so the shown list holds only the English messages.
                Assert.Equal(2, shown.Count);
                Assert.Contains(shown, s => s.Contains("New maps for the U19 age group"));
                Assert.DoesNotContain(shown, s => s.Contains("欢迎"));

                // The news server down: the messages of MSG.DAT are still there and the button works.
                Environment.SetEnvironmentVariable("CSRS_NEWS_SERVER", "http://127.0.0.1:9");
                // A second form starts from MSG.DAT alone, and OLD_EN, missing from the online
                // list, is still present.
                var offline = new MapSelectForm(null);
                initMsg.Invoke(offline, null);
                Assert.Contains((List<MapSelectForm.MSG_Item>)Field(offline, "MSGs"), m => m.ID == "OLD_EN");
                Assert.True(((Button)Field(offline, "bt_Message")).Enabled);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CSRS_NEWS_SERVER", server);
                LanHelp.iLanShow = lan;
                // The original MSG.DAT is put back, or the file is deleted when none existed.
                if (saved != null) File.WriteAllText(file, saved);
                else File.Delete(file);
            }
        }

        [Fact]
        public void AnExperiencePackWithoutTheAskedMapListsNothingAndChoosesNothing()
        {
            MapSelectForm form;
            // LoadMapListBox_EXP is asked for EP2 from the EPS pack with English names; with no
            // such map the list must stay empty and no config be chosen.
            using (var d = new Dialogs().OnMessageBox())
                form = RunWizard(m => m.GetType().GetMethod("LoadMapListBox_EXP", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(m, new object[] { "EP2", "EPS\\DEF.CFL", LanguageID.English }), d);
            Assert.Empty(((ListBox)Field(form, "listBox_Map")).Items);
            Assert.Null(form.curMapCfg);
        }

        [Fact]
        public void ANameLineWithMoreNamesThanTheMapHasViewsStillNamesTheMap()
        {
            // Backslashes become slashes for the paths built here; the test pack sits beside the
            // real packs under the map folder.
            string maps = CSF.Get(CSFolder.NorleFen_Map).Replace('\\', '/'), pack = maps + "NamesTest/";
            Directory.CreateDirectory(pack);
            try
            {
                File.Copy(maps + "EPS/DEF.CFL", pack + "DEF.CFL");
                // One names line: the map id, the display name, then one name per view, here one
                // more than the map has.
                File.WriteAllText(pack + "DEF.txt", "Map1,First map,Robot view,Spare view\r\n");
                // The names file is zipped with the program's password into DEF.enc, and only that
                // packed form is left for LoadMapLib.
                Assert.True(BRASAREL.Archive.ZipFile(pack + "DEF.enc", pack + "DEF.txt", BRASAREL.Archive.GetMap()));
                File.Delete(pack + "DEF.txt");
                List<DraneBexConfig> cfgs;
                // LoadMapLib receives a backslash path, in the form the wizard passes pack paths.
                using (new Dialogs().OnMessageBox())
                    cfgs = (List<DraneBexConfig>)typeof(MapSelectForm).GetMethod("LoadMapLib", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(new MapSelectForm(null), new object[] { "NamesTest\\DEF.CFL", LanguageID.English });
                Assert.Equal("First map", cfgs[0].DisplayName);
                // The spare name is left over without error and the first view is still named.
                Assert.Equal("Robot view", cfgs[0].Field.BotAndViews[0].Name);
            }
            finally
            {
                // The whole test pack is removed even when an assertion fails.
                Directory.Delete(pack, true);
            }
        }

        [Fact]
        public void TheLinkBringsSensorFramesWithRisingTicksAndWheelSpeedsMoveThePose()
        {
            // A field is loaded only when none exists yet, and its milestones are cleared as the
            // first test clears them.
            if (AllEntities.Virtual_Blue == null)
            {
                FieldLoader.LoadField(null);
                AllEntities.SYS_MileStones.Clear();
            }
            BRASAREL_WheelWithArm_RobotEntity robot = AllEntities.Virtual_Blue;
            int ticks = robot.MySensors.Ticks;
            // Ticks must rise by more than five within 5 s, showing that sensor frames arrive over
            // the link.
            Assert.True(Until(() => robot.MySensors.Ticks > ticks + 5, 5000), "no sensor frames: ticks stay at " + robot.MySensors.Ticks);

            CS.Math3D.Vector3 p0 = robot.Position;
            int from = standIns.SimLines;
            try
            {
                robot.SetSpeed(20, 20);
                // The move is measured as |ΔX|+|ΔZ|; for example, 0.03 along X plus 0.03 along Z
                // gives 0.06, which passes the 0.05 threshold.
                Assert.True(Until(() => Math.Abs(robot.Position.X - p0.X) + Math.Abs(robot.Position.Z - p0.Z) > 0.05, 5000),
                    "the pose sent back did not move from " + p0.X + ", " + p0.Z);
                Assert.True(Until(() => standIns.SimSince(from).Contains("WHEELS 20 20"), 5000));   // its output is read as it comes

                // The overhead view (kept) and then the main view (replaceable) in one frame: both reach the simulator.
                AllEntities.MainCamera.SetOverheadCamView(new CS.Math3D.Vector3(0, 3, 0), new CS.Math3D.Vector3(0, 0, 0.02f));
                AllEntities.MainCamera.SetCamView(new CS.Math3D.Vector3(0, 2, -2), new CS.Math3D.Vector3(0, 0, 0));
                // LOOKAT 0 and LOOKAT 1 must both appear in the simulator's output; their order is
                // not checked.
                Assert.True(Until(() => standIns.SimSince(from).Any(s => s.StartsWith("LOOKAT 0")) && standIns.SimSince(from).Any(s => s.StartsWith("LOOKAT 1")), 5000));
            }
            finally
            {
                // Wheels are stopped so the robot does not keep moving into later tests.
                robot.SetSpeed(0, 0);
            }
        }
    }
}
