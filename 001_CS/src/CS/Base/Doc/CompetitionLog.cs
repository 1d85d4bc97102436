/*
 * Buffers timestamped competition log lines in one static string and writes them as compressed
 * files into the GameLog folder under the system folder. Add appends and trims the buffer. Save
 * writes it to a timestamped text file, zips that to a .fbr file using the archive map, deletes
 * the text file and empties the buffer. The robot overload does the same for text supplied by the
 * caller, without touching the buffer.
 */
using System;
using System.Collections.Generic;
using CBase;
using System.IO;
using BRASAREL;
using CS.Core;

namespace CS.Base.Doc
{
    public static class CompetitionLog
    {
        private static string MyLog = "";
        /// <summary>
        /// 添加Log信息，最多保留约2M字符
        /// </summary>
        /// <param name="LogInfo">Log信息</param>
        public static void Add(string LogInfo)
        {
            MyLog += DateTime.Now.ToString() + " -- " + LogInfo + "\r\n";
            // Past 2,097,152 characters only the first 10,240 are dropped per call, so one very
            // long entry can leave the buffer above the limit.
            if (MyLog.Length > 1024 * 1024 * 2) //如果已经超过2M，则将前10K清除
            {
                MyLog = MyLog.Remove(0, 1024 * 10);
            }
        }
        /// <summary>
        /// 初始化Log系统
        /// </summary>
        public static void Init(string LogInfo)
        {
            // The argument is not used; only the buffer is reset.
            MyLog = "";
        }

        /// <summary>
        /// 存储Log信息到文件中去
        /// </summary>
        public static void Save()
        {
            if (MyLog == null) { MyLog = ""; }
            if (MyLog.Length == 0) //无内容则返回
            { return; }

            string folder = CSF.Get(CSFolder.CSRS_APP_Sys) + "GameLog\\";
            if (Directory.Exists(folder) == false) { Directory.CreateDirectory(folder); }
            // The parts run Year-Month-Day-Hour-Minute-Second without zero padding, so two saves
            // within one second get the same name.
            string fileName = folder + "Competition-" + DateTime.Now.Year.ToString()
                                + "-" + DateTime.Now.Month.ToString()
                                + "-" + DateTime.Now.Day.ToString()
                                + "-" + DateTime.Now.Hour.ToString()
                                + "-" + DateTime.Now.Minute.ToString()
                                + "-" + DateTime.Now.Second.ToString() + ".txt";
            File.WriteAllText(fileName, MyLog);
            Archive.ZipFile(fileName + ".fbr", fileName, Archive.GetMap());
            File.Delete(fileName);

            // Cleared only after the zip and delete succeed; an exception leaves the buffer intact
            // for a later Save.
            MyLog = "";
        }
        /// <summary>
        /// 存储Log信息到文件中去
        /// </summary>
        public static void Save(int robotID, ref string txt)
        {
            // txt is passed by ref only so that a null can be normalised to an empty string; the
            // text itself is not cleared.
            if (txt == null) { txt = ""; }
            if (txt.Length == 0) { return; }

            string folder = CSF.Get(CSFolder.CSRS_APP_Sys) + "GameLog\\";
            if (Directory.Exists(folder) == false) { Directory.CreateDirectory(folder); }
            string fileName = folder + "FB" + robotID.ToString()
                                + "-" + DateTime.Now.Year.ToString()
                                + "-" + DateTime.Now.Month.ToString()
                                + "-" + DateTime.Now.Day.ToString()
                                + "-" + DateTime.Now.Hour.ToString()
                                + "-" + DateTime.Now.Minute.ToString()
                                + "-" + DateTime.Now.Second.ToString() + ".txt";
            File.WriteAllText(fileName, txt);
            Archive.ZipFile(fileName + ".fbr", fileName, Archive.GetMap());
            File.Delete(fileName);
        }
    }
}
