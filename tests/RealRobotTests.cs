using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CS.Device;
using CS.NorleFen;
using CS.NorleFen.Lib;
using Xunit;

namespace CSNorleFen.Tests
{
    public class RealRobotTests
    {
        public RealRobotTests()
        {
            InstallTree.Init();
        }

        static bool WaitFor(Func<bool> done, int ms = 3000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        [Fact]
        public void RobotOnASerialPortConnectsDrivesAndIsSeenUnplugged()
        {
            string dir = InstallTree.Temp("devices");
            Environment.SetEnvironmentVariable("CSRS_DEVICES", dir);
            var output = new List<string>();
            string script = Path.Combine(InstallTree.Root, "..", "stubs", "robot", "robot_standin.py");
            var standin = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" --port COM9 --id 4711 --serial 00A1B2C3D4E5 --devices \"" + dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            standin.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            standin.BeginOutputReadLine();
            try
            {
                Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "COM9")), 5000));
                ComPortInfo.Update_COMPortsInfo();
                Assert.Contains(ComPortInfo.GetUSBComPort(), p => p.Name == "COM9");

                var form = new AddRealRobotForm("Real BlueBot", "");
                DialogResult result;
                using (var d = new Dialogs().OnMessageBox().On<AddRealRobotForm>(f =>
                {
                    var id = Dialogs.All<TextBox>(f).First(t => t.Name == "tB_RobotID");
                    var ok = Dialogs.All<Button>(f).First(b => b.Name == "bt_OK");
                    id.Text = "";
                    ok.PerformClick();
                    id.Text = "4711";
                    ok.PerformClick();
                }))
                {
                    result = form.ShowDialog();
                    Assert.Single(d.Seen, s => s.StartsWith("MessageBoxForm"));
                }
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("4711", form.RobotID);

                var bot = new WheelBot_Real("Real BlueBot", null, "");
                Assert.False(bot.Connect(new ComPara("COM9"), ""));
                Assert.True(bot.Connect(form.PortPara, "4711"));
                Assert.Equal(9, bot.GetCOMID());

                bot.SetSpeed(30, -30);
                BotInOutData data = null;
                Assert.True(WaitFor(() => { bot.Update(); data = bot.GetData(); return data.Wheel_L == 30 && data.Wheel_R == -30; }));
                Assert.True(data.USF > 0);
                lock (output) Assert.Contains(output, l => l.Contains("speeds 30 -30"));

                Process.Start("kill", "-TERM " + standin.Id).WaitForExit();
                int unplugged = 0;
                Assert.True(WaitFor(() => (unplugged = CsDevManager.DetectUnplug()) != 0));
                Assert.Equal(9, unplugged);
            }
            finally
            {
                try { standin.Kill(); } catch (Exception) { }
            }
        }
    }
}
