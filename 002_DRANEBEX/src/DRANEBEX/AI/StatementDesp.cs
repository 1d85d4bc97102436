/*
 * Serializable description of one statement: a keyword, input and output pin IDs, a name and tip,
 * a drawing location and width, a syntax-error flag with its text, and a list of ExpressionDesp
 * items. The XmlArray and XmlArrayItem attributes make XmlSerializer write the list as an
 * Expressions element that holds Expression children. Clone returns a deep copy by cloning each
 * expression in turn, so editing the copy never changes the source statement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace DRANEBEX.AI
{
    [Serializable]
    public class StatementDesp
    {
        private int _In_Pin;
        private int _Out_Pin;
        private KeyWord _Keyword;
        private List<ExpressionDesp> _Expressions;
        private string _Name;
        private int _Width;
        private Point _Location;
        private string _Tip;
        private bool _bSyntaxError;
        private string _ErrorText;

        /// <summary>
        /// A new statement defaults to the If keyword, an empty list that is not null, zero pins
        /// and width, and no syntax error. Location stays the default Point, 0,0, and the strings
        /// stay null.
        /// </summary>
        public StatementDesp()
        {
            _bSyntaxError = false;
            _Keyword = KeyWord.If;
            _Expressions = new List<ExpressionDesp>();
            _Width = 0;
            _In_Pin = 0;
            _Out_Pin = 0;
        }

        [Category("Syntax")]
        [Description("Whether the statement has syntax error")]
        public bool bSyntaxError
        {
            get { return _bSyntaxError; }
            set { _bSyntaxError = value; }
        }

        [Category("Syntax")]
        [Description("Syntax error")]
        public string ErrorText
        {
            get { return _ErrorText; }
            set { _ErrorText = value; }
        }

        [Category("Head")]
        [Description("The tip of the Statemment")]
        public string Tip
        {
            get { return _Tip; }
            set { _Tip = value; }
        }

        [Description("The Location of the draing area")]
        [Category("Graph")]
        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        [Description("The width of the draing area")]
        [Category("Graph")]
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        [Category("Head")]
        [Description("The Name of the Statemment")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [Description("The ID of one input pin")]
        [Category("Head")]
        public int In_Pin
        {
            get { return _In_Pin; }
            set { _In_Pin = value; }
        }

        [Description("The ID of one Output pin")]
        [Category("Head")]
        public int Out_Pin
        {
            get { return _Out_Pin; }
            set { _Out_Pin = value; }
        }

        [Category("Head")]
        [Description("The key word of the statement.")]
        public KeyWord Keyword
        {
            get { return _Keyword; }
            set { _Keyword = value; }
        }

        /// <summary>
        /// Clone iterates this list, so it must not be null when Clone is called. The setter stores
        /// whatever reference it is given, including null.
        /// </summary>
        [XmlArrayItem("Expression", typeof(ExpressionDesp))]
        [XmlArray("Expressions")]
        [Category("Expressions")]
        [Description("All Expressions in the statement")]
        public List<ExpressionDesp> Expressions
        {
            get { return _Expressions; }
            set { _Expressions = value; }
        }

        /// <summary>
        /// Each expression is cloned in order into the copy's own list, so the copy keeps the same
        /// expression order. Location is a struct, so assigning it copies the coordinates rather
        /// than sharing them.
        /// </summary>
        public StatementDesp Clone()
        {
            StatementDesp copy = new StatementDesp();
            foreach (ExpressionDesp expression in _Expressions)
            {
                copy._Expressions.Add(expression.Clone());
            }
            copy._In_Pin = _In_Pin;
            copy._Keyword = _Keyword;
            copy._Location = _Location;
            copy._Name = _Name;
            copy._Out_Pin = _Out_Pin;
            copy._Width = _Width;
            copy._Tip = _Tip;
            copy._bSyntaxError = _bSyntaxError;
            copy._ErrorText = _ErrorText;
            return copy;
        }
    }
}
