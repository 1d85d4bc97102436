/*
 * Holds the shared static state of AI_Manager and loads the C and Python code templates that the
 * save and check methods build programs from. LoadAISource extracts an archive in AISource_WorkDir
 * and splits each template file into seven parts at a separator marker. It keeps the header, the
 * common functions and the parts chosen by AppID, and these strings are read through the getters
 * and by the save methods. Three key slots are written by SetKey and read by GetKey.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace DRANEBEX.AI
{
    public sealed partial class AI_Manager
    {
        /// <summary>
        /// Native AI_Fun block that every native call of AI_Manager receives.
        /// </summary>
        static unsafe AI_Fun* m_AIFun;
        static string MyKey1 = "";
        static string MyKey2 = "";
        static string MyKey3 = "";
        /// <summary>
        /// Template text filled by a successful LoadAISource; each field stays empty until then.
        /// </summary>
        static string AI_Head_C = "";
        static string AI_Func_C = "";
        /// <summary>
        /// Test program text built by CheckStatement, not by LoadAISource.
        /// </summary>
        static string AI_TestGame0 = "";
        static string AI_Head_Py = "";
        static string AI_Func_Py = "";
        static string AI_Test_Py = "";

        public static string GetAI_Head_C() { return AI_Head_C; }
        public static string GetAI_Func_C() { return AI_Func_C; }
        public static string GetAI_AI_TestGame0() { return AI_TestGame0; }
        public static string GetAI_Head_Py() {  return AI_Head_Py;  }
        public static string GetAI_Func_Py() { return AI_Func_Py; }
        public static string GetPyTestCode() { return AI_Test_Py; }

        static string AISource_WorkDir = "";
        /// <summary>
        /// Set in LoadAISource and compared with AI_Language.ProgLanguage.C and Python. Any other
        /// value takes the combined C and Python path when saving.
        /// </summary>
        static int ProgLanID;
        public static int appID = 0;
        public static string work_dir;
        public static List<ParameterDesp> Sensors;
        public static List<ParameterDesp> Actions;

        /// <summary>
        /// The model the editor works on; Finish_LoadAITest replaces it with _AI_T.
        /// </summary>
        static SM_AI _AI;
        public static SM_AI AI { get { return _AI; } }
        static SM_AI _AI_T;
        public static SM_AI AI_T { get { return _AI_T; } }


        public static bool LoadAISource(int AppID, int LanID, bool bSuperTeam)
        {
            string filename;
            // The editor build zips the dev_rsc folder into dranebex.cz first, so edited templates are
            // repacked before they are read. This only happens when the marker file exists.
            if (File.Exists("C:\\CoSpace\\PASS\\RSC.CZ.sys") && CBase.LanHelp.bEditor)
            {
                filename = "dranebex.cz";
                BRASAREL.Archive.ZipFolder(AISource_WorkDir + filename, AISource_WorkDir + "dev_rsc\\", BRASAREL.Archive.GetMap());

                filename = "dranebex.cz";
                if (!File.Exists(AISource_WorkDir + filename))
                {
                    Console.WriteLine("Error AI Source Code File!");
                    return false;
                }
            }

            // Set before any template file is checked, so a load that fails below still changes
            // the language and app ID.
            ProgLanID = LanID;
            appID = AppID;
            filename = "dranebex.cz";
            // Extracts the archive in the work directory; the two template files read next must
            // then exist under its dranebex folder.
            BRASAREL.Archive.UnZipFile(AISource_WorkDir + filename, BRASAREL.Archive.GetMap());

            //// c source code ////
            filename = "dranebex\\DRANEBEX_AI.c";
            if(!File.Exists(AISource_WorkDir+filename))
            {
                Console.WriteLine("Error Loading C Source File!");
                return false;
            }

            filename = "dranebex\\DRANEBEX_AI.c";
            // The file must split into exactly seven parts, which means six separators. Part 0 is
            // the header and part 2 holds the common functions. AppID 2 appends part 4 and, for a
            // super team, part 5, AppID 3 appends part 3, and other IDs add nothing. Parts 1 and 6
            // are not used for C.
            string[] sp = File.ReadAllText(AISource_WorkDir + filename).Split(new string[] { "//AI - Seperator//" }, StringSplitOptions.None);
            if (sp.Length != 7)
            {
                Console.WriteLine("Error Loading C Source File!");
                return false;
            }

            AI_Head_C = sp[0];
            AI_Func_C = sp[2];
            if (AppID == 2)
            {
                AI_Func_C += sp[4];
                if (bSuperTeam) AI_Func_C += sp[5];
            }
            else if (AppID == 3)
            {
                AI_Func_C += sp[3];
            }

            /// end ///////


            /// python source code ////
            filename = "dranebex\\DRANEBEX_AI.py";
            if (!File.Exists(AISource_WorkDir + filename))
            {
                Console.WriteLine("Error Loading Python Source File!");
                return false;
            }

            filename = "dranebex\\DRANEBEX_AI.py";
            // The Python file uses the same seven-part layout, but part 6 is kept as test code and
            // there is no super-team part.
            sp = File.ReadAllText(AISource_WorkDir + filename).Split(new string[] { "##AI-Seperator##" }, StringSplitOptions.None);
            if (sp.Length != 7)
            {
                Console.WriteLine("Error Loading Python Source File!");
                return false;
            }

            AI_Head_Py = sp[0];
            AI_Func_Py = sp[2];
            AI_Test_Py = sp[6];
            if (AppID == 2) AI_Func_Py += sp[4];
            else if (AppID == 3)
            {
                AI_Func_Py += sp[3];
            }

            /// end /////////

            filename = "dranebex\\DRANEBEX_AI.c";
            // The extracted templates are deleted once read, leaving the archive on disk; their
            // text stays in the static fields.
            File.Delete(AISource_WorkDir + filename);
            filename = "dranebex\\DRANEBEX_AI.py";
            File.Delete(AISource_WorkDir + filename);
            return true;
        }

        /// <summary>
        /// Any ID other than 2 or 3, including 0 or a negative ID, writes slot 1.
        /// </summary>
        public static void SetKey(string Key, int id)
        {
            if (id == 2)
                MyKey2 = Key;
            else if (id == 3)
                MyKey3 = Key;
            else
                MyKey1 = Key;
        }

        /// <summary>
        /// Uses the same ID mapping as SetKey. string.Clone returns the same instance, and because
        /// strings are immutable the caller cannot change the stored key.
        /// </summary>
        public static string GetKey(int id)
        {
            if (id == 2)
                return (string)MyKey2.Clone();
            else if (id == 3)
                return (string)MyKey3.Clone();
            else
                return (string)MyKey1.Clone();
        }
    }
}
