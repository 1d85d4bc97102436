/*
 * Checks start-up folders and licence registration against the licence server that IClassFixture
 * starts once for this class and hands to each test. Registration dialogs are filled by Dialogs
 * answers while Reg_CSC runs, and the server's logged request lines show what was sent.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CBase;
using CS.Base.Doc;
using Xunit;

namespace CSNorleFen.Tests
{
    public class SystemTests : IClassFixture<LicenceServer>
    {
        readonly LicenceServer licence;

        public SystemTests(LicenceServer licence)
        {
            this.licence = licence;
            InstallTree.Init();
        }

        [Fact]
        public void StartUpGivesFoldersInsideTheInstallTree()
        {
            // Each of these four folders must exist and resolve under InstallTree.Root.
            foreach (CSFolder fd in new[] { CSFolder.NorleFen_Map, CSFolder.ADC_Resource, CSFolder.DRANEBEX_Resource, CSFolder.NorleFen_Config })
            {
                string dir = CSF.Get(fd);
                Assert.True(Directory.Exists(dir), fd + ": " + dir);
                Assert.StartsWith(InstallTree.Root, Path.GetFullPath(dir));
            }
        }

        static void Fill(RegFrm f, string email, string serial)
        {
            // The first text box found takes the email and the second the serial, in the order All
            // walks the controls.
            var boxes = Dialogs.All<TextBox>(f).ToList();
            boxes[0].Text = email;
            boxes[1].Text = serial;
            Dialogs.All<Button>(f).First(b => b.Text == "Register").PerformClick();
        }

        [Fact]
        public void OnlineRegistrationIsRefusedByTheServerAndThePackStaysLocked()
        {
            int result;
            using (var d = new Dialogs()
                .On<RegFrm>(f => Fill(f, "user@example.org", "SN-1234-5678"))
                .On<CsBotInfoForm>(f => f.Close()))
            {
                // Reg_CSC runs while Dialogs fills the registration form and closes the bot info
                // form.
                result = CS.Core.System.Reg_CSC("DS1 8900");
            }

            // A negative result, the serial in a server request, a negative day count and an
            // unlicensed U19 package together show the refusal.
            Assert.True(result < 0);
            lock (licence.Requests)
                Assert.Contains(licence.Requests, r => r.Contains("SN-1234-5678"));
            Assert.True(CS.Core.System.Get_CSC_DayInfo("DS1 8900") < 0);
            Assert.NotEqual(ZALDEREN_SYS.ZALDEREN_Status.LicensedOK,
                ZALDEREN_SYS.GetPackageStatus(ZALDEREN_SYS.ZALDEREN_AppID.U19, "DS1"));
        }

        [Fact]
        public void RegistrationWithoutAnEmailIsCaughtByTheForm()
        {
            int boxes = 0;
            int result;
            using (var d = new Dialogs()
                .OnMessageBox(f => { boxes++; f.Close(); })
                .On<RegFrm>(f =>
                {
                    // With an empty email the form stays open after Register; cancelling it makes
                    // Reg_CSC return -11.
                    Fill(f, "", "SN-1");
                    Assert.True(f.Visible);
                    f.DialogResult = DialogResult.Cancel;
                }))
            {
                result = CS.Core.System.Reg_CSC("DS2 8900");
            }
            Assert.Equal(-11, result);
        }
    }
}
