/*
 * Keeps the process-wide static registry of rescue platforms, map libraries and the last-used
 * selection. Init configures the device manager and core system once, guarded by bInited. It then
 * builds the system info from the archived Sys.SI or from built-in defaults, loads every DEF.ML
 * found under the map-library folder and refreshes registration status. Registration queries go to
 * CS.Core.System with an app or map ID plus a fixed suffix, and the day counts returned decide
 * each RegStatus. LoadDefaultInfo and SaveDefaultInfo read and write the Sys.DI XML file holding
 * the last app, map library and map file, and both re-derive the display language from that
 * choice.
 */
using CBase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CS.Core;
using CS.Device;

namespace CS.Base.Doc
{
    public static class RscSYS
    {
        public static bool bRegRCJ = false;  //将软件注册成RCJ软件。
        public static bool bIsRSCInstanced = false;  //RSC是否产生成第二个实例。

        /// <summary>
        /// NotAdded is 0, so a new RSCMapLib or RSCPlatform whose Status is never assigned reads as
        /// NotAdded.
        /// </summary>
        public enum RegStatus
        {
            NotAdded = 0,
            UnRegistered,
            Registered,
            OutOfDate,
            Bonding
        }
        /// <summary>
        /// The values 0 to 5 double as indexes into SysInfo.platforms, which has exactly six slots;
        /// a new member needs the array enlarged to match.
        /// </summary>
        public enum RSCAppID:int
        {
            RWA = 0,
            RWB ,
            RS2,
            RSP,
            RSS,
            RSU
        }
        public enum UserType
        {
            User=0,
            PowerUser,
            Amin
        }
        /// <summary>
        /// Every built-in platform created in InitSysInfo_RSC uses VRBotD1.
        /// </summary>
        public enum BotType
        {
            BotRoll = 0,
            VRBotD1 = 1,
        }

        public static string U3D_AssetBundle_Name = "exp";  //记录地图所用的素材包的名称。如“sar_u19”或“exp”等。

        /// <summary>
        /// Starts as a fresh instance whose AppID is the default RWA (0), and is replaced when
        /// LoadDefaultInfo finds Sys.DI. A null result from that load is tolerated by the
        /// GetDeafault_* getters.
        /// </summary>
        static DefaultRSCInfo _DfSysInfo=new DefaultRSCInfo();  //默认的信息。

        /// <summary>
        /// Assigned only in Init; SaveDefaultInfo prefixes it to Sys.DI. Before Init it is null,
        /// and the concatenation then yields the bare file name.
        /// </summary>
        public static string RSC_SYS_Folder = null;  //这是系统设定文件所在的路径。

        /// <summary>
        /// Written into CsDevManager on every Init call, including repeated calls that return early
        /// at the bInited guard.
        /// </summary>
        static string HW_StName = "CSP";
        static string HWType = "U1";     
        /// <summary>
        /// GetAllMapInfo dereferences this, so it must be set before that method is called.
        /// </summary>
        public static RSCPlatform curPltfm = null;   //当前拥有的平台。
        /// <summary>
        /// Nothing in this class assigns this field.
        /// </summary>
        public static RSCMap curMap = null;  //当前加载的地图。每次开始都会创建一个新的。

        /// <summary>
        /// Shared by InitTool and Init: once either has run, the other returns early without doing
        /// its own setup.
        /// </summary>
        private static bool bInited = false;
        /// <summary>
        /// Stamped into SysInfo.Version on every load or rebuild, and shown by RSCPlatform.ToString
        /// for every app except RWA and RWB.
        /// </summary>
        public static string RCAP_RSCVersion = "23.4.7.9";
        /// <summary>
        /// RSCPlatform.ToString shows this version only for RWA and RWB.
        /// </summary>
        public static string RCJ_RSCVersion = "23.8.7.9";
        /// <summary>
        /// Thin wrapper that lets LanHelp pick the English or the Chinese text.
        /// </summary>
        public static string Get(string EnStr, string CnString )
        {
            return CBase.LanHelp.Get(EnStr, CnString);
        }
        /// <summary>
        /// Reads the default AppID, so with the initial DefaultRSCInfo it yields
        /// "AI_RSC_RWA_V2023", and after loading a Sys.DI with RSS it yields "AI_RSC_RSS_V2023".
        /// </summary>
        public static string GetAIString()
        {
            return "AI_RSC_" + _DfSysInfo.AppID.ToString() + "_V2023";
        }
        /// <summary>
        /// Reads _RSC_SysInfo directly, so it reflects whichever SysInfo the last InitSysInfo_RSC
        /// call left in place.
        /// </summary>
        public static UserType GetUserType()
        {
            return _RSC_SysInfo.User;
        }
        /// <summary>
        /// The result from LanHelp is discarded and OK is always returned; callers that need Yes/No
        /// must use the four-argument overload.
        /// </summary>
        public static DialogResult Show(string EnStr, string CnString)
        {
            CBase.LanHelp.Show(EnStr, CnString);
            return DialogResult.OK;
        }
        public static DialogResult Show(string EnStr, string CnString, string caption, MessageBoxButtons bt)
        {
            return CBase.LanHelp.Show(EnStr, CnString,caption,bt);
        }

        /// <summary>
        /// Passes false, so Sys.SI is ignored: the defaults are rebuilt and written back over the
        /// file. No map libraries are added and UpdateRegStatus is not run, so the platforms come
        /// back UnRegistered with Days -1 and MapLibs is empty.
        /// </summary>
        public static SysInfo InitAndGetSysInfo()
        {
            InitSysInfo_RSC(false);
            return _RSC_SysInfo;
        }


        #region 系统的平台及数据库信息。

        /// <summary>
        /// Serialized as XML into Sys.DI by SaveDefaultInfo and read back by LoadDefaultInfo.
        /// </summary>
        public class DefaultRSCInfo
        {
            /// <summary>
            /// 当前选定的语言。
            /// </summary>
            public LanguageID LanguageID;
            /// <summary>
            /// 当前选定的平台。
            /// </summary>
            public RSCAppID AppID ;
            /// <summary>
            /// 当前选定的地图包ID。
            /// </summary>
            public string MapLibID;

