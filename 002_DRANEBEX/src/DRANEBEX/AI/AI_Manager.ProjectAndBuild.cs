/*
 * Static front end for the AI editor. It sets up shared state, edits the in-memory SM_AI model,
 * and passes tree building, saving, version checks and compiling to native routines through the
 * m_AIFun block. Init_AIMng binds the native block to the system and sets the work directory, and
 * Init_DRANEBEX and UpdateMBI later fill in sensors, actions and board pins. NewAI and
 * SetCurrentGame shape _AI, whose Nodes list refers to one of the per-game lists. Saving,
 * compiling and statement checks branch on ProgLanID and use the header and function templates,
 * all of which LoadAISource fills in.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DRANEBEX.AI
{
    public sealed partial class AI_Manager
    {
        /// <summary>
        /// Writes the type straight into the native AI_Fun block at byte offset 96 rather than
        /// through a native call, so m_AIFun must already point at a valid block.
        /// </summary>
        public static void Set_AI_SourceCodeType(int type)
        {
            unsafe
            {
                byte* p = (byte*)(m_AIFun);
                *(int*)(p + 96) = type;
            }
        }

        public static unsafe bool Init_AIMng(DRANEBEXSystem* pSys)
        {
            unsafe
            {
                // Hands pSys to the native side first. The work directory is then read from the
                // same system pointer as the ServerInfo folder with "vrcc\\" appended, and
                // LoadAISource uses it as the root for the template archive.
                _AIManager._Native_SetSys(m_AIFun, pSys);
                AISource_WorkDir = ZalleRaPath._Native_GetWorkingDirectory_DRANEBEX(pSys, ZalleRaFolder.ServerInfo) + "vrcc\\";
            }
            AI.Init();
            // Starts with empty lists. Init_DRANEBEX replaces them later.
            Sensors = new List<ParameterDesp>();
            Actions = new List<ParameterDesp>();
            return true;
        }

        /// <summary>
        /// Replaces Sensors and Actions with fresh lists that hold the given items. Later Add or
        /// Remove calls on the caller's lists do not reach these, and passing null throws in
        /// AddRange.
        /// </summary>
        public static bool Init_DRANEBEX(List<ParameterDesp> sensors, List<ParameterDesp> actions)
        {
            Sensors = new List<ParameterDesp>();
            Actions = new List<ParameterDesp>();
            Sensors.AddRange(sensors);
            Actions.AddRange(actions);
            return true;
        }

        /// <summary>
        /// Rebuilds the current AI's board pins from MBI. Each pin with a null or empty name is
        /// skipped, spaces are removed from the name, and a clone is stored, so "Left Motor"
        /// becomes "LeftMotor". The rename is made on MBI's own pin before cloning, so the caller's
        /// object changes too, and all states are cleared at the end.
        /// </summary>
        public static void UpdateMBI(MotherBoard_Interface MBI)
        {
            MotherBoard_Interface tMBI = AI.MB_Interface;
            tMBI.OutputPins.Clear();
            tMBI.InputPins.Clear();
            tMBI.InOutPins.Clear();

            foreach (var v in MBI.InputPins)
            {
                if (v.Name == null || v.Name.Length < 1) continue;
                v.Name = v.Name.Replace(" ", "");
                tMBI.InputPins.Add(v.Clone());
            }

            foreach (var v in MBI.OutputPins)
            {
                if (v.Name == null || v.Name.Length < 1) continue;
                v.Name = v.Name.Replace(" ", "");
                tMBI.OutputPins.Add(v.Clone());
            }

            foreach (var v in MBI.InOutPins)
            {
                if (v.Name == null || v.Name.Length < 1) continue;
                v.Name = v.Name.Replace(" ", "");
                tMBI.InOutPins.Add(v.Clone());
            }

            AI.States.Clear();
        }

        public static void SetCurrentGame(int GameID)
        {
            // Only IDs 0 to 6 select a list. IDs 7 and 8 pass the range check but match no branch,
            // and other IDs are ignored, so in all those cases Nodes keeps its previous list.
            if (GameID >= 0 && GameID <= 8)
            {
                // Nodes is made to refer to the per-game list itself, so editing Nodes edits that
                // game's nodes.
                if (GameID == 0) _AI.Nodes = AI.Nodes0;
                if (GameID == 1) _AI.Nodes = AI.Nodes1;
                if (GameID == 2) _AI.Nodes = AI.Nodes2;
                if (GameID == 3) _AI.Nodes = AI.Nodes3;
                if (GameID == 4) _AI.Nodes = AI.Nodes4;
                if (GameID == 5) _AI.Nodes = AI.Nodes5;
                if (GameID == 6) _AI.Nodes = AI.Nodes6;
            }
        }

        /// <summary>
        /// Resets the model to a blank AI. It creates nine Int16 scalar globals (ArraryLength 0)
        /// that all start at "0" except CurAction, which starts at "-1", and then empties the
        /// states and every node list.
        /// </summary>
        public static void NewAI()
        {
            _AI.GVariables.Clear();

            VariableDesp v = new VariableDesp();
            v.Name = "Duration";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "SuperDuration";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "CurAction";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "-1";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "CurGame";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "SuperObj_Num";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "SuperObj_X";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "SuperObj_Y";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "Teleport";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            v = new VariableDesp();
            v.Name = "LoadedObjects";
            v.VarType = VariableType.Int16;
            v.ArraryLength = 0;
            v.InitialValue = "0";
            _AI.GVariables.Add(v);

            // Nodes is cleared before the per-game lists; when SetCurrentGame has made it one of
            // them, that list ends up empty either way.
            _AI.States.Clear();
            _AI.Nodes.Clear();
            _AI.Nodes0.Clear();
            _AI.Nodes1.Clear();
            _AI.Nodes2.Clear();
            _AI.Nodes3.Clear();
            _AI.Nodes4.Clear();
            _AI.Nodes5.Clear();
            _AI.Nodes6.Clear();
        }

        /// <summary>
        /// Returns true only when the name is not null, not a reserved entry name (Main or AILoop),
        /// not in DefinedWords and not already a global variable name. The comparisons are ordinal
        /// and case-sensitive, so "main" counts as unique.
        /// </summary>
        public static bool IsUniqueWord(string var_name)
        {
            if (var_name == null) return false;

            if (var_name.Equals("Main")) return false;
            if (var_name.Equals("AILoop")) return false;

            foreach (var w in _AI.DefinedWords)
            {
                if (w.Equals(var_name)) return false;
            }

            List<VariableDesp> v = _AI.GVariables;
            // A null GVariables list is treated as holding no names.
            if (v != null)
            {
                foreach (var vd in v)
                {
                    if (var_name.Equals(vd.Name)) return false;
                }
            }

            return true;
        }

        public static void Finish_LoadAITest()
        {
            // After this, _AI and _AI_T refer to the same SM_AI object, so edits made through AI
            // also show through AI_T.
            _AI = _AI_T;
        }

        public static unsafe string GetAIFileName(bool bDance)
        {
            unsafe
            {
                return _AIManager._Native_GetAIFileName(m_AIFun, bDance);
            }
        }
        /// <summary>
        /// Returns the first state whose name matches exactly. When none matches, it returns a new
        /// initialized SM_State that is not added to States, so the result is never null but
        /// changes to it are not kept.
        /// </summary>
        public static SM_State FindState(string name)
        {
            foreach (var v in _AI.States)
            {
                if (v.Name.Equals(name))
                {
                    return v;
                }
            }

            SM_State dummyS = new SM_State();
            dummyS.Init();
            return dummyS;
        }


        /// <summary>
        /// Both CreateTree overloads forward to native code through m_AIFun; this one also passes
        /// an explicit node list.
        /// </summary>
        public static bool CreateTree(TreeNode parent, List<SM_Node> Nodes)
        {
            unsafe
            {
                return _AIManager._Native_CreateTree(m_AIFun, parent, Nodes);
            }
        }

        public static bool CreateTree(TreeNode parent)
        {
            unsafe
            {
                return _AIManager._Native_CreateTree(m_AIFun, parent);
            }
        }
        public static bool IsSameInterface(List<ParameterDesp> pds1, List<ParameterDesp> pds2)
        {
            unsafe
            {
                return _AIManager._Native_IsSameInterface(m_AIFun, pds1, pds2);
            }
        }

        /// <summary>
        /// Returns the native int result unchanged; CheckVersion below can also write a version
        /// string back through its ref argument.
        /// </summary>
        public static int IsSameVersion(string filename, string Version)
        {
            unsafe
            {
                return _AIManager._Native_IsSameVersion(m_AIFun, filename, Version);
            }
        }

        public static int CheckVersion(string filename, ref string Version)
        {
            unsafe
            {
                return _AIManager._Native_CheckVersion(m_AIFun, filename, ref Version);
            }
        }


        public static bool Generate_AI_ActionList(TreeNode tree)
        {
            unsafe
            {
                return _AIManager._Native_Generate_AI_ActionList(m_AIFun, tree);
            }
        }

        /// <summary>
        /// This overload returns a string and reports success through bResults, while the overload
        /// below takes a file name and returns only success.
        /// </summary>
        public static string SaveAIGUI(TreeNode tree, out bool bResults)
        {
            unsafe
            {
                return _AIManager._Native_SaveAIGUI(m_AIFun, tree, out bResults);
            }
        }

        public static bool SaveAIGUI(TreeNode tree, string filename)
        {
            unsafe
            {
                return _AIManager._Native_SaveAIGUI(m_AIFun, tree, filename);
            }
        }

        /// <summary>
        /// Output names are AIFile plus an extension. For "robot1", C mode passes robot1.c and
        /// robot1.dll with the C templates, and Python mode passes robot1.py with the Python
        /// templates. Any other ProgLanID writes both, trying the Python file only when the C save
        /// returns true.
        /// </summary>
        public static unsafe bool SaveAI_DRANEBEX(string AIFile, TreeNode tree, string RobotID)
        {
            if (ProgLanID == (int)AI_Language.ProgLanguage.C)
            {
                // The first parameter is source cpp file name (.C), the 2nd is DLL file name (.DLL)
                return _AIManager._Native_SaveAI_DRANEBEX(m_AIFun, AIFile + ".c", AIFile + ".dll", tree, RobotID, AI_Head_C, AI_Func_C);
            }
            else if (ProgLanID == (int)AI_Language.ProgLanguage.Python)
            {
                return _AIManager._Native_SaveAI_DRANEBEXPy(m_AIFun, AIFile + ".py", tree, AI_Head_Py, AI_Func_Py);
            }
            else
            {
                if (_AIManager._Native_SaveAI_DRANEBEX(m_AIFun, AIFile + ".c", AIFile + ".dll", tree, RobotID, AI_Head_C, AI_Func_C))
                {

                    return _AIManager._Native_SaveAI_DRANEBEXPy(m_AIFun, AIFile + ".py", tree, AI_Head_Py, AI_Func_Py);
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the head and function text passed in, not the templates loaded by LoadAISource.
        /// </summary>
        public static bool SaveAI_C6(string AIFile, string RobotID, string AI_Head, string AI_Func)
        {
            unsafe
            {
                return _AIManager._Native_SaveAI_C6(m_AIFun, AIFile, AI_Head, AI_Func);
            }
        }
        /// <summary>
        /// Same as SaveAI_C6 but also passes GameID through to native code.
        /// </summary>
        public static bool SaveAI_C6_Task(string AIFile, int GameID, string AI_Head, string AI_Func)
        {
            unsafe
            {
                return _AIManager._Native_SaveAI_C6_Task(m_AIFun, AIFile, GameID, AI_Head, AI_Func);
            }
        }

        /// <summary>
        /// In Python mode no C build runs and true is returned. In every other mode, including the
        /// combined one, native code compiles CFile into DLLFile and can fill error_info.
        /// </summary>
        public static bool C_CompileAI(string CFile, string DLLFile, ref string error_info)
        {
            if (ProgLanID != (int)AI_Language.ProgLanguage.Python)
            {
                unsafe
                {
                    return _AIManager._Native_C_CompileAI(m_AIFun, CFile, DLLFile, ref error_info);
                }
            }
            else
                return true;
        }


        /// <summary>
        /// Wraps one condition and action in a test program stored in AI_TestGame0, then asks
        /// native code to check it, with any message returned in error_info. Both inputs are
        /// trimmed first, and languages other than C and Python return true without a check.
        /// </summary>
        public static bool CheckStatement(string condition, string action, ref string error_info)
        {
            string indent1, indent2;
            indent1 = "    ";
            indent2 = "        ";

            action = action.Trim();
            condition = condition.Trim();
            if (ProgLanID == (int)AI_Language.ProgLanguage.C)
            {
                // For condition "x>1" and action "y=2;" this builds void Game0() with the body
                // if(x>1)y=2; followed by an empty Game1. An empty action becomes Duration = 0;,
                // and an empty condition leaves the action unconditional.
                AI_TestGame0 = "void Game0()\r\n{\r\n";
                condition = condition.Trim();
                action = action.Trim();

                if (condition != null && condition.Length > 0)
                    AI_TestGame0 += "if(" + condition + ")";

                if (action != null && action.Length > 0)
                    AI_TestGame0 += action;
                else
                    AI_TestGame0 += "Duration = 0;";
                AI_TestGame0 += "\r\n}\r\n";

                AI_TestGame0 += "void Game1()\r\n{\r\n}\r\n";

                unsafe
                {
                    return _AIManager._Native_CheckStatement(m_AIFun, ref error_info);
                }
            }
            else if (ProgLanID == (int)AI_Language.ProgLanguage.Python)
            {
                // Builds an if block indented by four spaces. Every newline in the condition or
                // action is followed by eight spaces, so continuation lines take the block's
                // indent. For "x>1" and "y=2" the text is four spaces and if x>1:, then a new line
                // with eight spaces and y=2. With no condition it uses if Duration>0:, and with no
                // action it uses Duration = 0;.
                AI_TestGame0 = indent1;
                if (condition != null && condition.Length > 0)
                    AI_TestGame0 += "if " + condition.Replace("\n", "\n" + indent2) + ":\r\n" + indent2;
                else
                    AI_TestGame0 += "if Duration>0:\r\n" + indent2;

                if (action != null && action.Length > 0)
                    AI_TestGame0 += action.Replace("\n", "\n" + indent2) + "\r\n";
                else
                    AI_TestGame0 += "Duration = 0;\r\n";

                unsafe
                {
                    return _AIManager._Native_CheckStatement_Py(m_AIFun, ref error_info);
                }
            }
            return true;
        }

        /// <summary>
        /// Passes str, vt and len to native code and returns its string unchanged.
        /// </summary>
        public static unsafe string GetInitialValueString(string str, int vt, int len)
        {
            unsafe
            {
                return _AIManager._Native_GetInitialValueString(m_AIFun, str, vt, len);
            }
        }
    }
}
