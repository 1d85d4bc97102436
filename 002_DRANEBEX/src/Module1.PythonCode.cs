/*
 * Generates the Python program for the simulator from the AI held in AI_Manager.AI.
 * GenerateSimulatorCodePy writes the fixed entry functions (GameStart, SetGameID, SetDataAI,
 * GetCommand, AILoop and the debug-variable pair) and calls GenerateGameFunctionPy once for each
 * game whose function is emitted. GenerateGameFunctionPy rebuilds a tree from a flat node list
 * with CreateTree and turns its first three levels into branches via GenerateNodeBranchPy. It then
 * emits one block for each action collected during that walk. All Python text is built by string
 * concatenation with CRLF line ends and four-space indents, so the indent strings alone define the
 * block structure. In test mode the script ends with a template Game0 and is returned without
 * being saved; otherwise it is also written to the given file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRANEBEX.AI;

unsafe partial class Module1
{
	/// <summary>
	/// Builds the script in a fixed order and returns it. The emitted AILoop dispatches on CurGame,
	/// so a GameN function for 1 to 6 is generated only when its node list is non-empty, and the
	/// matching elif in AILoop is guarded by the same count. The two checks have to stay in step,
	/// or AILoop would call a function that was never defined.
	/// </summary>
	internal static unsafe string GenerateSimulatorCodePy(AI_Fun* b, bool bTest, string filename, TreeNode tree)
	{
		SM_AI ai = AI_Manager.AI;
		int globalIndex;
		List<VariableDesp> globals;
		string indent1 = "    ";
		string indent2 = "        ";
		new List<SM_Node>();
		globals = null;
		// BuildGlobalVariablesPy returns text that is placed between the head and the function
		// library. Through globals it also hands back the list later used for the debug-variable
		// functions.
		string code = AI_Manager.GetAI_Head_Py() + "\r\n" + BuildGlobalVariablesPy(b, out globals) + AI_Manager.GetAI_Func_Py();
		// User code is indented by replacing each newline with a newline plus four spaces, so
		// every line after the first stays inside the def body. The first line uses the indent
		// already written after the placeholder comment. When funcGameStart is null, the body is
		// just the comment and return 1.
		code = code + "\r\ndef GameStart():\r\n" + indent1 + "#Add your code here!\r\n" + indent1;
		if (ai.funcGameStart != null)
		{
			code = code + ai.funcGameStart.Replace("\n", "\n" + indent1);
		}
		code = code + "\r\n" + indent1 + "return 1\r\n\r\n";
		code = code + "\r\ndef AILoopStart():\r\n" + indent1 + "#Add your code here!\r\n" + indent1;
		if (ai.funcLoopStart != null)
		{
			code = code + ai.funcLoopStart.Replace("\n", "\n" + indent1);
		}
		code = code + "\r\n" + indent1 + "return 1\r\n\r\n";
		// SetGameID runs GameStart and clears Duration only when the ID changes to a positive
		// value. CurGame is assigned unconditionally, so setting 0 switches to game 0 without a
		// restart. appID 1 and 2 add their own state variables to both the global line and the
		// reset.
		code = code + "def SetGameID(GameID) :#Set the Current Game ID\r\n";
		code = code + indent1 + "global CurGame,Duration\r\n";
		if (AI_Manager.appID == 1)
		{
			code = code + indent1 + "global MyState_1\r\n";
		}
		if (AI_Manager.appID == 2)
		{
			code = code + indent1 + "global LoadedObjects,SuperDuration,SuperObj_Num\r\n";
		}
		code = code + indent1 + "if CurGame != GameID and GameID > 0 :\r\n";
		code = code + indent2 + "GameStart()\r\n";
		code = code + indent2 + "Duration = 0\r\n";
		if (AI_Manager.appID == 1)
		{
			code = code + indent2 + "MyState_1 = 0;\r\n";
		}
		if (AI_Manager.appID == 2)
		{
			code = code + indent2 + "LoadedObjects = 0;\r\n";
			code = code + indent2 + "SuperDuration = 0;\r\n";
			code = code + indent2 + "SuperObj_Num = 0;\r\n";
		}
		code = code + indent1 + "CurGame = GameID\r\n\r\n";
		code = code + " \r\n";
		code = code + "def GetTeamName() :# Return Team name : DON't change function defination.\r\n";
		// TeamName is placed between the quotes exactly as stored.
		code = code + indent1 + "return \"" + ai.TeamName + "\"#You Should change it into your team's Name.\r\n";
		// The debug functions cover every global from BuildGlobalVariablesPy. debugVarNames is the
		// comma-separated list, and globalLines declares the same names as global.
		string debugVarNames = "";
		string globalLines = "";
		bool firstName = true;
		globalIndex = 0;
		if (globalIndex < globals.Count)
		{
			do
			{
				// globalIndex - (globalIndex / 6) * 6 is globalIndex modulo 6, so a new global
				// line starts at indices 0, 6, 12 and so on. With 8 globals this gives one line of
				// six names and one line of two.
				if ((globalIndex - (globalIndex / 6) * 6) == 0)
				{
					globalLines = globalLines + "\r\n" + indent1 + "global " + (globals[globalIndex].Name);
				}
				else
				{
					globalLines = globalLines + ", " + (globals[globalIndex].Name);
				}
				if (firstName)
				{
					debugVarNames = globals[globalIndex].Name;
					firstName = false;
				}
				else
				{
					debugVarNames = debugVarNames + "," + (globals[globalIndex].Name);
				}
				globalIndex++;
			}
			while (globalIndex < globals.Count);
		}
		// With no globals, GetDebugVar_Value has no global line and returns [], and
		// GetDebugVar_Name returns an empty string.
		code = code + "\r\ndef GetDebugVar_Value() : #DON'T modify this line";
		code = code + globalLines;
		code = code + "\r\n" + indent1 + "return [" + debugVarNames + "]";
		code = code + "\r\n\r\ndef GetDebugVar_Name(): #DON'T modify this function";
		code = code + "\r\n" + indent1 + "return \"" + debugVarNames + "\"\r\n";
		// Input pins whose name contains MyState are skipped in both the global line and the
		// assignments. inputIndex counts only the kept pins, so AI_IN is read without gaps: with
		// pins A, MyState_1 and B, A gets AI_IN[0] and B gets AI_IN[1].
		code = code + "\r\ndef SetDataAI(AI_IN): #DON'T modify this function";
		bool firstInput = true;
		foreach (ParameterDesp p in ai.MB_Interface.InputPins)
		{
			if (!p.Name.Contains("MyState"))
			{
				if (firstInput)
				{
					code = code + "\r\n" + indent1 + "global " + (p.Name);
					firstInput = false;
				}
				else
				{
					code = code + ", " + (p.Name);
				}
			}
		}
		code = code + "\r\n";
		int inputIndex = 0;
		foreach (ParameterDesp pd in ai.MB_Interface.InputPins)
		{
			if (!pd.Name.Contains("MyState"))
			{
				code = code + indent1 + pd.Name + " = AI_IN[" + inputIndex + "]\r\n";
				inputIndex++;
			}
		}
		code = code + "\r\n\r\n";
		// GetCommand returns the output pins in their declared order, the same order as its global
		// line.
		code = code + "\r\ndef GetCommand() :#DON'T modify this function";
		bool firstGlobal = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (firstGlobal)
			{
				code = code + "\r\n" + indent1 + "global " + (pd.Name);
				firstGlobal = false;
			}
			else
			{
				code = code + ", " + (pd.Name);
			}
		}
		bool firstReturned = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (firstReturned)
			{
				code = code + "\r\n" + indent1 + "return [" + (pd.Name);
				firstReturned = false;
			}
			else
			{
				code = code + ", " + (pd.Name);
			}
		}
		code = code + "]\r\n\r\n";
		// In test mode Game0 declares all globals and pins, and its body comes from
		// GetAI_AI_TestGame0. The method returns there, so no GameN functions, no AILoop and no
		// file are produced.
		if (bTest)
		{
			code = code + "def Game0():\r\n";
			SM_AI ai2 = AI_Manager.AI;
			if (ai2.GVariables.Count > 0)
			{
				List<VariableDesp> gVariables = ai2.GVariables;
				code = code + indent1 + "global " + gVariables[0].Name;
			}
			int variableIndex = 1;
			if (1 < ai2.GVariables.Count)
			{
				do
				{
					code = code + ", " + (ai2.GVariables[variableIndex].Name);
					variableIndex++;
				}
				while (variableIndex < ai2.GVariables.Count);
			}
			code = code + "\r\n";
			List<ParameterDesp> outputPins = ai2.MB_Interface.OutputPins;
			// The global lines read element 0 directly, so at least one output pin and one input
			// pin are needed here and in GenerateGameFunctionPy. In-out pins are appended to the
			// output line, and there may be none.
			code = code + indent1 + "global " + (outputPins[0].Name);
			int outputIndex = 1;
			if (1 < ai2.MB_Interface.OutputPins.Count)
			{
				do
				{
					code = code + ", " + (ai2.MB_Interface.OutputPins[outputIndex].Name);
					outputIndex++;
				}
				while (outputIndex < ai2.MB_Interface.OutputPins.Count);
			}
			int inOutIndex = 0;
			if (0 < ai2.MB_Interface.InOutPins.Count)
			{
				do
				{
					code = code + ", " + (ai2.MB_Interface.InOutPins[inOutIndex].Name);
					inOutIndex++;
				}
				while (inOutIndex < ai2.MB_Interface.InOutPins.Count);
			}
			code = code + "\r\n";
			List<ParameterDesp> inputPins = ai2.MB_Interface.InputPins;
			code = code + indent1 + "global " + (inputPins[0].Name);
			int inputPinIndex = 1;
			if (1 < ai2.MB_Interface.InputPins.Count)
			{
				do
				{
					code = code + ", " + (ai2.MB_Interface.InputPins[inputPinIndex].Name);
					inputPinIndex++;
				}
				while (inputPinIndex < ai2.MB_Interface.InputPins.Count);
			}
			code = code + "\r\n";
			return code + AI_Manager.GetAI_AI_TestGame0();
		}
		// Game0 is always generated from Nodes0, even when the list is empty, because AILoop
		// always calls Game0 for CurGame 0.
		code = code + GenerateGameFunctionPy(b, 0, ai.Nodes0);
		code = code + "\r\n";
		if (ai.Nodes1.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 1, ai.Nodes1);
			code = code + "\r\n";
		}
		if (ai.Nodes2.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 2, ai.Nodes2);
			code = code + "\r\n";
		}
		if (ai.Nodes3.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 3, ai.Nodes3);
			code = code + "\r\n";
		}
		if (ai.Nodes4.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 4, ai.Nodes4);
			code = code + "\r\n";
		}
		if (ai.Nodes5.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 5, ai.Nodes5);
			code = code + "\r\n";
		}
		if (ai.Nodes6.Count > 0)
		{
			code = code + GenerateGameFunctionPy(b, 6, ai.Nodes6);
			code = code + "\r\n";
		}
		code = code + "\r\n";
		// AILoop declares CurGame and every output and in-out pin as global, runs AILoopStart,
		// then calls the function of the current game.
		code = code + "def AILoop():\r\n";
		code = code + indent1 + "global CurGame";
		foreach (ParameterDesp p in ai.MB_Interface.OutputPins)
		{
			code = code + "," + (p.Name);
		}
		foreach (ParameterDesp p in ai.MB_Interface.InOutPins)
		{
			code = code + "," + (p.Name);
		}
		code = code + "\r\n" + indent1 + "AILoopStart()\r\n";
		// resetOutputs is a single line, indented for the else body, that sets every output and
		// in-out pin to 0. As a result, a CurGame with no generated function leaves all commands
		// at zero.
		string resetOutputs = indent2;
		foreach (ParameterDesp p in AI_Manager.AI.MB_Interface.OutputPins)
		{
			resetOutputs = resetOutputs + (p.Name) + "= 0;  ";
		}
		foreach (ParameterDesp p in AI_Manager.AI.MB_Interface.InOutPins)
		{
			resetOutputs = resetOutputs + (p.Name) + " = 0;  ";
		}
		resetOutputs = resetOutputs + "\r\n";
		// The if/elif chain lists exactly the GameN functions generated above; the final else
		// catches every other CurGame value.
		code = code + indent1 + "if CurGame == 0:\r\n";
		code = code + indent2 + "Game0()\r\n";
		if (ai.Nodes1.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 1:\r\n";
			code = code + indent2 + "Game1()\r\n";
		}
		if (ai.Nodes2.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 2:\r\n";
			code = code + indent2 + "Game2()\r\n";
		}
		if (ai.Nodes3.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 3:\r\n";
			code = code + indent2 + "Game3()\r\n";
		}
		if (ai.Nodes4.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 4:\r\n";
			code = code + indent2 + "Game4()\r\n";
		}
		if (ai.Nodes5.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 5:\r\n";
			code = code + indent2 + "Game5()\r\n";
		}
		if (ai.Nodes6.Count > 0)
		{
			code = code + indent1 + "elif CurGame == 6:\r\n";
			code = code + indent2 + "Game6()\r\n";
		}
		code = code + indent1 + "else:\r\n";
		code = code + resetOutputs + "\r\n";
		// File.CreateText creates or overwrites filename; only the non-test path reaches this
		// write.
		StreamWriter writer = File.CreateText(filename);
		writer.Write(code);
		writer.Close();
		return code;
	}

	/// <summary>
	/// Returns one TurnTo call on Compass at the given indent. For example, indent2 and 90 give
	/// eight spaces, then TurnTo(Compass,90); and a CRLF.
	/// </summary>
	internal static unsafe string IndentedTurnToCode(AI_Fun* b, string sp, int deg)
	{
		return sp + "TurnTo(Compass," + deg + ");\r\n";
	}

	/// <summary>
	/// Generates def GameN() for one game: the global declarations, a decision block built by
	/// GenerateNodeBranchPy, and one if/elif branch per collected action that writes actuator
	/// values and key-action motion. A GameID outside 0 to 8 yields an empty string.
	/// </summary>
	internal static unsafe string GenerateGameFunctionPy(AI_Fun* b, int GameID, List<SM_Node> Nodes)
	{
		string code;
		string indent2;
		string superBranches;
		int num;
		SM_AI ai;
		string indent3;
		int num2;
		string indent1 = "    ";
		indent2 = "        ";
		indent3 = "            ";
		if (GameID < 0 || GameID > 8)
		{
			return string.Empty;
		}
		// The flat list is rebuilt as a tree under an unnamed root. The parent-child links that
		// CreateTree derives from each node's Level then drive the nesting of the walk below.
		TreeNode treeNode = new TreeNode();
		CreateTree(b, treeNode, Nodes);
		List<SM_Node> actionNodes = new List<SM_Node>();
		superBranches = "";
		code = superBranches;
		// hasSuper records whether any top-level node has a Super action. Branches of Super
		// subtrees and of the other subtrees collect in two separate strings, which are joined
		// only after the walk.
		bool hasSuper = false;
		string branches = "";
		int actionIndex = 1;
		code = code + "def Game" + GameID + "():\r\n";
		ai = AI_Manager.AI;
		if (ai.GVariables.Count > 0)
		{
			List<VariableDesp> gVariables = ai.GVariables;
			code = code + indent1 + "global " + gVariables[0].Name;
		}
		int variableIndex = 1;
		if (1 < ai.GVariables.Count)
		{
			do
			{
				code = code + ", " + ai.GVariables[variableIndex].Name;
				variableIndex++;
			}
			while (variableIndex < ai.GVariables.Count);
		}
		code = code + "\r\n";
		List<ParameterDesp> outputPins = ai.MB_Interface.OutputPins;
		code = code + indent1 + "global " + outputPins[0].Name;
		num = 1;
		if (1 < ai.MB_Interface.OutputPins.Count)
		{
			do
			{
				code = code + ", " + ai.MB_Interface.OutputPins[num].Name;
				num++;
			}
			while (num < ai.MB_Interface.OutputPins.Count);
		}
		num = 0;
		if (0 < ai.MB_Interface.InOutPins.Count)
		{
			do
			{
				code = code + ", " + ai.MB_Interface.InOutPins[num].Name;
				num++;
			}
			while (num < ai.MB_Interface.InOutPins.Count);
		}
		code = code + "\r\n";
		List<ParameterDesp> inputPins = ai.MB_Interface.InputPins;
		code = code + indent1 + "global " + inputPins[0].Name;
		int inputIndex = 1;
		if (1 < ai.MB_Interface.InputPins.Count)
		{
			do
			{
				code = code + ", " + ai.MB_Interface.InputPins[inputIndex].Name;
				inputIndex++;
			}
			while (inputIndex < ai.MB_Interface.InputPins.Count);
		}
		code = code + "\r\n";
		// superBranches starts with a test that counts SuperDuration down while it is positive;
		// the Super branches are appended after it.
		superBranches = superBranches + indent1 + "\r\n#Decide CurAction And Duration\r\n";
		superBranches = superBranches + indent1 + "if SuperDuration>0:\r\n";
		superBranches = superBranches + indent2 + "SuperDuration = SuperDuration - 1;\r\n";
		int num13 = 0;
		if (0 < treeNode.Nodes.Count)
		{
			do
			{
				TreeNode item = treeNode.Nodes[num13];
				SM_Node tag = (SM_Node)item.Tag;
				int branchGroup;
				// Each top-level node chooses the group for its whole subtree. Children and
				// grandchildren of a Super node go to superBranches even when their own action is
				// not Super.
				if (tag.Action.type == ACTION_TYPE.Super)
				{
					branchGroup = 1;
					hasSuper = true;
					superBranches = superBranches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, tag, 1);
				}
				else
				{
					branchGroup = 2;
					branches = branches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, tag, 1);
				}
				int num21 = 0;
				if (0 < item.Nodes.Count)
				{
					do
					{
						TreeNode node2 = item.Nodes[num21];
						SM_Node node4 = (SM_Node)node2.Tag;
						// The flag passed to GenerateNodeBranchPy is true only for the first child
						// of a parent at levels 2 and 3; top-level nodes always pass false. Only
						// three levels are walked, so nodes deeper than that produce no code.
						if (num21 == 0)
						{
							if (branchGroup == 1)
							{
								superBranches = superBranches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, true, node4, 2);
							}
							else
							{
								branches = branches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, true, node4, 2);
							}
						}
						else if (branchGroup == 1)
						{
							superBranches = superBranches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, node4, 2);
						}
						else
						{
							branches = branches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, node4, 2);
						}
						num2 = 0;
						if (0 < node2.Nodes.Count)
						{
							do
							{
								SM_Node node5 = (SM_Node)node2.Nodes[num2].Tag;
								if (num2 == 0)
								{
									if (branchGroup == 1)
									{
										superBranches = superBranches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, true, node5, 3);
									}
									else
									{
										branches = branches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, true, node5, 3);
									}
								}
								else if (branchGroup == 1)
								{
									superBranches = superBranches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, node5, 3);
								}
								else
								{
									branches = branches + GenerateNodeBranchPy(b, actionNodes, ref actionIndex, false, node5, 3);
								}
								num2++;
							}
							while (num2 < node2.Nodes.Count);
						}
						num21++;
					}
					while (num21 < item.Nodes.Count);
				}
				num13++;
			}
			while (num13 < treeNode.Nodes.Count);
			// With any Super node present, the Duration test becomes an elif after the Super
			// branches. Without one, superBranches is dropped together with its SuperDuration
			// countdown, and a plain if opens the block.
			if (hasSuper)
			{
				code = code + superBranches;
				code = code + indent1 + "elif Duration>0:\r\n";
			}
			else
			{
				code = code + indent1 + "if Duration>0:\r\n";
			}
		}
		else
		{
			// An empty tree still gets the Duration countdown, with no branches after it.
			code = code + indent1 + "if Duration>0:\r\n";
		}
		code = code + indent2 + "Duration = Duration - 1\r\n";
		code = code + branches;
		code = code + "\r\n";
		// Each action that GenerateNodeBranchPy added to actionNodes during the walk gets one
		// branch keyed on its Index. The first is an if and the rest are elif.
		code = code + "#Statements for CurAction\r\n";
		bool first = true;
		foreach (SM_Node actionNode in actionNodes)
		{
			if (first)
			{
				string str6 = (num2 = actionNode.Index).ToString();
				code = code + indent1 + "if CurAction == " + str6 + ":  #" + actionNode.Name + ":\r\n";
				first = false;
			}
			else
			{
				string str6 = (num2 = actionNode.Index).ToString();
				code = code + indent1 + "elif CurAction == " + str6 + ":  #" + actionNode.Name + ":\r\n";
			}
			// Each actuator assigns to the Name of the AI_Manager.Actions entry at its index. Bool
			// actions emit 0 for a value of 0 and 1 for anything else; other types emit the value
			// as stored.
			foreach (SM_Acuator actuator in actionNode.Action.actuators)
			{
				num2 = actuator.index;
				string scopeVar = AI_Manager.Actions[num2].Name;
				if (AI_Manager.Actions[num2].VarType != VariableType.Bool)
				{
					// A non-bool in-out actuator whose value falls outside Min..Max emits no
					// assignment, so that variable is left unchanged by this branch.
					if ((AI_Manager.Actions[num2].bInOut == InOut.InOut) && ((actuator.val < AI_Manager.Actions[num2].Min) || (actuator.val > AI_Manager.Actions[num2].Max)))
					{
						continue;
					}
					code = code + indent2 + scopeVar + " = " + actuator.val + "\r\n";
				}
				else if (actuator.val == 0)
				{
					code = code + indent2 + scopeVar + " = 0\r\n";
				}
				else
				{
					code = code + indent2 + scopeVar + " = 1\r\n";
				}
			}
			// Super actions count on SuperDuration and all others on Duration. The key-action
			// snippets below test this name, while the teleport block clears both.
			string durationName = "Duration";
			SM_Action action = actionNode.Action;
			if (action.type == ACTION_TYPE.Super)
			{
				durationName = "SuperDuration";
			}
			// A Non_Interrupt action sets its duration to 128 and emits the exit state's Python
			// condition, which drops the duration to 0 when true. No key-action snippet is emitted
			// for it.
			if (action.type == ACTION_TYPE.Non_Interrupt)
			{
				code = code + indent2 + durationName + " = 128\r\n";
				string exitState = actionNode.Action.ExitState;
				code = code + indent2 + "if " + AI_Manager.FindState(exitState).Py_GenerateStateString() + "\r\n" + indent3 + durationName + " = 0\r\n";
			}
			else
			{
				// Key-action snippets test the remaining duration, and a later true test
				// overwrites the wheels set by an earlier one. For Deposit, duration 10 passes
				// only the first test and gives -50/-50, while duration 5 passes both and ends at
				// -50/+50.
				switch (action.KeyAction)
				{
					case TribotKeyAction.FindObject:
						code = code + indent2 + "if " + durationName + " == 1:\r\n";
						code = code + indent3 + "LoadedObjects = LoadedObjects + 1\r\n";
						code = code + indent2 + "if " + durationName + " < 6:\r\n";
						code = code + indent3 + "WheelLeft = 40;\r\n";
						code = code + indent3 + "WheelRight = 40;\r\n";
						break;
					case TribotKeyAction.Deposit:
						code = code + indent2 + "if " + durationName + " == 1:\r\n";
						code = code + indent3 + "LoadedObjects = 0 \r\n";
						code = code + indent2 + "if " + durationName + " < 16:\r\n";
						code = code + indent3 + "WheelLeft = -50; WheelRight = -50;\r\n";
						code = code + indent2 + "if " + durationName + " < 8:\r\n";
						code = code + indent3 + "WheelLeft = -50; WheelRight = +50;\r\n";
						break;
					case TribotKeyAction.Deposit2:
						code = code + indent2 + "if " + durationName + " == 1:\r\n";
						code = code + indent3 + "LoadedObjects = 0\r\n";
						code = code + indent2 + "if " + durationName + " < 12:\r\n";
						code = code + indent3 + "WheelLeft = 60; WheelRight = 60;\r\n";
						break;
					// The three teleport actions share one block that differs only in the number
					// written to Teleport, derived from the enum value. The block also empties
					// LoadedObjects, stops the wheels and LED_1, and clears both durations.
					case TribotKeyAction.Teleport1:
					case TribotKeyAction.Teleport2:
					case TribotKeyAction.Teleport3:
						num2 = ((int)action.KeyAction) - 3;
						code = code + indent2 + "Teleport =" + num2 + ";  \r\n";
						code = code + indent2 + "LoadedObjects = 0\r\n";
						code = code + indent2 + "WheelLeft = 0;  WheelRight = 0;  LED_1=0;\r\n";
						code = code + indent2 + "Duration = 0;   SuperDuration = 0;\r\n";
						break;
					case TribotKeyAction.TurnTo_0Deg:
						code = code + IndentedTurnToCode(b, indent2, 0);
						break;
					case TribotKeyAction.TurnTo_45Deg:
						code = code + IndentedTurnToCode(b, indent2, 45);
						break;
					case TribotKeyAction.TurnTo_90Deg:
						code = code + IndentedTurnToCode(b, indent2, 90);
						break;
					case TribotKeyAction.TurnTo_135Deg:
						code = code + IndentedTurnToCode(b, indent2, 135);
						break;
					case TribotKeyAction.TurnTo_180Deg:
						code = code + IndentedTurnToCode(b, indent2, 180);
						break;
					case TribotKeyAction.TurnTo_270Deg:
						code = code + IndentedTurnToCode(b, indent2, 270);
						break;
					case TribotKeyAction.TurnTo_315Deg:
						code = code + IndentedTurnToCode(b, indent2, 315);
						break;
					case TribotKeyAction.DeliveryB:
						code = code + indent2 + "if " + durationName + " < 16:\r\n";
						code = code + indent3 + "WheelLeft = +60; WheelRight = +60;\r\n";
						break;
					// DeliveryA steps through three phases as the duration falls: 50 gives
					// -20/-20, 30 gives -50/+50 and 3 gives -20/+20.
					case TribotKeyAction.DeliveryA:
						code = code + indent2 + "if " + durationName + " < 52:\r\n";
						code = code + indent3 + "WheelLeft = -20; WheelRight = -20;\r\n";
						code = code + indent2 + "if " + durationName + " < 46:\r\n";
						code = code + indent3 + "WheelLeft = -50; WheelRight = +50;\r\n";
						code = code + indent2 + "if " + durationName + " < 6:\r\n";
						code = code + indent3 + "WheelLeft = -20; WheelRight = +20;\r\n";
						break;
				}
			}
			// Custom text is added only when it is longer than two characters. Continuation lines
			// of State_Action get indent3, while those of Adv_Action stay at indent2.
			if ((actionNode.Action.State_Action != null) && (actionNode.Action.State_Action.Length > 2))
			{
				string state_Action = actionNode.Action.State_Action;
				code = code + indent2 + state_Action.Trim().Replace("\n", "\n" + indent3) + "\r\n";
			}
			if ((actionNode.Action.Adv_Action != null) && (actionNode.Action.Adv_Action.Length > 2))
			{
				string adv_Action = actionNode.Action.Adv_Action;
				code = code + indent2 + adv_Action.Trim().Replace("\n", "\n" + indent2) + "\r\n";
			}
		}
		return code;
	}
}
