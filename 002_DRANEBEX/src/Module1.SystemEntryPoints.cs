using System;
using System.IO;
using System.Runtime.InteropServices;
using DRANEBEX.AI;

/// <summary>
/// The system layer's native entry points: the short names that CS.Core.System calls, joined
/// to their readable versions in Module1.cs, and the few that have no readable version.
/// </summary>
internal unsafe partial class Module1
{
    internal static void* @new(uint _Size)
    {
        return (void*)Marshal.AllocHGlobal((int)_Size);
    }

    internal static void delete(void* _Ptr, uint _Size)
    {
        if (_Ptr != null)
        {
            Marshal.FreeHGlobal((IntPtr)_Ptr);
        }
    }

    /// <summary>Constructs the system block in place: all zero, no folders yet.</summary>
    internal static DRANEBEXSystem* ConstructSystem(DRANEBEXSystem* self)
    {
        for (int i = 0; i < 848; i++)
        {
            *((byte*)self + i) = 0;
        }
        return self;
    }

    /// <summary>The end date of this platform build (the platform is out of date after it).</summary>
    private static readonly long PlatformEndDate = new DateTime(2027, 12, 31).Ticks;

    internal static void afc(DRANEBEXSystem* self, int ID)
    {
        *(int*)((byte*)self + 68) = ID;
        *(long*)((byte*)self + 56) = PlatformEndDate;
    }

    /// <summary>
    /// Sets every folder from the install root (the folder above root\Cat\Bin) and creates the
    /// ones that are missing.
    /// </summary>
    internal static void agc(DRANEBEXSystem* self, string RootPath, string Cat)
    {
        char s = Path.DirectorySeparatorChar;
        string root = RootPath.TrimEnd('\\', '/') + s;
        string app = root + Cat + s;
        string res = app + "Resource" + s;
        string user = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + s + "CSRS" + s;
        string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + s + "CSRS" + s;
        string[] f = new string[(int)ZalleRaFolder.End];
        f[(int)ZalleRaFolder.CSRS] = root;
        f[(int)ZalleRaFolder.CSRS_APP] = app;
        f[(int)ZalleRaFolder.CSRS_User] = user;
        f[(int)ZalleRaFolder.CSRS_Bot] = app + "Bot" + s;
        f[(int)ZalleRaFolder.CSRS_APP_Bin] = app + "Bin" + s;
        f[(int)ZalleRaFolder.CSRS_APP_Sys] = app + "Sys" + s;
        f[(int)ZalleRaFolder.CSRS_APP_Gui] = local + "Gui" + s;
        f[(int)ZalleRaFolder.CSRS_APP_MapLib] = app + "MapLib" + s;
        f[(int)ZalleRaFolder.CSRS_APP_Field] = app + "Field" + s;
        f[(int)ZalleRaFolder.Root] = app;
        f[(int)ZalleRaFolder.Core] = app + "Core" + s;
        f[(int)ZalleRaFolder.AssembyDir] = app + "Bin" + s;
        f[(int)ZalleRaFolder.LocalAppData] = local;
        f[(int)ZalleRaFolder.desktop] = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + s;
        f[(int)ZalleRaFolder.Configure] = app + "Configure" + s;
        f[(int)ZalleRaFolder.Skin] = res;
        f[(int)ZalleRaFolder.Team] = user + "Team" + s;
        f[(int)ZalleRaFolder.AIRoot] = user + "AI" + s;
        f[(int)ZalleRaFolder.Proj_Info] = res;
        f[(int)ZalleRaFolder.PROJ_Dir] = user + "Proj" + s;
        f[(int)ZalleRaFolder.CSD_Dir] = app + "Configure" + s + "Field" + s; // the unpacked map (Obj.xml), as FieldLoader reads it
        f[(int)ZalleRaFolder.CSF_Export] = local + "Export" + s;
        f[(int)ZalleRaFolder.CSF_Help] = app;
        f[(int)ZalleRaFolder.Edu2] = app;
        f[(int)ZalleRaFolder.ADC_Resource] = res;
        f[(int)ZalleRaFolder.ADC_SunMoon] = app;
        f[(int)ZalleRaFolder.DRANEBEX_Resource] = app + "DRANEBEX" + s;
        f[(int)ZalleRaFolder.NorleFen] = res;
        f[(int)ZalleRaFolder.NorleFen_Config] = app + "Configure" + s + "Field" + s;
        f[(int)ZalleRaFolder.NorleFen_Map] = app + "MapLib" + s;
        f[(int)ZalleRaFolder.VirtualTurtlebot] = user + "AI" + s;
        f[(int)ZalleRaFolder.ZALDEREN] = res;
        f[(int)ZalleRaFolder.Data] = app + "Data" + s;
        f[(int)ZalleRaFolder.Work] = local + "Work" + s;
        f[(int)ZalleRaFolder.ServerInfo] = app + "Server" + s;
        for (int i = 0; i < f.Length; i++)
        {
            if (f[i] == null)
            {
                continue;
            }
            DRANEBEXSystem.SetFolder(self, (ZalleRaFolder)i, f[i]);
            try
            {
                Directory.CreateDirectory(f[i]);
            }
            catch (Exception ex)
            {
                BRASAREL.Archive.Log(ex.Message);
            }
        }
        Directory.CreateDirectory(f[(int)ZalleRaFolder.Data] + "Reg");
        Directory.CreateDirectory(root + "CSRS_Map");
        Directory.CreateDirectory(user.Replace(s + "CSRS" + s, s + "CS.C"));
        Directory.CreateDirectory(local.Replace(s + "CSRS" + s, s + "CS.C"));
    }

