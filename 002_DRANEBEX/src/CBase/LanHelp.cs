using System.Windows.Forms;

namespace CBase
{
    /// <summary>
    /// Display language. English must be 0: it is sent as an int to the simulator.
    /// </summary>
    public enum LanguageID
    {
        English = 0,
        Chinese = 1,
    }

    /// <summary>
    /// Programming language of the AI; values agree with DRANEBEX.AI.AI_Language.ProgLanguage.
    /// </summary>
    public enum ProgramLan
    {
        CPP = 0,
        Python = 1,
        Block = 2,
    }

    /// <summary>
    /// Picks the English or the Chinese text by the display language.
    /// </summary>
    public static class LanHelp
    {
        public static LanguageID iLanShow = LanguageID.English;
        public static LanguageID iLanHelp = LanguageID.English;
        public static ProgramLan iProgLan { get; set; } = ProgramLan.CPP;
        public static bool bEditor = false;

        public static string Get(string en, string cn)
        {
            return iLanShow == LanguageID.English ? en : cn;
        }

        public static DialogResult Show(string en, string cn)
        {
            return MessageBox.Show(Get(en, cn));
        }

        public static DialogResult Show(string en, string cn, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(Get(en, cn), caption, buttons);
        }
    }
}
