/*
 * Tracks which map packages exist in a map library folder and what registration state each has,
 * grouped into four platforms indexed by ZALDEREN_AppID 0 to 3. Init runs once: it sets the device
 * identity, starts the core, resolves the map library path, loads the saved default selection,
 * builds _SysInfo by probing each map folder for DEF.CFL, and then fills every map's Status and
 * Days from CS.Core.System.Get_CSC_DayInfo. Free and competition package IDs are special-cased in
 * the lookups, and a competition ID resolves to the platform map with the most days. DfSysInfo
 * holds the last chosen platform and each platform's map, persisted as XML in ZALDEREN.SYS, and
 * drives the display language.
 */
using CBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CS.Base.Doc
{
    public static class ZALDEREN_SYS
    {
        public static bool bIsZALDERENInstanced = false;
        public static string U3D_AssetBundle_Name = "exp";
        public static bool bBrasarelExp = false;
        /// <summary>
        /// Copied into SysInfo.GP_Version whenever a SysInfo is created, and shown after each
        /// platform name by ZALDEREN_Platform.ToString.
        /// </summary>
        public static string ZALDEREN_Version = "23.4.7.9";
        /// <summary>
        /// Each table holds 16 per-platform map IDs at indices 0 to 15 and the platform's
        /// competition ID at index 16; InitSysInfo_OnePlatform relies on these positions when it
        /// sets bHasLearnMap and bHasCompetitionMap.
        /// </summary>
        public static string[] MapIDs_FS = new string[17]
            {
                "D20",
                "D21",
                "D22",
                "D23",
                "D24",
                "D25",
                "D26",
                "D27",
                "D28",
                "D29",
                "D2A",
                "D2B",
                "D2C",
                "D2D",
                "D2E",
                "D2F",
                "DC2"
            };
        public static string[] MapIDs_U12 = new string[17]
        {
                "DP0",
                "DP1",
                "DP2",
                "DP3",
                "DP4",
                "DP5",
                "DP6",
                "DP7",
                "DP8",
                "DP9",
                "DPA",
                "DPB",
                "DPC",
                "DPD",
                "DPE",
                "DPF",
                "DCP"
        };
        public static string[] MapIDs_U19 = new string[] {
                "DS0",
                "DS1",
                "DS2",
                "DS3",
                "DS4",
                "DS5",
                "DS6",
                "DS7",
                "DS8",
                "DS9",
                "DSA",
                "DSB",
                "DSC",
                "DSD",
                "DSE",
                "DSF",
                "DCS"
        };
        public static string[] MapIDs_Uni = new string[] {
                "DU0",
                "DU1",
                "DU2",
                "DU3",
                "DU4",
                "DU5",
                "DU6",
                "DU7",
                "DU8",
                "DU9",
                "DUA",
                "DUB",
                "DUC",
                "DUD",
                "DUE",
                "DUF",
                "DCU"
        };
        /// <summary>
        /// Null until assigned; GetAIString and GetAllMapInfo dereference it, so they throw
        /// NullReferenceException while it is unset.
        /// </summary>
        public static ZALDEREN_SYS.ZALDEREN_Platform curPltfm = null;
        /// <summary>
        /// LoadDefaultInfo replaces this instance wholesale when ZALDEREN.SYS exists; otherwise it
        /// fills this default instance in place.
        /// </summary>
        private static ZALDEREN_SYS.DefaultSysInfo DfSysInfo = new ZALDEREN_SYS.DefaultSysInfo();
        /// <summary>
        /// Map IDs and file names are appended to it directly, so it must end with a path
        /// separator, as the fallback in LoadDefaultInfo does.
        /// </summary>
        private static string ZALDEREN_MapLib = null;
        private static string SoftwareName = "CSP";
        private static string UserType = "U1";
        /// <summary>
        /// Shared by Init and InitTool, so whichever runs first makes the other return immediately.
        /// </summary>
        private static bool bInited = false;
        /// <summary>
        /// Null until Init reaches InitSysInfo; every registration query indexes its platforms
        /// array.
        /// </summary>
        private static ZALDEREN_SYS.SysInfo _SysInfo = null;

        /// <summary>
        /// Maps a platform ID to its category tag; for example DSS gives "U19", while None and any
        /// ID from 4 upward fall back to "FS".
        /// </summary>
        public static string Get_Cat_String(ZALDEREN_SYS.ZALDEREN_AppID ID)
        {
            if (ID == ZALDEREN_SYS.ZALDEREN_AppID.DS2)
                return "FS";
            if (ID == ZALDEREN_SYS.ZALDEREN_AppID.DSP)
                return "U12";
            if (ID == ZALDEREN_SYS.ZALDEREN_AppID.DSS)
                return "U19";
            return ID == ZALDEREN_SYS.ZALDEREN_AppID.DSU ? "Uni" : "FS";
        }

        /// <summary>
        /// With curPltfm.AppID equal to DSP this yields "AI_ZALDEREN_U12_V2023".
        /// </summary>
        public static string GetAIString() => "AI_ZALDEREN_" + ZALDEREN_SYS.Get_Cat_String(ZALDEREN_SYS.curPltfm.AppID) + "_V2023";

        public static bool IsSameAIInterface(string AIString)
        {
            // Strings under 10 characters are rejected before the current platform is consulted,
            // so null input is answered without touching curPltfm.
            if (AIString == null || AIString.Length < 10)
                return false;
            return AIString.Equals(ZALDEREN_SYS.GetAIString());
        }

        public static ZALDEREN_SYS.SysInfo GetSysInfo() => ZALDEREN_SYS._SysInfo;

        /// <summary>
        /// Call order matters. bInited is set before the remaining steps, so any Init call made
        /// during them returns early. ZALDEREN_MapLib is resolved before LoadDefaultInfo and
        /// InitSysInfo use it, and InitSysInfo must build _SysInfo before UpdateRegStatus walks it.
        /// </summary>
        public static void Init(string User, int ID)
        {
            if (ZALDEREN_SYS.bInited)
                return;
            CS.Device.CsDevManager.software = ZALDEREN_SYS.SoftwareName;
            CS.Device.CsDevManager.userType = ZALDEREN_SYS.UserType;
            CS.Core.System.Init_CSC(User, ID);
            ZALDEREN_SYS.ZALDEREN_MapLib = CSF.Get(CSFolder.CSRS_APP_MapLib);
            ZALDEREN_SYS.bInited = true;
            ZALDEREN_SYS.LoadDefaultInfo();
            CSF.LoadRecentFiles();
            ZALDEREN_SYS.InitSysInfo();
            ZALDEREN_SYS.UpdateRegStatus();
        }

        public static string GetGuiMapLibFolder() => ZALDEREN_SYS.ZALDEREN_MapLib;

        // 获取平台信息，初始化平台
        private static void InitSysInfo_OnePlatform(ZALDEREN_SYS.ZALDEREN_AppID AppID, string NameCN, string Name, string[] MapIDs)
        {
            // 初始化平台
            ZALDEREN_SYS.ZALDEREN_Platform zalderenPlatform = new ZALDEREN_SYS.ZALDEREN_Platform();
            zalderenPlatform.AppID = AppID;
            zalderenPlatform.NameCN = NameCN;
            zalderenPlatform.Name = Name;
            zalderenPlatform.Days = 0;
            zalderenPlatform.Status = ZALDEREN_SYS.ZALDEREN_Status.NotAdded;
            zalderenPlatform.bHasLearnMap = false;
            zalderenPlatform.bHasCompetitionMap = false;

            // 获取平台下的地图列表
            for (int index = 0; index < MapIDs.Length; ++index)
            {
                // Only folders containing DEF.CFL become maps, so the Maps list can be shorter
                // than the ID table and list positions then no longer match table indices.
                if (File.Exists(ZALDEREN_SYS.ZALDEREN_MapLib + MapIDs[index] + "\\DEF.CFL"))
                {
                    ZALDEREN_SYS.ZALDEREN_Map zalderenMap = new ZALDEREN_SYS.ZALDEREN_Map();
                    zalderenMap.AppID = AppID;
                    zalderenMap.CFL_Name = MapIDs[index] + "\\DEF.CFL"; // 地图所在路径
                    zalderenMap.Days = 0;
                    zalderenMap.MapID = MapIDs[index];
                    // Every map starts UnRegistered with zero days and uses its ID for both names;
                    // UpdateRegStatus later replaces Status and Days.
                    zalderenMap.MapVer = "1.0.0";
                    zalderenMap.Name = MapIDs[index];
                    zalderenMap.NameCN = MapIDs[index];
                    zalderenMap.Status = ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
                    zalderenPlatform.Maps.Add(zalderenMap); // 加入平台

                    // Index 4 and index 16 do not count as learning maps; in the FS table index 4
                    // is "D24", one of the IDs IsEnglishPack also lists. Only index 16, the
                    // competition entry, sets bHasCompetitionMap.
                    if (index < 16 && index != 4)
                        zalderenPlatform.bHasLearnMap = true;
                    if (index == 16)
                        zalderenPlatform.bHasCompetitionMap = true;
                }
            }

            // AppID 作为平台index
            ZALDEREN_SYS._SysInfo.platforms[(int)AppID] = zalderenPlatform;
        }

        // 初始化系统信息，平台0 初级 平台1 中级 平台2 高级 平台3 大学
        private static void InitSysInfo()
        {
            // A fresh SysInfo replaces any earlier one, so maps found by a previous call are
            // discarded.
            ZALDEREN_SYS._SysInfo = new ZALDEREN_SYS.SysInfo();

            string NameCN = "I - 初级";
            string Name = "Auto-Delivering - I";
            ZALDEREN_SYS.InitSysInfo_OnePlatform(ZALDEREN_SYS.ZALDEREN_AppID.DS2, NameCN, Name, ZALDEREN_SYS.MapIDs_FS);

            NameCN = "II - 中级";
            Name = "Auto-Delivering- II";
            ZALDEREN_SYS.InitSysInfo_OnePlatform(ZALDEREN_SYS.ZALDEREN_AppID.DSP, NameCN, Name, ZALDEREN_SYS.MapIDs_U12);

            NameCN = "III - 高级";
            Name = "Auto-Delivering - III";
            ZALDEREN_SYS.InitSysInfo_OnePlatform(ZALDEREN_SYS.ZALDEREN_AppID.DSS, NameCN, Name, ZALDEREN_SYS.MapIDs_U19);

            NameCN = "IV - 大学";
            Name = "Auto-Delivering - 1V";
            ZALDEREN_SYS.InitSysInfo_OnePlatform(ZALDEREN_SYS.ZALDEREN_AppID.DSU, NameCN, Name, ZALDEREN_SYS.MapIDs_Uni);

        }

        /// <summary>
        /// Free pack IDs appear in none of the MapIDs tables; the lookups below treat them as
        /// registered without consulting the core.
        /// </summary>
        private static bool IsFreePack(string ID) => ID.Equals("EXP") || ID.Equals("EP2") || ID.Equals("EPP") || ID.Equals("EPS") || ID.Equals("EPU");

        private static bool IsCompetitionPack(string ID) => ID.Equals("DC2") || ID.Equals("DCP") || ID.Equals("DCS") || ID.Equals("DCU");

        /// <summary>
        /// Competition IDs, free IDs and the index-4 map of each table are shown in English;
        /// GetShowLan uses this to pick the shown language.
        /// </summary>
        public static bool IsEnglishPack(string ID) => ID.Equals("DC2") || ID.Equals("DCP") || ID.Equals("DCS") || ID.Equals("DCU") || ZALDEREN_SYS.IsFreePack(ID) || ID.Equals("D24") || ID.Equals("DP4") || ID.Equals("DS4") || ID.Equals("DU4");

        /// <summary>
        /// Returns the platform index for a competition ID; "DC2" and any non-competition ID both
        /// give 0.
        /// </summary>
        private static int GetCompetitionAppID(string ID)
        {
            int competitionAppId = 0;
            if (ID.Equals("DCP"))
                competitionAppId = 1;
            if (ID.Equals("DCS"))
                competitionAppId = 2;
            if (ID.Equals("DCU"))
                competitionAppId = 3;
            return competitionAppId;
        }

        /// <summary>
        /// Returns null for malformed or free IDs. A competition ID is swapped for the platform map
        /// with the highest day count, and the strict comparison keeps the first map on ties. For
        /// example, if DS0 reports 5 and DS3 reports 20, "DCS" becomes "DS3 8900". If no map
        /// reports more than -1, the competition ID itself is kept. Needs _SysInfo from Init.
        /// </summary>
        public static string GetRegStr(string ID)
        {
            if (ID == null || ID.Length != 3)
                return null;
            if (ZALDEREN_SYS.IsFreePack(ID))
                return null;
            if (ZALDEREN_SYS.IsCompetitionPack(ID))
            {
                int competitionAppId = ZALDEREN_SYS.GetCompetitionAppID(ID);
                int num1 = -1;
                int num2 = -1;
                foreach (ZALDEREN_SYS.ZALDEREN_Map map in ZALDEREN_SYS._SysInfo.platforms[competitionAppId].Maps)
                {
                    num2 = CS.Core.System.Get_CSC_DayInfo(map.MapID + " 8900");
                    if (num1 < num2)
                    {
                        num1 = num2;
                        ID = map.MapID;
                    }
                }
            }
            return ID + " 8900";
        }

        /// <summary>
        /// Resolves competition IDs the same way as GetRegStr, but returns text. The core's
        /// registration info is returned when the chosen ID has zero or more days, "Registered" for
        /// free packs, and "UnRegistered" otherwise.
        /// </summary>
        public static string GetRegInfo(string ID)
        {
            if (ID == null || ID.Length != 3)
                return "UnRegistered";
            int num = -1;
            if (ZALDEREN_SYS.IsCompetitionPack(ID))
            {
                int competitionAppId = ZALDEREN_SYS.GetCompetitionAppID(ID);
                int num2 = -1;
                foreach (ZALDEREN_SYS.ZALDEREN_Map map in ZALDEREN_SYS._SysInfo.platforms[competitionAppId].Maps)
                {
                    num2 = CS.Core.System.Get_CSC_DayInfo(map.MapID + " 8900");
                    if (num < num2)
                    {
                        num = num2;
                        ID = map.MapID;
                    }
                }
            }
            else
            {
                if (ZALDEREN_SYS.IsFreePack(ID))
                    return "Registered";
                num = CS.Core.System.Get_CSC_DayInfo(ID + " 8900");
            }
            // A negative day count, including -2, yields "UnRegistered" here, whereas
            // CheckRegByString reports -2 separately as OutOfDate.
            return num >= 0 ? CS.Core.System.Get_CSC_RegInfo(ID + " 8900") : "UnRegistered";
        }

        /// <summary>
        /// Joins the core's info line for each ordinary map of the current platform, each line
        /// ending in CRLF. Competition and free maps are skipped, and a placeholder line is
        /// returned when nothing remains.
        /// </summary>
        public static string GetAllMapInfo()
        {
            string allMapInfo = "";
            foreach (ZALDEREN_SYS.ZALDEREN_Map map in ZALDEREN_SYS.curPltfm.Maps)
            {
                if (map.AppID == ZALDEREN_SYS.curPltfm.AppID && !ZALDEREN_SYS.IsCompetitionPack(map.MapID) && !ZALDEREN_SYS.IsFreePack(map.MapID))
                    allMapInfo = allMapInfo + CS.Core.System.Get_CSS_MapInfo(map.MapID + " 8900") + "\r\n";
            }
            if (allMapInfo.Length == 0)
                allMapInfo = "UnReigistered.\r\n";
            return allMapInfo;
        }

        /// <summary>
        /// Day counts of 0 or more mean Registered, -2 means OutOfDate, and any other negative
        /// means UnRegistered. RegDays is written only on the core path, so for invalid or free IDs
        /// the caller's value is kept, such as the 0 set in InitSysInfo_OnePlatform.
        /// </summary>
        private static ZALDEREN_SYS.ZALDEREN_Status CheckRegByString(string ID, ref int RegDays)
        {
            if (ID == null || ID.Length != 3)
                return ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
            if (ZALDEREN_SYS.IsFreePack(ID))
                return ZALDEREN_SYS.ZALDEREN_Status.Registered;
            int num = CS.Core.System.Get_CSC_DayInfo(ID + " 8900");
            RegDays = num;
            if (RegDays >= 0)
                return ZALDEREN_SYS.ZALDEREN_Status.Registered;
            return RegDays == -2 ? ZALDEREN_SYS.ZALDEREN_Status.OutOfDate : ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
        }

        /// <summary>
        /// Recomputes every map's Status and Days from the core and sets each platform's Days to
        /// the largest map value. For maps with 12 and 30 days the platform gets 30; with no
        /// qualifying map it gets -1. A platform with maps becomes Added, and one without maps
        /// becomes NotAdded.
        /// </summary>
        public static void UpdateRegStatus()
        {
            for (int index = 0; index < 4; ++index)
            {
                ZALDEREN_SYS.ZALDEREN_Platform platform = ZALDEREN_SYS._SysInfo.platforms[index];
                if (platform != null)
                {
                    if (platform.Maps == null || platform.Maps.Count <= 0)
                    {
                        platform.Status = ZALDEREN_SYS.ZALDEREN_Status.NotAdded;
                    }
                    else
                    {
                        platform.Status = ZALDEREN_SYS.ZALDEREN_Status.Added;
                        platform.Days = 100;
                        int val1 = -1;
                        foreach (ZALDEREN_SYS.ZALDEREN_Map map in platform.Maps)
                        {
                            if (map.AppID == platform.AppID && map.MapID != null && map.MapID.Length == 3)
                            {
                                // Passing the field by ref lets CheckRegByString store the day
                                // count straight into the map.
                                map.Status = ZALDEREN_SYS.CheckRegByString(map.MapID, ref map.Days);
                                if (val1 < map.Days)
                                    val1 = map.Days;
                            }
                        }
                        platform.Days = val1;
                    }
                }
            }
        }

        /// <summary>
        /// Looks the map up by exact, case-sensitive ID in the platform's list. Only Registered
        /// passes through, so OutOfDate, NotAdded and a missing map all report UnRegistered.
        /// gpAppID must be 0 to 3 to index platforms.
        /// </summary>
        public static ZALDEREN_SYS.ZALDEREN_Status GetPackageStatus(ZALDEREN_SYS.ZALDEREN_AppID gpAppID, string MapID)
        {
            if (gpAppID == ZALDEREN_SYS.ZALDEREN_AppID.None)
                return ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
            foreach (ZALDEREN_SYS.ZALDEREN_Map map in ZALDEREN_SYS._SysInfo.platforms[(int)gpAppID].Maps)
            {
                if (map.MapID != null && map.MapID.Equals(MapID))
                    return map.Status == ZALDEREN_SYS.ZALDEREN_Status.Registered ? ZALDEREN_SYS.ZALDEREN_Status.Registered : ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
            }
            return ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;
        }

        /// <summary>
        /// Free packs report 999 regardless of platform. Otherwise the map's days are returned only
        /// while it is Registered, and -1 in every other case, including None and a missing map.
        /// </summary>
        public static int GetPackageDays(ZALDEREN_SYS.ZALDEREN_AppID gpAppID, string MapID)
        {
            if (ZALDEREN_SYS.IsFreePack(MapID))
                return 999;
            if (gpAppID == ZALDEREN_SYS.ZALDEREN_AppID.None)
                return -1;
            foreach (ZALDEREN_SYS.ZALDEREN_Map map in ZALDEREN_SYS._SysInfo.platforms[(int)gpAppID].Maps)
            {
                if (map.MapID != null && map.MapID.Equals(MapID))
                    return map.Status == ZALDEREN_SYS.ZALDEREN_Status.Registered ? map.Days : -1;
            }
            return -1;
        }

        /// <summary>
        /// Reports Registered only when the platform's own Status is Registered, and UnRegistered
        /// for any other value; gpAppID must be 0 to 3.
        /// </summary>
        public static ZALDEREN_SYS.ZALDEREN_Status GetPlatformStatus(ZALDEREN_SYS.ZALDEREN_AppID gpAppID) => ZALDEREN_SYS._SysInfo.platforms[(int)gpAppID].Status == ZALDEREN_SYS.ZALDEREN_Status.Registered ? ZALDEREN_SYS.ZALDEREN_Status.Registered : ZALDEREN_SYS.ZALDEREN_Status.UnRegistered;

        /// <summary>
        /// Returns the largest map day count computed by UpdateRegStatus, or -1 if no map
        /// qualified.
        /// </summary>
        public static int GetPlatformDays(ZALDEREN_SYS.ZALDEREN_AppID gpAppID) => ZALDEREN_SYS._SysInfo.platforms[(int)gpAppID].Days;

        /// <summary>
        /// Returns without registering when the map is null or its AppID is 4 or above. Because
        /// &amp;&amp; binds tighter than ||, the dialog appears only for a Registered map with more
        /// than 3 days left, and any answer but Yes cancels; at 3 days or fewer the map
        /// re-registers without asking. UpdateRegStatus then refreshes every map held in _SysInfo,
        /// so a map object taken from a platform's Maps sees its new Status and Days.
        /// </summary>
        public static void RegMap(ref ZALDEREN_SYS.ZALDEREN_Map gpMap)
        {
            if (gpMap == null || (int)gpMap.AppID >= 4 || gpMap.Days > 3 && gpMap.Status == ZALDEREN_SYS.ZALDEREN_Status.Registered && LanHelp.Show("The current registration is still valid for " + gpMap.Days.ToString() + " days. If you continue to register, the expiration date will be updated with current Serial No.", "当前注册还有" + gpMap.Days.ToString() + "天有效期。如果继续注册，有效期将根据当前签序列号更新。", LanHelp.Get("Continue Registration?", "继续注册?"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            CS.Core.System.Reg_CSC(gpMap.MapID + " 8900");
            ZALDEREN_SYS.UpdateRegStatus();
        }

        /// <summary>
        /// Falls back to English when no default info is loaded.
        /// </summary>
        public static LanguageID GetCoreLanID() => ZALDEREN_SYS.DfSysInfo != null ? ZALDEREN_SYS.DfSysInfo.CoreLanID : LanguageID.English;

        /// <summary>
        /// Forces English for the saved map language, the shown language and the message manager,
        /// and records AppID, without writing ZALDEREN.SYS.
        /// </summary>
        public static void Update_Cat_Lan_ForEXP(ZALDEREN_SYS.ZALDEREN_AppID AppID)
        {
            ZALDEREN_SYS.DfSysInfo.LastMap_LanID = LanguageID.English;
            ZALDEREN_SYS.DfSysInfo.AppID = AppID;
            LanHelp.iLanShow = LanguageID.English;
            MSG_Manager.Set_LanguageID((int)LanguageID.English);
        }

        /// <summary>
        /// The core language follows LanHelp.iLanHelp. The shown language is stored in both
        /// LastMap_LanID and LanHelp.iLanShow: English for English packs, iLanHelp otherwise. appID
        /// must be 0 or more because it indexes MapIDs.
        /// </summary>
        private static void Update_Cat_Lan(ZALDEREN_SYS.ZALDEREN_AppID appID)
        {
            ZALDEREN_SYS.DfSysInfo.CoreLanID = LanHelp.iLanHelp;
            ZALDEREN_SYS.DfSysInfo.LastMap_LanID = LanHelp.iLanShow = ZALDEREN_SYS.GetShowLan(ZALDEREN_SYS.DfSysInfo.MapIDs[(int)appID]);
            MSG_Manager.Set_LanguageID((int)LanHelp.iLanShow);
        }

        /// <summary>
        /// Uses a MapLib folder beside the working directory when Init has not resolved one.
        /// Without ZALDEREN.SYS, each platform defaults to its first map and no platform is
        /// selected, so the languages are left unchanged. Errors are logged and shown, not
        /// rethrown.
        /// </summary>
        public static void LoadDefaultInfo()
        {
            try
            {
                if (ZALDEREN_SYS.ZALDEREN_MapLib == null)
                    ZALDEREN_SYS.ZALDEREN_MapLib = Environment.CurrentDirectory + "\\..\\MapLib\\";
                if (File.Exists(ZALDEREN_SYS.ZALDEREN_MapLib + "ZALDEREN.SYS"))
                    ZALDEREN_SYS.DfSysInfo = (ZALDEREN_SYS.DefaultSysInfo)BRASAREL.Archive.Load_XMLObj(ZALDEREN_SYS.ZALDEREN_MapLib + "ZALDEREN.SYS", typeof(ZALDEREN_SYS.DefaultSysInfo));
                else
                {
                    ZALDEREN_SYS.DfSysInfo.AppID = ZALDEREN_SYS.ZALDEREN_AppID.None;
                    ZALDEREN_SYS.DfSysInfo.MapIDs[0] = "D20";
                    ZALDEREN_SYS.DfSysInfo.MapIDs[1] = "DP0";
                    ZALDEREN_SYS.DfSysInfo.MapIDs[2] = "DS0";
                    ZALDEREN_SYS.DfSysInfo.MapIDs[3] = "DU0";
                }
                // None (-1) would index MapIDs out of range in Update_Cat_Lan, so languages are
                // applied only when a platform was saved.
                if (ZALDEREN_SYS.DfSysInfo.AppID != ZALDEREN_SYS.ZALDEREN_AppID.None)
                    ZALDEREN_SYS.Update_Cat_Lan(ZALDEREN_SYS.DfSysInfo.AppID);
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);
                LanHelp.Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }

        private static LanguageID GetShowLan(string mapID) => !ZALDEREN_SYS.IsEnglishPack(mapID) ? LanHelp.iLanHelp : LanguageID.English;

        /// <summary>
        /// Records the chosen platform and its map, applies the matching languages, then writes the
        /// whole object back to ZALDEREN.SYS under the map library. Failures are logged and shown
        /// instead of thrown.
        /// </summary>
        public static void SaveDefaultInfo(ZALDEREN_SYS.ZALDEREN_AppID appID, string mapID)
        {
            try
            {
                if (ZALDEREN_SYS.DfSysInfo == null)
                    return;
                ZALDEREN_SYS.DfSysInfo.AppID = appID;
                ZALDEREN_SYS.DfSysInfo.MapIDs[(int)appID] = mapID;
                ZALDEREN_SYS.DfSysInfo.LastMap_LanID = ZALDEREN_SYS.GetShowLan(mapID);
                ZALDEREN_SYS.Update_Cat_Lan(appID);
                BRASAREL.Archive.Save_XMLObj(ZALDEREN_SYS.DfSysInfo, typeof(ZALDEREN_SYS.DefaultSysInfo), ZALDEREN_SYS.ZALDEREN_MapLib + "ZALDEREN.SYS");
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);
                LanHelp.Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }

        public static ZALDEREN_SYS.ZALDEREN_AppID GetDeafault_AppID() => ZALDEREN_SYS.DfSysInfo != null ? ZALDEREN_SYS.DfSysInfo.AppID : ZALDEREN_SYS.ZALDEREN_AppID.None;

        /// <summary>
        /// Gives an empty string when no default info is loaded; a slot that was never assigned
        /// gives null.
        /// </summary>
        public static string GetDeafault_MapID(ZALDEREN_SYS.ZALDEREN_AppID appID) => ZALDEREN_SYS.DfSysInfo != null ? ZALDEREN_SYS.DfSysInfo.MapIDs[(int)appID] : "";

        /// <summary>
        /// Alternative initialisation that only starts the core. Because it sets bInited, a later
        /// Init returns at once and leaves the map library and _SysInfo unset.
        /// </summary>
        public static void InitTool()
        {
            if (ZALDEREN_SYS.bInited)
                return;
            CS.Core.System.Init("TOOL 2018", "User", 0);
            ZALDEREN_SYS.bInited = true;
        }

        /// <summary>
        /// XML-serialised form of ZALDEREN.SYS. MapIDs is indexed by AppID, and the code here fills
        /// slots 0 to 3.
        /// </summary>
        public class DefaultSysInfo
        {
            public LanguageID LastMap_LanID;
            public LanguageID CoreLanID;
            public ZALDEREN_SYS.ZALDEREN_AppID AppID;
            public string[] MapIDs = new string[8];
        }

        public class ZALDEREN_Map
        {
            public string MapVer;
            public ZALDEREN_SYS.ZALDEREN_AppID AppID;
            public string PartnerID;
            public ZALDEREN_SYS.ZALDEREN_Status Status;
            public string CFL_Name;
            public string MapID;
            public string Name;
            public string NameCN;
            public int Days;

            /// <summary>
            /// Competition maps are always English; other maps use the saved core language, or
            /// English when no saved info exists.
            /// </summary>
            public LanguageID GetLanguage()
            {
                LanguageID languageId;
                if (this.MapID == "DCU" || this.MapID == "DCP" || (this.MapID == "DCS" || this.MapID == "DC2"))
                    languageId = LanguageID.English;
                else if (ZALDEREN_SYS.DfSysInfo != null)
                    languageId = ZALDEREN_SYS.DfSysInfo.CoreLanID;
                else
                    languageId = LanguageID.English;
                return languageId;
            }

            /// <summary>
            /// The bilingual name is used only when NameCN is longer than two characters, so a map
            /// named "DS0" qualifies. A status suffix follows for NotAdded, UnRegistered and
            /// OutOfDate, while Added and Registered add nothing.
            /// </summary>
            public override string ToString()
            {
                string str = this.Name;
                if (this.NameCN != null && this.NameCN.Length > 2)
                    str = LanHelp.Get(this.Name, this.NameCN);
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.NotAdded)
                    str += LanHelp.Get("(No Platfrom)", "(没平台)");
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.UnRegistered)
                    str += LanHelp.Get("(Unregistered)", "(未注册)");
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.OutOfDate)
                    str += LanHelp.Get("(Out of Date)", "(已过期)");
                return str;
            }
        }

        public class ZALDEREN_Platform
        {
            public List<ZALDEREN_SYS.ZALDEREN_Map> Maps = new List<ZALDEREN_SYS.ZALDEREN_Map>();
            public ZALDEREN_SYS.ZALDEREN_AppID AppID;
            public string PartnerID;
            public string Name = "";
            public string NameCN = "";
            public ZALDEREN_SYS.ZALDEREN_Status Status;
            public int Days;
            public bool bHasCompetitionMap;
            public bool bHasLearnMap;

            /// <summary>
            /// Same naming and suffix rules as the map version, with the shared version string from
            /// _SysInfo after the name, so _SysInfo must exist.
            /// </summary>
            public override string ToString()
            {
                string str = this.Name + "     V" + ZALDEREN_SYS._SysInfo.GP_Version;
                if (this.NameCN != null && this.NameCN.Length > 2)
                    str = LanHelp.Get(this.Name, this.NameCN) + "     V" + ZALDEREN_SYS._SysInfo.GP_Version;
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.NotAdded)
                    str += LanHelp.Get("(No Platfrom)", "(没平台)");
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.UnRegistered)
                    str += LanHelp.Get("(Unregistered)", "(未注册)");
                if (this.Status == ZALDEREN_SYS.ZALDEREN_Status.OutOfDate)
                    str += LanHelp.Get("(Out of Date)", "(已过期)");
                return str;
            }

            /// <summary>
            /// Finds this platform's competition map by comparing upper-cased map IDs, or returns
            /// null when the platform has none or AppID is outside 0 to 3.
            /// </summary>
            public ZALDEREN_SYS.ZALDEREN_Map GetCompeteMap()
            {
                string competeMapID = "";
                if (this.AppID == ZALDEREN_SYS.ZALDEREN_AppID.DS2)
                    competeMapID = "DC2";
                else if (this.AppID == ZALDEREN_SYS.ZALDEREN_AppID.DSP)
                    competeMapID = "DCP";
                else if (this.AppID == ZALDEREN_SYS.ZALDEREN_AppID.DSS)
                    competeMapID = "DCS";
                else if (this.AppID == ZALDEREN_SYS.ZALDEREN_AppID.DSU)
                    competeMapID = "DCU";
                if (competeMapID.Length == 0)
                    return null;
                foreach (ZALDEREN_SYS.ZALDEREN_Map map in this.Maps)
                {
                    if (map.MapID.ToUpper().Equals(competeMapID))
                        return map;
                }
                return null;
            }
        }

        /// <summary>
        /// platforms has one slot per AppID from 0 to 3; a slot stays null until InitSysInfo fills
        /// it.
        /// </summary>
        public class SysInfo
        {
            public ZALDEREN_SYS.ZALDEREN_Platform[] platforms = new ZALDEREN_SYS.ZALDEREN_Platform[4];
            public string GP_Version = ZALDEREN_SYS.ZALDEREN_Version;
        }

        /// <summary>
        /// LicensedOK and AD_NOT_EXIST are aliases with the same values as Registered and NotAdded,
        /// so they compare equal to them.
        /// </summary>
        public enum ZALDEREN_Status
        {
            NotAdded,
            Added,
            UnRegistered,
            Registered,
            OutOfDate,
            LicensedOK = Registered,
            AD_NOT_EXIST = NotAdded,
        }

        /// <summary>
        /// Only DS2 to DSU, values 0 to 3, index platforms and DefaultSysInfo.MapIDs.
        /// UniProg_English continues after DSU at 4, so it and every later member fall outside the
        /// platforms array, and RegMap ignores them.
        /// </summary>
        public enum ZALDEREN_AppID
        {
            None = -1,
            DS2 = 0,
            DSP = 1,
            DSS = 2,
            DSU = 3,
            FS = DS2,
            U12 = DSP,
            U19 = DSS,
            UniProg = DSU,
            UniProg_English,
            ZALDEREN,
            ZALDEREN_U19,
            ZALDEREN_U20,
            ZALDEREN_U21,
            ZALDEREN_Uni,
            ADU,
            DevApp,
            FeupBot,
            Codespace,
            Standard,
            UnifiedCode,
            ZALDEREN_PBL_EN_Basic,
            ZALDEREN_AppID_OverCanopy,
        }
    }
}
