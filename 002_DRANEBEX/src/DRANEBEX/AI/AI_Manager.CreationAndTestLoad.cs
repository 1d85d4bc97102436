using System;
using System.Runtime.InteropServices;

namespace DRANEBEX.AI
{
    /// <summary>
    /// The members of AI_Manager that its two halves use but neither declares: the creation of
    /// the project objects and the native block, the key ids and the test load of a project.
    /// </summary>
    public sealed partial class AI_Manager
    {
        /// <summary>Key ids for GetKey/SetKey.</summary>
        public static class TYPE
        {
            public const int SMP = 1;
        }

        static unsafe AI_Manager()
        {
            m_AIFun = (AI_Fun*)Marshal.AllocHGlobal(sizeof(AI_Fun));
            *m_AIFun = default(AI_Fun);
            _AI = new SM_AI();
            _AI_T = new SM_AI();
        }

        /// <summary>
        /// Reads a project (.smp, written by SaveAIGUI) into AI_T without touching AI. Returns 1
        /// when it was read and 0 when the file is missing or unreadable. Finish_LoadAITest then
        /// makes it the current project.
        /// </summary>
        public static int LoadAI_NoForm_Test(string fileName)
        {
            string key = GetKey(TYPE.SMP);
            BRASAREL.Archive.InitString(ref key, 26);
            SM_AI ai = BRASAREL.Archive.LoadObj(fileName, typeof(SM_AI), key) as SM_AI;
            if (ai == null)
            {
                return 0;
            }
            _AI_T = ai;
            return 1;
        }
    }
}
