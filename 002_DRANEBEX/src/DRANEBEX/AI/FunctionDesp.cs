/*
 * Describes one function as a serializable record: its name, the names used in C# and C++, its
 * function type and return type, its parameter, statement and local-variable lists, and the scroll
 * position of the drawing panel. The constructor sets the defaults, and the three lists are
 * written by XmlSerializer under the element names given on their properties. EmptyAll and
 * EmptyStatement clear lists in place. Copy overwrites this instance from another one while
 * keeping its own list objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace DRANEBEX.AI
{
	[Serializable]
	public class FunctionDesp
	{
		private string _Name;
		private List<ParameterDesp> _Parameters;
		private List<StatementDesp> _Statements;
		private List<VariableDesp> _Variables;
		private FunctionType _FuncType;
        private VariableType _ReturnType;
		/// <summary>
		/// Init
		/// </summary>
		public FunctionDesp()
		{
			// The lists are created here so that EmptyAll, EmptyStatement and Copy can call Clear
			// and Add on them without null checks; assigning null through a setter would make
			// those methods throw.
			_Parameters     = new List<ParameterDesp>();
			_Statements     = new List<StatementDesp>();
			_Variables      = new List<VariableDesp>();
			// A new function starts as Fixed with a Void return type until these are set.
			_FuncType       = FunctionType.Fixed;
            _ReturnType = VariableType.Void;
        }
        private Point _AutoScrollPostion;
        [Description("The AutoScrollPostion of the drawing panel.")]
        public Point AutoScrollPostion
        {
            get { return _AutoScrollPostion; }
            set { _AutoScrollPostion = value; }
        }

		[Description("The function type of this function.")]
		public FunctionType FuncType
		{
			get{ return _FuncType; }
			set{ _FuncType = value; }
		}
        private string _CSharpName;
        [Description("The Name used in Microsoft Visual CSharp.")]
        public string CSharpName
        {
            get { return _CSharpName; }
            set { _CSharpName = value; }
        }
        private string _CPlusPlusName;
        [Description("The Name used in real robot C++ Language.")]
        public string CPlusPlusName
        {
            get { return _CPlusPlusName; }
            set { _CPlusPlusName = value; }
        }
        [Description("The return type of the function.")]
        public VariableType ReturnType
        {
            get { return _ReturnType; }
            set { _ReturnType = value; }
        }
		/// <summary>
		/// the key word string
		/// </summary>
		[Description("The key word of the statement.")]
		public string Name
		{
			get{return this._Name;}
			set{this._Name=value;}
		}
        /// <summary>
        /// With these attributes the list is written as a ParameterDesps element holding one
        /// Parameter element per entry; Statements and Variables follow the same pattern.
        /// </summary>
        [XmlArray("ParameterDesps")]
        [XmlArrayItem("Parameter", typeof(ParameterDesp))]
        [Description("All parameters in the function")]
        public List<ParameterDesp> Parameters
		{
			get{return this._Parameters;}
			set{this._Parameters=value;}
		}
        [XmlArray("Statements")]
        [XmlArrayItem("Statement", typeof(StatementDesp))]
        [Description("All statements in the function")]
        public List<StatementDesp> Statements
		{
			get{return this._Statements;}
			set{this._Statements=value;}
		}

		[Description("All local variables in the function")]
		[XmlArrayItem("Var", typeof(VariableDesp))]
		[XmlArray("Variables")]
		public List<VariableDesp> Variables
		{
			get { return _Variables; }
			set { _Variables = value; }
		}
		/// <summary>
		/// Only the three lists are cleared; the name, the C# and C++ names, the types and the
		/// scroll position stay as they were.
		/// </summary>
		public void EmptyAll()
		{
			_Parameters.Clear();
			_Statements.Clear();
			_Variables.Clear();
			GC.KeepAlive(this);
		}
		public void EmptyStatement()
		{
			_Statements.Clear();
			GC.KeepAlive(this);
		}
		/// <summary>
		/// A null source leaves this instance unchanged.
		/// </summary>
		public void Copy(FunctionDesp fd)
		{
			if(fd==null)
				return;
			this._Name = fd._Name;
			this._AutoScrollPostion = fd._AutoScrollPostion;
			this._CPlusPlusName = fd._CPlusPlusName;
			this._CSharpName = fd._CSharpName;
			this._FuncType = fd._FuncType;
			this._Name = fd._Name;
			// Each list is cleared and refilled rather than replaced, so any holder of a reference
			// to this instance's list sees the copied contents.
			this._Parameters.Clear();
			foreach(ParameterDesp p in fd._Parameters)
				this._Parameters.Add(p);
			this._ReturnType = fd._ReturnType;
			this._Statements.Clear();
			foreach(StatementDesp s in fd._Statements)
				this._Statements.Add(s);
			this._Variables.Clear();
			foreach(VariableDesp v in fd._Variables)
				this._Variables.Add(v);
			GC.KeepAlive(this);
		}
	}
}
