/*
 * Static helper for the main application: it starts the core system once, turns folder codes into
 * paths through CS.Core.System, converts file paths between full and folder-relative form, and
 * keeps most-recent-first lists of SMP and DLL files. The two lists live in one shared RecentFiles
 * object. LoadRecentFiles replaces it from RecentFile.xml in the GUI folder, the Add methods edit
 * it in memory, and SaveRecentFiles writes it back. Errors while loading or saving are logged and
 * kept in ErrorString instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CBase;
using CS.Core;

namespace CS.Base.Doc
{
    public static class CSF
    {

        /// <summary>
        /// Shared by both Init overloads, so whichever runs first does the core initialisation and
        /// the other then returns early.
        /// </summary>
        private static bool bInited = false;

        private static string SoftwareName = "CSP";
        private static string UserType = "U1";

        /// <summary>
        /// Holds the message of the last exception caught while loading or saving the recent-file
        /// list; nothing here clears it.
        /// </summary>
        private static string ErrorString;

        public static string ProductKey;

        // Define the 4 version levels for SC, FS, Competition-FS, IND
        public static bool bPowerUser = false;
        public static bool bICooL = false;
        public static bool bIndividualChallenge = false;
        public static bool bGenerateSystemFile = false;

        public static string CoreVersion = "23.4.7.9";

        /// <summary>
        /// Folder segment that marks where the relative part of a path begins; GetShortFile_CSRS
        /// and GetFullFile test paths against it.
        /// </summary>
        private static string DRANEBEX_NAME = "";

        /// <summary>
        /// Splits on backslashes, dropping empty segments, and returns the segments after the last
        /// one equal to DRANEBEX_NAME (ignoring case), rejoined with single backslashes and no
        /// leading one. Example: for a marker M, C:\a\M\x\y.dat gives x\y.dat. Null, strings under
        /// four characters and paths without the marker come back unchanged.
        /// </summary>
        static string GetShortFile_CSRS(string FileName)
        {
            if (FileName == null || FileName.Length < 4) { return FileName; }
            string[] seps = { @"\" };
            string[] parts = FileName.Split(seps, StringSplitOptions.RemoveEmptyEntries);

            bool bFound = false;
            string rest = string.Empty;
            for (int i = 0; i < parts.Length; i++)
            {
                if (bFound) // We have found it.
                {
                    rest += parts[i];
                    if (i < parts.Length - 1) { rest += "\\"; } 
                }
                if (parts[i].Equals(DRANEBEX_NAME, StringComparison.CurrentCultureIgnoreCase))
                {
                    bFound = true;
                    // Reset on every match so that a later occurrence of the marker wins.
                    rest = string.Empty;
                }
            }
            if (bFound)
            {
                return rest;
            }
            return FileName;
        }

        #region Public Functions
    
        /// <summary>
        /// Replaces the shared list only when the XML file exists; otherwise the current list,
        /// empty at startup, stays. A failed load keeps the previous list and records the message.
        /// </summary>
        public static void LoadRecentFiles()
        {
            try
            {
                if (File.Exists(Get(CSFolder.CSRS_APP_Gui) + "RecentFile.xml"))
                {
                    recentFiles = (RecentFiles)BRASAREL.Archive.Load_XMLObj(Get(CSFolder.CSRS_APP_Gui) + "RecentFile.xml", typeof(RecentFiles));
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                ErrorString = ex.Message;
            }
        }

        public static void SaveRecentFiles()
        {
            try
            {
                if (recentFiles == null)
                { return; }
                BRASAREL.Archive.Save_XMLObj(recentFiles, typeof(RecentFiles), Get(CSFolder.CSRS_APP_Gui) + "RecentFile.xml");
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                ErrorString = ex.Message;
            }
        }

        /// <summary>
        /// Created at type initialisation so the Add methods work before any load; LoadRecentFiles
        /// swaps in the deserialised object.
        /// </summary>
        static RecentFiles recentFiles = new RecentFiles();

        /// <summary>
        /// Keeps SMPFiles most-recent-first: it ignores paths that do not exist, moves an existing
        /// entry (matched ignoring case) to the front, drops entries whose files have vanished, and
        /// trims to ten. Example: with ten stored and a new path, the list reaches eleven and index
        /// 10 is removed. Changes stay in memory until SaveRecentFiles.
        /// </summary>
        public static void AddRecentFile_SMPFile(string smp_file)
        {
            if (!File.Exists(smp_file))
            { return; }
            string found_file = null;
            foreach (string rf in recentFiles.SMPFiles)
            {
                if (rf.Equals(smp_file, StringComparison.InvariantCultureIgnoreCase))
                {
                    found_file = rf;
                    break;
                }
            }
            if (found_file != null)
            { recentFiles.SMPFiles.Remove(found_file); }
            recentFiles.SMPFiles.Insert(0, smp_file);

            // Missing entries are collected first because removing from SMPFiles inside its own
            // foreach would throw.
            List<string> missingFiles = new List<string>();
            foreach (string rf in recentFiles.SMPFiles)
            {
                if (!File.Exists(rf))
                {
                    missingFiles.Add(rf);
                }
            }
            foreach (string missingFile in missingFiles)
            {
                recentFiles.SMPFiles.Remove(missingFile);
            }

            if (recentFiles.SMPFiles.Count > 10)
            { recentFiles.SMPFiles.RemoveRange(10, recentFiles.SMPFiles.Count - 10); }
        }

        /// <summary>
        /// Same most-recent-first rules as AddRecentFile_SMPFile, applied to DLLFiles.
        /// </summary>
        public static void AddRecentFile_DLLFile(string dll_file)
        {
            if (!File.Exists(dll_file))
            { return; }
            string found_file = null;
            foreach (string rf in recentFiles.DLLFiles)
            {
                if (rf.Equals(dll_file, StringComparison.InvariantCultureIgnoreCase))
                {
                    found_file = rf;
                    break;
                }
            }
            if (found_file != null)
            { recentFiles.DLLFiles.Remove(found_file); }
            recentFiles.DLLFiles.Insert(0, dll_file);

            List<string> missingFiles = new List<string>();
            foreach (string rf in recentFiles.DLLFiles)
            {
                if (!File.Exists(rf))
                {
                    missingFiles.Add(rf);
                }
            }
            foreach (string missingFile in missingFiles)
            {
                recentFiles.DLLFiles.Remove(missingFile);
            }

            if (recentFiles.DLLFiles.Count > 10)
            { recentFiles.DLLFiles.RemoveRange(10, recentFiles.DLLFiles.Count - 10); }
        }

        /// <summary>
        /// Returns the stored list itself, so edits by a caller change what SaveRecentFiles writes.
        /// </summary>
        public static List<string> GetRecentSMPFiles()
        {
            if (recentFiles == null) { return null; }
            return recentFiles.SMPFiles;
        }
        public static List<string> GetRecentDLLFiles()
        {
            if (recentFiles == null) { return null; }
            return recentFiles.DLLFiles;
        }


        // Generic Path and File
        public static string Get(CSFolder fd)
        {
            return CS.Core.System.GetCSFolder((int)fd);
        }
        /// <summary>
        /// The device manager names are set on every call. The core Init, ProductKey and the
        /// recent-file load happen only on the first call of either Init overload.
        /// </summary>
        public static void Init(string Platform, string User, int ID)
        {
            CS.Device.CsDevManager.software = SoftwareName;
            CS.Device.CsDevManager.userType = UserType;
            if (bInited) { return; }
            ProductKey = CS.Core.System.Init(Platform, User, ID);
            bInited = true;

            LoadRecentFiles();
        }

        /// <summary>
        /// Tool-side start: it passes Cat as the user argument with ID 0, ignores the returned key
        /// and does not load recent files.
        /// </summary>
        public static void Init(string Cat)
        {
            if (bInited) { return; }
            CS.Core.System.Init("TOOL 2019", Cat, 0);
            bInited = true;
        }

        public static string GetRDIFile()
        {
            return Get(CSFolder.CSRS_APP_Field) + "car.rdi";
        }


        /// <summary>
        /// Turns a stored path into a full one under folder fd. A path containing a colon but not
        /// the marker name shows a bilingual message and yields an empty string. Otherwise the path
        /// is cut to its part after the marker, and the folder's own marker-relative part is
        /// replaced by a backslash. Doubled backslashes are then collapsed and the result is
        /// appended to Get(fd).
        /// </summary>
        public static string GetFullFile(string FileName, CSFolder fd)
        {
            if (FileName == null || FileName.Length < 4) { return FileName; }

            if (FileName.Contains(":") && (FileName.Contains(DRANEBEX_NAME) == false))
            {
                LanHelp.Show(@"The file """ + FileName + @""" is not in ZalleRaRobot Studio Folder.", @"文件：""" + FileName + @"""不在星途机器人平台文件夹中。");
                return "";
            }
            FileName = GetShortFile_CSRS(FileName);

            string folder = Get(fd);
            string shortFolder = GetShortFile_CSRS(folder);

           
            // Stops paths that were stored with the folder prefix from repeating it once the full
            // folder is prepended.
            if (shortFolder.Length > 0 && FileName.Contains(shortFolder))
            {
                FileName = FileName.Replace(shortFolder, @"\");
            }
            FileName = FileName.Replace(@"\\", @"\"); //修改自己
     
            return folder + FileName; //之前是以\开头的，自己也修改下
        }

        /// <summary>
        /// Reverses GetFullFile: it cuts the path to its part after the marker, then removes the
        /// folder's marker-relative part plus its trailing backslash, leaving a path relative to
        /// fd.
        /// </summary>
        public static string GetShortFile(string FileName, CSFolder fd)
        {
            FileName = GetShortFile_CSRS(FileName);

            // Checked after shortening, because GetShortFile_CSRS passes null and short strings
            // through unchanged.
            if (FileName == null || FileName.Length < 4) { return FileName; }

            string shortFolder = GetShortFile_CSRS(GetShortFile_CSRS(Get(fd)));

            if (shortFolder.Length > 1 && FileName.Contains(shortFolder))
            {
                FileName = FileName.Replace(shortFolder + @"\", "");
            }
            FileName = FileName.Replace(@"\\", @"\"); //修改自己

            return FileName;
        }

        /// <summary>
        /// Also used by GP_SYS for its error handling.
        /// </summary>
        public static void Log(string info)
        {
            BRASAREL.Archive.Log(info);
        }
#endregion Public Functions
    }
}
