/*
 * Handles product registration and activation against the system block SA, and also offers a
 * repeating-key byte cipher for files and a source assembler built on it. aga shows the
 * registration form and follows one of two routes. With iAT "1" it checks a serial online and
 * stores it. With iAT "2" it reads an activation file, checks it against this PC and the recorded
 * last use, and stores its deadline at +48. On success both routes return the whole days left
 * until the deadline, and each failure returns a fixed negative code. agh writes such an
 * activation file, agi and agj encrypt and decrypt files, and agk merges decrypted sections into a
 * template.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

#pragma warning disable CS0649
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
#pragma warning disable CS8894 // Collides with another method presumably due to different calling convention.

internal unsafe partial class Module1
{
    internal static int aga(DRANEBEXSystem* SA, string AP)
    {
        // StrReturn gathers diagnostic text, the form's iAT and the query URL, which later error
        // messages show.
        string StrReturn = null;
        if (string.IsNullOrEmpty(AP))
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Reg_CSC::Input Error!", "Reg_CSC::输入错误!")) { TopMost = true }.ShowDialog();
            return -21;
        }
        // One registration file name is used in three places: the Data folder's REG subfolder and
        // the roaming and local application data folders. afp receives all three.
        string path = age(SA, ZalleRaFolder.Data) + "REG\\BRASAREL_" + AP + ".dat";
        string platform = "CsBot " + AP;
        string userFile = "\\CS.C\\BRASAREL_" + AP + ".dat";
        string roamingFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + userFile;
        string localFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + userFile;
        CBase.RegFrm regFrm = new CBase.RegFrm(platform, 1);
        // Closing the form in any way other than OK returns -11 before any server request.
        if (regFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            return -11;
        }
        string url = BRASARELInfo.Server("http://www.activation.example/api/index/checkCDK?");
        if (AP.Contains("RWA"))
        {
            url = BRASARELInfo.Server("http://platform.example/platformreg/checkSN.php?");
        }
        string uid = CBase.Func.GetUID();
        // The query carries email, platform, serial and the PC id; for AP "X1" the platform value
        // is "CsBot X1".
        url = url + "email=" + regFrm.Email_CS + "&platform=" + platform + "&code=" + regFrm.SerialNumber + "&pcid=" + uid;
        StrReturn = StrReturn + "iAT : " + regFrm.iAT + "\r\n";
        StrReturn = StrReturn + "QS : " + url + "\r\n";
        RegInfo regInfo = new RegInfo();
        if (regFrm.iAT.Equals("1"))
        {
            // Serials shorter than two characters return -22 before any network call.
            if (regFrm.SerialNumber.Length < 2)
            {
                new CBase.CsBotInfoForm(StrReturn + "\r\n\r\n" + CBase.LanHelp.Get("Serial Number Error", "序列号错误"))
                {
                    TopMost = true
                }.ShowDialog();
                return -22;
            }
            // The online check is skipped only when all three hold: the editor flag is set, the
            // build end date at +56 is still ahead, and the serial contains the editor marker. In
            // that case the deadline at +48 takes the build end date instead.
            if (!CBase.LanHelp.bEditor || DateTime.Now.Ticks >= *(long*)((byte*)SA + 56) || !regFrm.SerialNumber.Contains("EDITOR_SERIAL_PLACEHOLDER"))
            {
                string netResult = afi(SA, url, regFrm.SerialNumber, regFrm.Email_CS, platform, regFrm.iAT);
                // afi reports success with a result of at most one character; anything longer is
                // shown and returns -23.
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
            // afp reports an error with a result longer than two characters, which returns -24.
            if (regResult.Length > 2)
            {
                StrReturn = StrReturn + "\r\n" + regResult;
                new CBase.CsBotInfoForm(StrReturn)
                {
                    TopMost = true
                }.ShowDialog();
                return -24;
            }
            // Whole days from now to the deadline at +48, truncated toward zero; a deadline 36
            // hours away gives 1.
            TimeSpan timeSpan = TimeSpan.FromTicks(*(long*)((byte*)SA + 48) - DateTime.Now.Ticks);
            int days = timeSpan.Days;
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("CoSpace Package has been activated!", "酷思倍地图包激活成功！"))
            {
                TopMost = true
            }.ShowDialog();
            return days;
        }
        // Any iAT other than "1" or "2" ends here with -36.
        if (!regFrm.iAT.Equals("2"))
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Error ： 36!", "错误 ： 36！"))
            {
                TopMost = true
            }.ShowDialog();
            return -36;
        }
        // Per the system block layout, afc sets the product id at +68; here it is called before
        // the activation file is read.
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
        // Key 3 with length 41 matches the steps agh uses to write activation files.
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
        // Activation is tied to one machine: the file's PC info must equal GetPCUniqueId,
        // otherwise -32.
        if (CBase.Func.GetPCUniqueId() != regInfo.RG_PCInfo)
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation Infomation error!", "激活文件信息错误！"))
            {
                TopMost = true
            }.ShowDialog();
            return -32;
        }
        // afn checks the file's product key; any negative result returns -33.
        if (afn(SA, regInfo.RG_ProductKey) < 0)
        {
            new CBase.CsBotInfoForm(CBase.LanHelp.Get("Activation Infomation error PID!", "激活文件信息错误PID！"))
            {
                TopMost = true
            }.ShowDialog();
            return -33;
        }
        // The last-use time is the largest of three afo readings of the registration file.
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
        // The deadline must be no earlier than the last use and no later than the build end at
        // +56. For example, last use 100, deadline 150 and build end 200 passes, while a deadline
        // of 250 fails with -34.
        if (lastUse <= deadline && deadline <= *(long*)((byte*)SA + 56))
        {
            *(long*)((byte*)SA + 48) = Convert.ToInt64(regInfo.RG_Deadline);
            string rG_ProductKey = regInfo.RG_ProductKey;
            // The stored registration takes the email and product key from the file; the key fills
            // both the serial and the platform arguments.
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

    /// <summary>
    /// Returns an empty string for a folder id that is unset or out of range.
    /// </summary>
    internal static string age(DRANEBEXSystem* b, ZalleRaFolder fid)
    {
        return DRANEBEXSystem.GetFolder(b, fid);
    }

    internal static string agg(DRANEBEXSystem* SP, string web_str, string HID, string WID)
    {
        // HID goes in as the code query value, and the address goes to afd together with WID.
        web_str = web_str + "?code=" + HID;
        string result = afd(SP, web_str, WID);
        return result;
    }

    /// <summary>
    /// Writes activation file ActionFile from registration file RegFile with the given deadline.
    /// Code must equal the control string assembled below.
    /// </summary>
    internal static string agh(DRANEBEXSystem* SA, string RegFile, string ActionFile, string DeadLine, string Code)
    {
        // All three input checks run before any return, so when several fail only the last message
        // is returned; a wrong control code outweighs a missing file.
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
            // DeadLine must parse as a date; a parse error reaches the catch, and the exception
            // text is returned.
            DateTime dateTime = DateTime.Parse(DeadLine);
            long ticks = dateTime.Ticks;
            long sys_deadline = *(long*)((byte*)SA + 56);
            // The deadline is capped at the build end date at +56, the same upper bound that aga
            // checks.
            if (ticks > sys_deadline)
            {
                ticks = sys_deadline;
            }
            string regKey = DRANEBEX.AI.AI_Manager.GetKey(2);
            // The registration file is read with key 2 and length 16, which differs from the key
            // used for the activation file written below.
            BRASAREL.Archive.InitString(ref regKey, 16);
            RegInfo regInfo = new RegInfo();
            RegInfo registerObj = (RegInfo)BRASAREL.Archive.LoadObj(RegFile, regInfo.GetType(), regKey);
            regInfo.RG_Deadline = ticks;
            regInfo.RG_ProductKey = registerObj.RG_ProductKey;
            regInfo.RG_LastUse = DateTime.Now.Ticks;
            regInfo.RG_FirstUse = DateTime.Now.Ticks;
            // Last use and last authentication share one tick count; the product state is set to
            // 2.
            regInfo.RG_LastAuthentication = regInfo.RG_LastUse;
            regInfo.RG_ProductState = 2;
            regInfo.RG_Email = registerObj.RG_Email;
            regInfo.RG_Platform = registerObj.RG_Platform;
            string activationKey = DRANEBEX.AI.AI_Manager.GetKey(3);
            BRASAREL.Archive.InitString(ref activationKey, 41);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), ActionFile, activationKey);
            afs(SA, "RegInfo for Product ID = " + registerObj.RG_ProductKey + " is saved to " + ActionFile + ".");
            // An empty string means success; every failure returns a non-empty message.
            return "";
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            // On failure the full exception text is returned, while only the message is logged.
            return ex.ToString();
        }
    }

    /// <summary>
    /// Encrypts file SR into SW by adding a repeating key byte by byte. Returns false on a wrong
    /// gate string, a missing source or any logged exception.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool agi(string SA, string SW, string SR)
    {
        string key = "ENCRYPTION_KEY_PLACEHOLDER";
        System.IO.BinaryReader binaryReader = null;
        System.IO.BinaryWriter binaryWriter = null;
        try
        {
            // SA must equal the key string; otherwise nothing is read or written.
            if (!key.Equals(SA))
            {
                return false;
            }
            // A missing source returns false before the target is created or truncated.
            if (!System.IO.File.Exists(SR))
            {
                return false;
            }
            binaryReader = new System.IO.BinaryReader(System.IO.File.Open(SR, System.IO.FileMode.Open));
            // FileMode.Create truncates an existing target, so SW is overwritten even if the loop
            // fails later.
            binaryWriter = new System.IO.BinaryWriter(System.IO.File.Open(SW, System.IO.FileMode.Create));
            int position = 0;
            int keyIndex = 0;
            int fileLength = (int)binaryReader.BaseStream.Length;
            int length = key.Length;
            while (position < fileLength)
            {
                byte b = binaryReader.ReadByte();
                // Each byte is shifted up by the key character at its position modulo the key
                // length, wrapping at 256; key character 200 with byte 100 gives 44.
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

    /// <summary>
    /// Decrypts file SR into SW, the inverse of agi, with the same gate and failure rules.
    /// </summary>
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
                // Subtracts the key character and adds 256 when the result would not be positive.
                // Byte 44 with key character 200 gives 100, and a byte equal to its key character
                // gives 0.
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

    /// <summary>
    /// Same decryption as the three-argument agj, but into memory and decoded as UTF-8. Returns
    /// null on a wrong gate string, a missing file or any exception.
    /// </summary>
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

    /// <summary>
    /// Builds source file SCPP from section file SEC, decrypted with gate SS, and template SC.
    /// Markers A to E must appear in that order, and the template must contain CsBot_AI_H before
    /// CsBot_AI_C; otherwise the result is false.
    /// </summary>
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
            // IndexOf gives -1 for a missing marker, so the chained less-than checks also reject
            // any marker missing after A.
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
                            // The writer opens before the template check, so SCPP is created or
                            // emptied even when that check fails.
                            textReader = new System.IO.StreamReader(SC);
                            textWriter = new System.IO.StreamWriter(SCPP);
                            string value = textReader.ReadToEnd();
                            int headerIndex = value.IndexOf("CsBot_AI_H");
                            int codeIndex = value.IndexOf("CsBot_AI_C");
                            if (headerIndex >= 0 && headerIndex < codeIndex)
                            {
                                // With markers at 0, 10, 20, 30 and 40 the output is text 0 to 10,
                                // the template up to CsBot_AI_C, text 20 to 30, the rest of the
                                // template, then blank lines, "////" and the text from 40 on.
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
}
