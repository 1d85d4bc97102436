/*
 * Holds a serializable state-machine project: global variables, a motherboard pin description, a
 * list of states, seven numbered node lists plus a Nodes alias, project and team metadata, and a
 * list of defined words. The constructor gives every list an empty instance except Nodes, which
 * stays null until Init points it at Nodes0 and loads the defined words. HasAdvStatements scans
 * the states and the seven node lists for any non-empty advanced text. The XmlArray and
 * XmlArrayItem attributes fix the element names XmlSerializer uses, so renaming them changes the
 * stored format.
 */
using System;
using System.Collections.Generic;

using BRASAREL;

namespace DRANEBEX.AI
{
    /// <summary>
    /// Groups three pin lists; the constructor creates all of them empty, so callers can add pins
    /// without a null check.
    /// </summary>
    [Serializable]
    public class MotherBoard_Interface
    {
        /// <summary>
        /// The list and item elements share the same name, so the XML nests an InputPins element
        /// inside the InputPins array element.
        /// </summary>
        [System.Xml.Serialization.XmlArray("InputPins")]
        [System.Xml.Serialization.XmlArrayItem("InputPins", typeof(ParameterDesp))]
        public List<ParameterDesp> InputPins;
        [System.Xml.Serialization.XmlArray("OutputPins")]
        [System.Xml.Serialization.XmlArrayItem("OutputPins", typeof(ParameterDesp))]
        public List<ParameterDesp> OutputPins;
        [System.Xml.Serialization.XmlArray("InOutPins")]
        [System.Xml.Serialization.XmlArrayItem("InOutPins", typeof(ParameterDesp))]
        public List<ParameterDesp> InOutPins;
        public MotherBoard_Interface()
        {
            InputPins = new List<ParameterDesp>();
            OutputPins = new List<ParameterDesp>();
            InOutPins = new List<ParameterDesp>();

        }

    }

    [Serializable]
    public class SM_AI
    {
        private List<ParameterDesp> Sensors;
        private List<ParameterDesp> Actions;
        /// <summary>
        /// Starts at 0 in the constructor; nothing in this class reads it.
        /// </summary>
        public int MotherBoardType;
        public int MotorConfigType;
        [System.Xml.Serialization.XmlArray("Varibles")]
        [System.Xml.Serialization.XmlArrayItem("GVar", typeof(VariableDesp))]
        public List<VariableDesp> GVariables;
        public MotherBoard_Interface MB_Interface;

        /// <summary>
        /// Static, so every SM_AI instance shares one value, and each constructor call resets it to
        /// 3 whatever an earlier instance set.
        /// </summary>
        public static int tree_max_depth;

        public string TeamName;
        public string TeamID;
        /// <summary>
        /// Each state's Adv_State is one of the places HasAdvStatements looks for advanced text.
        /// </summary>
        [System.Xml.Serialization.XmlArray("SM States")]
        [System.Xml.Serialization.XmlArrayItem("State", typeof(SM_State))]
        public List<SM_State> States;
        /// <summary>
        /// Null until Init runs; after Init it refers to the same list object as Nodes0, so adding
        /// through either field changes both.
        /// </summary>
        [System.Xml.Serialization.XmlArray("SM Nodes")]
        [System.Xml.Serialization.XmlArrayItem("Node", typeof(SM_Node))]
        public List<SM_Node> Nodes;
        /// <summary>
        /// The seven lists Nodes0 to Nodes6 are scanned in index order by HasAdvStatements.
        /// </summary>
        [System.Xml.Serialization.XmlArray("SM Nodes0")]
        [System.Xml.Serialization.XmlArrayItem("Node0", typeof(SM_Node))]
        public List<SM_Node> Nodes0;
        [System.Xml.Serialization.XmlArray("SM Nodes1")]
        [System.Xml.Serialization.XmlArrayItem("Node1", typeof(SM_Node))]
        public List<SM_Node> Nodes1;
        [System.Xml.Serialization.XmlArray("SM Nodes2")]
        [System.Xml.Serialization.XmlArrayItem("Node2", typeof(SM_Node))]
        public List<SM_Node> Nodes2;
        [System.Xml.Serialization.XmlArray("SM Nodes3")]
        [System.Xml.Serialization.XmlArrayItem("Node3", typeof(SM_Node))]
        public List<SM_Node> Nodes3;
        [System.Xml.Serialization.XmlArray("SM Nodes4")]
        [System.Xml.Serialization.XmlArrayItem("Node4", typeof(SM_Node))]
        public List<SM_Node> Nodes4;
        [System.Xml.Serialization.XmlArray("SM Nodes5")]
        [System.Xml.Serialization.XmlArrayItem("Node5", typeof(SM_Node))]
        public List<SM_Node> Nodes5;
        [System.Xml.Serialization.XmlArray("SM Nodes6")]
        [System.Xml.Serialization.XmlArrayItem("Node6", typeof(SM_Node))]
        public List<SM_Node> Nodes6;
        public string ProjectName;
        public string ProjectFolder;
        public string RobotID;
        public string AIVersion;
        public int iProLanID;

