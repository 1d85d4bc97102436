using System;
using System.Runtime.InteropServices;

namespace DRANEBEX.AI
{
    /// <summary>
    /// The AI manager's native block, passed around as AI_Fun*. Only the source-code type sits in
    /// the block (+96, written by AI_Manager.Set_AI_SourceCodeType); its folders live in the
    /// managed statics below: the compile folder (the C compiler runs there and writes test\ait.c),
    /// the Python folder, the AI folder and the project (.smp) folder. _AIManager._Native_SetSys
    /// fills them from the system folders.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    public struct AI_Fun
    {
        private int m_Head;

        private static string m_RunPath = "";
        private static string m_PyPath = "";
        private static string m_AIPath = "";
        private static string m_SMPPath = "";

        internal static unsafe string GetRunPath(AI_Fun* self) { return m_RunPath; }
        internal static unsafe string GetPyPath(AI_Fun* self) { return m_PyPath; }
        internal static unsafe string GetAIPath(AI_Fun* self) { return m_AIPath; }
        internal static unsafe string GetSMPPath(AI_Fun* self) { return m_SMPPath; }

        internal static unsafe void SetPaths(AI_Fun* self, string run, string py, string ai, string smp)
        {
            m_RunPath = run ?? "";
            m_PyPath = py ?? "";
            m_AIPath = ai ?? "";
            m_SMPPath = smp ?? "";
        }
    }

    /// <summary>
    /// Programming language ids of the AI; values agree with CBase.ProgramLan.
    /// </summary>
    public static class AI_Language
    {
        public enum ProgLanguage
        {
            C = 0,
            Python = 1,
        }
    }
}
