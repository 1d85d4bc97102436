using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CSNorleFen.Tests")]

namespace CS.NorleFen
{
    static class Program
    {
        /// <summary>
        /// The start: the main frame, handed the key that the control panel checks.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DRANEBEXSimForm(ControlForm.MyKey));
        }
    }
}
