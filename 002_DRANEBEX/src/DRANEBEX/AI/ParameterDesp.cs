/*
 * Serializable description of one parameter: its name, text, in/out direction, variable type,
 * integer range, picture file, component ID, pin and hide flag. The properties wrap private fields
 * and carry Category, Description, ReadOnly and Editor attributes that control how a property grid
 * groups, shows and edits them. Two constructors set defaults, and Clone copies every field. A
 * nested file-name editor lets PictureFile be picked through an open-file dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DRANEBEX.AI
{
    [Serializable]
    public class ParameterDesp
    {
        private InOut _bInOut;
        private VariableType _VarType;
        private string _Name;
        private int _Min;
        private int _Max;
        private string _Text;
        private string _PictureFile;
        private int _CompID;
        private int _Pin;
        private bool _bHideFromGUI;

        /// <summary>
        /// Sets every field from the arguments except PictureFile, which stays null; Pin starts at
        /// 0 and the parameter is not hidden. Min and max are stored as given, with no check
        /// between them.
        /// </summary>
        public ParameterDesp(string name, string desp, InOut io, VariableType vt, int min, int max, int compID)
        {
            _Name = name;
            _Text = desp;
            _bInOut = io;
            _VarType = vt;
            _Min = min;
            _Max = max;
            _CompID = compID;
            _Pin = 0;
            _bHideFromGUI = false;
        }

        /// <summary>
        /// Used by Clone. Defaults to an input of type Void with a range of 0 to 0, zero component
        /// ID and pin, and a null name, text and picture file.
        /// </summary>
        public ParameterDesp()
        {
            _bInOut = InOut.In;
            _VarType = VariableType.Void;
            _Min = 0;
            _Max = 0;
            _CompID = 0;
            _Pin = 0;
            _bHideFromGUI = false;
        }

        /// <summary>
        /// ReadOnly(true) only blocks editing in a property grid; code can still change this flag
        /// through the setter, as it can for Pin, CompID and bInOut.
        /// </summary>
        [Category("Display")]
        [Description("Whether this component is existing.")]
        [ReadOnly(true)]
        public bool bHideFromGUI
        {
            get { return _bHideFromGUI; }
            set { _bHideFromGUI = value; }
        }

        [ReadOnly(true)]
        public int Pin
        {
            get { return _Pin; }
            set { _Pin = value; }
        }

        [ReadOnly(true)]
        public int CompID
        {
            get { return _CompID; }
            set { _CompID = value; }
        }

        [ReadOnly(true)]
        [Category("Basic")]
        [Description("In or Out type of the parameter")]
        public InOut bInOut
        {
            get { return _bInOut; }
            set { _bInOut = value; }
        }

        [Category("Basic")]
        [Description("The type of the parameteror")]
        public VariableType VarType
        {
            get { return _VarType; }
            set { _VarType = value; }
        }

        [ReadOnly(false)]
        [Description("The name of the parameteror")]
        [Category("Basic")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// The Editor attribute names PictureFileNameEditor as the dialog a property grid uses to
        /// pick this path.
        /// </summary>
        [Category("Display")]
        [ReadOnly(true)]
        [Editor(typeof(PictureFileNameEditor), typeof(UITypeEditor))]
        [Description("The picture file related to the parameter")]
        public string PictureFile
        {
            get { return _PictureFile; }
            set { _PictureFile = value; }
        }

        [Category("Display")]
        [Description("The comment of the parameteror")]
        [ReadOnly(false)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        [ReadOnly(false)]
        [Description("The Range of the parameteror")]
        [Category("Range")]
        public int Min
        {
            get { return _Min; }
            set { _Min = value; }
        }

        [ReadOnly(false)]
        [Category("Range")]
        [Description("The Max Value of Range")]
        public int Max
        {
            get { return _Max; }
            set { _Max = value; }
        }

        /// <summary>
        /// Returns the name so lists and grids show it. A null name falls back to object.ToString,
        /// which gives the type name, while an empty name is returned as is.
        /// </summary>
        public override string ToString()
        {
            if (_Name == null)
            {
                return base.ToString();
            }
            return _Name;
        }

        /// <summary>
        /// Starts from the parameterless constructor and then overwrites all ten fields, so no
        /// default survives. The copy is independent because every field is a value type or an
        /// immutable string.
        /// </summary>
        public ParameterDesp Clone()
        {
            ParameterDesp copy = new ParameterDesp();
            copy._bInOut = _bInOut;
            copy._Max = _Max;
            copy._Min = _Min;
            copy._Name = _Name;
            copy._PictureFile = _PictureFile;
            copy._Text = _Text;
            copy._VarType = _VarType;
            copy._CompID = _CompID;
            copy._Pin = _Pin;
            copy._bHideFromGUI = _bHideFromGUI;
            return copy;
        }

        /// <summary>
        /// Adjusts the open-file dialog of the standard file-name editor for picture files.
        /// </summary>
        internal class PictureFileNameEditor : FileNameEditor
        {
            public PictureFileNameEditor()
            {
            }

            /// <summary>
            /// The base setup runs first, and the filter set here replaces whatever it set.
            /// CheckFileExists rejects typed names of files that do not exist, and RestoreDirectory
            /// puts the working directory back after the dialog closes.
            /// </summary>
            protected override void InitializeDialog(OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                openFileDialog.Filter = "JPEG File(*.jpg)|*.jpg|BMP File(*.bmp)|*.bmp|All File(*.*)|*.*";
                openFileDialog.Title = "Select Picture File";
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.RestoreDirectory = true;
            }
        }
    }
}
