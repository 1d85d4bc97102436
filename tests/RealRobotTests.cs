/*
 * Runs robot and referee gate processes on serial port names announced through the folder in
 * CSRS_DEVICES, and drives the running program's panel to connect to them. StandIn starts a robot
 * process, collects its printed lines into a list shared with the test, and waits until the port
 * shows up in the USB port scan. ClickRealRobot presses the real-robot button and answers the
 * connect dialog with an id. Tests then assert on the lines the robot process printed, clearing
 * that list before steps whose output must be new.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CS.Device;
using CS.NorleFen;
using CS.NorleFen.Lib;
using Xunit;

namespace CSNorleFen.Tests
{
    public class RealRobotTests
    {
        /// <summary>The robot stand-in (stubs/robot) on a port announced in the CSRS_DEVICES folder; its printed lines go to output.</summary>
        internal static Process StandIn(string port, string id, List<string> output)
        {
            // The folder is read from the environment, so callers set CSRS_DEVICES first.
            string dir = Environment.GetEnvironmentVariable("CSRS_DEVICES");
            string script = Path.Combine(InstallTree.Root, "..", "stubs", "robot", "robot_standin.py");
            var p = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" --port " + port + " --id " + id + " --devices \"" + dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // The list is shared with the test thread, hence the lock.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            p.BeginOutputReadLine();
            // the panel's device thread scans the ports every 2 s
            Assert.True(Game.Until(() => ComPortInfo.GetUSBComPort().Any(c => c.Name == port), 10000), "robot port " + port);
            return p;
        }

        /// <summary>The panel's real-robot button; its connect dialog, if shown, is answered with the first port and this id.</summary>
        internal static Dialogs ClickRealRobot(ControlForm panel, string id)
        {
            // Only answered if the connect dialog appears; with the robot already connected no
            // dialog shows and Seen stays empty.
            var d = new Dialogs().OnMessageBox().On<AddRealRobotForm>(f =>
            {
                Dialogs.All<TextBox>(f).First(t => t.Name == "tB_RobotID").Text = id;
                Dialogs.Press(f, "bt_OK");
            });
            // The Dialogs scope ends right after the click; the disposed object is returned so
            // callers can still read Seen.
            using (d) Game.Click(Game.Field<PictureBox>(panel, "PB_Rob_RealBlue"));
            return d;
        }

        static void Key(ControlForm panel, string handler, Keys key) => PanelProgram.Call(panel, handler, panel, new KeyEventArgs(key));

        [Fact]
        public void RobotConnectsThroughThePanelDrivesIsSelectedAgainAfterAMapChangeAndIsSeenUnplugged()
        {
            // Set before any process starts, so the robot process and the panel's scan use the
            // same folder.
            Environment.SetEnvironmentVariable("CSRS_DEVICES", InstallTree.Temp("devices"));
            RunningProgram.Frame.ToString();
            ControlForm panel = RunningProgram.Panel;
            var output = new List<string>();
            // A line counts only as an exact match with the process's prefix, found within 4 s.
            Func<string, bool> printed = line => Game.Until(() => { lock (output) return output.Contains("robot stand-in: " + line); }, 4000);
            Process standin = StandIn("COM9", "4711", output);
            try
            {
                WheelBot_Real bot = AllEntities.Real_Blue;
                // A wrong id: the robot refuses it and the virtual robot stays selected.
                Assert.Single(ClickRealRobot(panel, "111111").Seen, s => s.StartsWith("MessageBoxForm"));
                Assert.True(printed("connect with id 111111: refused"));
                Assert.Same(AllEntities.Virtual_Blue, AllEntities.SelectedRobot);

                ClickRealRobot(panel, "4711");
                Assert.True(printed("connect with id 4711: ok"));
                Assert.Same(bot, AllEntities.SelectedRobot);
                Key(panel, "ControlForm_KeyDown", Keys.Up);
                Assert.True(printed("speeds 30 30"));
                // the sensor readings reach the panel
                Assert.True(Game.Until(() => bot.GetData().Wheel_L == 30 && Game.Field<TextBox>(panel, "tB_UL_Front").Text != "0", 3000));

                // Back to the virtual robot: the real one stops and stays connected, so its button selects it again.
                lock (output) output.Clear();
                Game.Click(Game.Field<PictureBox>(panel, "PB_Rob_VirtualBlue"));
                Assert.True(printed("speeds 0 0"));
                Assert.Same(AllEntities.Virtual_Blue, AllEntities.SelectedRobot);
                // Still connected: no dialog at all, and the real robot is selected again.
                Assert.Empty(ClickRealRobot(panel, "4711").Seen);
                Assert.Same(bot, AllEntities.SelectedRobot);
                Key(panel, "ControlForm_KeyDown", Keys.Left);
                Assert.True(printed("speeds -10 10"));
                Key(panel, "ControlForm_KeyUp", Keys.Left);

                // A map change (Map Selection -> OK -> a map): the new panel connects or selects the robot and drives it.
                using (new Dialogs().OnMessageBox().On<MapSelectForm>(PanelProgram.PickMap))
                    PanelProgram.Call(RunningProgram.Frame, "MapSelection_ToolStripMenuItem_Click", null, EventArgs.Empty);
                // The map change builds a new panel and a new real robot object, so both are read
                // again.
                panel = RunningProgram.Panel;
                bot = AllEntities.Real_Blue;
                lock (output) output.Clear();
                // No message box: the new panel either connects or reuses the open connection.
                Assert.DoesNotContain(ClickRealRobot(panel, "4711").Seen, s => s.StartsWith("MessageBoxForm"));
                Assert.Same(bot, AllEntities.SelectedRobot);
                Key(panel, "ControlForm_KeyDown", Keys.Up);
                Assert.True(printed("speeds 30 30"));

                // Unplugged: the panel goes back to the virtual robot and the real one is no longer connected.
                Process.Start("kill", "-TERM " + standin.Id).WaitForExit();
                Assert.True(Game.Until(() => AllEntities.SelectedRobot == AllEntities.Virtual_Blue && bot.ConnectedState == 0, 5000), "unplug seen");
            }
            finally
            {
                // Killed again in case the test failed before the unplug step.
                try { standin.Kill(); } catch (Exception) { }
            }
        }

        [Fact]
        public void TheRealFieldGameSendsTheConnectedRobotItsStartCommand()
        {
            Environment.SetEnvironmentVariable("CSRS_DEVICES", InstallTree.Temp("devices"));
            RunningProgram.Frame.ToString();
            ControlForm panel = RunningProgram.Panel;
            var output = new List<string>();
            // The robot takes COM15; the two gate processes take COM13 and COM14.
            var standins = new List<Process> { StandIn("COM15", "4711", output) };
            // the wire gates of stubs/referee
            foreach (string gate in new[] { "COM13 --serial 0A2B3C4D5E6F --id 333333 --gate S", "COM14 --serial 0B2C3D4E5F60 --id 444444 --gate E" })
                standins.Add(Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(InstallTree.Root, "..", "stubs", "referee", "wire_gate.py") + "\" --port " + gate) { UseShellExecute = false }));
            // Kept so the panel's private referee box type can be reset in finally.
            var type = typeof(ControlForm).GetField("refereeBoxType", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                ClickRealRobot(panel, "4711");
                // Both gate ports have to show up in the scan before they are connected.
                Assert.True(Game.Until(() => ComPortInfo.GetUSBComPort().Count(c => c.Name == "COM13" || c.Name == "COM14") == 2, 10000), "gate ports");
                Assert.True(WireRefereeBox.Connect(new ComPara("COM13")) && WireRefereeBox.Connect(new ComPara("COM14")));
                // The real-field game is behind the pack's licence check: the test begins there.
                Game.Click(Game.Field<PictureBox>(panel, "pB_GameMode_CoSpace"));
                using (new Dialogs().OnMessageBox().On<RefereeBoxTypeSelectionForm>(f => Dialogs.Press(f, "bt_Wire")))
                    Game.Click(Game.Field<PictureBox>(panel, "pB_GamePlay"));
                // Playing with the Wire choice puts the blue robot on the real field.
                Assert.Equal(FieldState.Real, GameInfo.BlueBot.field_state);
                // The robot process has to print both START and PLAY within 3 s.
                Assert.True(Game.Until(() => { lock (output) return output.Contains("robot stand-in: START") && output.Contains("robot stand-in: PLAY"); }, 3000), "start command");
            }
            finally
            {
                // Ends the game, returns to virtual mode and sets the stored referee box type back
                // to None, so later tests start from that state.
                Game.EndGame();
                Game.Click(Game.Field<PictureBox>(panel, "pB_GameMode_Virtual"));
                type.SetValue(panel, RefereeBoxTypeSelectionForm.RefereeBoxType.None);
                foreach (Process p in standins) try { p.Kill(); } catch (Exception) { }
            }
        }
    }
}
