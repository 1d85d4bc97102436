using System.Windows.Forms;

namespace CS.NorleFen
{
    /// <summary>
    /// The owner-drawn combo box of the control panel. Its look comes from the DrawItem handlers
    /// that the designer wires; the class only gives the designer its own type.
    /// </summary>
    public class MyComboBox : ComboBox
    {
        public MyComboBox()
        {
            DoubleBuffered = true;
        }
    }
}
