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

            string fd = CSF.Get(CSFolder.CSRS_APP_Sys) + "GameLog\\";
            if (Directory.Exists(fd) == false) { Directory.CreateDirectory(fd); }
            string fn = fd + "Competition-" + DateTime.Now.Year.ToString()
                                + "-" + DateTime.Now.Month.ToString()
                                + "-" + DateTime.Now.Day.ToString()
                                + "-" + DateTime.Now.Hour.ToString()
                                + "-" + DateTime.Now.Minute.ToString()
                                + "-" + DateTime.Now.Second.ToString() + ".txt";
            File.WriteAllText(fn, MyLog);
            Archive.ZipFile(fn + ".fbr", fn, Archive.GetMap());
            File.Delete(fn);

            MyLog = "";
        }
        /// <summary>
        /// 存储Log信息到文件中去
        /// </summary>
        public static void Save(int robotID, ref string txt)
        {
            if (txt == null) { txt = ""; }
            if (txt.Length == 0) { return; }

            string fd = CSF.Get(CSFolder.CSRS_APP_Sys) + "GameLog\\";
            if (Directory.Exists(fd) == false) { Directory.CreateDirectory(fd); }
            string fn = fd + "FB" + robotID.ToString()
                                + "-" + DateTime.Now.Year.ToString()
                                + "-" + DateTime.Now.Month.ToString()
                                + "-" + DateTime.Now.Day.ToString()
                                + "-" + DateTime.Now.Hour.ToString()
                                + "-" + DateTime.Now.Minute.ToString()
                                + "-" + DateTime.Now.Second.ToString() + ".txt";
            File.WriteAllText(fn, txt);
            Archive.ZipFile(fn + ".fbr", fn, Archive.GetMap());
            File.Delete(fn);
        }
    }
}
