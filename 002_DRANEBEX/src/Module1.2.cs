using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using std;

#pragma warning disable CS0649
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
#pragma warning disable CS8894 // Collides with another method presumably due to different calling convention.

internal unsafe partial class Module1
{
    internal static int aga(DRANEBEXSystem* SA, string AP)
    {
        string StrReturn = null;
        if (string.IsNullOrEmpty(AP))
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Reg_CSC::Input Error!", "Reg_CSC::输入错误!")) { TopMost = true }.ShowDialog();
            return -21;
        }
        string path = age(SA, CoSpaceFolder.Data) + "REG\\BRASAREL_" + AP + ".dat";
        string platform = "CsBot " + AP;
        string userFile = "\\CS.C\\BRASAREL_" + AP + ".dat";
        string roamingFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + userFile;
        string localFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + userFile;
        CBase.RegFrm regFrm = new CBase.RegFrm(platform, 1);
        if (regFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            return -11;
        }
        string url = "http://www.activation.example/api/index/checkCDK?";
        if (AP.Contains("RWA"))
        {
            url = "http://platform.example/platformreg/checkSN.php?";
        }
        string uid = CBase.Func.GetUID();
        url = url + "email=" + regFrm.Email_CS + "&platform=" + platform + "&code=" + regFrm.SerialNumber + "&pcid=" + uid;
        StrReturn = StrReturn + "iAT : " + regFrm.iAT + "\r\n";
        StrReturn = StrReturn + "QS : " + url + "\r\n";
        RegInfo regInfo = new RegInfo();
        if (regFrm.iAT.Equals("1"))
        {
            if (regFrm.SerialNumber.Length < 2)
            {
                new CBase.CsBotInfoForm(StrReturn + "\r\n\r\n" + CBase.LanHelp.Get("Serial Number Error", "序列号错误"))
                {
                    TopMost = true
                }.ShowDialog();
                return -22;
            }
            if (!CBase.LanHelp.bEditor || DateTime.Now.Ticks >= *(long*)((byte*)SA + 56) || !regFrm.SerialNumber.Contains("EDITOR_SERIAL_PLACEHOLDER"))
            {
                string netResult = afi(SA, url, regFrm.SerialNumber, regFrm.Email_CS, platform, regFrm.iAT);
                if (netResult.Length > 1)
                {
                    StrReturn += netResult;
                    new CBase.CsBotInfoForm(StrReturn)
                    {
                        TopMost = true
                    }.ShowDialog();
                    return -23;
                }
            }
            else
            {
                *(long*)((byte*)SA + 48) = *(long*)((byte*)SA + 56);
            }
            string regResult = afp(SA, regFrm.SerialNumber, regFrm.Email_CS, platform, path, roamingFile, localFile, 2);
            if (regResult.Length > 2)
            {
                StrReturn = StrReturn + "\r\n" + regResult;
                new CBase.CsBotInfoForm(StrReturn)
                {
                    TopMost = true
                }.ShowDialog();
                return -24;
            }
            TimeSpan timeSpan = TimeSpan.FromTicks(*(long*)((byte*)SA + 48) - DateTime.Now.Ticks);
            int days = timeSpan.Days;
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("CoSpace Package has been activated!", "酷思倍地图包激活成功！"))
            {
                TopMost = true
            }.ShowDialog();
            return days;
        }
        if (!regFrm.iAT.Equals("2"))
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Error ： 36!", "错误 ： 36！"))
            {
                TopMost = true
            }.ShowDialog();
            return -36;
        }
        afc(SA, 10);
        if (!System.IO.File.Exists(regFrm.ActivationFile))
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation file is not existing!", "激活文件不存在！"))
            {
                TopMost = true
            }.ShowDialog();
            return -30;
        }
        string activationKey = DRANEBEX.AI.AI_Manager.GetKey(3);
        BRASAREL.Archive.InitString(ref activationKey, 41);
        regInfo = (RegInfo)BRASAREL.Archive.LoadObj(regFrm.ActivationFile, regInfo.GetType(), activationKey);
        if (regInfo == null)
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation file error!", "激活文件错误！"))
            {
                TopMost = true
            }.ShowDialog();
            return -31;
        }
        if (CBase.Func.GetPCUniqueId() != regInfo.RG_PCInfo)
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation Infomation error!", "激活文件信息错误！"))
            {
                TopMost = true
            }.ShowDialog();
            return -32;
        }
        if (afn(SA, regInfo.RG_ProductKey) < 0)
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation Infomation error PID!", "激活文件信息错误PID！"))
            {
                TopMost = true
            }.ShowDialog();
            return -33;
        }
        long lastUse = afo(SA, path);
        long lastUse2 = afo(SA, path);
        long lastUse3 = afo(SA, path);
        if (lastUse < lastUse2)
        {
            lastUse = lastUse2;
        }
        if (lastUse < lastUse3)
        {
            lastUse = lastUse3;
        }
        long deadline = Convert.ToInt64(regInfo.RG_Deadline);
        if (lastUse <= deadline && deadline <= *(long*)((byte*)SA + 56))
        {
            *(long*)((byte*)SA + 48) = Convert.ToInt64(regInfo.RG_Deadline);
            string rG_ProductKey = regInfo.RG_ProductKey;
            string regResult2 = afp(SA, rG_ProductKey, regInfo.RG_Email, rG_ProductKey, path, roamingFile, localFile, 2);
            if (regResult2.Length > 2)
            {
                new CBase.CsBotInfoForm(CBase.LanHelp.Get("Register Infomation error : RGD!", "注册信息错误 : RGD！"))
                {
                    TopMost = true
                }.ShowDialog();
                return -35;
            }
            TimeSpan timeSpan2 = TimeSpan.FromTicks(*(long*)((byte*)SA + 48) - DateTime.Now.Ticks);
            int days2 = timeSpan2.Days;
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("CoSpace Package has been activated!", "酷思倍地图包激活成功！"))
            {
                TopMost = true
            }.ShowDialog();
            return days2;
        }
        new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation Infomation error : PID!", "激活文件信息错误 : PID！"))
        {
            TopMost = true
        }.ShowDialog();
        return -34;
    }

    internal static void agd(ee* b)
    {
        ee* member = (ee*)((byte*)b + 112);
        ahb(member);
        aso((fk*)member);
    }

    internal static string age(DRANEBEXSystem* b, CoSpaceFolder fid)
    {
        bz* sFolder = (bz*)((byte*)b + (int)fid * 24 + 76);
        uint length = *(uint*)((byte*)sFolder + 16);
        return adz(ail((fu*)sFolder), length);
    }

    internal static string agg(DRANEBEXSystem* SP, string web_str, string HID, string WID)
    {
        web_str = web_str + "?code=" + HID;
        string result = afd(SP, web_str, WID);
        return result;
    }

    internal static string agh(DRANEBEXSystem* SA, string RegFile, string ActionFile, string DeadLine, string Code)
    {
        try
        {
            string error = "";
            string controlCode = "CoSpace";
            if (!System.IO.File.Exists(RegFile))
            {
                error = RegFile + " does not exist!";
            }
            controlCode += "@SP";
            if (string.IsNullOrEmpty(ActionFile))
            {
                error = "Null or Empty Exception!";
            }
            controlCode += "%#BRASAREL#%";
            if (Code != controlCode)
            {
                error = "Error Control Code!";
            }
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }
            DateTime dateTime = DateTime.Parse(DeadLine);
            long ticks = dateTime.Ticks;
            long sys_deadline = *(long*)((byte*)SA + 56);
            if (ticks > sys_deadline)
            {
                ticks = sys_deadline;
            }
            string regKey = DRANEBEX.AI.AI_Manager.GetKey(2);
            BRASAREL.Archive.InitString(ref regKey, 16);
            RegInfo regInfo = new RegInfo();
            RegInfo registerObj = (RegInfo)BRASAREL.Archive.LoadObj(RegFile, regInfo.GetType(), regKey);
            regInfo.RG_Deadline = ticks;
            regInfo.RG_ProductKey = registerObj.RG_ProductKey;
            regInfo.RG_LastUse = DateTime.Now.Ticks;
            regInfo.RG_FirstUse = DateTime.Now.Ticks;
            regInfo.RG_LastAuthentication = regInfo.RG_LastUse;
            regInfo.RG_ProductState = 2;
            regInfo.RG_Email = registerObj.RG_Email;
            regInfo.RG_Platform = registerObj.RG_Platform;
            string activationKey = DRANEBEX.AI.AI_Manager.GetKey(3);
            BRASAREL.Archive.InitString(ref activationKey, 41);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), ActionFile, activationKey);
            afs(SA, "RegInfo for Product ID = " + registerObj.RG_ProductKey + " is saved to " + ActionFile + ".");
            return "";
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            return ex.ToString();
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool agi(string SA, string SW, string SR)
    {
        string key = "ENCRYPTION_KEY_PLACEHOLDER";
        System.IO.BinaryReader binaryReader = null;
        System.IO.BinaryWriter binaryWriter = null;
        try
        {
            if (!key.Equals(SA))
            {
                return false;
            }
            if (!System.IO.File.Exists(SR))
            {
                return false;
            }
            binaryReader = new System.IO.BinaryReader(System.IO.File.Open(SR, System.IO.FileMode.Open));
            binaryWriter = new System.IO.BinaryWriter(System.IO.File.Open(SW, System.IO.FileMode.Create));
            int position = 0;
            int keyIndex = 0;
            int fileLength = (int)binaryReader.BaseStream.Length;
            int length = key.Length;
            while (position < fileLength)
            {
                byte b = binaryReader.ReadByte();
                binaryWriter.Write((byte)((key[keyIndex] + b) % 256));
                position++;
                keyIndex++;
                if (keyIndex >= length)
                {
                    keyIndex = 0;
                }
            }
            if (binaryWriter != null)
            {
                binaryWriter.Close();
            }
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            if (binaryWriter != null)
            {
                binaryWriter.Close();
            }
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            return false;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool agj(string SA, string SW, string SR)
    {
        string key = "ENCRYPTION_KEY_PLACEHOLDER";
        System.IO.BinaryReader binaryReader = null;
        System.IO.BinaryWriter binaryWriter = null;
        try
        {
            if (!key.Equals(SA))
            {
                return false;
            }
            if (!System.IO.File.Exists(SR))
            {
                return false;
            }
            binaryReader = new System.IO.BinaryReader(System.IO.File.Open(SR, System.IO.FileMode.Open));
            binaryWriter = new System.IO.BinaryWriter(System.IO.File.Open(SW, System.IO.FileMode.Create));
            int position = 0;
            int keyIndex = 0;
            int fileLength = (int)binaryReader.BaseStream.Length;
            int length = key.Length;
            while (position < fileLength)
            {
                byte b = binaryReader.ReadByte();
                if (b > key[keyIndex])
                {
                    binaryWriter.Write((byte)(b - key[keyIndex]));
                }
                else
                {
                    binaryWriter.Write((byte)(b - key[keyIndex] + 256));
                }
                position++;
                keyIndex++;
                if (keyIndex >= length)
                {
                    keyIndex = 0;
                }
            }
            if (binaryWriter != null)
            {
                binaryWriter.Close();
            }
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            return true;
        }
        catch (Exception ex)
        {
            if (binaryWriter != null)
            {
                binaryWriter.Close();
            }
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            BRASAREL.Archive.Log(ex.Message);
            return false;
        }
    }

    internal static string agj(string SA, string SR)
    {
        string key = "ENCRYPTION_KEY_PLACEHOLDER";
        System.IO.BinaryReader binaryReader = null;
        try
        {
            if (!key.Equals(SA))
            {
                return null;
            }
            if (!System.IO.File.Exists(SR))
            {
                return null;
            }
            binaryReader = new System.IO.BinaryReader(System.IO.File.Open(SR, System.IO.FileMode.Open));
            int position = 0;
            int keyIndex = 0;
            int fileLength = (int)binaryReader.BaseStream.Length;
            byte[] array = new byte[fileLength];
            int length = key.Length;
            while (position < fileLength)
            {
                byte b = binaryReader.ReadByte();
                if (b > key[keyIndex])
                {
                    byte plain = (byte)(b - key[keyIndex]);
                    array[position] = plain;
                }
                else
                {
                    byte wrapped = (byte)(b - key[keyIndex] + 256u);
                    array[position] = wrapped;
                }
                position++;
                keyIndex++;
                if (keyIndex >= length)
                {
                    keyIndex = 0;
                }
            }
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            int count = array.Length;
            string str = System.Text.Encoding.UTF8.GetString(array, 0, count);
            return str;
        }
        catch (Exception ex)
        {
            if (binaryReader != null)
            {
                binaryReader.Close();
            }
            BRASAREL.Archive.Log(ex.Message);
            return null;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool agk(string SS, string SEC, string SC, string SCPP)
    {
        System.IO.TextReader textReader = null;
        System.IO.TextWriter textWriter = null;
        try
        {
            if (!System.IO.File.Exists(SEC))
            {
                return false;
            }
            if (!System.IO.File.Exists(SC))
            {
                return false;
            }
            string str = agj(SS, SEC);
            if (str == null)
            {
                return false;
            }
            int[] array = new int[5];
            array[0] = str.IndexOf("CsBot_Section_A");
            array[1] = str.IndexOf("CsBot_Section_B");
            array[2] = str.IndexOf("CsBot_Section_C");
            array[3] = str.IndexOf("CsBot_Section_D");
            array[4] = str.IndexOf("CsBot_Section_E");
            int sectionA = array[0];
            if (sectionA >= 0)
            {
                int sectionB = array[1];
                if (sectionA < sectionB)
                {
                    int sectionC = array[2];
                    if (sectionB < sectionC)
                    {
                        int sectionD = array[3];
                        if (sectionC < sectionD && sectionD < array[4])
                        {
                            textReader = new System.IO.StreamReader(SC);
                            textWriter = new System.IO.StreamWriter(SCPP);
                            string value = textReader.ReadToEnd();
                            int headerIndex = value.IndexOf("CsBot_AI_H");
                            int codeIndex = value.IndexOf("CsBot_AI_C");
                            if (headerIndex >= 0 && headerIndex < codeIndex)
                            {
                                textWriter.Write(str.Substring(0, array[1]));
                                textWriter.Write(value.Substring(0, codeIndex));
                                int start = array[2];
                                textWriter.Write(str.Substring(start, sectionD - start));
                                textWriter.Write(value.Substring(codeIndex));
                                textWriter.Write("\r\n\r\n\r\n\r\n////" + str.Substring(array[4]));
                                if (textWriter != null)
                                {
                                    textWriter.Close();
                                }
                                if (textReader != null)
                                {
                                    textReader.Close();
                                }
                                return true;
                            }
                            textWriter.Close();
                            textReader.Close();
                            return false;
                        }
                    }
                }
            }
            return false;
        }
        catch (Exception ex)
        {
            if (textWriter != null)
            {
                textWriter.Close();
            }
            if (textReader != null)
            {
                textReader.Close();
            }
            BRASAREL.Archive.Log(ex.Message);
            return false;
        }
    }

    internal static sbyte* agm(msclr.interop.details.ev* _Obj)
    {
        sbyte* _Object = *(sbyte**)_Obj;
        *(sbyte**)_Obj = null;
        return _Object;
    }

    internal static sbyte* agn(msclr.interop.details.ev* _Obj)
    {
        return *(sbyte**)_Obj;
    }

    internal static void ago(msclr.interop.details.ev* _Obj)
    {
        atp(*(sbyte**)_Obj);
    }

    internal static msclr.interop.details.ev* agp(msclr.interop.details.ev* __this, uint _size)
    {
        *(sbyte**)__this = (sbyte*)atn(_size);
        return __this;
    }

    internal static char* agq(msclr.interop.details.ew* _Obj)
    {
        return *(char**)_Obj;
    }

    internal static void agr(msclr.interop.details.ew* _Obj)
    {
        atp(*(char**)_Obj);
    }

    internal static msclr.interop.details.ew* ags(msclr.interop.details.ew* __this, uint _size)
    {
        uint num = (_size <= int.MaxValue) ? (_size << 1) : uint.MaxValue;
        *(char**)__this = (char*)atn(num);
        return __this;
    }

    internal static void agt(bz* _Ptr, uint _New_size, sbyte _Ch)
    {
        uint size = *(uint*)((byte*)_Ptr + 16);
        if (_New_size <= size)
        {
            *(uint*)((byte*)_Ptr + 16) = _New_size;
            *((sbyte*)aup((fu*)_Ptr) + (int)_New_size) = 0;
        }
        else
        {
            agx(_Ptr, _New_size - size, _Ch);
        }
    }

    internal static uint agu(bz* _Ptr)
    {
        return *(uint*)((byte*)_Ptr + 16);
    }

    internal static sbyte* agv(bz* _Ptr)
    {
        return ail((fu*)_Ptr);
    }

    internal static sbyte* agw(bz* _Ptr, uint _Off)
    {
        return (sbyte*)aup((fu*)_Ptr) + (int)_Off;
    }

    internal static bz* agx(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return agx(_This, _Ptr, (uint)_Count);
    }

    internal static bz* agx(bz* _This, bz* _Right)
    {
        uint _Count = *(uint*)((byte*)_Right + 16);
        return agx(_This, ail((fu*)_Right), _Count);
    }

    internal static bz* agy(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return aiy(_This, _Ptr, (uint)_Count);
    }

    internal static bz* agy(bz* _This, bz* _Right)
    {
        if (_This == _Right)
        {
            return _This;
        }
        aio(_This);
        ajb(_This, _Right);
        return _This;
    }

    internal static void ahd(ff* _This, locale* _Loc)
    {
        eq* _Pcvt = aih(_Loc);
        if (asi((codecvt_base*)_Pcvt))
        {
            *(eq**)((byte*)_This + 56) = null;
        }
        else
        {
            *(eq**)((byte*)_This + 56) = _Pcvt;
            ati((fg*)_This);
        }
    }

    internal static fg* ahf(ff* _This, sbyte* _Buffer, long _Count)
    {
        int _Mode = (_Buffer == null && _Count == 0L) ? 4 : 0;
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0 && setvbuf(_Myfile2, _Buffer, _Mode, (uint)_Count) == 0)
        {
            ajo(_This, *(uint*)((byte*)_This + 76), ff._Initfl._Openfl);
            return (fg*)_This;
        }
        return null;
    }

    internal static uint* ahk(uint* _Left, uint* _Right)
    => (*_Right >= *_Left) ? _Left : _Right;

    internal static int ahn(ff* _This, int _Meta)
    {
        if (atc((fg*)_This) != null && (byte*)atd((fg*)_This) < (byte*)atc((fg*)_This))
        {
            if (_Meta == -1 || (byte)*((sbyte*)atc((fg*)_This) - 1) == _Meta)
            {
                asx((fg*)_This);
                return (_Meta == -1) ? 0 : _Meta;
            }
        }
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0 && _Meta != -1)
        {
            if (*(void**)((byte*)_This + 56) == null)
            {
                if (ungetc((byte)_Meta, (_iobuf*)_Myfile2) != -1)
                {
                    return _Meta;
                }
            }
            ff* _Mychar = (ff*)((byte*)_This + 60);
            if ((byte*)atc((fg*)_This) != (byte*)_Mychar)
            {
                *(sbyte*)_Mychar = (sbyte)_Meta;
                ajk(_This);
                return _Meta;
            }
            return -1;
        }
        return -1;
    }

    internal static void ahp(ff* _This)
    {
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0)
        {
            _unlock_file(_Myfile2);
        }
    }

    internal static void ahq(ff* _This)
    {
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0)
        {
            _lock_file(_Myfile2);
        }
    }

    internal static void ahs(fp* _This)
    {
    }

    internal static void ahv(fu* _This)
    {
    }

    internal static fx* ahx(fx* __this, _Facet_base* _Ptr)
    {
        *(_Facet_base**)__this = _Ptr;
        return __this;
    }

    internal static bz* ahy(bz* _Arg)
    {
        return _Arg;
    }

    internal static uint ahz(uint _Len)
    {
        return _Len;
    }

    internal static bz* aia(bz* _Val)
    {
        return _Val;
    }

    internal static void aib(fv* _Left, fv* _Right)
    {
    }

    internal static fv* aic(fv* _Arg)
    {
        return _Arg;
    }

    internal static ff* aig(ff* _Val)
    {
        return _Val;
    }

    internal static _Facet_base* aii(fx* _This)
    {
        _Facet_base* _Ptr = *(_Facet_base**)_This;
        *(_Facet_base**)_This = null;
        return _Ptr;
    }

    internal static void aik(fu._Bxty* _This)
    {
    }

    internal static fv* aim(fv* _This, fv* _Al)
    {
        return _This;
    }

    internal static fv* ain(bz* _This)
    {
        return (fv*)_This;
    }

    internal static fv* auq(bz* str)
    {
        return (fv*)str;
    }

    internal static void aip(bz* _This, uint _New_size)
    {
        *(uint*)((byte*)_This + 16) = _New_size;
        *((sbyte*)aup((fu*)_This) + (int)_New_size) = 0;
    }

    internal static uint aiq(bz* _This)
    {
        return 2147483647u;
    }

    internal static uint* air(uint* _Left, uint* _Right)
    => (*_Left >= *_Right) ? _Left : _Right;

    internal static uint ais(bz* _This)
    => *(uint*)((byte*)_This + 16);

    internal static sbyte* ait(bz* _This)
    => ail((fu*)_This);

    internal static sbyte* aiu(bz* _This)
    => aup((fu*)_This);

    internal static bz* aix(bz* _This, uint _Off, uint _Count)
    {
        if (*(uint*)((byte*)_This + 16) < _Off)
        {
            alj();
        }
        return akv(_This, _Off, _Count);
    }

    internal static bz* aiy(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return aiy(_This, _Ptr, (uint)_Count);
    }

    internal static void ajc(bz* _This)
    {
        *(uint*)((byte*)_This + 16) = 0;
        *(uint*)((byte*)_This + 20) = 15;
        *(sbyte*)_This = 0;
    }

    internal static int aje()
    => -1;

    internal static int ajf(int _Meta)
    => (_Meta == -1) ? 0 : _Meta;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ajg(int _Left, int _Right)
    => _Left == _Right;

    internal static int ajh(sbyte _Ch)
    => (byte)_Ch;

    internal static sbyte aji(int _Meta)
    => (sbyte)_Meta;

    internal static uint ajj(sbyte* _First)
    {
        sbyte* _End = _First;
        if (*_First != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        return (uint)(int)(_End - _First);
    }

    internal static void ajk(ff* _This)
    {
        sbyte* _Mychar = (sbyte*)((byte*)_This + 60);
        if ((sbyte*)atd((fg*)_This) != _Mychar)
        {
            *(sbyte**)((byte*)_This + 80) = (sbyte*)atd((fg*)_This);
            *(sbyte**)((byte*)_This + 84) = (sbyte*)ata((fg*)_This);
        }
        atj((fg*)_This, _Mychar, _Mychar, (sbyte*)((byte*)_This + 61));
    }

    internal static void ajl(ff* _This)
    {
        if ((byte*)atd((fg*)_This) == (byte*)_This + 60)
        {
            sbyte* _Set_eback = *(sbyte**)((byte*)_This + 80);
            atj((fg*)_This, _Set_eback, _Set_eback, *(sbyte**)((byte*)_This + 84));
        }
    }

    internal static void ajm(ff* _This, eq* _Newcvt)
    {
        if (asi((codecvt_base*)_Newcvt))
        {
            *(eq**)((byte*)_This + 56) = null;
            return;
        }
        *(eq**)((byte*)_This + 56) = _Newcvt;
        ati((fg*)_This);
    }

    internal static fv* ajs(fv* _This)
    => _This;

    internal static long ajt(fh* _This)
    {
        return *(long*)((byte*)_This + 8) + *(long*)_This;
    }

    internal static fw* ajw(fw* _This, fw* _Other)
    {
        return _This;
    }

    internal static fv* ajs(fv* _This, fv* _Al)
    => _This;

    internal static gg* ajx(gg* _This, _Zero_then_variadic_args_t _Unnamed, _Facet_base** _PFacet)
    {
        *(_Facet_base**)_This = *_PFacet;
        return _This;
    }

    internal static fv* ajy(fv* _Arg)
    => _Arg;

    internal static sbyte* ajz(fv* _Al, uint* _Capacity)
    {
        *(int*)_Capacity = (*(int*)_Capacity + 1);
        uint _Newsize = (uint)((*(int*)_Capacity));
        sbyte* _Result = alm(_Al, _Newsize);
        *(int*)_Capacity = (*(int*)_Capacity + -1);
        return _Result;
    }

    internal static void aka(sbyte** _Obj, sbyte** _New_obj)
    {
        *_Obj = *_New_obj;
    }

    internal static sbyte* akb(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static _Facet_base* akc(_Facet_base** _Val, void** _New_val)
    {
        _Facet_base* _Result = *_Val;
        *_Val = (_Facet_base*)*_New_val;
        return _Result;
    }

    internal static int akd()
    => 2147483647;

    internal static fu* akh(fu* _Val)
    {
        return _Val;
    }

    internal static void aki(sbyte** _Obj, sbyte** _New_obj)
    {
        *_Obj = *_New_obj;
    }

    internal static eq* akj(eq* _Val)
    => _Val;

    internal static gm* akk(gg* _This)
    {
        return (gm*)_This;
    }

    internal static fv* akm(fp* _Val)
    => (fv*)_Val;

    internal static fv* aur(fp* _Val)
    => (fv*)_Val;

    internal static void akn(fu._Bxty* _This)
    {
    }
}