    /// <summary>Ends the program (a failed start-up or licence check).</summary>
    internal static void afq()
    {
        Environment.Exit(1);
    }

    internal static void afs(DRANEBEXSystem* self, string Info) => ShowInfo(self, Info);

    internal static string afd(DRANEBEXSystem* self, string ct, string WID) => VerifyRegistration(self, ct, WID);

    internal static string afi(DRANEBEXSystem* self, string ct, string SW_Key, string Email, string Platform, string iAT) => RegisterOnline(self, ct, SW_Key, Email, Platform, iAT);

    internal static string afp(DRANEBEXSystem* self, string ProductKey, string Email, string Platform, string FFile, string FT_File1, string FT_File2, int State) => SaveRegistration(self, ProductKey, Email, Platform, FFile, FT_File1, FT_File2, State);

    internal static int afn(DRANEBEXSystem* self, string ProductKey) => DeleteRegistration(self, ProductKey);

    internal static long afo(DRANEBEXSystem* self, string FFile) => GetLastUse(self, FFile);

    internal static string afm(DRANEBEXSystem* self) => GetProductKey(self);

    internal static int afw(DRANEBEXSystem* self, string AP) => CheckApplication(self, AP);

    /// <summary>Init_App: the platform only (no folders).</summary>
    internal static void afu(DRANEBEXSystem* self, string Cat, int ID) => InitPlatform(self, Cat, ID);

    /// <summary>Init_CSC: the folders (with the Bin check), then the platform.</summary>
    internal static void afv(DRANEBEXSystem* self, string Cat, int ID)
    {
        InitServer(self, Cat, ID);
        InitPlatform(self, Cat, ID);
    }

    /// <summary>
    /// Init for tools: names the system after Platform, sets the folders from the Bin folder the
    /// tool runs in (root\Cat\Bin) unless a start-up set them already, then the platform.
    /// </summary>
    internal static void aft(DRANEBEXSystem* self, string Platform, string User, int ID)
    {
        DRANEBEXSystem.SetName(self, Platform);
        if (age(self, ZalleRaFolder.CSRS).Length == 0)
        {
            DirectoryInfo bin = new DirectoryInfo(Environment.CurrentDirectory);
            if (bin.Parent != null && bin.Parent.Parent != null)
            {
                agc(self, bin.Parent.Parent.FullName, bin.Parent.Name);
            }
        }
        InitPlatform(self, User, ID);
    }

    /// <summary>The three registration files of a pack, as CheckApplication names them.</summary>
    private static string[] RegFiles(DRANEBEXSystem* self, string AP)
    {
        string str4 = "\\CS.C\\BRASAREL_" + AP + ".dat";
        return new string[]
        {
            age(self, ZalleRaFolder.Data) + "Reg\\BRASAREL_" + AP + ".dat",
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str4,
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str4
        };
    }

    /// <summary>The first registration file of a pack that loads, or null.</summary>
    private static RegInfo LoadRegInfo(DRANEBEXSystem* self, string AP)
    {
        if (string.IsNullOrEmpty(AP))
        {
            return null;
        }
        string key = AI_Manager.GetKey(2);
        BRASAREL.Archive.InitString(ref key, 16);
        foreach (string file in RegFiles(self, AP))
        {
            if (File.Exists(file))
            {
                RegInfo regInfo = (RegInfo)BRASAREL.Archive.LoadObj(file, typeof(RegInfo), key);
                if (regInfo != null)
                {
                    return regInfo;
                }
            }
        }
        return null;
    }

    /// <summary>Get_CSC_RegInfo: the registration of a pack, for the user to read.</summary>
    internal static string afx(DRANEBEXSystem* self, string AP)
    {
        RegInfo regInfo = LoadRegInfo(self, AP);
        if (regInfo == null)
        {
            return "UnRegistered";
        }
        return "Platform : " + regInfo.RG_Platform + "\r\nE-mail : " + regInfo.RG_Email + "\r\nSerial Number : " + regInfo.RG_ProductKey
            + "\r\nDeadline : " + new DateTime(regInfo.RG_Deadline).ToString("yyyy-MM-dd");
    }

    /// <summary>Get_CSS_MapInfo: one line on a pack's registration.</summary>
    internal static string afz(DRANEBEXSystem* self, string AP)
    {
        RegInfo regInfo = LoadRegInfo(self, AP);
        if (regInfo == null)
        {
            return AP + " : UnRegistered";
        }
        return AP + " : " + regInfo.RG_ProductKey + " : " + new DateTime(regInfo.RG_Deadline).ToString("yyyy-MM-dd");
    }

    /// <summary>InitAppLanCode: makes the pack the system's current application.</summary>
    internal static string afy(DRANEBEXSystem* self, string AP)
    {
        DRANEBEXSystem.SetName(self, AP);
        return AP;
    }

    /// <summary>
    /// Authenticate: queues the periodic online check of a registered pack (Authenticate in
    /// Module1.cs checks at most once in 60 days).
    /// </summary>
    internal static string afj(DRANEBEXSystem* self, string AP)
    {
        RegInfo regInfo = LoadRegInfo(self, AP);
        if (regInfo == null)
        {
            return "UnRegistered";
        }
        string[] files = RegFiles(self, AP);
        EnqueueAuthentication(new BRASARELCallPara(regInfo, files[0], files[1], files[2]));
        return "";
    }
}
