/*
 * Serializable description of one named expression with a tip and an output pin number. Its
 * properties wrap private fields and carry Description attributes that a property grid can show,
 * and Clone makes an independent copy.
 */
using System;
using System.ComponentModel;

namespace DRANEBEX.AI
{
    [Serializable]
    public class ExpressionDesp
    {
        private string _Name;
        private string _Expression;
        private int _Out_Pin;
        private string _Tip;

        /// <summary>
        /// Out_Pin starts at 0, while Name, Expression and Tip stay null until set.
        /// </summary>
        public ExpressionDesp()
        {
            _Out_Pin = 0;
        }

        [Description("The Tip for the Expression")]
        public string Tip
        {
            get { return _Tip; }
            set { _Tip = value; }
        }

        [Description("The input pin to which this output pin connects")]
        public int Out_Pin
        {
            get { return _Out_Pin; }
            set { _Out_Pin = value; }
        }

        [Description("The Expression")]
        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }

        [Description("The Name of the Expression")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Copies all four fields into a new instance. Strings are immutable and the pin is a value
        /// type, so later edits to either object never show up in the other.
        /// </summary>
        public ExpressionDesp Clone()
        {
            ExpressionDesp copy = new ExpressionDesp();
            copy._Name = _Name;
            copy._Expression = _Expression;
            copy._Out_Pin = _Out_Pin;
            copy._Tip = _Tip;
            return copy;
        }
    }
}
