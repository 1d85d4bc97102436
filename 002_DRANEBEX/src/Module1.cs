/*
 * Registration and licensing checks for a platform that keeps a RegInfo record as three copies:
 * one file chosen by the caller and two under the roaming and local AppData folders. All copies
 * are read and written with a key built from AI_Manager.GetKey and padded by Archive.InitString.
 * CheckApplication builds the three paths and hands them to CheckRegistration, which checks
 * machine identity, clock plausibility and deadline, then returns days left or a negative code.
 * SaveRegistration writes a fresh record and queues it for background online authentication, which
 * lowers the stored deadline to the server's. Several methods read and write long fields at fixed
 * byte offsets of the DRANEBEXSystem struct, so their order of calls matters.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRASAREL;
using DRANEBEX.AI;

internal partial class Module1
{
    /// <summary>
    /// Sends a GET to the URL in ct and returns "" only when the whole response body equals WID. It
    /// returns a "not registered" message for any other body, including the all-zero key or a body
    /// shorter than 29 characters, and returns "FileReg : " plus exception details when the request
    /// fails.
    /// </summary>
    internal unsafe static string VerifyRegistration(DRANEBEXSystem* self, string ct, string WID)
    {
        string text = "";
        try
        {
            // A null Proxy sends the request directly, and the 16 second timeout makes GetResponse
            // throw into the catch block instead of hanging.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ct);
            httpWebRequest.Proxy = null;
            httpWebRequest.Timeout = 16000;
            string text2 = "";
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            string name = "gb2312";
            StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(name));
            string text3 = streamReader.ReadToEnd();
            streamReader.Close();
            httpWebResponse.Close();
            // 29 is the length of the five-group zero pattern compared here, so shorter bodies are
            // treated as unregistered before WID is ever compared.
            if (!(text3 == "00000-00000-00000-00000-00000") && text3.Length >= 29)
            {
                if (!(text3 == WID))
                {
                    string str = "\r\n";
                    text2 = "Your ZalleRa Robot is not registered! st = " + text3 + str;
                    return text2;
                }
                return "";
            }
            else
            {
                string str2 = "\r\n";
                text2 = "Your ZalleRa Robot is not registered! st = " + text3 + str2;
                return text2;
            }
        }
        catch (Exception ex)
        {
            // The message goes to the archive log, while the caller gets the full exception text
            // in the returned string.
            BRASAREL.Archive.Log(ex.Message);
            string text3 = ex.ToString();
            text = "FileReg : " + text3;
        }
        return text;
    }

    /// <summary>
    /// Asks the licensing endpoint about the record in BRASARELInfo.regInfo, so the caller must set
    /// that static first. On success it stores the parsed server time and deadline as ticks in
    /// BRASARELInfo.serverTimeC and serverTimeD and returns the response; on any parse failure,
    /// HTTP error or timeout it returns null and leaves those statics unchanged.
    /// </summary>
    internal static CLResponse CheckLicenseOnline()
    {
        try
        {
            // Each registration field is escaped separately, so characters such as '&' or '@' in
            // the email cannot split the query string.
            var uri = string.Format(BRASARELInfo.Server("https://licensing.example/LicenseCheckLambdaRole?email={0}&platform={1}&code={2}&pcid={3}"),
                Uri.EscapeDataString(BRASARELInfo.regInfo.RG_Email),
                Uri.EscapeDataString(BRASARELInfo.regInfo.RG_Platform),
                Uri.EscapeDataString(BRASARELInfo.regInfo.RG_ProductKey),
                Uri.EscapeDataString(BRASARELInfo.regInfo.RG_PCInfo));

            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = System.TimeSpan.FromSeconds(10);

                // Blocks the calling thread until the response arrives; on the queue worker this
                // holds up later authentications for up to the 10 second timeout.
                var response = httpClient.GetAsync(uri).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();

                string jsonResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                CLResponse clresponse = new CLResponse();

                // 使用简单的字符串解析或其他方式解析 JSON 响应
                int serverTimeStart = jsonResponse.IndexOf("\"server_time\":");
                // Hand-rolled extraction: 14 is the length of "server_time": including quotes, so
                // the search for the opening quote of the value starts right after the colon. For
                // "server_time":"X" the value start lands on X and the end on the next quote. A
                // non-string value gives bad indexes, Substring throws, and the catch returns
                // null.
                if (serverTimeStart >= 0)
                {
                    int serverTimeValueStart = jsonResponse.IndexOf("\"", serverTimeStart + 14) + 1;
                    int serverTimeValueEnd = jsonResponse.IndexOf("\"", serverTimeValueStart);
                    clresponse.server_time = jsonResponse.Substring(serverTimeValueStart, serverTimeValueEnd - serverTimeValueStart);
                }

                // Same scheme as above with 11, the length of "deadline": including quotes.
                int deadlineStart = jsonResponse.IndexOf("\"deadline\":");
                if (deadlineStart >= 0)
                {
                    int deadlineValueStart = jsonResponse.IndexOf("\"", deadlineStart + 11) + 1;
                    int deadlineValueEnd = jsonResponse.IndexOf("\"", deadlineValueStart);
                    clresponse.deadline = jsonResponse.Substring(deadlineValueStart, deadlineValueEnd - deadlineValueStart);
                }
                DateTime deadlineValue = new DateTime();
                DateTime serverTimeValue = new DateTime();

                // Both values must parse as dates; returning null here leaves serverTimeC and
                // serverTimeD unchanged, so Authenticate treats the check as failed.
                bool isServerTimeValid = DateTime.TryParse(clresponse.server_time, out serverTimeValue);
                if (!isServerTimeValid)
                {
                    return null;
                }

                bool isDeadlineValid = DateTime.TryParse(clresponse.deadline, out deadlineValue);
                if (!isDeadlineValid)
                {
                    return null;
                }

                // These statics are the handoff to Authenticate, which reads them right after this
                // method returns non-null.
                BRASARELInfo.serverTimeC = serverTimeValue.Ticks;
                BRASARELInfo.serverTimeD = deadlineValue.Ticks;
                return clresponse;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error during CCC? ", ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Adds a request and starts at most one worker: the compare-exchange flips isProcessing from 0
    /// to 1 only for the first caller, and later callers just leave their item in the queue.
    /// </summary>
    internal static void EnqueueAuthentication(BRASARELCallPara callPara)
    {
        BRASARELInfo.queue.Enqueue(callPara);

        // Interlocked keeps two threads that enqueue at the same moment from both seeing 0 and
        // starting two workers.
        if (Interlocked.CompareExchange(ref BRASARELInfo.isProcessing, 1, 0) == 0)  // 尝试获取锁成功
        {
            Task.Run(() => ProcessQueue());
        }
    }

    /// <summary>
    /// Drains the queue one item at a time on the worker thread, so Authenticate calls never
    /// overlap and share BRASARELInfo.regInfo and the server-time statics in turn.
    /// </summary>
    internal static void ProcessQueue()
    {
        BRASARELCallPara result1 = null;
        if (BRASARELInfo.queue.TryDequeue(out result1))
        {
            do
            {
                Authenticate(result1);
            }
            while (BRASARELInfo.queue.TryDequeue(out result1));
        }

        // The flag is released before the recheck below. An item enqueued after the last failed
        // TryDequeue but before this release found isProcessing at 1 and started no worker.
        Interlocked.Exchange(ref BRASARELInfo.isProcessing, 0);  // 释放锁

        // 再次检查队列，确保没有新的任务
        if (!BRASARELInfo.queue.IsEmpty && Interlocked.CompareExchange(ref BRASARELInfo.isProcessing, 1, 0) == 0)
        {
            // The recheck picks up such an item, and the compare-exchange again lets only one
            // thread start the next worker.
            Task.Run(() => ProcessQueue());  // 递归调用处理下一个项目
        }
    }

    /// <summary>
    /// Runs the online check for one queued record at most once per 60 days, based on
    /// CL_LastAuthentication. On success it caps the record's deadline at the server's, stamps the
    /// server time, rewrites all three files, and calls afq when the server time is past the
    /// deadline. A null param or a failed check changes nothing.
    /// </summary>
    internal static void Authenticate(BRASARELCallPara param)
    {
        string key = null;
        if (param != null)
        {
            // One day is 864,000,000,000 ticks, so the threshold below is 51,840,000,000,000 ticks
            // (60 days). A record saved by SaveRegistration has CL_LastAuthentication 0, so its
            // first check always runs.
            long CD = TimeSpan.FromDays(1).Ticks;
            DateTime now = DateTime.Now;
            long num = now.Ticks;
            RegInfo regInfo = param.regInfo;
            bool flag = num - regInfo.CL_LastAuthentication >= CD * 60L;
            if (flag)
            {
                // CheckLicenseOnline builds its URL from this static, so it must be assigned
                // before the call.
                BRASARELInfo.regInfo = regInfo;
                bool flag2 = CheckLicenseOnline() != null;
                if (flag2)
                {
                    key = AI_Manager.GetKey(2);
                    // Uses key index 2, the same as CheckRegistration, so the files written here
                    // stay loadable there.
                    BRASAREL.Archive.InitString(ref key, 16);
                    long serverTimeD = BRASARELInfo.serverTimeD;
                    // The deadline only ever moves earlier: a server deadline later than the
                    // stored one is ignored.
                    bool flag4 = serverTimeD < param.regInfo.RG_Deadline;
                    if (flag4)
                    {
                        param.regInfo.RG_Deadline = serverTimeD;
                    }
                    // Server time rather than local time is stored, so moving the local clock does
                    // not change when the next 60-day check falls due.
                    param.regInfo.CL_LastAuthentication = BRASARELInfo.serverTimeC;
                    string fN = param.FN1;
                    // param.regInfo is the object queued by SaveRegistration, so its "REG--"
                    // platform prefix is written to all three files here.
                    BRASAREL.Archive.SaveObj(param.regInfo, BRASARELInfo.regInfo.GetType(), fN, key);
                    string fT = param.FT1;
                    BRASAREL.Archive.SaveObj(param.regInfo, BRASARELInfo.regInfo.GetType(), fT, key);
                    string fT2 = param.FT2;
                    BRASAREL.Archive.SaveObj(param.regInfo, BRASARELInfo.regInfo.GetType(), fT2, key);
                    long serverTimeC = BRASARELInfo.serverTimeC;
                    long deadline = param.regInfo.RG_Deadline;
                    // Compares server time against the possibly lowered deadline, so an expired
                    // licence is caught even when the local clock is behind.
                    bool flag5 = serverTimeC > deadline;
                    if (flag5)
                    {
                        afq();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Validates a serial code against the response from ct unless iAT is "4". It returns "" on
    /// success or a message otherwise. The registration-file dialog runs only when iAT is "4" or an
    /// exception occurred, because every other path returns from inside the try.
    /// </summary>
    internal unsafe static string RegisterOnline(DRANEBEXSystem* self, string ct, string SW_Key, string Email, string Platform, string iAT)
    {
        string text = "";
        try
        {
            // With iAT equal to "4" the whole network block is skipped and control falls through
            // to the dialog with text still "".
            bool flag = !iAT.Equals("4");
            if (flag)
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ct);
                httpWebRequest.Proxy = null;
                httpWebRequest.Timeout = 20000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string name = "gb2312";
                StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(name));
                string text2 = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebResponse.Close();
                // Bodies of "N" or shorter than 6 characters are rejected as incorrect
                // registration info.
                bool flag2 = text2 != "N" && text2.Length >= 6;
                if (flag2)
                {
                    string[] array = text2.Split(new string[]
                    {
                    ";"
                    }, StringSplitOptions.RemoveEmptyEntries);
                    text = string.Concat(new object[]
                    {
                    "Network Error, code : 001 : ",
                    array.Length,
                    " : ",
                    text2
                    });
                    // The body is expected as time;key;date. The network-error text is prepared
                    // first so that fewer than three fields returns it with the field count and
                    // raw body.
                    bool flag3 = array.Length < 3;
                    if (flag3)
                    {
                        return text;
                    }
                    // Field 0 must lie within 24 hours either side of local now. For example, 30
                    // hours ahead gives TotalHours 30, which fails the first test and returns "PC
                    // Time is wrong!".
                    DateTime t = DateTime.Parse(array[0]);
                    bool flag4 = (t - DateTime.Now).TotalHours <= 24.0;
                    if (flag4)
                    {
                        bool flag5 = (t - DateTime.Now).TotalHours >= -24.0;
                        if (flag5)
                        {
                            // Spaces are stripped from both sides, so "AB CD" and "ABCD" compare
                            // equal.
                            SW_Key = SW_Key.Replace(" ", "");
                            array[1] = array[1].Replace(" ", "");
                            bool flag6 = SW_Key != array[1];
                            if (flag6)
                            {
                                return "Software Serial Code is invalid.";
                            }
                            // A date field of "0000.00.00" is rejected before DateTime.Parse would
                            // throw on it.
                            bool flag7 = array[2] == "0000.00.00";
                            if (flag7)
                            {
                                text = "Software Serial Code is invalid.";
                                return text;
                            }
                            // The parsed date is written to the long at offset 48 of self and then
                            // capped by the long at offset 56. SaveRegistration later compares
                            // against that offset-48 value.
                            DateTime dateTime = DateTime.Parse(array[2]);
                            *(long*)((byte*)self + 48) = dateTime.Ticks;
                            long num = *(long*)((byte*)self + 56);
                            bool flag8 = *(long*)((byte*)self + 48) > num;
                            if (flag8)
                            {
                                *(long*)((byte*)self + 48) = num;
                            }
                            return "";
                        }
                    }
                    text = "PC Time is wrong!";
                    return text;
                }
                else
                {
                    string str = "\r\n";
                    text = "Registration Info is not correct! st = " + text2 + str;
                    return text;
                }
            }
        }
        catch (Exception ex)
        {
            string text2 = ex.ToString();
            text = "FileReg" + text2;
        }
        // Reached only when iAT is "4" or after an exception. If the dialog yields a file path, a
        // new record is written to that path and to both AppData copies named after SW_Key.
        CBase.GenerateRegFileForm generateRegFileForm = new CBase.GenerateRegFileForm();
        generateRegFileForm.ShowDialog();
        bool flag9 = !string.IsNullOrEmpty(generateRegFileForm.MyInfoFile);
        if (flag9)
        {
            RegInfo regInfo = new RegInfo();
            string str2 = ".rgi";
            string str3 = "\\";
            string text3 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str3 + SW_Key + str2;
            string str4 = ".rgi";
            string str5 = "\\";
            string text4 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str5 + SW_Key + str4;
            regInfo.RG_PCInfo = CBase.Func.GetPCUniqueId();
            regInfo.RG_ProductKey = SW_Key;
            regInfo.RG_Email = Email;
            regInfo.RG_Platform = Platform;
            // Key index 3 is used here, unlike the index 2 used by the loading methods in this
            // class.
            string key = AI_Manager.GetKey(3);
            BRASAREL.Archive.InitString(ref key, 16);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), generateRegFileForm.MyInfoFile, key);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), text3, key);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), text4, key);
        }
        return text;
    }

    /// <summary>
    /// Fetches the time URL and returns its parsed ticks. It returns 0 when the trimmed body is
    /// under 6 characters, fails to parse or the request fails, and callers treat values below 1 as
    /// no server time.
    /// </summary>
    internal unsafe static long GetServerTime(DRANEBEXSystem* self)
    {
        try
        {
            string ct = BRASARELInfo.Server("http://www.platform.example/platformreg/validation.php?time=time");
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ct);
            httpWebRequest.Proxy = null;
            httpWebRequest.Timeout = 12000;
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            string name = "gb2312";
            StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(name));
            string text2 = streamReader.ReadToEnd();
            streamReader.Close();
            httpWebResponse.Close();
            // Drops the last character of the body before parsing; an empty body makes Remove
            // throw, and the catch returns 0.
            text2 = text2.Remove(text2.Length - 1);
            bool flag = !(text2 == null) && text2.Length >= 6;
            if (flag)
            {
                DateTime dateTime = DateTime.Parse(text2);
                return dateTime.Ticks;
            }
            return 0L;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
        return 0L;
    }

    /// <summary>
    /// Loads the first existing file in the order FFile, FFile1, FFile3 and returns days until
    /// RG_Deadline, or a negative code. The codes are -1 for no file, -12 for an unreadable record,
    /// -14 for a different machine, -2 for a failed clock check, -4 for being past the offset-56
    /// value, -3 for being past the deadline and -1001 for an exception. RG_LastUse is rewritten to
    /// all three paths on every path past the machine check.
    /// </summary>
    internal unsafe static int CheckRegistration(DRANEBEXSystem* self, string FFile, string FFile1, string FFile3)
    {
        string text = null;
        try
        {
            // All three missing means no registration at all; -1 is returned before any key is
            // built.
            bool flag = !File.Exists(FFile) && !File.Exists(FFile1) && !File.Exists(FFile3);
            if (flag)
            {
                return -1;
            }
            // The same key index 2 as SaveRegistration and Authenticate, so records they write
            // load here.
            text = AI_Manager.GetKey(2);
            BRASAREL.Archive.InitString(ref text, 16);
            RegInfo regInfo = new RegInfo();
            bool flag3 = File.Exists(FFile);
            if (flag3)
            {
                regInfo = (RegInfo)BRASAREL.Archive.LoadObj(FFile, regInfo.GetType(), text);
                bool flag4 = regInfo == null;
                if (flag4)
                {
                    return -12;
                }
            }
            else
            {
                bool flag5 = File.Exists(FFile1);
                if (flag5)
                {
                    regInfo = (RegInfo)BRASAREL.Archive.LoadObj(FFile1, regInfo.GetType(), text);
                    bool flag6 = regInfo == null;
                    if (flag6)
                    {
                        return -12;
                    }
                }
                else
                {
                    bool flag7 = File.Exists(FFile3);
                    if (!flag7)
                    {
                        return -13;
                    }
                    regInfo = (RegInfo)BRASAREL.Archive.LoadObj(FFile3, regInfo.GetType(), text);
                    bool flag8 = regInfo == null;
                    if (flag8)
                    {
                        return -12;
                    }
                }
            }
            // pc is what the record must finally match. The block below may first rewrite
            // RG_PCInfo when the stored value equals CBase.Func.GetPC().
            string pc = CBase.Func.GetPCUniqueId();
            string rG_PCInfo = regInfo.RG_PCInfo;
            bool flag9 = CBase.Func.GetPC() == rG_PCInfo;
            if (flag9)
            {
                // The rewrite happens only while the year is under 2027 and the month under 12;
                // outside that window an older RG_PCInfo stays and fails the comparison below with
                // -14.
                bool flag10 = DateTime.Now.Year < 2027;
                if (flag10)
                {
                    bool flag11 = DateTime.Now.Month < 12;
                    if (flag11)
                    {
                        regInfo.RG_PCInfo = pc;
                        BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile, text);
                        BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile1, text);
                        BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile3, text);
                    }
                }
            }
            bool flag12 = pc != regInfo.RG_PCInfo;
            if (flag12)
            {
                return -14;
            }
            // Convert.ToInt64 accepts the fields whatever numeric type RegInfo declares them with.
            long tick = Convert.ToInt64(regInfo.RG_LastUse);
            long num = Convert.ToInt64(regInfo.RG_Deadline);
            long ticks = DateTime.Now.Ticks;
            // num2 is the tick difference between two instants one day apart, 864,000,000,000
            // ticks, and serves as the tolerance below.
            long ticks2 = DateTime.Parse("2000-01-01T12:00:00.0000000Z").Ticks;
            long num2 = DateTime.Parse("2000-01-02T12:00:00.0000000Z").Ticks - ticks2;
            // A last-use time after local now suggests the clock was set back, so local time is
            // checked against server time.
            bool flag13 = tick > ticks;
            if (flag13)
            {
                // The server time is cached at offset 64 and fetched only while that value is
                // below 1. A failed fetch stores 1, so later calls do not hit the network again.
                bool flag14 = *(long*)((byte*)self + 64) < 1L;
                if (flag14)
                {
                    *(long*)((byte*)self + 64) = GetServerTime(self);
                    bool flag15 = *(long*)((byte*)self + 64) < 1L;
                    if (flag15)
                    {
                        *(long*)((byte*)self + 64) = 1L;
                    }
                }
                // With the placeholder 1 the difference is about now's full tick count, far
                // outside one day, so the check fails and -2 is returned.
                long num3 = *(long*)((byte*)self + 64);
                long num4 = ticks - num3;
                // Example: server time cached 3 hours ago gives num4 of 108,000,000,000 ticks,
                // under num2, so local time is accepted.
                bool flag16 = num3 > 0L && num4 > -num2 && num4 < num2;
                if (flag16)
                {
                    ticks = DateTime.Now.Ticks;
                }
                else
                {
                    // On failure the offset-56 value is stored as the last use before returning
                    // -2. The stored last use then stays ahead of local time, so later calls take
                    // the clock check again.
                    ticks = *(long*)((byte*)self + 56);
                    regInfo.RG_LastUse = ticks;
                    BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile, text);
                    BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile1, text);
                    BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile3, text);
                    return -2;
                }
            }
            // Saved before the expiry tests below, so the last use is recorded even when -4 or -3
            // is returned.
            regInfo.RG_LastUse = ticks;
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile, text);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile1, text);
            BRASAREL.Archive.SaveObj(regInfo, regInfo.GetType(), FFile3, text);
            // Being past offset 56 ends with ShowInfo and afq and returns -4, before the
            // per-record deadline is checked.
            bool flag17 = ticks > *(long*)((byte*)self + 56);
            if (flag17)
            {
                ShowInfo(self, CBase.LanHelp.Get("ZalleRa Robot platform is out of date, please install a new version!", "酷思倍机器人平台已过期，请安装新版本！"));
                afq();
                return -4;
            }
            bool flag18 = ticks > num;
            if (flag18)
            {
                return -3;
            }
            // Days truncates, so 10.5 days left gives 10 and less than a day left gives 0, which
            // is not negative.
            TimeSpan timeSpan = TimeSpan.FromTicks(num - ticks);
            return timeSpan.Days;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
        return -1001;
    }

    /// <summary>
    /// Reads the product key from the data-folder record for this system's name. It returns the
    /// all-zero key when the file is missing or cannot be loaded, and "ERROR:" plus exception
    /// details on failure.
    /// </summary>
    internal unsafe static string GetProductKey(DRANEBEXSystem* self)
    {
        string text = "";
        string result = null;
        try
        {
            string text2 = DRANEBEXSystem.GetName(self);
            string str2 = ".dat";
            string str3 = "BRASAREL";
            // The path is the folder from age for Data, then "BRASAREL", the system name and
            // ".dat", with no separator added between folder and file name.
            string path = age(self, ZalleRaFolder.Data) + str3 + text2 + str2;
            bool flag = !File.Exists(path);
            if (flag)
            {
                result = "00000-00000-00000-00000-00000";
            }
            else
            {
                RegInfo regInfo = new RegInfo();
                text = AI_Manager.GetKey(2);
                BRASAREL.Archive.InitString(ref text, 16);
                regInfo = (RegInfo)BRASAREL.Archive.LoadObj(path, regInfo.GetType(), text);
                bool flag2 = regInfo == null;
                if (flag2)
                {
                    result = "00000-00000-00000-00000-00000";
                }
                else
                {
                    result = regInfo.RG_ProductKey;
                }
            }
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            string result2 = ex.ToString();
            result = "ERROR:" + result2;
        }
        return result;
    }

    /// <summary>
    /// Deletes both AppData registration files named after ProductKey and returns 1 only when both
    /// existed. If either is missing it deletes nothing and returns -1, and it returns -1001 on an
    /// exception.
    /// </summary>
    internal unsafe static int DeleteRegistration(DRANEBEXSystem* self, string ProductKey)
    {
        try
        {
            string text = ".rgi";
            string str = "\\";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str + ProductKey + text;
            string str2 = ".rgi";
            string str3 = "\\";
            string path2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str3 + ProductKey + str2;
            bool flag = File.Exists(path) && File.Exists(path2);
            if (flag)
            {
                File.Delete(path);
                File.Delete(path2);
                return 1;
            }
            return -1;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
        return -1001;
    }

    /// <summary>
    /// Returns RG_LastUse from one file: 0 when the file does not exist, and the offset-56 value
    /// when the record cannot be loaded or an exception is thrown.
    /// </summary>
    internal unsafe static long GetLastUse(DRANEBEXSystem* self, string FFile)
    {
        string text = null;
        try
        {
            bool flag = !File.Exists(FFile);
            if (flag)
            {
                return 0L;
            }
            text = AI_Manager.GetKey(2);
            BRASAREL.Archive.InitString(ref text, 16);
            RegInfo regInfo = new RegInfo();
            regInfo = (RegInfo)BRASAREL.Archive.LoadObj(FFile, regInfo.GetType(), text);
            bool flag2 = regInfo == null;
            long result;
            if (flag2)
            {
                result = *(long*)((byte*)self + 56);
            }
            else
            {
                result = Convert.ToInt64(regInfo.RG_LastUse);
            }
            return result;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
        return *(long*)((byte*)self + 56);
    }

    /// <summary>
    /// Returns the largest last-use value of the three files. A single unreadable file contributes
    /// the offset-56 value and so can dominate the result.
    /// </summary>
    internal unsafe static long GetLastUse(DRANEBEXSystem* self, string FFile, string FT_File1, string FT_File2)
    {
        long num = Module1.GetLastUse(self, FFile);
        long result = Module1.GetLastUse(self, FT_File1);
        long result2 = Module1.GetLastUse(self, FT_File2);
        bool flag2 = num < result;
        if (flag2)
        {
            num = result;
        }
        bool flag3 = num < result2;
        if (flag3)
        {
            num = result2;
        }
        return num;
    }

    /// <summary>
    /// Writes a new record to all three paths unless local now is already past the offset-48 value,
    /// then queues it for online authentication. It returns "" on success, a localized expiry
    /// message, or exception text.
    /// </summary>
    internal unsafe static string SaveRegistration(DRANEBEXSystem* self, string ProductKey, string Email, string Platform, string FFile, string FT_File1, string FT_File2, int State)
    {
        string result = null;
        try
        {
            // Offset 48 is set by RegisterOnline, so that method must run first for a meaningful
            // deadline.
            bool flag = DateTime.Now.Ticks > *(long*)((byte*)self + 48);
            if (flag)
            {
                bool flag2 = CBase.LanHelp.iLanHelp == CBase.LanguageID.English;
                string result2;
                if (flag2)
                {
                    result2 = "Registration key is out of date. Please apply a new key or update the ZalleRaRobot Studio.";
                }
                else
                {
                    result2 = "注册码已经过期。请申请一个新码并更新酷思倍机器人平台版本。";
                }
                return result2;
            }
            // First use, last use and last authentication all start at local now; RG_Deadline
            // comes from offset 48.
            RegInfo obj = new RegInfo();
            obj.RG_PCInfo = CBase.Func.GetPCUniqueId();
            obj.RG_Deadline = *(long*)((byte*)self + 48);
            obj.RG_LastUse = DateTime.Now.Ticks;
            obj.RG_FirstUse = DateTime.Now.Ticks;
            obj.RG_ProductState = State;
            obj.RG_ProductKey = ProductKey;
            obj.RG_LastAuthentication = DateTime.Now.Ticks;
            // Zero makes Authenticate's 60-day test pass on the first queued check.
            obj.CL_LastAuthentication = 0L;
            obj.RG_Platform = Platform;
            obj.RG_Email = Email;
            obj.RG_FirstRemindedTime = 0L;
            obj.RG_LastRemindedTime = 0L;
            result = AI_Manager.GetKey(2);
            BRASAREL.Archive.InitString(ref result, 16);
            BRASAREL.Archive.SaveObj(obj, obj.GetType(), FFile, result);
            BRASAREL.Archive.SaveObj(obj, obj.GetType(), FT_File1, result);
            BRASAREL.Archive.SaveObj(obj, obj.GetType(), FT_File2, result);
            // The prefix is applied after the three saves, so it reaches disk only through
            // Authenticate's later save of this same object.
            obj.RG_Platform = "REG--" + obj.RG_Platform;
            EnqueueAuthentication(new BRASARELCallPara(obj, FFile, FT_File1, FT_File2));
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            string result3 = ex.ToString();
            return result3;
        }
        return "";
    }

    /// <summary>
    /// For a negative state it shows the code and Dinfo in a dialog when the byte at offset 72 is
    /// nonzero, then calls afq whether or not the dialog was shown. Zero or positive states do
    /// nothing.
    /// </summary>
    internal unsafe static void HandleRegistrationState(DRANEBEXSystem* self, int iRegState, int Dinfo, string FFile, string FT_AP1, string FT_AP2)
    {
        bool flag = iRegState < 0;
        if (flag)
        {
            bool flag2 = *((byte*)self + 72) != 0;
            if (flag2)
            {
                CBase.CsBotInfoForm csBotInfoForm = new CBase.CsBotInfoForm(string.Concat(new object[]
                {
                    "\r\nRegistration Error : ",
                    iRegState,
                    ". Debug Info : ",
                    Dinfo
                }));
                csBotInfoForm.TopMost = true;
                csBotInfoForm.ShowDialog();
            }
            afq();
        }
    }

    /// <summary>
    /// Shows Info in a topmost modal dialog; it blocks until the dialog closes and ignores self.
    /// </summary>
    internal unsafe static void ShowInfo(DRANEBEXSystem* self, string Info)
    {
        CBase.CsBotInfoForm csBotInfoForm = new CBase.CsBotInfoForm(Info);
        csBotInfoForm.TopMost = true;
        csBotInfoForm.ShowDialog();
    }

    /// <summary>
    /// Accepts a non-empty Cat and an ID from 0 to 9 inclusive. It then calls afc, starts the
    /// archive map and sends logging to error.log in the current directory; any other input shows
    /// an error dialog and calls afq.
    /// </summary>
    internal unsafe static void InitPlatform(DRANEBEXSystem* self, string Cat, int ID)
    {
        bool flag = !string.IsNullOrEmpty(Cat);
        if (flag)
        {
            bool flag2 = ID >= 0 && ID <= 9;
            if (flag2)
            {
                afc(self, ID);
                BRASAREL.Archive.StartMap();
                string fileName = "error.log";
                BRASAREL.Archive.SetLogFile(Path.Combine(Environment.CurrentDirectory, fileName));
                return;
            }
        }
        CBase.CsBotInfoForm csBotInfoForm = new CBase.CsBotInfoForm(CBase.LanHelp.Get("InitGP::Input Error!", "InitGP::输入错误!"));
        csBotInfoForm.TopMost = true;
        csBotInfoForm.ShowDialog();
        afq();
    }

    /// <summary>
    /// Same input rules as InitPlatform, plus the current directory must contain Cat followed by
    /// "\Bin". When it does, agc receives the folder two Parent steps up, and CSRS folders are
    /// created under roaming and local AppData if missing.
    /// </summary>
    internal unsafe static void InitServer(DRANEBEXSystem* self, string Cat, int ID)
    {
        bool flag = !string.IsNullOrEmpty(Cat);
        if (flag)
        {
            bool flag2 = ID >= 0 && ID <= 9;
            if (flag2)
            {
                afc(self, ID);

                string str = "\\";
                string text = Environment.CurrentDirectory + str;
                // Both separator forms are tested; a directory that matches neither shows the
                // copy-to-bin message and calls afq.
                bool flag3 = !text.Contains(Cat + "\\Bin") && !text.Contains(Cat + Path.DirectorySeparatorChar + "Bin");
                if (flag3)
                {
                    CBase.CsBotInfoForm csBotInfoForm = new CBase.CsBotInfoForm(CBase.LanHelp.Get("InitGP::Please copy your application to the CSRS bin folder!", "InitGP::请将你的应用复制到CSRS目录！"));
                    csBotInfoForm.TopMost = true;
                    csBotInfoForm.ShowDialog();
                    afq();
                }
                else
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(text);
                    string str2 = "\\";
                    // text ends with a separator, so the two Parent steps are taken from the
                    // DirectoryInfo built on that path.
                    string text2 = directoryInfo.Parent.Parent.FullName + str2;
                    agc(self, text2, Cat);
                    BRASAREL.Archive.Log("Start DRANEBEX");
                    string str3 = "\\CSRS\\";
                    string text3 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str3;
                    bool flag4 = !Directory.Exists(text3);
                    if (flag4)
                    {
                        Directory.CreateDirectory(text3);
                    }
                    string str4 = "\\CSRS\\";
                    string text4 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str4;
                    bool flag5 = !Directory.Exists(text4);
                    if (flag5)
                    {
                        Directory.CreateDirectory(text4);
                    }
                }
                return;
            }
        }
        CBase.CsBotInfoForm csBotInfoForm2 = new CBase.CsBotInfoForm(CBase.LanHelp.Get("InitGP::Input Error!", "InitGP::输入错误!"));
        csBotInfoForm2.TopMost = true;
        csBotInfoForm2.ShowDialog();
        afq();
    }

    /// <summary>
    /// Builds the data-folder path and the two AppData "CS.C" paths for application AP and returns
    /// CheckRegistration's code. An empty AP shows an error dialog and returns -21 instead.
    /// </summary>
    internal unsafe static int CheckApplication(DRANEBEXSystem* self, string AP)
    {
        bool flag = string.IsNullOrEmpty(AP);
        int result;
        if (flag)
        {
            CBase.CsBotInfoForm csBotInfoForm = new CBase.CsBotInfoForm(CBase.LanHelp.Get("InitGP::Input Error!", "InitGP::输入错误!"));
            csBotInfoForm.TopMost = true;
            csBotInfoForm.ShowDialog();
            result = -21;
        }
        else
        {
            string str = ".dat";
            string str2 = "Reg\\BRASAREL_";
            // This data path uses the "Reg\BRASAREL_" prefix, unlike the "BRASAREL" prefix
            // GetProductKey builds.
            string path = Module1.age(self, ZalleRaFolder.Data) + str2 + AP + str;
            string str3 = ".dat";
            string str4 = "\\CS.C\\BRASAREL_" + AP + str3;
            string FT_File = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str4;
            string FT_File2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str4;
            // The same offset-72 byte as in HandleRegistrationState; when nonzero, both AppData
            // folder paths are shown before the check.
            bool flag2 = *((byte*)self + 72) != 0;
            if (flag2)
            {
                string str5 = "\r\n";
                string str6 = "\r\n";
                CBase.CsBotInfoForm csBotInfoForm2 = new CBase.CsBotInfoForm(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + str6 + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + str5);
                csBotInfoForm2.TopMost = true;
                csBotInfoForm2.ShowDialog();
            }
            result = Module1.CheckRegistration(self, path, FT_File, FT_File2);
        }
        return result;
    }
}