            /// <summary>
            /// 当前选定的地图文件名。
            /// </summary>
            public string NapFileName;
        }
        /// <summary>
        /// One entry of RSCMapLib.Maps. GetRegDays_ComputePlatform builds a DateTime from DL_Year,
        /// DL_Month and DL_Day, so they must form a valid date or that constructor throws.
        /// </summary>
        public class RSCMap
        {
            /// <summary>
            /// After AddMapLibs this holds only the last folder and file name, or null when the
            /// stored path had fewer than two backslash-separated parts.
            /// </summary>
            public string MapFile;  //文件名

            /// <summary>
            /// 本地图文件的长度。
            /// </summary>
            public long FileLength;

            /// <summary>
            /// 本地图的密钥。
            /// </summary>
            public string Password;

            public string Name = "";

            public string NameCN = "";

            /// <summary>
            /// 本地图多久过期。（年月日）
            /// </summary>
            public int DL_Year, DL_Day, DL_Month;

            /// <summary>
            /// Falls back to the localized generic title when Name is null or empty; for example an
            /// unnamed map shows as "Rescue Map" in English.
            /// </summary>
            public override string ToString()
            {
                string rst = Name;
                if (rst == null || rst.Length == 0)
                {
                    return RscSYS.Get("Rescue Map", "搜救地图");
                }
                return rst;
            }
        }
        /// <summary>
        /// Deserialized from the DEF.ML file in the map-library folder named after its ID;
        /// AddMapLibs resets Status to UnRegistered until UpdateRegStatus runs.
        /// </summary>
        public class RSCMapLib
        {

            public string MapID = "";  //这是3个字母：RC2,RCP,RCS,RCU,RW1,RW2,RAP  or  R20-R2F,RP0-RPF,RS0-RSF,RU0-RUF

            public string MapVer = "1.0.0";  //地图的版本。

            /// <summary>
            /// Get_MapLib and Get_MapLib_List match this flag exactly, while GetAllMapInfo and
            /// GetRegDays_ComputePlatform skip libraries where it is true.
            /// </summary>
            public bool bCompete;  //平时不搜救。R3??,RC??

            public string Name = "";

            /// <summary>
            /// Must not be null, because both ToString methods read its Length; it switches to the
            /// bilingual name only when longer than two characters.
            /// </summary>
            public string NameCN = "";
            public RSCAppID AppID;

            /// <summary>
            /// 这是此地图包中的地图集合。
            /// </summary>
            public List<RSCMap> Maps = new List<RSCMap>();


            #region 注册信息
            /// <summary>
            /// 该地图的注册状态。
            /// </summary>
            public RegStatus Status;

            /// <summary>
            /// 当前注册过期剩余天数。
            /// </summary>
            public int Days;
            #endregion

            /// <summary>
            /// Besides formatting, this mutates the object: for the four IDs R24, RP4, RS4 and RU4
            /// it forces Days to 999 and Status to Registered, so displaying one of those libraries
            /// marks it registered. Registered adds no suffix; for example Name "Maps" with Status
            /// UnRegistered shows as "Maps(Unregistered)" in English.
            /// </summary>
            public override string ToString()
            {
                string rst = Name;
                if (NameCN.Length > 2)
                {
                    rst = CBase.LanHelp.Get(Name,NameCN);
                }
                if (MapID.Equals("R24") || MapID.Equals("RP4") || MapID.Equals("RS4") || MapID.Equals("RU4"))  //只添加一张地图
                {
                    Days = 999;  //已注册
                    Status = RegStatus.Registered;  //已注册。
                }
                if (Status == RegStatus.NotAdded)
                {
                    rst += LanHelp.Get("(No Platfrom)", "(没平台)");
                }
                if (Status == RegStatus.UnRegistered)
                {
                    rst += LanHelp.Get("(Unregistered)","(未注册)");
                }
                if (Status == RegStatus.OutOfDate)
                {
                    rst += LanHelp.Get("(Out of Date)","(已过期)");
                }
                return rst;
            }

        }
        /// <summary>
        /// One instance per RSCAppID, stored at the index equal to that ID in SysInfo.platforms.
        /// </summary>
        public class RSCPlatform
        {
            public string Name = "";

            public string NameCN = "";

            public RSCAppID AppID;

            #region 注册信息
            /// <summary>
            /// 该版本的注册状态。
            /// </summary>
            public RegStatus Status;
            #endregion

            /// <summary>
            /// 该平台的版本
            /// </summary>
            public string RDIFile = null;

            /// <summary>
            /// Set to -1 when the built-in platforms are created; UpdateRegStatus sets 999 for
            /// every platform whose Status is not NotAdded, and RegPlatform may store a value from
            /// Reg_CSC before that.
            /// </summary>
            public int Days;  //当前剩余的天数。

            /// <summary>
            /// 是否是比赛用版本。
            /// </summary>
            public bool bCompete;  

            public  BotType BotType;  //机器人类型。

            public int MovingObjInWorld2;  //第二世界有动态障碍物吗？0？没有，1？固定动态障碍物，2？转动的障碍物。3：从CSV文件中读取。

            public bool bHasSuperGem = true;  //世界2中有强化武器块。SW1，SW2
            public bool bSuperTeam;  //是否支持团队3重复配置。

          
            public bool bRegenrateGem;  //宝石点会再生吗？

            public bool bStopWhenCollectedAllGem;  //当死亡的救援车数量等于总数时，收集到所有宝石时终止。 bRegenrateGem 为真时才有效。

            public bool bRandomPlaceGem; //宝石会随机分布吗？RIG.CSV文件

            //------图块的特征属性。
            public bool bHasTeleport;  //有没传送点

          
            public bool bHasWorld1;  //有无第一世界

            public bool bHasRealBot;  //有无真实机器人。

            public bool bHasWall;  //有无真实墙体。
            public bool bHasShadow; //有无墙影。
            public bool bHasCordinate;  //有无局部坐标系统。
            public bool bHasBlindArea;  //有无盲区标识。
            public bool bHasVision;  //有无视野感知。

