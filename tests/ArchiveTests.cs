using System;
using System.IO;
using BRASAREL;
using CS.Base.Doc;
using Xunit;

namespace CSNorleFen.Tests
{
    public class ArchiveTests
    {
        [Fact]
        public void ZippedFolderUnzipsToTheSameFilesOnlyWithItsPassword()
        {
            string src = InstallTree.Temp("zip_src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            string zip = Path.Combine(InstallTree.Temp("zip"), "pack.cz");

            Assert.True(Archive.ZipFolder(zip, src, "pw-one"));

            string wrong = InstallTree.Temp("zip_wrong");
            Assert.False(Archive.UnZipFolder(zip, wrong, "pw-two"));

            string dst = InstallTree.Temp("zip_dst");
            Assert.True(Archive.UnZipFolder(zip, dst, "pw-one"));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dst, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
        }

        [Fact]
        public void SavedObjectLoadsBackEqualAndNotWithAnotherPassword()
        {
            var info = new ZALDEREN_SYS.DefaultSysInfo { AppID = ZALDEREN_SYS.ZALDEREN_AppID.U12 };
            info.MapIDs[1] = "DP3";
            string file = Path.Combine(InstallTree.Temp("obj"), "info.cse");

            Assert.True(Archive.SaveObj(info, typeof(ZALDEREN_SYS.DefaultSysInfo), file, "secret"));

            var back = (ZALDEREN_SYS.DefaultSysInfo)Archive.LoadObj(file, typeof(ZALDEREN_SYS.DefaultSysInfo), "secret");
            Assert.Equal(ZALDEREN_SYS.ZALDEREN_AppID.U12, back.AppID);
            Assert.Equal("DP3", back.MapIDs[1]);
            Assert.Null(Archive.LoadObj(file, typeof(ZALDEREN_SYS.DefaultSysInfo), "other"));
        }

        [Fact]
        public void XmlObjectRoundTripsAndAMissingFileGivesNull()
        {
            var rf = new RecentFiles();
            rf.DLLFiles.Add("/tmp/ai.dll");
            string file = Path.Combine(InstallTree.Temp("xml"), "RecentFile.xml");

            Assert.True(Archive.Save_XMLObj(rf, typeof(RecentFiles), file));

            var back = (RecentFiles)Archive.Load_XMLObj(file, typeof(RecentFiles));
            Assert.Equal(new[] { "/tmp/ai.dll" }, back.DLLFiles);
            Assert.Null(Archive.Load_XMLObj(file + ".missing", typeof(RecentFiles)));
        }
    }
}
