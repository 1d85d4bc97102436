/*
 * Holds the platform and map registry for the auto-driving GUI. It tracks which platforms and maps
 * exist on disk, their registration state and day counts, the active difficulty category, and the
 * saved default platform and map. GP_AppID values double as indices into SysInfo.platforms and
 * DefaultSysInfo.MapIDs: 0–2 are the regular platforms and 3–5 their competition partners.
 * Registration queries go to CS.Core.System with the map ID plus a fixed suffix as key. Their
 * results are cached in the GP_Map and GP_Platform objects, which the status and day getters then
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CBase;
using CS.Base;
using CS.Core;
using BRASAREL;
using System.IO;
using System.Xml.Serialization;

namespace CS.Base.Doc
{
    public static class GP_SYS
    {
        /// <summary>
        /// Values 0–5 are array indices. UpdateRegStatus pairs each regular platform i with
        /// competition platform i + 3, and RegMap skips every ID from KC2 up.
        /// </summary>
        public enum GP_AppID
        {
            None = -1,
            KS2 = 0,        //GP_FS 
            KSP = 1 ,       //GP_U12
            KSS = 2,        //GP_U19

            KC2 = 3,        //GP_FS NDL
            KCP = 4,        //GP_U12 NDL
            KCS = 5
        }


        /// <summary>
        /// Set from the default app ID by Update_Cat_Lan; it decides GetAIString and which platform
        /// GetAllMapInfo reads.
        /// </summary>
        public enum GP_Cat
        {
            SC = 0,         // Super Class, For Multiple Robots.
            FS = 1,         // 初级,
            U12 = 2,        // 中级,
            U19 = 3,        // 高级,
        }
        public enum GP_Status
        {
            NotAdded = 0,       // Platform is removed.
            Added = 1,          // Platform has been added.
            UnRegistered = 2,   // Platform is existed, but unregistered.
            Registered = 3,     // Platform is existed, and Registered.
            OutOfDate = 4,      // Platform is existed, but unregistered (Registration is Out of Day)
        }

        /// <summary>
        /// Map library folder. Map file names are appended to it directly, so it needs a trailing
        /// separator. Set by Init or, if still null, by LoadDefaultInfo from the working directory.
        /// </summary>
        private static string GP_GuiMap_Fld;

        public static bool bIsGPInstanced = false;
        public static string U3D_AssetBundle_Name = "exp";
        public static bool bBrasarelExp = false;
        public static string GPVersion = "23.4.7.9";
        private static string SoftwareName = "CSP";
        private static string UserType = "U1";
        /// <summary>
        /// Stays U19 until LoadDefaultInfo or Update_Cat_Lan_ForEXP sets it.
        /// </summary>
        public static GP_Cat GP_Category = GP_Cat.U19;
        private static bool bInited = false;

        /// <summary>
        /// Example: with U12 this yields AI_GP_U12_V2023, the string IsSameAIInterface compares
        /// against.
        /// </summary>
        public static string GetAIString()
        {
            return "AI_GP_" + GP_Category.ToString() + "_V2023";

        }



        /// <summary>
        /// One map of a platform, built by InitSysInfo_OnePlatform; UpdateRegStatus rewrites its
        /// Status and Days.
        /// </summary>
        public class GP_Map
        {
            public string MapVer;
            public GP_AppID AppID;
            public string PartnerID;
            public GP_Status Status;
            public string CFL_Name; // Name of the CFL relative to MapLib
            public string MapID;
            public string Name;            // English Name
            public string NameCN;          // Chinese Name
            public int Days = 0;

            public LanguageID GetLanguage()
            {
                return LanHelp.iLanShow;
            }

            /// <summary>
            /// Uses the localised name only when NameCN has more than two characters, then appends
            /// a bilingual note for NotAdded, UnRegistered or OutOfDate; Added and Registered add
            /// nothing.
            /// </summary>
            public override string ToString()
            {
                string str = Name;
                if (NameCN != null && NameCN.Length > 2)
                {
                    str = LanHelp.Get(Name, NameCN);
                }
                if (Status == GP_Status.NotAdded)
                {
                    str += LanHelp.Get("(No Platfrom)", "(没平台)");
                }
                if (Status == GP_Status.UnRegistered)
                {
                    str += LanHelp.Get("(Unregistered)", "(未注册)");
                }
                if (Status == GP_Status.OutOfDate)
                {
                    str += LanHelp.Get("(Out of Date)", "(已过期)");
                }
                return str;
            }
        }

        /// <summary>
        /// platforms has one slot per GP_AppID value 0–5, filled slot by slot by InitSysInfo.
        /// </summary>
        public class SysInfo
        {
            public string GP_Version = GPVersion;
            public GP_Platform[] platforms = new GP_Platform[6];
        }

        public class GP_Platform
        {
            public GP_AppID AppID;
            public string PartnerID;
            public GP_Status Status = GP_Status.NotAdded;
            public int Days = 0;
            public List<GP_Map> Maps = new List<GP_Map>();
            public string Name = "";
            public string NameCN = "";

            /// <summary>
            /// Appends the version from the shared SysInfo, so InitSysInfo must have run; the
            /// status suffixes match GP_Map.ToString.
            /// </summary>
            public override string ToString()
            {
                string str = Name + "     V" + GP_SYS._SysInfo.GP_Version;
                if (NameCN != null && NameCN.Length > 2)
                {
                    str = LanHelp.Get(Name, NameCN) + "     V" + GP_SYS._SysInfo.GP_Version;
                }
                if (Status == GP_Status.NotAdded)
                {
                    str += LanHelp.Get("(No Platfrom)", "(没平台)");
                }
                if (Status == GP_Status.UnRegistered)
                {
                    str += LanHelp.Get("(Unregistered)", "(未注册)");
                }
                if (Status == GP_Status.OutOfDate)
                {
                    str += LanHelp.Get("(Out of Date)", "(已过期)");
                }
                return str;
            }


        }

        /// <summary>
        /// Every registry query below reads this, so they need InitSysInfo (through Init) to have
        /// run first.
        /// </summary>
        private static SysInfo _SysInfo = null;

        /// <summary>
        /// Candidate map folder names for each regular platform; only those with a DEF.CFL on disk
        /// become maps.
        /// </summary>
        public static string[] MapIDs_FS = new string[]{ "KS2", "T20", "T21", "P20", "P21", "P22", "P23", "P24", "P25", "P26", "P27", "P28", "P29" };
        public static string[] MapIDs_U12 = new string[] { "KSP", "TP0", "TP1", "PP0", "PP1", "PP2", "PP3", "PP4", "PP5", "PP6", "PP7", "PP8", "PP9" };
        public static string[] MapIDs_U19 = new string[] { "KSS", "TS0", "TS1", "PS0", "PS1", "PS2", "PS3", "PS4", "ED1", "PS6", "PS7", "PS8", "PS9" };

        /// <summary>
        /// Rejects null or strings under ten characters. FS and SC each accept both the SC and the
        /// FS string; otherwise only an exact match with GetAIString counts.
        /// </summary>
        public static bool IsSameAIInterface(string AIString)
        {
            if (AIString == null || AIString.Length < 10) { return false; }
            if ((GP_Category == GP_Cat.FS) || (GP_Category == GP_Cat.SC)) //目的，让初级和SC通用
            {
                if (AIString.Equals("AI_GP_SC_V2023")) { return true; }
                if (AIString.Equals("AI_GP_FS_V2023")) { return true; }
            }
            if (AIString.Equals(GetAIString())) { return true; }
            return false;
        }


        public static SysInfo GetSysInfo()
        {
            return _SysInfo;
        }

        /// <summary>
        /// ICooL系统GUI资源初始化函数，应用于主进程中
        /// </summary>
        public static void Init(string User, int ID)
        {
            // Order matters: GP_GuiMap_Fld must be set before LoadDefaultInfo and InitSysInfo read
            // it, and UpdateRegStatus needs the platforms that InitSysInfo builds.
            if (bInited == true) return; 
            CS.Device.CsDevManager.software = SoftwareName;
            CS.Device.CsDevManager.userType = UserType;
            CS.Core.System.Init_CSC(User, ID);
            GP_GuiMap_Fld = CSF.Get(CSFolder.CSRS_APP_MapLib);
            bInited = true;
            LoadDefaultInfo();
            CSF.LoadRecentFiles();
            InitSysInfo();
            UpdateRegStatus();
        }

        public static void InitTool()
        {
            // Shares bInited with Init, so whichever of the two is called first stops the other
            // from running.
            if (bInited == true) return;
            CS.Core.System.Init("TOOL 2018", "User", 0);
            bInited = true;
        }

        public static string GetGuiMapFolder()
        {
            return GP_GuiMap_Fld;
        }


        /// <summary>
        /// Builds a platform marked NotAdded with zero days. Each ID whose folder holds DEF.CFL
        /// adds one map marked UnRegistered. The platform is stored at index (int)AppID, replacing
        /// any earlier one.
        /// </summary>
        private static void InitSysInfo_OnePlatform(GP_AppID AppID, string NameCN, string Name, string[] MapIDs)
        {
            GP_Platform platform = new GP_Platform();
            platform.AppID = AppID;
            platform.NameCN = NameCN;
            platform.Name = Name;
            platform.Days = 0;
            platform.Status = GP_Status.NotAdded;
            for (int i = 0; i < MapIDs.Length; i++)
            {
                if (File.Exists(GP_GuiMap_Fld + MapIDs[i] + "\\DEF.CFL") == true)
                {
                    GP_Map newMap = new GP_Map();
                    newMap.AppID = AppID;
                    newMap.CFL_Name = MapIDs[i] + "\\DEF.CFL";
                    newMap.Days = 0;
                    newMap.MapID = MapIDs[i];
                    newMap.MapVer = "1.0.0";
                    newMap.Name = MapIDs[i];
                    newMap.NameCN = MapIDs[i];
                    newMap.Status = GP_Status.UnRegistered;

                    platform.Maps.Add(newMap);
                }
            }

            _SysInfo.platforms[(int)AppID] = platform;
        }

        /// <summary>
        /// Fills all six slots, even when a platform finds no maps; such platforms keep NotAdded.
        /// </summary>
        static void InitSysInfo()
        {
            _SysInfo = new SysInfo();

            string NameCN = "I - 初级";
            string Name = "Auto-Driving - I";
            InitSysInfo_OnePlatform(GP_AppID.KS2, NameCN, Name, MapIDs_FS);

            
            NameCN = "II - 中级";
            Name = "Auto-Driving - II";
            InitSysInfo_OnePlatform(GP_AppID.KSP, NameCN, Name, MapIDs_U12);

            
            NameCN = "III - 高级";
            Name = "Auto-Driving - III";
            InitSysInfo_OnePlatform(GP_AppID.KSS, NameCN, Name, MapIDs_U19);


            
            NameCN = "First Step";
            Name = "First Step";
            // Each competition platform probes only the folder named by its own ID.
            string[] CompetitionMapIDs_FS = { "KC2" };
            InitSysInfo_OnePlatform(GP_AppID.KC2, NameCN, Name, CompetitionMapIDs_FS);

            NameCN = "U12";
            Name = "U12";
            string[] CompetitionMapIDs_U12 = { "KCP" };
            InitSysInfo_OnePlatform(GP_AppID.KCP, NameCN, Name, CompetitionMapIDs_U12);

            NameCN = "U19";
            Name = "U19";
            string[] CompetitionMapIDs_U19 = { "KCS" };
            InitSysInfo_OnePlatform(GP_AppID.KCS, NameCN, Name, CompetitionMapIDs_U19);
        }

        /// <summary>
        /// Fixed list of IDs treated as free: they report as registered without any day count.
        /// </summary>
        private static bool IsFreePack(string ID)
        {
            if (ID == null) { return false; }
            if (ID.Equals("EXP") || ID.Equals("P21") || ID.Equals("PP1") || ID.Equals("PS1")
                || ID.Equals("EP2") || ID.Equals("EPP") || ID.Equals("EPS"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Expects a non-null ID; GetRegStr and GetRegInfo check for null before calling it.
        /// </summary>
        private static bool IsCompetitionPack(string ID)
        {
            if (ID.Equals("KC2") || ID.Equals("KCP") || ID.Equals("KCS"))
            { return true; }
            return false;
        }

        /// <summary>
        /// Maps KC2, KCP and KCS to 0, 1 and 2, the indices of the regular platforms whose maps
        /// carry the competition registration; any other ID gives 0.
        /// </summary>
        private static int  GetCompetitionAppID(string ID)
        {
            int aID = 0;
            if (ID.Equals("KCP")) { aID = 1; }
            if (ID.Equals("KCS")) { aID = 2; }

            return aID;
        }

        /// <summary>
        /// Returns the key for the core registration calls, or null for malformed or free IDs. A
        /// competition ID is replaced by the map of the matching regular platform with the most
        /// days. Example: KCP scans platforms[1], and if two maps report 5 and 12 days, the 12-day
        /// map's ID is used. If every map reports -1, the strict comparison never fires and KCP
        /// stays.
        /// </summary>
        public static string GetRegStr(string ID)
        {
            if (ID == null || ID.Length != 3) { return null; }    // Simple check for a map name.
            if (IsFreePack(ID) == true)  // 免费版本，无注册信息.
            { return null; }
            if (IsCompetitionPack(ID) == true)  // Competition Pack
            {
                int appID = GetCompetitionAppID(ID);
                int MaxDay = -1;
                int ThisDay = -1;
                foreach (GP_Map map in GP_SYS._SysInfo.platforms[appID].Maps)
                {
                    ThisDay = CS.Core.System.Get_CSC_DayInfo(map.MapID + " 8900");
                    if (MaxDay < ThisDay)
                    {
                        MaxDay = ThisDay;
                        ID = map.MapID;
                    }
                }
            }
            return ID + " 8900";
        }

        /// <summary>
        /// Uses the same competition substitution as GetRegStr. A non-negative day count returns
        /// the core's registration text for that key, and anything else returns the bilingual
        /// unregistered message. Free IDs report registered without asking the core.
        /// </summary>
        public static string GetRegInfo(string ID)
        {
            if (ID == null || ID.Length != 3) { return Get("UnRegistered!", "未注册！"); }    // Simple check for a map name.
            if (IsFreePack(ID))
            {
                return Get("Registered!", "已注册！");
            }

            int regDay = -1;

            if (IsCompetitionPack(ID) == true)  // Competition Pack
            {
                int appID = GetCompetitionAppID(ID);
                int ThisDay = -1;
                foreach (GP_Map map in GP_SYS._SysInfo.platforms[appID].Maps)
                {
                    ThisDay = CS.Core.System.Get_CSC_DayInfo(map.MapID + " 8900");
                    if (regDay < ThisDay)
                    {
                        regDay = ThisDay;
                        ID = map.MapID;
                    }
                }
            }
            else  // Other Single Map Registration.
            {
                regDay = CS.Core.System.Get_CSC_DayInfo(ID + " 8900");
            }

            
            if (regDay >= 0)
            {
                return CS.Core.System.Get_CSC_RegInfo(ID + " 8900");
            }

            return Get("UnRegistered!", "未注册！");
        }

        /// <summary>
        /// SC and FS both use the KS2 platform. The method collects the core's info line for each
        /// non-free map of that platform, one per line; with none, a fixed unregistered line is
        /// returned.
        /// </summary>
        public static string GetAllMapInfo()
        {
            GP_Platform pf = GP_SYS._SysInfo.platforms[(int)GP_SYS.GP_AppID.KS2];
            if (GP_Category == GP_SYS.GP_Cat.U12)
            {
                pf = GP_SYS._SysInfo.platforms[(int)GP_SYS.GP_AppID.KSP];
            }
            if (GP_Category == GP_SYS.GP_Cat.U19)
            {
                pf = GP_SYS._SysInfo.platforms[(int)GP_SYS.GP_AppID.KSS];
            }

            string ok = "";

            foreach (GP_Map map in pf.Maps)
            {
                if (map.AppID == pf.AppID) //防止不是同一个平台的地图
                {
                    if (IsFreePack(map.MapID) == false)  // 免费版本，无注册信息.
                    {
                        string sn = CS.Core.System.Get_CSS_MapInfo(map.MapID + " 8900");
                        ok += sn + "\r\n";
                    }
                }
            }
            if (ok.Length == 0)
            { ok = "UnReigistered.\r\n"; }
            return ok;
        }

        /// <summary>
        /// Maps the core's day count: 0 or more is Registered, -2 is OutOfDate, and any other
        /// negative value is UnRegistered. Free IDs return Registered and leave RegDays as it was,
        /// so their Days keep the value set when the map was built.
        /// </summary>
        private static GP_Status CheckRegByString(string ID, ref int RegDays)
        {
            if (ID == null || ID.Length != 3) { return GP_Status.UnRegistered; }    // Simple check for a map name.
            if (IsFreePack(ID)) //有免费地图就表示该平台已经注册，但不支持有效期查询
            {
                return GP_Status.Registered;
            }
            int count = CS.Core.System.Get_CSC_DayInfo(ID + " 8900");
            RegDays = count;
            if (RegDays >= 0)
            {
                return GP_Status.Registered;
            }
            else if (RegDays == -2)
            {
                return GP_Status.OutOfDate;
            }
            return GP_Status.UnRegistered;
        }


        /// <summary>
        /// Walks the three regular platforms together with their competition partners at i + 3. A
        /// platform with no maps marks both as NotAdded. Otherwise both become Added and the
        /// regular platform's Days is set to 100. Each map of the platform's own app ID with a
        /// three-letter ID gets a fresh status and day count. The largest day count goes to the
        /// competition platform, which is marked NotAdded with -100 days if it has no maps.
        /// </summary>
        public static void UpdateRegStatus()
        {
            for (int i = 0; i < 3; i++)
            {
                GP_SYS.GP_Platform pf = _SysInfo.platforms[i];
                GP_SYS.GP_Platform cpf = _SysInfo.platforms[i + 3];

                if (pf != null)
                {
                    if (pf.Maps == null || pf.Maps.Count <= 0)
                    {
                        pf.Status = GP_Status.NotAdded;
                        cpf.Status = GP_Status.NotAdded;
                        continue;
                    }
                    pf.Status = GP_Status.Added;
                    cpf.Status = GP_Status.Added;

                    pf.Days = 100;

                    // Starts at -1, so day counts of -2 never raise it and a platform with no
                    // registered map passes -1 to its partner.
                    int MapMaxDay = -1;
                    foreach (GP_Map map in pf.Maps)
                    {
                        if (map.AppID != pf.AppID)
                        {
                            continue;
                        }


                        if (map.MapID != null && map.MapID.Length == 3)
                        {
                            // map.Days is passed by ref so that CheckRegByString writes the day
                            // count straight into the map.
                            map.Status = CheckRegByString(map.MapID, ref map.Days); //重要，更新地图的注册状态.

                            if (MapMaxDay < map.Days) { MapMaxDay = map.Days; }
                        }
                    }

                    cpf.Days = MapMaxDay;
                    if (cpf.Maps == null || cpf.Maps.Count == 0) //比赛版的平台没建立
                    {
                         cpf.Status = GP_Status.NotAdded;
                         cpf.Days = -100;
                    }
                }
            }
        }

        /// <summary>
        /// 查某个地图的注册状态，DEMO版的总是未注册，因为未被作为地图加入系统中。
        /// </summary>
        public static GP_Status GetPackageStatus(GP_AppID gpAppID, string MapID)
        {
            // Only the map's cached status is read. Any status other than Registered, including
            // OutOfDate, reports UnRegistered, and so does an unknown map ID.
            if (gpAppID == GP_AppID.None) { return GP_Status.UnRegistered; }
            foreach (GP_Map map in GP_SYS._SysInfo.platforms[(int)gpAppID].Maps)
            {
                if (map.MapID != null && map.MapID.Equals(MapID))
                {
                    if (map.Status == GP_Status.Registered)
                    {
                        return GP_Status.Registered;
                    }
                    else
                    {
                        return GP_Status.UnRegistered;
                    }
                }
            }
            return GP_Status.UnRegistered;
        }


        public static int GetPackageDays(GP_AppID gpAppID, string MapID)
        {
            // Free IDs return 999 before the app ID is checked. A registered map returns its
            // cached Days; unregistered or unknown maps and None give -1.
            if (IsFreePack(MapID)) { return 999; }

            if (gpAppID == GP_AppID.None) { return -1; }
            foreach (GP_Map map in GP_SYS._SysInfo.platforms[(int)gpAppID].Maps)
            {
                if (map.MapID != null && map.MapID.Equals(MapID))
                {
                    if (map.Status == GP_Status.Registered)
                    {
                        return map.Days;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            return -1;
        }

        public static GP_Status GetPlatformStatus(GP_AppID gpAppID)
        {
            // Collapses every status except Registered to UnRegistered.
            if (GP_SYS._SysInfo.platforms[(int)gpAppID].Status == GP_Status.Registered)
            {
                return GP_Status.Registered;
            }
            return GP_Status.UnRegistered;
        }
        public static int GetPlatformDays(GP_AppID gpAppID)
        {
            return GP_SYS._SysInfo.platforms[(int)gpAppID].Days;
        }

        /// <summary>
        /// 在GP系统中注册一张地图，DEMO进行异常处理
        /// </summary>
        public static void RegMap(ref GP_Map gpMap)
        {
            if (gpMap == null) { return; }
            // Competition app IDs (KC2 and above) are not registered here. When a registered map
            // still has more than three days, the user must confirm with Yes. Then the core
            // registers the map key and all statuses are refreshed.
            if (gpMap.AppID >= GP_AppID.KC2) { return; }
            if ((gpMap.Days > 3) && gpMap.Status == GP_Status.Registered)
            {
                if (Show("The current registration is still valid for " + gpMap.Days.ToString()
                    + " days. If you continue to register, the expiration date will be updated with current Serial No.",
                    "当前注册还有" + gpMap.Days.ToString()
                    + "天有效期。如果继续注册，有效期将根据当前签序列号更新。",
                    Get("Continue Registration?","继续注册?"), System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }


            CS.Core.System.Reg_CSC(gpMap.MapID + " 8900");
            UpdateRegStatus();
        }


        public static string Get(string EnStr, string CnString)
        {
            return LanHelp.Get(EnStr, CnString);
        }


        public static void Show(string EnStr, string CnString)
        {
            LanHelp.Show(EnStr, CnString);
        }

        public static DialogResult Show(string EnStr, string CnString, string caption, System.Windows.Forms.MessageBoxButtons bt)
        {
            return LanHelp.Show(EnStr, CnString, caption, bt);
        }

        /// <summary>
        /// Forces English and stores appID in the in-memory defaults without saving them; the
        /// category is taken as given rather than derived from appID.
        /// </summary>
        public static void Update_Cat_Lan_ForEXP(GP_Cat cat, GP_AppID appID)
        {
            GP_Category = cat;
            LanHelp.iLanShow = CBase.LanguageID.English;
            DfSysInfo.AppID = appID;
            MSG_Manager.Set_LanguageID((int)LanHelp.iLanShow);
        }

        /// <summary>
        /// Records the help language in the defaults and derives the category from appID, with None
        /// falling to FS. English is forced when the stored default app ID is a competition one; in
        /// both callers that stored ID equals appID.
        /// </summary>
        private static void Update_Cat_Lan(GP_AppID appID) 
        {
            DfSysInfo.CoreLanID = LanHelp.iLanHelp;
            GP_Category = GP_Cat.FS;
            if (appID == GP_AppID.KC2 || appID == GP_AppID.KS2) { GP_Category = GP_Cat.FS; }   // FS Level
            if (appID == GP_AppID.KSP || appID == GP_AppID.KCP) { GP_Category = GP_Cat.U12; }   // U12 Level
            if (appID == GP_AppID.KSS || appID == GP_AppID.KCS) { GP_Category = GP_Cat.U19; }   // U19 Level

            if (DfSysInfo.AppID == GP_AppID.KC2 || DfSysInfo.AppID == GP_AppID.KCP || DfSysInfo.AppID == GP_AppID.KCS)
            {
                LanHelp.iLanShow = CBase.LanguageID.English;
            }

            MSG_Manager.Set_LanguageID((int)LanHelp.iLanShow);
        }

        /// <summary>
        /// Serialised as Sys.GPS in the map folder; MapIDs holds the last chosen map for each
        /// GP_AppID index 0–5.
        /// </summary>
        public class DefaultSysInfo
        {
            public LanguageID CoreLanID;

            public GP_AppID AppID;

            public string[] MapIDs = new string[6];

            public DefaultSysInfo()
            {
    
            }
        }

        /// <summary>
        /// Starts empty; LoadDefaultInfo either replaces it from Sys.GPS or fills in each
        /// platform's own ID as its default map.
        /// </summary>
        static DefaultSysInfo DfSysInfo = new DefaultSysInfo();

        public static void LoadDefaultInfo()
        {
            try
            {
                // Lets this run before Init has set the folder.
                if (GP_GuiMap_Fld == null)
                {
                    GP_GuiMap_Fld = Environment.CurrentDirectory + "\\..\\MapLib\\";
                }
                if (File.Exists(GP_GuiMap_Fld + "Sys.GPS"))
                {
                    DfSysInfo = (DefaultSysInfo)Archive.Load_XMLObj(GP_GuiMap_Fld + "Sys.GPS", typeof(DefaultSysInfo));
                }
                else
                {
                    // Without a saved file no platform is preselected, and each slot defaults to
                    // its platform's own ID.
                    DfSysInfo.AppID = GP_AppID.None;
                    DfSysInfo.MapIDs[0] = "KS2";
                    DfSysInfo.MapIDs[1] = "KSP";
                    DfSysInfo.MapIDs[2] = "KSS";

                    DfSysInfo.MapIDs[3] = "KC2";
                    DfSysInfo.MapIDs[4] = "KCP";
                    DfSysInfo.MapIDs[5] = "KCS";
                }
                Update_Cat_Lan(DfSysInfo.AppID);
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);

                Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }

        public static void SaveDefaultInfo(GP_AppID appID, string mapID)
        {
          
            try
            {
                // appID indexes MapIDs, so it must be 0–5; None (-1) throws, and the catch logs it
                // and shows the bilingual error. If the write fails, the in-memory defaults keep
                // the new values but Update_Cat_Lan is skipped.
                if (DfSysInfo == null) { return; }
                DfSysInfo.AppID = appID;
                DfSysInfo.MapIDs[(int)appID] = mapID;

                Archive.Save_XMLObj(DfSysInfo,typeof(DefaultSysInfo) ,GP_GuiMap_Fld + "Sys.GPS");
                Update_Cat_Lan(appID);
            }
            catch (Exception ex)
            {

                CSF.Log(ex.Message);

                Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }

        public static GP_AppID GetDeafault_AppID()
        {
            if (DfSysInfo == null)
                return GP_AppID.None;
            return DfSysInfo.AppID;
        }

        public static string GetDeafault_MapID(GP_AppID appID)
        {
            if (DfSysInfo == null)
                return "";
            // appID must be 0–5; None or any other value outside that range throws an index
            // exception.
            return DfSysInfo.MapIDs[(int)appID];
        }
    }
}