            /// <summary>
            /// The three durations are assigned per platform in InitSysInfo_RSC; for example U12
            /// gets 3, 0 and 3.
            /// </summary>
            public int CompetitionDuration_CS, CompetitionDuration_CS_Diff, CompetitionDuration_VR;          //模拟纯场景正式搜救中，最快的比赛的持续分钟数。0-不限制。

            public override string ToString()
            {

                string rv = RCAP_RSCVersion;
                if (AppID == RSCAppID.RWA || AppID == RSCAppID.RWB)
                {
                    rv = RCJ_RSCVersion;
                }


                string rst = Name +"    V"+rv+":"+CSF.CoreVersion;
                if (NameCN.Length > 2)
                {
                    rst = CBase.LanHelp.Get(Name,NameCN)+"    V"+ rv + ":" + CSF.CoreVersion;
                }

                if (Status == RegStatus.NotAdded)
                {
                    rst += LanHelp.Get("(No Platfrom)", "(没平台)");
                }
                if (Status == RegStatus.UnRegistered)
                {
                    rst += LanHelp.Get("(Unregistered)", "(未注册)");
                }
                if (Status == RegStatus.OutOfDate)
                {
                    rst += LanHelp.Get("(Out of Date)", "(已过期)");
                }


                return rst;
            }
        }
        /// <summary>
        /// Archived to Sys.SI with BRASAREL.Archive. Its MapLibs list is filled at run time by
        /// AddMapLibs and is empty when the defaults are first saved.
        /// </summary>
        public class SysInfo
        {
            public UserType User;
            public string Version;
            /// <summary>
            /// 本系统中包含所有6个平台，每个平台都有注册信息。
            /// </summary>
            public RSCPlatform[] platforms = new RSCPlatform[6];
            /// <summary>
            /// 本系统包含的所有地图库。
            /// </summary>
            public List<RSCMapLib> MapLibs = new List<RSCMapLib>();
        }

        /// <summary>
        /// RSC系统的所有平台和地图库。
        /// </summary>
        static SysInfo _RSC_SysInfo = new SysInfo();
        #endregion