        /// <summary>
        /// AdvFunction, funcLoopStart and funcGameStart are not set in the constructor, so they
        /// stay null until assigned.
        /// </summary>
        public string AdvFunction;
        public string funcLoopStart;
        public string funcGameStart;
        public int IRD_Threshold1;
        public int IRD_Threshold2;
        /// <summary>
        /// Starts empty; Init appends the built-in words without clearing first.
        /// </summary>
        [System.Xml.Serialization.XmlArray("DefinedWords")]
        [System.Xml.Serialization.XmlArrayItem("Word", typeof(string))]
        public List<string> DefinedWords;
        /// <summary>
        /// Gives every list except Nodes an empty instance, leaves AdvFunction, TeamName and the
        /// other unset strings null, and resets the shared tree_max_depth.
        /// </summary>
        public SM_AI()
        {
            MotherBoardType = 0;
            MotorConfigType = 0;
            GVariables = new List<VariableDesp>();
            MB_Interface = new MotherBoard_Interface();
            // Writes the static field, so building a new project also changes the depth seen
            // through every existing instance.
            SM_AI.tree_max_depth = 3;
            ProjectName = "";
            ProjectFolder = "";
            // Default robot identifier until one is assigned.
            RobotID = "123456";
            States = new List<SM_State>();
            // Kept null here; Init is the step that points it at Nodes0.
            Nodes = null;
            Nodes0 = new List<SM_Node>();
            Nodes1 = new List<SM_Node>();
            Nodes2 = new List<SM_Node>();
            Nodes3 = new List<SM_Node>();
            Nodes4 = new List<SM_Node>();
            Nodes5 = new List<SM_Node>();
            Nodes6 = new List<SM_Node>();
            DefinedWords = new List<string>();
        }

        /// <summary>
        /// Must run after construction and before Nodes is used, since Nodes is null until the
        /// assignment below. Calling it twice appends the word list a second time, because List
        /// allows duplicates and nothing clears DefinedWords first.
        /// </summary>
        public void Init()
        {
            // The first fourteen entries are program names; the rest are C# keywords.
            string[] forbidden = { 
                                    "MySMS",
                                    "OtherRob_SMS", 
                                    "OtherRob_PositionX", 
                                    "OtherRob_PositionY",
                                    "ObjState",
                                    "ObjPositionX",
                                    "ObjPositionY",
                                    "ObjDuration",
                                    "AILoop",
                                    "Main",
                                    "main",
                                    "OnTimer",
                                    "SetGameID",
                                    "GetGameID",
                                  "abstract",  "event",    "new",      "struct",    "as",    "explicit",    "null",    "switch",
                                  "base",      "extern",   "object",   "this",      "bool",  "false",       "operator","throw",
                                  "break",     "finally",  "out",      "true",      "byte",  "fixed",       "override","try",
                                  "case",      "float",    "params",   "typeof",    "catch", "for",         "private", "uint",
                                  "char",      "foreach",  "protected","ulong",     "checked","goto",        "public",  "unchecked",
                                  "class",     "if",       "readonly", "unsafe",    "const",  "implicit",    "ref",     "ushort",
                                  "continue",  "in",       "return",   "using",     "decimal","int",         "sbyte",   "virtual",
                                  "default",   "interface","sealed",   "volatile",  "delegate","internal",    "short",   "void",
                                  "do",        "is",       "sizeof",   "while",     "double", "lock" ,        "stackalloc",
                                  "else",      "long",     "static",   "enum",      "namespace", 
                                  "string"
                              };
            // Appends in array order after any words already in DefinedWords.
            for (int i = 0; i < forbidden.Length; i++)
            {
                DefinedWords.Add(forbidden[i]);
            }
            // Aliases rather than copies: Nodes and Nodes0 become the same list object.
            Nodes = Nodes0;

            // Replaces the empty strings set by the constructor with null, so code reading these
            // after Init must allow for null.
            ProjectName = null;
            ProjectFolder = null;
        }

        /// <summary>
        /// Returns true as soon as any state's Adv_State, or any node's State.Adv_State or
        /// Action.Adv_Action, is a non-empty string. Null or empty lists are skipped, so a freshly
        /// constructed project returns false.
        /// </summary>
        public bool HasAdvStatements()
        {
            // States is checked on its own, before the node lists, and only its Adv_State text
            // counts.
            if (States != null && States.Count > 0)
            {
                foreach (SM_State st in States)
                {
                    if (st.Adv_State != null && st.Adv_State.Length > 0)
                        return true;
                }
            }
            // For each node, the state text is tested before the action text; either one alone is
            // enough to return true.
            if (Nodes0 != null && Nodes0.Count > 0)
            {
                foreach (SM_Node node in Nodes0)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes1 != null && Nodes1.Count > 0)
            {
                foreach (SM_Node node in Nodes1)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes2 != null && Nodes2.Count > 0)
            {
                foreach (SM_Node node in Nodes2)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes3 != null && Nodes3.Count > 0)
            {
                foreach (SM_Node node in Nodes3)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes4 != null && Nodes4.Count > 0)
            {
                foreach (SM_Node node in Nodes4)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes5 != null && Nodes5.Count > 0)
            {
                foreach (SM_Node node in Nodes5)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }
            }
            if (Nodes6 != null && Nodes6.Count > 0)
            {
                foreach (SM_Node node in Nodes6)
                {
                    if (node.State.Adv_State != null && node.State.Adv_State.Length > 0)
                        return true;
                    if (node.Action.Adv_Action != null && node.Action.Adv_Action.Length > 0)
                        return true;
                }

            }
            if (funcGameStart != null && funcGameStart.Length > 0)
            {
                return false;
            }
            if (funcLoopStart != null && funcLoopStart.Length > 0)
            {
                return false;
            }
            return false;
        }
    }
}
