/*
 * Forwards each AI_Manager request, with the native block pointer, to a Module1 generator or
 * helper, and handles a few checks itself: the interface comparison, project version reads and
 * folder setup. The pointer b is passed on unchanged and is not read by the checks here.
 * _Native_SetSys has to run first, or the folder getters in AI_Fun keep returning empty strings.
 * Version reads load the whole .smp project, using the same key steps as LoadAI_NoForm_Test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DRANEBEX.AI
{
    /// <summary>
    /// The native layer under AI_Manager: each call goes to its generator or helper in Module1.
    /// </summary>
    internal static unsafe class _AIManager
    {
        /// <summary>
        /// Sets the AI folders from the system: C compiler and Python test runs in the AI source
        /// folder (Server\vrcc\), projects open from the AI and project folders.
        /// </summary>
        internal static void _Native_SetSys(AI_Fun* b, DRANEBEXSystem* pSys)
        {
            // The run and Python folders are the same Server vrcc folder; age returns an empty
            // string for an unset folder, which leaves the relative path "vrcc\".
            string run = Module1.age(pSys, ZalleRaFolder.ServerInfo) + "vrcc\\";
            AI_Fun.SetPaths(b, run, run, Module1.age(pSys, ZalleRaFolder.AIRoot), Module1.age(pSys, ZalleRaFolder.PROJ_Dir));
            // Creating the test subfolder is best effort: any failure is only logged, and the
            // paths set above still stand.
            try
            {
                Directory.CreateDirectory(run + "test");
            }
            catch (Exception ex)
            {
                BRASAREL.Archive.Log(ex.Message);
            }
        }

        internal static string _Native_GetAIFileName(AI_Fun* b, bool bDance) => Module1.GetAIFileName(b, bDance);

        internal static bool _Native_CreateTree(AI_Fun* b, TreeNode parent, List<SM_Node> Nodes) => Module1.CreateTree(b, parent, Nodes);

        /// <summary>
        /// This overload builds from the current project's Nodes, which SetCurrentGame may have
        /// pointed at one game's list.
        /// </summary>
        internal static bool _Native_CreateTree(AI_Fun* b, TreeNode parent) => Module1.CreateTree(b, parent, AI_Manager.AI.Nodes);

        /// <summary>Same count, and pin by pin the same name, type, direction and range.</summary>
        internal static bool _Native_IsSameInterface(AI_Fun* b, List<ParameterDesp> pds1, List<ParameterDesp> pds2)
        {
            // Null lists, or lists of different lengths, never match; two empty lists do.
            if (pds1 == null || pds2 == null || pds1.Count != pds2.Count)
            {
                return false;
            }
            // Pins are compared by position, so the same pins in another order count as different,
            // and only these five fields take part in the comparison.
            for (int i = 0; i < pds1.Count; i++)
            {
                ParameterDesp p1 = pds1[i];
                ParameterDesp p2 = pds2[i];
                if (p1.Name != p2.Name || p1.VarType != p2.VarType || p1.bInOut != p2.bInOut || p1.Min != p2.Min || p1.Max != p2.Max)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>1 when the project's AI version equals Version, 0 when not, -1 when unreadable.</summary>
        internal static int _Native_IsSameVersion(AI_Fun* b, string filename, string Version)
        {
            string v = null;
            // Any negative read result counts as unreadable; a null Version matches a project
            // whose AIVersion is also null.
            if (_Native_CheckVersion(b, filename, ref v) < 0)
            {
                return -1;
            }
            return (v == Version) ? 1 : 0;
        }

        /// <summary>Gives the project's AI version; 1 when read, -1 when unreadable.</summary>
        internal static int _Native_CheckVersion(AI_Fun* b, string filename, ref string Version)
        {
            string key = AI_Manager.GetKey(AI_Manager.TYPE.SMP);
            // The key is derived the same way as in LoadAI_NoForm_Test, so the same files read in
            // both places.
            BRASAREL.Archive.InitString(ref key, 26);
            // Whatever LoadObj returns that is not an SM_AI becomes null and is reported as -1.
            SM_AI ai = BRASAREL.Archive.LoadObj(filename, typeof(SM_AI), key) as SM_AI;
            if (ai == null)
            {
                return -1;
            }
            // Version is assigned only on success, so on -1 the caller's value stays as it was.
            Version = ai.AIVersion;
            return 1;
        }

        internal static bool _Native_Generate_AI_ActionList(AI_Fun* b, TreeNode tree)
        {
            // Collecting nodes has no failure result, so this always reports true.
            Module1.CollectNodes(b, tree);
            return true;
        }

        internal static string _Native_SaveAIGUI(AI_Fun* b, TreeNode tree, out bool bResults) => Module1.SaveStateMachine(b, tree, out bResults);

        internal static bool _Native_SaveAIGUI(AI_Fun* b, TreeNode tree, string filename) => Module1.SaveStateMachine(b, tree, filename);

        internal static bool _Native_SaveAI_DRANEBEX(AI_Fun* b, string CFile, string DLLFile, TreeNode tree, string RobotID, string AI_Head, string AI_Func) => Module1.SaveAI_DRANEBEX(b, CFile, DLLFile, tree, RobotID, AI_Head, AI_Func);

        internal static bool _Native_SaveAI_DRANEBEXPy(AI_Fun* b, string PyFile, TreeNode tree, string AI_Head, string AI_Func) => Module1.SaveAI_DRANEBEXPy(b, PyFile, tree, AI_Head, AI_Func);

        internal static bool _Native_SaveAI_C6(AI_Fun* b, string AIFile, string AI_Head, string AI_Func) => Module1.SaveAI_C6(b, AIFile, AI_Head, AI_Func);

        internal static bool _Native_SaveAI_C6_Task(AI_Fun* b, string AIFile, int GameID, string AI_Head, string AI_Func) => Module1.SaveAI_C6_Task(b, AIFile, GameID, AI_Head, AI_Func);

        /// <summary>
        /// AI_Manager.C_CompileAI reaches this for every language id except Python.
        /// </summary>
        internal static bool _Native_C_CompileAI(AI_Fun* b, string CFile, string DLLFile, ref string error_info) => Module1.CompileC(b, CFile, DLLFile, ref error_info);

        internal static bool _Native_CheckStatement(AI_Fun* b, ref string error_info) => Module1.CheckStatement(b, ref error_info);

        internal static bool _Native_CheckStatement_Py(AI_Fun* b, ref string error_info) => Module1.CheckStatementPy(b, ref error_info);

        internal static string _Native_GetInitialValueString(AI_Fun* b, string str, int vt, int len) => Module1.InitialValueString(b, str, vt, len);
    }
}