        #region 加载创建平台信息。
        /// <summary>
        /// A null platform is ignored. When the registration is still active with more than 3 days
        /// left, the user must confirm before re-registering. A non-negative result from Reg_CSC
        /// becomes the new day count and Registered status. UpdateRegStatus then runs in every case
        /// that reaches it, and it sets every platform not marked NotAdded to Registered with 999
        /// days.
        /// </summary>
        public static void RegPlatform(ref RSCPlatform gpPlatfrom)
        {
            if (gpPlatfrom == null)
            {
                return;
            }
            // The threshold is strict: a platform with exactly 3 days left re-registers without
            // the prompt.
            if (gpPlatfrom.Days > 3 && gpPlatfrom.Status==RegStatus.Registered)//还有高余过期日
            {
                if (RscSYS.Show("The current registration is still valid for " + gpPlatfrom.Days.ToString() + " days. If you continue to register, the expiration date will be updated with current Serial No.", "当前注册还有" + gpPlatfrom.Days.ToString() + "天有效期。如果继续注册，有效期将根据当前签序列号更新。", Get("Continue Registration?", "继续注册?"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;  //取消继续注册。
                }
            }
            // The key is the enum name plus a fixed suffix, so AppID RSS sends "RSS 8900".
            int days = CS.Core.System.Reg_CSC(gpPlatfrom.AppID.ToString()+" 8900");
            if (days >= 0)
            {
                gpPlatfrom.Days = days;
                gpPlatfrom.Status = RegStatus.Registered;
            }
            UpdateRegStatus();
        }
        /// <summary>
        /// Unlike RegPlatform, this does not call UpdateRegStatus, so only the passed library
        /// changes. The four sample IDs return at once because UpdateRegStatus and
        /// RSCMapLib.ToString already treat them as registered.
        /// </summary>
        public static void RegMapLib(ref RSCMapLib rml)
        {
            if (rml == null)
            {
                return;
            }
            if (rml.MapID.Equals("R24") || rml.MapID.Equals("RP4") || rml.MapID.Equals("RS4") || rml.MapID.Equals("RU4"))  //只添加一张地图
            {
                return;
            }



            if (rml.Days > 3 && rml.Status == RegStatus.Registered)//还有高余过期日
            {
                if (RscSYS.Show("The current registration is still valid for " + rml.Days.ToString() + " days. If you continue to register, the expiration date will be updated with current Serial No.", "当前注册还有" + rml.Days.ToString() + "天有效期。如果继续注册，有效期将根据当前签序列号更新。", Get("Continue Registration?", "继续注册?"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;  //取消继续注册。
                }
            }
            int days;
            if (rml.MapID == "RWB")  //在V2023中，RWA&RWB是同一张地图
            {
                days = CS.Core.System.Reg_CSC("RWA 8900");
            }
            else
            {
                days = CS.Core.System.Reg_CSC(rml.MapID + " 8900");
            }

            if (days >= 0)
            {
                rml.Days = days;
            }
            // Uses the stored Days rather than the new result: if Reg_CSC returns a negative
            // value, an earlier positive Days still marks the library Registered. A result of 0
            // leaves Status unchanged.
            if (rml.Days > 0)
            {
                rml.Status = RegStatus.Registered;
            }
        }
        /// <summary>
        /// Reports whether a DEF.ML exists for the given MapID or for any ID in the app's list. A
        /// null MapID checks only the list; for example RSS probes RS0 through RSF.
        /// </summary>
        public static bool IsPlatformAdded(RSCAppID app, string MapID)
        {
            List<string> mapIDs = new List<string>();
            if (MapID != null)
                mapIDs.Add(MapID);
            if (app == RSCAppID.RS2)
            {
                mapIDs.AddRange(MapIDs_FS);
            }
            if (app == RSCAppID.RSP)
            {
                mapIDs.AddRange(MapIDs_U12);
            }
            if (app == RSCAppID.RSS)
            {
                mapIDs.AddRange(MapIDs_U19);
            }
            if (app == RSCAppID.RSU)
            {
                mapIDs.AddRange(MapIDs_UNV);
            }
            if (app == RSCAppID.RWA)
            {
                mapIDs.AddRange(MapIDs_RWA);
            }
            if (app == RSCAppID.RWB)
            {
                mapIDs.AddRange(MapIDs_RWB);
            }

            // Stops at the first folder that has DEF.ML.
            foreach (string mid in mapIDs)
            {
                if (File.Exists(CSF.Get(CSFolder.CSRS_APP_MapLib) + mid + "\\DEF.ML") == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// These lists are used by IsPlatformAdded and AddMapLibs. Each 16-entry list ends in the
        /// hex digits 0 to F.
        /// </summary>
        public static string[] MapIDs_RWB = new string[] { "RWB" };
        public static string[] MapIDs_RWA = new string[] { "RWA" };
        public static string[] MapIDs_FS = new string[] { "R20", "R21", "R22", "R23", "R24", "R25", "R26", "R27", "R28", "R29", "R2A", "R2B", "R2C", "R2D", "R2E", "R2F" };
        public static string[] MapIDs_U12 = new string[] { "RP0", "RP1", "RP2", "RP3", "RP4", "RP5", "RP6", "RP7", "RP8", "RP9", "RPA", "RPB", "RPC", "RPD", "RPE", "RPF" };
        public static string[] MapIDs_U19 = new string[] { "RS0", "RS1", "RS2", "RS3", "RS4", "RS5", "RS6", "RS7", "RS8", "RS9", "RSA", "RSB", "RSC", "RSD", "RSE", "RSF" };
        public static string[] MapIDs_UNV = new string[] { "RU0", "RU1", "RU2", "RU3", "RU4", "RU5", "RU6", "RU7", "RU8", "RU9", "RUA", "RUB", "RUC", "RUD", "RUE", "RUF" };

        /// <summary>
        /// 取得地图文件在地图库中的短名称（所在文件夹\文件名）。
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public static string GetShortMapName_atMapLib(string fn)
        {
            // Splits only on backslashes, and RemoveEmptyEntries makes doubled or trailing
            // separators harmless. For example "D:\Maps\RS0\a.map" gives "RS0\a.map", while
            // "a.map" alone gives null.
            if (fn == null || fn.Length == 0)
            {
                return null;
            }
            string[] parts = fn.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
            {
                return null;
            }
            return parts[parts.Length - 2] + "\\" + parts[parts.Length - 1];
        }

        /// <summary>
        /// .NET框架下的函数，主要用于设置地图的存储路径等信息。
        /// </summary>
        /// <param name="bLoadedFromFile"></param>
        private static void InitSysInfo_RSC(bool bLoadedFromFile=true)
        {
            // The same path is used for reading and for saving the rebuilt defaults.
            string FN = CSF.Get(CSFolder.CSRS_APP_Sys) + "Sys.SI";
            // Cleared first so that a failed or skipped load leaves null and falls through to the
            // rebuild below.
            _RSC_SysInfo = null;
            try
            {
                if (bLoadedFromFile == true && File.Exists(FN) == true)
                {
                    string map = BRASAREL.Archive.GetMap();
                    // The "as" cast turns an archive of the wrong type into null, which also leads
                    // to a rebuild.
                    _RSC_SysInfo = BRASAREL.Archive.LoadObj(FN, typeof(SysInfo), map) as SysInfo;

                    if (_RSC_SysInfo != null)
                    {
                        // The version saved in the file is overwritten with the current one.
                        _RSC_SysInfo.Version = RCAP_RSCVersion;
                    }
                }
            }
            catch
            {
                _RSC_SysInfo = null;
            }
            // A successful load is used as stored: none of the built-in platform settings below
            // are applied to it.
            if (_RSC_SysInfo != null)
            {
                return;
            }

            #region 从头初始化如下版本：RSC_SYS_V211215
            // Rebuilds all six platforms from the built-in settings.
            _RSC_SysInfo = new SysInfo();
            _RSC_SysInfo.Version = RCAP_RSCVersion;
            _RSC_SysInfo.User = UserType.User;

            // FS and U12 use carR3.rdi, U19 and University use car.rdi, and RWA and RWB use
            // carRCJ.rdi.
            string carAU19 = "car.rdi";
            string carAUN  = "car.rdi";

            string carAU19_R3 = "carR3.rdi";

            string carAU19_RC = "carRCJ.rdi";

            #region 初始化平台v211215

            RSCPlatform platform;
            #region FS
            // The order of these blocks does not matter, because each platform is stored at the
            // slot given by its AppID. Every block starts with Days -1 and Status UnRegistered.
            platform=new RSCPlatform();
            platform.AppID = RSCAppID.RS2;
            platform.bHasBlindArea = false;
            platform.bHasCordinate = true;
            platform.bHasRealBot = false;
            platform.bHasShadow = false;
            platform.bHasTeleport = false;
            platform.bHasVision = false;
            platform.bHasWall = true;
            platform.bHasWorld1 = false;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;
            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;


            // FS is the only platform set to false here; RWA and RWB do not assign this field and
            // keep its initializer value true.
            platform.bHasSuperGem = false;
            platform.CompetitionDuration_CS = 0;
            platform.CompetitionDuration_CS_Diff = 0;
            // FS has no CS time limit (0), per the field's comment, and a 5-minute VR limit.
            platform.CompetitionDuration_VR = 5;
            platform.Days = -1;
            platform.MovingObjInWorld2 = 0;
            platform.Name = "ZalleRa Rescue : FS";
            platform.NameCN = "酷思倍搜救：新秀";

            platform.RDIFile = carAU19_R3;   

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion

            #region U12
            platform = new RSCPlatform();
            platform.AppID = RSCAppID.RSP;
            platform.bHasBlindArea = false;
            platform.bHasCordinate = true;
            platform.bHasRealBot = true;
            platform.bHasShadow = false;
            platform.bHasTeleport = false;
            platform.bHasVision = false;
            platform.bHasWall = true;
            platform.bHasWorld1 = true;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;
            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;

            platform.bHasSuperGem = true;
            platform.CompetitionDuration_CS = 3;
            platform.CompetitionDuration_CS_Diff = 0;
            platform.CompetitionDuration_VR = 3;
            platform.Days = -1;
            platform.MovingObjInWorld2 = 0;
            platform.Name = "ZalleRa Rescue : U12";
            platform.NameCN = "酷思倍搜救：U12";

            platform.RDIFile = carAU19_R3;

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion

            #region "U19"
            platform = new RSCPlatform();
            platform.AppID = RSCAppID.RSS;
            platform.bHasBlindArea = true;
            platform.bHasCordinate = true;
            platform.bHasRealBot = true;
            platform.bHasShadow = false;
            platform.bHasTeleport = false;
            platform.bHasVision = false;
            platform.bHasWall = false;
            platform.bHasWorld1 = true;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;
            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;

            platform.bHasSuperGem = true;
            platform.CompetitionDuration_CS = 3;
            platform.CompetitionDuration_CS_Diff = 0;
            platform.CompetitionDuration_VR = 3;
            platform.Days = -1;
            platform.MovingObjInWorld2 = 0;
            platform.Name = "ZalleRa Rescue : U19";
            platform.NameCN = "酷思倍搜救：U19";

            platform.RDIFile = carAU19;  

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion

            #region "大学"
            platform = new RSCPlatform();
            platform.AppID = RSCAppID.RSU;
            platform.bHasBlindArea = true;
            platform.bHasCordinate = false;
            platform.bHasRealBot = true;
            platform.bHasShadow = true;
            platform.bHasTeleport = false;
            platform.bHasVision = true;
            platform.bHasWall = false;
            platform.bHasWorld1 = true;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;
            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;

            platform.bHasSuperGem = true;
            platform.CompetitionDuration_CS = 3;
            platform.CompetitionDuration_CS_Diff = 0;
            platform.CompetitionDuration_VR = 3;
            platform.Days = -1;
            // University and RWA use mode 3 (obstacles read from CSV, per the field's comment);
            // the other platforms use 0.
            platform.MovingObjInWorld2 = 3;
            platform.Name = "ZalleRa Rescue : University";
            platform.NameCN = "酷思倍搜救：大学";

            platform.RDIFile = carAUN;

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion
            #region RCJA
            platform = new RSCPlatform();
            platform.AppID = RSCAppID.RWA;
            platform.bHasBlindArea = true;
            platform.bHasCordinate = true;
            platform.bHasRealBot = true;
            platform.bHasShadow = false;
            platform.bHasTeleport = true;
            platform.bHasVision = false;
            platform.bHasWall = false;
            platform.bHasWorld1 = true;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;
            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;

            // Only RWA and RWB set a non-zero CS_Diff duration.
            platform.CompetitionDuration_CS = 5;
            platform.CompetitionDuration_CS_Diff = 2;
            platform.CompetitionDuration_VR = 3;
            platform.Days = -1;
            platform.MovingObjInWorld2 = 3;
            platform.Name = "RCJ ZalleRa Rescue--Advance";
            platform.NameCN = "酷思倍RCJ搜救--高级";

            platform.RDIFile = carAU19_RC;

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion

            #region RCJB
            platform = new RSCPlatform();
            platform.AppID = RSCAppID.RWB;
            platform.bHasBlindArea = false;
            platform.bHasCordinate = false;
            platform.bHasRealBot = false;
            platform.bHasShadow = false;
            platform.bHasTeleport = true;
            platform.bHasVision = false;
            platform.bHasWall = true;
            platform.bHasWorld1 = true;
            platform.bSuperTeam = false;
            platform.BotType = BotType.VRBotD1;

            platform.bRandomPlaceGem = true;
            platform.bRegenrateGem = true;
            platform.bStopWhenCollectedAllGem = false;

            platform.CompetitionDuration_CS = 5;
            platform.CompetitionDuration_CS_Diff = 2;
            platform.CompetitionDuration_VR = 3;
            platform.Days = -1;
            platform.MovingObjInWorld2 = 0;
            platform.Name = "RCJ ZalleRa Rescue--Preliminary";
            platform.NameCN = "酷思倍RCJ搜救--基础";

            platform.RDIFile = carAU19_RC;

            platform.Status = RegStatus.UnRegistered;
            _RSC_SysInfo.platforms[(int)platform.AppID] = platform;
            #endregion

            #endregion
            // Writes the rebuilt defaults to Sys.SI, so the next load from file takes the
            // early-return path; this also happens when called from InitAndGetSysInfo.
            BRASAREL.Archive.SaveObj(_RSC_SysInfo, typeof(SysInfo), FN, BRASAREL.Archive.GetMap());
            #endregion
        }


        /// <summary>
        /// Probes 70 IDs: four legacy names, the four 16-entry lists, RWA and RWB. Each library
        /// found is appended to _RSC_SysInfo.MapLibs, so calling this twice duplicates entries. It
        /// returns true even when loads fail, since errors are only shown to the user.
        /// </summary>
        private static bool AddMapLibs()
        {
            List<string> mapIDs=new List<string>{"RC2", "RCP", "RCS", "RCU" };
            mapIDs.AddRange(MapIDs_FS);
            mapIDs.AddRange(MapIDs_U12);
            mapIDs.AddRange(MapIDs_U19);
            mapIDs.AddRange(MapIDs_UNV);
            mapIDs.AddRange(MapIDs_RWA);
            mapIDs.AddRange(MapIDs_RWB);

            foreach (string mid in mapIDs)
            {
                try
                {
                    string FN = CSF.Get(CSFolder.CSRS_APP_MapLib) + mid + "\\DEF.ML";
                    RSCMapLib mapLib = null;
                    if (File.Exists(FN) == false)
                    {
                        continue;
                    }
                    //如果存在，则加载。
                    try
                    {
                        string map = BRASAREL.Archive.GetMap();
                        mapLib= BRASAREL.Archive.LoadObj(FN, typeof(RSCMapLib), map) as RSCMapLib;
                        // If the cast produced null, this line throws, and the inner catch reports
                        // the error and skips the folder. The stored status is discarded until
                        // UpdateRegStatus runs.
                        mapLib.Status = RegStatus.UnRegistered;
                    }
                    catch(Exception ex)
                    {
                        Show("Error in loading map library!\r\n"+ex.Message, "装载地图时错误！\r\n" + ex.Message);
                        mapLib = null;
                        continue;
                    }
                    // The library is added before its map paths are shortened; an exception in the
                    // loop below is caught by the outer handler and leaves the library in the
                    // list.
                    _RSC_SysInfo.MapLibs.Add(mapLib);
                    foreach (RSCMap item in mapLib.Maps)
                    {
                        item.MapFile=GetShortMapName_atMapLib(item.MapFile);
                    }
                }
                catch (Exception ex)
                {
                    Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
                }
            }
            return true;
        }

        #endregion
        #region 获取注册信息

        /// <summary>
        /// 注册信息的更新。Init阶段被调用。
        /// </summary>
        public static void UpdateRegStatus()
        {
            if (_RSC_SysInfo == null)
            {
                return;
            }
            #region 更新平台注册信息。
            for (int i = 0; i < _RSC_SysInfo.platforms.Length; i++)
            {
                RSCPlatform cur = _RSC_SysInfo.platforms[i];
                if (cur.Status == RegStatus.NotAdded)
                {
                    cur.Days = -1;  //平台未添加。
                    continue;
                }
                cur.Days = 999;
                cur.Status = RegStatus.Registered;
            }
            // Checked only after the platform pass, which dereferences every slot of the platforms
            // array.
            if (_RSC_SysInfo.MapLibs == null)
            {
                return;
            }
            #endregion
            #region 更新地图库注册信息。
            foreach (RSCMapLib mapLib in _RSC_SysInfo.MapLibs)
            {
                if (mapLib.MapID.Equals("R24") || mapLib.MapID.Equals("RP4") || mapLib.MapID.Equals("RS4") || mapLib.MapID.Equals("RU4"))  //只添加一张地图
                {
                    mapLib.Days = 999;
                    mapLib.Status = RegStatus.Registered;  //已注册。
                    continue;
                }

                mapLib.Days = CS.Core.System.Get_CSC_DayInfo(mapLib.MapID + " 8900");
                if (mapLib.Days < 0)
                {
                    if (mapLib.Days == -1)
                    {
                        mapLib.Status = RegStatus.UnRegistered;
                    }
                    else
                    {
                        mapLib.Status = RegStatus.OutOfDate;
                    }
                    continue;
                }
                mapLib.Status = RegStatus.Registered;
            }
            #endregion
        }
        #endregion
        #region 取得平台对象、地图对象
        /// <summary>
        /// 返回系统中所有平台的集合。
        /// </summary>
        /// <returns></returns>
        public static SysInfo getSI()
        {
            // Returns the live object, so changes made by callers affect every reader of this
            // class.
            return _RSC_SysInfo;
        }

        /// <summary>
        /// 获取指定ID的平台。
        /// </summary>
        /// <param name="appID"></param>
        /// <returns></returns>
        public static RSCPlatform getPlatform(RSCAppID appID)
        {
            if (_RSC_SysInfo == null)
            {
                return null;
            }
            if (_RSC_SysInfo.platforms == null)
            {
                return null;
            }
            return _RSC_SysInfo.platforms[(int)appID];
        }
        #endregion

        /// <summary>
        /// Sets the shared bInited flag, so a later Init returns early without loading platforms or
        /// map libraries.
        /// </summary>
        public static void InitTool()
        {
            if (bInited == true)
            {
                return;
            }
            CS.Core.System.Init("TOOL 2018", "User", 0);

            bInited = true;
        }

        /// <summary>
        /// The order matters. RSC_SYS_Folder is set before anything saves Sys.DI, and
        /// InitSysInfo_RSC replaces _RSC_SysInfo before AddMapLibs appends to it. UpdateRegStatus
        /// needs the libraries already loaded. bInited is set before loading, so an exception
        /// during loading still blocks a retry.
        /// </summary>
        public static void Init(string Cat,int ID,bool bRCJ=false)
        {
            // Runs before the guard, so these values are rewritten on every call.
            CS.Device.CsDevManager.software = HW_StName;
            CS.Device.CsDevManager.userType = HWType;


            if (bInited == true)
            {
                return;
            }

            CS.Core.System.Init_CSC(Cat, ID);
            RSC_SYS_Folder = CSF.Get(CSFolder.CSRS_APP_Sys); 

            bInited = true;
            CSF.LoadRecentFiles();


            #region 加载平台和地图库信息
            InitSysInfo_RSC(true);
            AddMapLibs();
            UpdateRegStatus();
            #endregion
        }
        /// <summary>
        /// 获取程序上一次选择的平台、地图和语言。
        /// </summary>
        /// <param name="bRCJ">如果是，则强制使用中文。</param>
        public static void LoadDefaultInfo(bool bRCJ=false)
        {
            try
            {
                string FN = Environment.CurrentDirectory + "\\..\\Sys\\Sys.DI";
                if (File.Exists(FN) == true)
                {
                    _DfSysInfo = (DefaultRSCInfo)BRASAREL.Archive.Load_XMLObj(FN, typeof(DefaultRSCInfo));
                    if (bRCJ==true)
                    {
                        _DfSysInfo.LanguageID = LanguageID.Chinese;
                    }
                    UpdateLanID_WithDef();
                }
                else
                {
                    _DfSysInfo.AppID = RSCAppID.RS2;
                    _DfSysInfo.MapLibID = null;
                    _DfSysInfo.NapFileName = null;
                }
            }
            catch (Exception ex)
            {
                Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// The stored LanguageID always takes LanHelp.iLanHelp. The shown language is forced to
        /// Chinese for RWA and RWB or for the listed library IDs, and otherwise equals iLanHelp.
        /// The result is then pushed to MSG_Manager as an int.
        /// </summary>
        private static void UpdateLanID_WithDef()
        {
            _DfSysInfo.LanguageID = LanHelp.iLanHelp;
            LanHelp.iLanShow = LanHelp.iLanHelp;
            if (_DfSysInfo.AppID == RSCAppID.RWA || _DfSysInfo.AppID == RSCAppID.RWB)  //只要是RCJ，就强制使用中文。。。。20230630
            {
                LanHelp.iLanShow = LanguageID.Chinese;
            }
            else if (_DfSysInfo.MapLibID == "RC2" || _DfSysInfo.MapLibID == "RCP" || _DfSysInfo.MapLibID == "RCS" || _DfSysInfo.MapLibID == "RCU" ||
                _DfSysInfo.MapLibID == "EP2" || _DfSysInfo.MapLibID == "EPP" || _DfSysInfo.MapLibID == "EPS" || _DfSysInfo.MapLibID == "EPU" ||
                _DfSysInfo.MapLibID == "R24" || _DfSysInfo.MapLibID == "RP4" || _DfSysInfo.MapLibID == "RS4" || _DfSysInfo.MapLibID == "RU4" || _DfSysInfo.MapLibID == "ICS")
            {
                LanHelp.iLanShow = LanguageID.Chinese;
            }

            //各语言信息的加载。
            MSG_Manager.Set_LanguageID((int)LanHelp.iLanShow);
        }
        /// <summary>
        /// 返回注册天数。
        /// </summary>
        /// <param name="appID"></param>
        /// <returns></returns>
        public static string GetRegInfo(string ID)
        {
            if (ID == null || ID.Length != 3)
            {
                return "UnRegistered";
            }
            if (ID.Equals("EXP") || ID.Equals("EP2") || ID.Equals("EPP") || ID.Equals("EPS") | ID.Equals("EPU") || ID.Equals("R24") || ID.Equals("RP4") || ID.Equals("RU4") || ID.Equals("RS4"))
            {
                return "Registered";
            }

            // GetRegDays_MapLib may rewrite its own copy of the ID, for example "P24" to "EXP".
            // The caller's ID is a separate string variable and stays unchanged, so the info query
            // below still uses the original ID.
            if (GetRegDays_MapLib(ID) >= 0)
            {
                //还是已注册
                return CS.Core.System.Get_CSC_RegInfo(ID + " 8900");
            }
            return "UnRegistered";   //只能说明所有电脑上报的信息都不正确。
        
        }



        /// <summary>
        /// 返回当前各地图的状态信息。
        /// </summary>
        /// <returns></returns>
        public static string GetAllMapInfo()
        {
            #region 选择该程序可选的地图
            string rst = "";
            foreach (RSCMapLib map in _RSC_SysInfo.MapLibs)
            {
                if (map.AppID != curPltfm.AppID)
                {
                    continue;  //只能选择当前平台所属的地图（正式搜救使用的地图）。
                }
                if (map.bCompete == true)
                {
                    continue;   //比赛用的地图不能选择。
                }
                if (map.MapID.Equals("R24") || map.MapID.Equals("RP4") || map.MapID.Equals("RS4") || map.MapID.Equals("RU4")  //只添加一张地图
                     || map.MapID.Equals("RC2") || map.MapID.Equals("RCP") || map.MapID.Equals("RCS") || map.MapID.Equals("RCU")  //只添加一张地图
                    )  
                {
                    continue;  //以上两种情况不能选择。
                }
                rst += CS.Core.System.Get_CSS_MapInfo(map.MapID + " 8900") + "\r\n";
            }
            if (rst.Length == 0)
            {
                rst = "UnReigistered.\r\n";
            }
            return rst;
            #endregion
        }
        /// <summary>
        /// 保存默认的程序，语言，平台。
        /// </summary>
        /// <param name="appID"></param>
        /// <param name="mapID"></param>
        /// <param name="MapFileName"></param>
        public static void SaveDefaultInfo(RSCAppID appID, string mapID, string MapFileName)
        {
            try
            {
                if (_DfSysInfo == null)
                {
                    return;
                }
                _DfSysInfo.AppID = appID;
                _DfSysInfo.MapLibID = mapID;
                _DfSysInfo.NapFileName = MapFileName;
                UpdateLanID_WithDef();

                //各语言信息的加载。
                MSG_Manager.Set_LanguageID((int)LanHelp.iLanShow);

                BRASAREL.Archive.Save_XMLObj(_DfSysInfo, typeof(DefaultRSCInfo), RscSYS.RSC_SYS_Folder + "Sys.DI");
            }
            catch (Exception ex)
            {
                Show("Error Info:\r\n\r\n" + ex.ToString(), "出错信息:\r\n\r\n" + ex.ToString());
            }
        }
        /// <summary>
        /// 返回默认的地图平台。
        /// </summary>
        /// <returns></returns>
        public static RSCAppID GetDeafault_AppID()
        {
            if (_DfSysInfo == null)
            {
                return RSCAppID.RS2;
            }
            return _DfSysInfo.AppID;
        }
        /// <summary>
        /// 返回默认的地图包ID。
        /// </summary>
        /// <returns></returns>
        public static string GetDeafault_MapID()
        {
            if (_DfSysInfo == null)
            {
                return "";
            }
            return _DfSysInfo.MapLibID;
        }

        /// <summary>
        /// 返回默认的地图文件名。
        /// </summary>
        /// <returns></returns>
        public static string GetDeafault_MapFile()
        {
            if (_DfSysInfo == null)
            {
                return "";
            }
            return _DfSysInfo.NapFileName;
        }
        /// <summary>
        /// Returns the first library in load order whose app, ID and competition flag all match; an
        /// ID that is not three characters long returns null without searching.
        /// </summary>
        public static RSCMapLib Get_MapLib(string MapID, RSCAppID appID,bool bCompete=false)
        {
            if (MapID == null || MapID.Length != 3)
            {
                return null;
            }
            foreach (RSCMapLib mapLib in _RSC_SysInfo.MapLibs)
            {
                if (mapLib.AppID == appID && MapID.Equals(mapLib.MapID) && mapLib.bCompete==bCompete)
                {
                    return mapLib;  //能找到的话，表示已添加该地图包。
                }
            }
            return null;
        }

        /// <summary>
        /// 获取某个平台的所有地图。
        /// </summary>
        /// <param name="appID"></param>
        /// <param name="bCompete"></param>
        /// <returns></returns>
        public static List<RSCMapLib> Get_MapLib_List(RSCAppID appID, bool bCompete = false)
        {
            List<RSCMapLib> rst = new List<RSCMapLib>();
            foreach (RSCMapLib mapLib in _RSC_SysInfo.MapLibs)
            {
                if (mapLib.AppID == appID && mapLib.bCompete == bCompete)
                {
                    rst.Add(mapLib);
                }
            }
            return rst;
        }

        /// <summary>
        /// Starts at -1000, which is returned when no registered, non-sample, non-competition
        /// library of the app exists; GetRegStatus_MapLib then reports OutOfDate. For each
        /// qualifying library, its Days is capped by maxDays, and the largest capped value across
        /// libraries wins. Example: a library with Days 200 whose first future map has 120 days
        /// left gives 120; a second library capped at 90 leaves the result at 120.
        /// </summary>
        private static int GetRegDays_ComputePlatform(RSCAppID appID)
        {
            //注册时间以最大的地图注册时间为准。
            int rstDays = -1000;
            foreach (RSCMapLib mapLIb in _RSC_SysInfo.MapLibs)
            {
                if (mapLIb.AppID != appID)  //平台不同的时候。
                {
                    continue;
                }
                if (mapLIb.bCompete == true)
                {
                    continue; //比赛用的库不影响平台。
                }
                if (mapLIb.MapID.Equals("R24") || mapLIb.MapID.Equals("RP4") || mapLIb.MapID.Equals("RS4") || mapLIb.MapID.Equals("RU4"))  //只添加一张地图
                {
                    continue;  //示例用的库不影响平台。
                }
                if (mapLIb.Status == RegStatus.OutOfDate || mapLIb.Status == RegStatus.UnRegistered)
                {
                    continue;  //只有登记的地图包才影响平台时间。
                }

                //计算在哪张地图中。
                int maxDays = 0;
                // maxDays becomes the remaining days of the first map, in list order, whose
                // deadline is still ahead. The loop stops there, and maxDays stays 0 if no
                // deadline is ahead.
                foreach(RSCMap map in mapLIb.Maps)
                {
                    // The DateTime constructor throws for an impossible date such as month 0.
                    int days= (new DateTime(map.DL_Year, map.DL_Month, map.DL_Day) - DateTime.Now).Days;
                    if (maxDays < days)
                    {
                        maxDays = days;
                        break;
                    }
                }
                //地图库最大：maxDays
                //地图库的天数：mapLIb.Days
                int rstMapLibDays = mapLIb.Days;  //最小时间。
                if (rstMapLibDays > maxDays)  //库能选择的天数比地图安全注册时间要长。
                {
                    rstMapLibDays = maxDays;  //最大安全注册时间。
                }
                if (rstDays < rstMapLibDays)
                {
                    rstDays = rstMapLibDays;
                }
            }
            return rstDays;
        }
        /// <summary>
        /// 将一些旧的ID转换成新的机器码。
        /// </summary>
        /// <param name="MapID"></param>
        public static void GetRegID(ref string MapID,out RSCAppID AppID)
        {
            AppID = RSCAppID.RS2;
            if (MapID == null)
            {
                return;
            }
            if (MapID.Equals("RC2"))
            {
                AppID = RSCAppID.RS2;
                return;
            }
            if (MapID.Equals("RCP"))
            {
                AppID = RSCAppID.RSP;
                return;
            }
            if (MapID.Equals("RCS"))
            {
                AppID = RSCAppID.RSS;
                return;
            }
            if (MapID.Equals("RCU"))
            {
                AppID = RSCAppID.RSU;
                return;
            }

            if (MapID.Equals("P24"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RS2;
                return;
            }
            if (MapID.Equals("PP4"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSP;
                return;
            }
            if (MapID.Equals("PS4"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSS;
                return;
            }
            if (MapID.Equals("PU4"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSU;
                return;
            }
            if (MapID.Equals("EP2"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RS2;
                return;
            }
            if (MapID.Equals("EPP"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSP;
                return;
            }
            if (MapID.Equals("EPS"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSS;
                return;
            }
            if (MapID.Equals("EPU"))
            {
                MapID = "EXP";
                AppID = RSCAppID.RSU;
                return;
            }

        }

        /// <summary>
        /// 获取地图库的注册天数。
        /// </summary>
        /// <param name="MapID"></param>
        /// <returns></returns>
        public static int GetRegDays_MapLib(string MapID)
        {
            int rt = -1000;
            RSCAppID id = RSCAppID.RS2;
            GetRegID(ref MapID, out id);

            if (MapID.Equals("EXP"))
            {
                    rt = 999;//初始地图包中包含此。
            }
            else if (MapID.Equals("RC2") || MapID.Equals("RCP")
                || MapID.Equals("RCS") || MapID.Equals("RCU")
                )  //已经有3张地图了。
            {
                rt = GetRegDays_ComputePlatform(id); //从所有地图中找到最小保证容时间。
            }
            else
            {
                rt = CS.Core.System.Get_CSC_DayInfo(MapID + " 8900");
            }
            return rt;
        }

        /// <summary>
        /// 获取地图库的注册信息。
        /// </summary>
        /// <param name="MapID"></param>
        /// <returns></returns>
        public static RegStatus GetRegStatus_MapLib(string MapID)
        {
            int days=GetRegDays_MapLib(MapID);
            if (days < -1)
            {
                return RegStatus.OutOfDate;  //过期
            }
            if (days == -1)
            {
                return RegStatus.UnRegistered;  //未注册
            }
            return RegStatus.Registered;
        }

    }
}
