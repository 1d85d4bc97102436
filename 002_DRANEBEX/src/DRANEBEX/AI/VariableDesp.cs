/*
 * Serializable description of a variable: its name, type, array length, initial value and
 * read-only flag. Browsable(false) keeps the type, array length and read-only flag out of a
 * property grid, so only the name and initial value appear there. ToString supplies the display
 * name, and Clone copies the values.
 */
using System;
using System.ComponentModel;

namespace DRANEBEX.AI
{
    [Serializable]
    public class VariableDesp
    {
        private VariableType _VarType;
        private string _Name;
        private string _MyName;
        private int _ArraryLength;
        private string _InitialValue;
        private bool _ReadOnly;

        /// <summary>
        /// Defaults to type Void, array length 0 and writable, with a null name and initial value.
        /// </summary>
        public VariableDesp()
        {
            _VarType = VariableType.Void;
            _ArraryLength = 0;
            _ReadOnly = false;
        }

        [Browsable(false)]
        [Description("The read-only property of the variable")]
        [Category("Basic")]
        [ReadOnly(true)]
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        [ReadOnly(false)]
        [Category("Basic")]
        [Description("The initial value")]
        public string InitialValue
        {
            get { return _InitialValue; }
            set { _InitialValue = value; }
        }

        [ReadOnly(false)]
        [Description("The name of the variable")]
        [Category("Basic")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [Description("The length of a array")]
        [Browsable(false)]
        [ReadOnly(false)]
        [Category("Basic")]
        public int ArraryLength
        {
            get { return _ArraryLength; }
            set { _ArraryLength = value; }
        }

        [ReadOnly(true)]
        [Description("The type of the variable")]
        [Browsable(false)]
        [Category("Basic")]
        public VariableType VarType
        {
            get { return _VarType; }
            set { _VarType = value; }
        }

        /// <summary>
        /// Returns the name for display. When the name is null it falls back to object.ToString,
        /// which gives the type name.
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
        /// Copies the fields one by one. InitialValue goes through its setter, which only stores
        /// the value, so the result is the same as a direct field copy.
        /// </summary>
        public VariableDesp Clone()
        {
            VariableDesp copy = new VariableDesp();
            copy._VarType = _VarType;
            copy._Name = _Name;
            copy._ReadOnly = _ReadOnly;
            copy.InitialValue = _InitialValue;
            copy._ArraryLength = _ArraryLength;
            return copy;
        }
    }
}
