using System;
using System.Windows.Forms;

namespace CS.NorleFen
{
    /// <summary>
    /// A panel that can take the keyboard focus (the main form's simulator panel), so key
    /// presses reach the form while the user works in it.
    /// </summary>
    public class SelectablePanel : Panel
    {
        public SelectablePanel()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}
