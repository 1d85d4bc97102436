/*
 * Nested helper types for the form: a record of a pending tree-node copy or cut, bitmap sets for
 * button states, named durations for list controls, a test-run delegate, control-to-index
 * pairings, and two numbered device capability constants.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CS.AI.StateMachine.ZALDEREN
{
    public partial class RED_StateMachineForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fields of one pending copy or cut; Method defaults to Copy, the enum's zero value, until
        /// it is assigned.
        /// </summary>
        private class CopyItemClass
        {
            public RED_StateMachineForm.CopyMethod Method;
            public TreeNode Node;
            public int TreeLevel;
            public int GameID;
            public bool bCopySubItems;
            public TreeNode SelectedNode;
        }
        private enum CopyMethod { Copy, Cut }
        private class ButtonBMPs
        {
            public Bitmap Normal;
            public Bitmap Hover;
            public Bitmap Gray;
            public Bitmap Info;
            /// <summary>
            /// Arguments map in order to Normal, Hover, Gray and Info.
            /// </summary>
            public ButtonBMPs(Bitmap nm, Bitmap hv, Bitmap gy, Bitmap info)
            {
                Normal  = nm;
                Hover = hv;
                Gray = gy;
                Info = info;
            }
        }
        private class DurationItem
        {
            /// <summary>
            /// Starts empty, but the constructor overwrites it with Name, even if Name is null.
            /// </summary>
            public string name = "";
            public int duration;
            /// <summary>
            /// ToString returns the name so list controls display it.
            /// </summary>
            public DurationItem(string Name, int Duration) { name = Name; duration = Duration; }
            public override string ToString() { return name; }
        }

        public delegate void AITestFunc(string AIFile, bool bLoadAI, bool bPause);

        private struct ActuatorControlComponet
        {
            public Control component;
            public int index;
        }

        /// <summary>
        /// Ties one sensor's minimum, maximum and display controls to a single index.
        /// </summary>
        private struct SensorControlComponent
        {
            public Control MinVal_Ctl;
            public Control MaxVal_Ctl;
            public Control Disp_Ctl;
            public int index;
        }

        /// <summary>
        /// Values are explicit and not sequential, so each member keeps its number whatever the
        /// member order.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }
    }
}
