/*
 * End-to-end tests of the running game: each test clicks the control panel's picture-box buttons,
 * answers the dialogs those clicks open, and pumps the UI thread until game state, scores or files
 * change. GameProgram builds the test AI with tcc once for the class, starts the program and waits
 * for the first sensor data. The constructor of GameTests ends any earlier game first, so every
 * test starts from Ready with no AI. The later facts call the scoring, loading, task and ranking
 * rules directly on objects they build themselves. Game holds the reflection and message-loop
 * helpers these steps share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRASAREL;
using CS.Base.Doc;
using CS.NorleFen;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using Xunit;

namespace CSNorleFen.Tests
{
    /// <summary>
    /// The running program (RunningProgram: the stand-ins, then the main frame on the first map of
    /// the Experience pack: start at z = -1.5, centre C0 behind it, station 3 straight ahead at
    /// z = 1.5) and the test AI that drives to the station ahead and stops there, built by tcc as
    /// the editor builds it.
    /// </summary>
    public sealed class GameProgram
    {
        public readonly ControlForm Panel;
        public readonly string AIFile;

        public GameProgram()
        {
            // Each build gets a fresh, uniquely named temp folder, so the File.Copy below never
            // finds a station.c already there.
            string dir = InstallTree.Temp("game_ai");
            AIFile = Path.Combine(dir, "station.dll");
            string src = Path.Combine(InstallTree.Root, "..", "tests", "data", "ai_station.c");
            // Both paths are quoted so folders with spaces reach tcc as single arguments. The test
            // needs a zero exit code before any file is written beside the build.
            Process tcc = Process.Start(new ProcessStartInfo("tcc", "-shared -o \"" + AIFile + "\" \"" + src + "\"") { UseShellExecute = false });
            tcc.WaitForExit();
            Assert.Equal(0, tcc.ExitCode);
            // What the editor writes beside its build: the project (needed by the submission) and the source.
            File.WriteAllText(Path.Combine(dir, "station.smp"), "state machine project");
            File.Copy(src, Path.Combine(dir, "station.c"));

            // Reading Frame starts the program the first time it is used. Panel is looked up only
            // after that, because it needs the one open ControlForm.
            Assert.NotNull(RunningProgram.Frame);
            Panel = RunningProgram.Panel;
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.GetData().PosY > 0, 10000), "no sensor frame from the stand-in");
        }
    }

    public class GameTests : IClassFixture<GameProgram>
    {
        readonly GameProgram program;
        readonly ControlForm panel;

        /// <summary>
        /// xUnit makes a new GameTests for each fact but shares one GameProgram per class. Calling
        /// EndGame here clears whatever game or AI the previous fact left behind.
        /// </summary>
        public GameTests(GameProgram program)
        {
            this.program = program;
            panel = program.Panel;
            Game.EndGame();
        }

        /// <summary>
        /// Reads a button by its field name, private ones included, so a test reaches the control
        /// the user would click.
        /// </summary>
        Control Button(string name) { return Game.Field<Control>(panel, name); }

        void LoadAI()
        {
            // The Dialogs timer answers the LoadAIForm while the modal Click below is still
            // running. The form gets the built DLL path and OK, and any message box gets OK.
            using (new Dialogs().On<LoadAIForm>(f =>
            {
                Game.Field<TextBox>(f, "tb_VirtualGame").Text = program.AIFile;
                Game.Field<Button>(f, "bt_OK").PerformClick();
            }).OnMessageBox())
            {
                Game.Click(Button("pB_Blue_Load"));
            }
            // Both checks run after the dialog has closed and the using block has stopped the
            // answering timer.
            Assert.True(AllEntities.Virtual_Blue.bAILoaded);
            Assert.Equal("Station Team", GameInfo.BlueBot.TeamName);
        }

        void Play()
        {
            LoadAI();
            // Play only reaches GameState.Play with an AI loaded (see PlayWithoutAnAIIsRefused),
            // so LoadAI has to come first.
            Game.Click(Button("pB_GamePlay"));
            Assert.Equal(GameState.Play, GameInfo.game_state);
        }

        [Fact]
        public void PlayRunsTheClockAndTheAIDrivesToAStationWhereStoppingDeliversAndScores()
        {
            Play();
            // Single fails the test if the map has no station with ID 3, or more than one.
            SYS_MileStone station3 = AllEntities.SYS_MileStones.Single(m => m.StationID == 3);
            DeliveryItem item3 = DeliveryTaskManager.GameTask.AllItems.Single(i => i.CollectionPtID == 3);
            // LoadOnOrder with everything ready at the start: centre 0 loads all three parcels.
            Assert.Equal(DeliveryItemStatus.OnTheCar, item3.CurStatus);
            Assert.Equal(MileStoneStatus.Inactive, station3.smStatus);
            Assert.Equal("100", GameControl.GetGameScoreStr());
            // The start point's Z is used as the baseline for judging whether the robot has moved.
            float z0 = Game.Field<DraneBexConfig>(panel, "_DraneBexCfg").Field.GetStartPoint().Z;

            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Get_SimuTime() > 1, 10000), "the clock does not run");
            // Exact equality: the test waits until the left wheel value read back from the
            // simulator is exactly 100.
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.GetData().Wheel_L == 100, 10000), "the AI's wheel speeds do not reach the simulator");
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Position.Z > z0 + 0.5f, 15000), "the AI does not move the robot");
            Assert.True(Game.Until(() => item3.CurStatus == DeliveryItemStatus.AtStation, 40000), "no delivery at station 3");

            // Delivered inside its 50 s: the full 60 on the base 100; the scoreboard draws this string.
            Assert.Equal(60, item3.MyScore);
            Assert.Equal("160", GameControl.GetGameScoreStr());
            Assert.Equal(MileStoneStatus.Delivered, station3.smStatus);
            // Only the entries at even positions of the car list are compared with 3.
            Assert.DoesNotContain(3, DeliveryTaskManager.GetCurrentItemsOnCar().Where((v, i) => i % 2 == 0));
        }

        [Fact]
        public void PauseFreezesTheClockAndPlayResumesIt()
        {
            Play();
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Get_SimuTime() > 1, 10000));

            Game.Click(Button("pB_GamePause"));
            Assert.Equal(GameState.Pause, GameInfo.game_state);
            // The condition is never true, so this simply pumps messages for 300 ms. Ticks that
            // were already queued run out before t is sampled.
            Game.Until(() => false, 300);
            double t = AllEntities.Virtual_Blue.Get_SimuTime();
            Game.Until(() => false, 1500);
            // After 1.5 s more of pumping, the simulated time must be exactly the same value, not
            // just close to it.
            Assert.Equal(t, AllEntities.Virtual_Blue.Get_SimuTime());
            // The pause button stays disabled for as long as the game is paused.
            Assert.False(Button("pB_GamePause").Enabled);

            // Resuming takes GamePlay's Simulate branch: the virtual robot runs its AI again.
            Game.Click(Button("pB_GamePlay"));
            Assert.Equal(GameState.Play, GameInfo.game_state);
            Assert.Equal(FieldState.VirtualField, AllEntities.Virtual_Blue.GetFieldState());
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Get_SimuTime() > t + 0.5, 10000), "the clock does not run again");
        }

        [Fact]
        public void StopAsksThenResetsTheRobotAndUnloadsTheAIWithItsCompetitionLog()
        {
            // A learn or compete map (not Experience): Stop asks "Stop?" instead of offering a submission.
            MapSelectForm.bICOOL = false;
            try
            {
                Play();
                float start = Game.Field<DraneBexConfig>(panel, "_DraneBexCfg").Field.GetStartPoint().Z;
                Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Get_SimuTime() > 1.5, 10000));
                Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Position.Z > start + 0.3f, 5000));
                string logs = Path.Combine(CSF.Get(CSFolder.CSRS_APP_Sys), "GameLog");
                // Counted before Stop, and 0 if the folder does not exist yet. The final check
                // then proves that exactly one new log was written.
                int logCount = Directory.Exists(logs) ? Directory.GetFiles(logs).Length : 0;

                // Answering No keeps the game in Play; only the second Stop, answered Yes, ends
                // it.
                using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                    Game.Click(Button("pB_GameStop"));
                Assert.Equal(GameState.Play, GameInfo.game_state);

                using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.Yes; f.Close(); }))
                    Game.Click(Button("pB_GameStop"));
                Assert.True(Game.Until(() => GameInfo.game_state == GameState.Ready, 3000));
                Assert.False(AllEntities.Virtual_Blue.bAILoaded);
                Assert.Equal("", GameInfo.BlueBot.AIFile);
                // The reset is checked on Z only, within 0.05 of the start.
                Assert.True(Game.Until(() => Math.Abs(AllEntities.Virtual_Blue.Position.Z - start) < 0.05f, 5000), "the robot is not back at the start");
                Assert.Equal(logCount + 1, Directory.GetFiles(logs).Length);
            }
            finally
            {
                MapSelectForm.bICOOL = true;
            }
        }

        [Fact]
        public void PlayWithoutAnAIIsRefused()
        {
            // The constructor's EndGame has already unloaded any AI, so this fact starts without
            // one.
            Assert.False(AllEntities.Virtual_Blue.bAILoaded);
            using (var d = new Dialogs().OnMessageBox())
            {
                Game.Click(Button("pB_GamePlay"));
                // Seen records each answered form as "TypeName: Text", so this prefix shows that a
                // message box was shown and answered.
                Assert.Contains(d.Seen, s => s.StartsWith("MessageBoxForm"));
            }
            Assert.NotEqual(GameState.Play, GameInfo.game_state);
        }

        [Fact]
        public void AGameLeftRunningEndsByItselfAtItsTimeWithItsResult()
        {
            int max = GameInfo.MaxVRaceTime;
            // The shared static race time is shortened so the game ends by itself inside the 20 s
            // wait. The finally block restores it for the later tests.
            GameInfo.MaxVRaceTime = 3;
            try
            {
                Play();
                // Any message boxes shown when the game ends are answered No while the test waits
                // for Ready.
                using (var d = new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                    Assert.True(Game.Until(() => GameInfo.game_state == GameState.Ready, 20000), "the game does not end");
            }
            finally
            {
                GameInfo.MaxVRaceTime = max;
            }
            Assert.False(AllEntities.Virtual_Blue.bAILoaded);
            List<NorleFenTeamResult> results = Game.Field<DraneBexConfig>(panel, "_DraneBexCfg").Results;
            // The score check is only a lower bound, the base 100, because how far the AI gets in
            // the short game is not fixed.
            Assert.Contains(results, r => r.TeamName == "Station Team" && r.Score >= 100);
        }

        [Fact]
        public void StopInExperienceModeAsksAndWritesASubmissionWithTheAITheScoreboardAndTheResult()
        {
            Play();
            Assert.True(Game.Until(() => AllEntities.Virtual_Blue.Get_SimuTime() > 1, 10000));
            // The fresh temp folder means the file cannot exist before Stop, so File.Exists marks
            // the new submission.
            string ics = Path.Combine(InstallTree.Temp("ics"), "result.ics");
            // One Dialogs object answers both prompts that Stop raises: the message box with Yes
            // and the save dialog with the .ics path.
            using (var d = new Dialogs()
                .OnMessageBox(f => { f.DialogResult = DialogResult.Yes; f.Close(); })
                .OnFileDialog(ics))
            {
                Game.Click(Button("pB_GameStop"));
                Assert.True(Game.Until(() => File.Exists(ics), 15000), "no submission written");
            }
            Assert.Equal(GameState.Ready, GameInfo.game_state);
            Assert.False(AllEntities.Virtual_Blue.bAILoaded);

            string dir = InstallTree.Temp("ics_out");
            // The submission is unpacked with the same Archive map that the program uses.
            Assert.True(Archive.UnZipFolder(ics, dir, Archive.GetMap()));
            string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
            // Assert.Contains on a string array compares exactly, so the copied AI must be named
            // with the upper-case extension.
            Assert.Contains("station.DLL", files);
            Assert.Contains("station.bmp", files);
            string result = File.ReadAllText(Directory.GetFiles(dir, "CoSpaceADC.txt", SearchOption.AllDirectories).Single());
            Assert.Contains("Team ID: Station Team", result);
            Assert.Contains("Result: 100;", result);
            using (Bitmap bar = new Bitmap(Directory.GetFiles(dir, "station.bmp", SearchOption.AllDirectories).Single()))
                Assert.Equal(new Size(1366, 96), bar.Size);
        }

        [Fact]
        public void AnIndividualTaskEndsTheGameWhenItsStepsPass()
        {
            // As StartICooL writes and loads the tasks of Individual mode: here one step, stop in
            // front of station 3 (x 0, z 1.5) at speed 0 with LED 1 for a second.
            ICh_Task task = new ICh_Task { TaskName = "Stop at S3", TaskType = 1, Pos = new CS.Math3D.Vector3(0, 0, 0), Rot = new CS.Math3D.Vector3(0, 0, 0) };
            task.Task.Add(new ICh_OneStep(0, 3, 0, 101, 1, 0f, 1.5f, 0.16f, 0.16f, 0.16f));
            string tsk = Path.Combine(InstallTree.Temp("ich"), "DEF.TSK");
            // The task goes through a save and load round trip, so the manager reads it from a
            // file as it would in Individual mode.
            ICh_Task_Manager.SaveTask(tsk, new List<ICh_Task> { task });
            ICh_Task_Manager.LoadTask(tsk);
            ICh_Task_Manager.curTask = 0;
            // Like the manager's task list, this is static state, and the finally block restores
            // both.
            CSF.bIndividualChallenge = true;
            try
            {
                Play();
                // Right after Play, none of the task's steps has been passed yet.
                Assert.Equal(0, ICh_Task_Manager.GetPassedStepNum());
                using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                    Assert.True(Game.Until(() => GameInfo.game_state == GameState.Ready, 40000), "the task does not end the game");
                Assert.True(ICh_Task_Manager.IsTaskFinished());
                // One passed step: 1 * 100 on the base 100.
                Assert.Equal(200, GameControl.GetScore());
            }
            finally
            {
                CSF.bIndividualChallenge = false;
                ICh_Task_Manager.MyTaskList = new List<ICh_Task>();
            }
        }

        // ------------------------------------------------------------ rules the jobs rest on

        [Fact]
        public void AnIndividualStepWithAMotionIsPassedByThatMotionAndNotByStandingStill()
        {
            // Step 111 of action type 0: for 1 s, motion 1 (both wheels at 10) with LED 1.
            ICh_OneStep step = new ICh_OneStep(0, 3, 0, 111, 1, 0f, 1.5f, 0.16f, 0.16f, 0.16f);
            // InitOneStep resets the step before any CheckPassed call.
            step.InitOneStep();
            for (int i = 0; i < 40; i++) step.CheckPassed(0f, 1.5f, 0, 0, 1);
            Assert.False(step.IsPassed());
            // Both loops give the same position and LED, so only the wheel speeds differ between
            // the failing run and the passing one.
            for (int i = 0; i < 40; i++) step.CheckPassed(0f, 1.5f, 10, 10, 1);
            Assert.True(step.IsPassed());
        }

        [Fact]
        public void LateParcelsLoseScoreByUrgencyDownToTen()
        {
            DeliveryTask t = new DeliveryTask();
            t.AllItems.Add(new DeliveryItem { CollectionPtID = 1, StartTime = 10, UrgencyLevel = 1, CurStatus = DeliveryItemStatus.OnTheCar });
            t.AllItems.Add(new DeliveryItem { CollectionPtID = 2, StartTime = 0, UrgencyLevel = 1, CurStatus = DeliveryItemStatus.OnTheCar });
            t.AllItems.Add(new DeliveryItem { CollectionPtID = 2, UrgencyLevel = 4, CurStatus = DeliveryItemStatus.AtCenter });
            // UpdateCenter(0) is called before any delivery.
            t.UpdateCenter(0);
            // Level 1 (90 points, 30 s) started at 10, delivered at 50: 10 s late, 3 points a second.
            Assert.Equal(60, t.DeliveryToStation(1, 50));
            // 100 s late is floored at 10; the parcel still at the centre is not delivered.
            Assert.Equal(10, t.DeliveryToStation(2, 130));
            Assert.Equal(DeliveryItemStatus.AtCenter, t.AllItems[2].CurStatus);
            // 170 is the base 100 plus the two deliveries, 60 and 10.
            Assert.Equal(170, t.GetGameScore());
            // The third parcel is still at the centre, so the task is not complete.
            Assert.False(t.IsTaskCompleted());
        }

        [Fact]
        public void TheCarTakesAtMostSixParcelsFromItsCentre()
        {
            DeliveryTask t = new DeliveryTask { loadingType = LoadingType.LoadOnOrder };
            for (int i = 0; i < 8; i++)
                t.AllItems.Add(new DeliveryItem { CenterID = i == 7 ? 1 : 0, CollectionPtID = 100 + i });
            t.UpdateCenter(0);
            Assert.Equal(6, t.LoadToCarInOrder(0));
            // A second load from the same centre adds nothing, even though item 6 is still waiting
            // there.
            Assert.Equal(0, t.LoadToCarInOrder(0));
            Assert.Equal(DeliveryItemStatus.AtCenter, t.AllItems[6].CurStatus);
            // Loading on demand with a zero-filled array of three returns -1 for this task.
            Assert.Equal(-1, t.LoadToCarOnDemand(new int[3], 0));
        }

        [Fact]
        public void TheAIDialogOpenedWithAFileKeepsItOverTheRecentOnes()
        {
            // A recent DLL is registered first, so the dialog has a recent file it could prefer
            // over the path it is given.
            CSF.AddRecentFile_DLLFile(program.AIFile);
            string given = Path.ChangeExtension(program.AIFile, ".c");
            BRASAREL_WheelWithArm_RobotEntity robot = AllEntities.Virtual_Blue;
            // The robot is passed by ref because the constructor takes it that way.
            using (var f = new LoadAIForm(given, ref robot))
            {
                f.Show();
                Assert.Equal(given, Game.Field<TextBox>(f, "tb_VirtualGame").Text);
                Assert.Equal(given, f.AIFile);
            }
        }

        [Fact]
        public void ResultsRankByScoreThenByTheShorterTime()
        {
            var a = new NorleFenTeamResult { TeamName = "A", Score = 160, Time = 9000 };
            var b = new NorleFenTeamResult { TeamName = "B", Score = 160, Time = 8000 };
            var c = new NorleFenTeamResult { TeamName = "C", Score = 200, Time = 20000 };
            var rs = new List<NorleFenTeamResult> { a, b, c };
            rs.Sort(GameControl.CompareTeamResult);
            // B beats A on the tie at 160 because its time is shorter (8000 against 9000). C comes
            // first on score alone, even though its time is the longest.
            Assert.Equal(new[] { "C", "B", "A" }, rs.Select(r => r.TeamName));
        }
    }

    /// <summary>Clicks, waits and private fields of the program's forms, as the user reaches them.</summary>
    static class Game
    {
        public static T Field<T>(object o, string name)
        {
            // The search climbs from the runtime type through each base type, because GetField on
            // a derived type does not return private fields declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(o);
            }
            // Reached only when no type in the chain declares the name. The exception names the
            // runtime type.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>A mouse click on a picture-box button raises its Click event.</summary>
        public static void Click(Control c)
        {
            // OnClick is protected on Control, so calling it by reflection raises Click on any
            // control, picture boxes included, which have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs the program's message loop (its 32 ms game tick) until the condition holds or the time is up.</summary>
        public static bool Until(Func<bool> cond, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                // DoEvents runs timers and BeginInvoke callbacks on this thread, including the
                // Dialogs answers and the game tick. The condition is checked after each pump.
                Application.DoEvents();
                if (cond()) return true;
                Thread.Sleep(5);
            }
            // A last check after the deadline counts a condition that came true during the final
            // sleep. Passing () => false turns this into a plain pumping wait.
            return cond();
        }

        /// <summary>Leaves no game running from an earlier test (the state a fresh start has).</summary>
        public static void EndGame()
        {
            // Stop is only called from Play or Pause.
            if (GameInfo.game_state == GameState.Play || GameInfo.game_state == GameState.Pause)
                GameControl.GameStop(true);
            // The result of this wait is ignored. Closing boxes are answered No while the state
            // settles to Ready.
            using (new Dialogs().OnMessageBox(f => { f.DialogResult = DialogResult.No; f.Close(); }))
                Until(() => GameInfo.game_state == GameState.Ready, 3000);
            // The AI is unloaded last, in case stopping the game left it loaded.
            if (AllEntities.Virtual_Blue.bAILoaded)
                AllEntities.Virtual_Blue.UnLoadAI();
        }
    }
}
