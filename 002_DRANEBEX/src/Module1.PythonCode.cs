using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRANEBEX.AI;

unsafe partial class Module1
{
	internal static unsafe string GenerateSimulatorCodePy(AI_Fun* b, bool bTest, string filename, TreeNode tree)
	{
		SM_AI ai = AI_Manager.AI;
		string empty2;
		string str;
		string str2;
		string str3;
		int num;
		List<VariableDesp> globals;
		string indent1 = "    ";
		string indent2 = "        ";
		new List<SM_Node>();
		globals = null;
		string str6 = "\r\n";
		string code = AI_Manager.GetAI_Head_Py() + str6 + BuildGlobalVariablesPy(b, out globals) + AI_Manager.GetAI_Func_Py();
		string str8 = "#Add your code here!\r\n";
		code = code + "\r\ndef GameStart():\r\n" + indent1 + str8 + indent1;
		if (ai.funcGameStart != null)
		{
			str8 = "\n";
			code = code + ai.funcGameStart.Replace(str8, "\n" + indent1);
		}
		str8 = "return 1\r\n\r\n";
		code = code + "\r\n" + indent1 + str8;
		str8 = "#Add your code here!\r\n";
		code = code + "\r\ndef AILoopStart():\r\n" + indent1 + str8 + indent1;
		if (ai.funcLoopStart != null)
		{
			str8 = "\n";
			code = code + ai.funcLoopStart.Replace(str8, "\n" + indent1);
		}
		str8 = "return 1\r\n\r\n";
		code = code + "\r\n" + indent1 + str8;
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
		str8 = "\"#You Should change it into your team's Name.\r\n";
		str2 = ai.TeamName;
		code = code + indent1 + "return \"" + str2 + str8;
		str8 = "";
		str2 = str8;
		bool flag = true;
		num = 0;
		if (num < globals.Count)
		{
			do
			{
				if ((num - (num / 6) * 6) == 0)
				{
					string prefix = "global ";
					str3 = "\r\n";
					str2 = str2 + str3 + indent1 + prefix + (globals[num].Name);
				}
				else
				{
					str3 = ", ";
					str2 = str2 + str3 + (globals[num].Name);
				}
				if (flag)
				{
					str8 = globals[num].Name;
					flag = false;
				}
				else
				{
					str3 = ",";
					str8 = str8 + str3 + (globals[num].Name);
				}
				num++;
			}
			while (num < globals.Count);
		}
		code = code + "\r\ndef GetDebugVar_Value() : #DON'T modify this line";
		code = code + str2;
		str3 = "]";
		string prefix2 = "return [";
		code = code + "\r\n" + indent1 + prefix2 + str8 + str3;
		code = code + "\r\n\r\ndef GetDebugVar_Name(): #DON'T modify this function";
		str3 = "\"\r\n";
		prefix2 = "return \"";
		code = code + "\r\n" + indent1 + prefix2 + str8 + str3;
		code = code + "\r\ndef SetDataAI(AI_IN): #DON'T modify this function";
		bool flag2 = true;
		foreach (ParameterDesp p in ai.MB_Interface.InputPins)
		{
			str = "MyState";
			if (!p.Name.Contains(str))
			{
				if (flag2)
				{
					string prefix3 = "global ";
					string str10 = "\r\n";
					code = code + str10 + indent1 + prefix3 + (p.Name);
					flag2 = false;
				}
				else
				{
					str = ", ";
					code = code + str + (p.Name);
				}
			}
		}
		code = code + "\r\n";
		int num1 = 0;
		foreach (ParameterDesp pd in ai.MB_Interface.InputPins)
		{
			str = "MyState";
			if (!pd.Name.Contains(str))
			{
				str = "]\r\n";
				string str11 = " = AI_IN[";
				code = code + indent1 + pd.Name + str11 + num1 + str;
				num1++;
			}
		}
		code = code + "\r\n\r\n";
		code = code + "\r\ndef GetCommand() :#DON'T modify this function";
		bool flag3 = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (flag3)
			{
				string prefix5 = "global ";
				string str13 = "\r\n";
				code = code + str13 + indent1 + prefix5 + (pd.Name);
				flag3 = false;
			}
			else
			{
				str = ", ";
				code = code + str + (pd.Name);
			}
		}
		bool flag4 = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (flag4)
			{
				str = "return [";
				string str15 = "\r\n";
				code = code + str15 + indent1 + str + (pd.Name);
				flag4 = false;
			}
			else
			{
				str = ", ";
				code = code + str + (pd.Name);
			}
		}
		code = code + "]\r\n\r\n";
		if (bTest)
		{
			code = code + "def Game0():\r\n";
			SM_AI ai2 = AI_Manager.AI;
			if (ai2.GVariables.Count > 0)
			{
				List<VariableDesp> gVariables = ai2.GVariables;
				str = "global ";
				code = code + indent1 + str + gVariables[0].Name;
			}
			int num9 = 1;
			if (1 < ai2.GVariables.Count)
			{
				do
				{
					str = ", ";
					code = code + str + (ai2.GVariables[num9].Name);
					num9++;
				}
				while (num9 < ai2.GVariables.Count);
			}
			code = code + "\r\n";
			List<ParameterDesp> outputPins = ai2.MB_Interface.OutputPins;
			str = "global ";
			code = code + indent1 + str + (outputPins[0].Name);
			int num12 = 1;
			if (1 < ai2.MB_Interface.OutputPins.Count)
			{
				do
				{
					str = ", ";
					code = code + str + (ai2.MB_Interface.OutputPins[num12].Name);
					num12++;
				}
				while (num12 < ai2.MB_Interface.OutputPins.Count);
			}
			int num13 = 0;
			if (0 < ai2.MB_Interface.InOutPins.Count)
			{
				do
				{
					str2 = ", ";
					code = code + str2 + (ai2.MB_Interface.InOutPins[num13].Name);
					num13++;
				}
				while (num13 < ai2.MB_Interface.InOutPins.Count);
			}
			code = code + "\r\n";
			List<ParameterDesp> inputPins = ai2.MB_Interface.InputPins;
			str = "global ";
			code = code + indent1 + str + (inputPins[0].Name);
			int num16 = 1;
			if (1 < ai2.MB_Interface.InputPins.Count)
			{
				do
				{
					str = ", ";
					code = code + str + (ai2.MB_Interface.InputPins[num16].Name);
					num16++;
				}
				while (num16 < ai2.MB_Interface.InputPins.Count);
			}
			code = code + "\r\n";
			return code + AI_Manager.GetAI_AI_TestGame0();
		}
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
		code = code + "def AILoop():\r\n";
		code = code + indent1 + "global CurGame";
		foreach (ParameterDesp p in ai.MB_Interface.OutputPins)
		{
			str = ",";
			code = code + str + (p.Name);
		}
		foreach (ParameterDesp p in ai.MB_Interface.InOutPins)
		{
			str = ",";
			code = code + str + (p.Name);
		}
		str = "AILoopStart()\r\n";
		code = code + "\r\n" + indent1 + str;
		str = indent2;
		foreach (ParameterDesp p in AI_Manager.AI.MB_Interface.OutputPins)
		{
			empty2 = "= 0;  ";
			str = str + (p.Name) + empty2;
		}
		foreach (ParameterDesp p in AI_Manager.AI.MB_Interface.InOutPins)
		{
			empty2 = " = 0;  ";
			str = str + (p.Name) + empty2;
		}
		str = str + "\r\n";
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
		code = code + str + "\r\n";
		StreamWriter writer = File.CreateText(filename);
		writer.Write(code);
		writer.Close();
		return code;
	}

	internal static unsafe string IndentedTurnToCode(AI_Fun* b, string sp, int deg)
	{
		string str = ");\r\n";
		return sp + "TurnTo(Compass," + deg + str;
	}

	internal static unsafe string GenerateGameFunctionPy(AI_Fun* b, int GameID, List<SM_Node> Nodes)
	{
		string code;
		string indent2;
		string superBranches;
		int num;
		SM_AI ai;
		string str4;
		string empty2;
		string empty3;
		string indent3;
		string str8;
		int num2;
		string str11;
		string indent1 = "    ";
		indent2 = "        ";
		indent3 = "            ";
		if (GameID < 0 || GameID > 8)
		{
			return string.Empty;
		}
		TreeNode treeNode = new TreeNode();
		CreateTree(b, treeNode, Nodes);
		List<SM_Node> actionNodes = new List<SM_Node>();
		superBranches = "";
		code = superBranches;
		str8 = superBranches;
		bool hasSuper = false;
		string branches = "";
		int actionIndex = 1;
		string str3 = "():\r\n";
		code = code + "def Game" + GameID + str3;
		ai = AI_Manager.AI;
		if (ai.GVariables.Count > 0)
		{
			List<VariableDesp> gVariables = ai.GVariables;
			str4 = "global ";
			code = code + indent1 + str4 + gVariables[0].Name;
		}
		int num5 = 1;
		if (1 < ai.GVariables.Count)
		{
			do
			{
				str4 = ", ";
				code = code + str4 + ai.GVariables[num5].Name;
				num5++;
			}
			while (num5 < ai.GVariables.Count);
		}
		code = code + "\r\n";
		List<ParameterDesp> outputPins = ai.MB_Interface.OutputPins;
		str4 = "global ";
		code = code + indent1 + str4 + outputPins[0].Name;
		num = 1;
		if (1 < ai.MB_Interface.OutputPins.Count)
		{
			do
			{
				str4 = ", ";
				code = code + str4 + ai.MB_Interface.OutputPins[num].Name;
				num++;
			}
			while (num < ai.MB_Interface.OutputPins.Count);
		}
		num = 0;
		if (0 < ai.MB_Interface.InOutPins.Count)
		{
			do
			{
				str4 = ", ";
				code = code + str4 + ai.MB_Interface.InOutPins[num].Name;
				num++;
			}
			while (num < ai.MB_Interface.InOutPins.Count);
		}
		code = code + "\r\n";
		List<ParameterDesp> inputPins = ai.MB_Interface.InputPins;
		str4 = "global ";
		code = code + indent1 + str4 + inputPins[0].Name;
		int num8 = 1;
		if (1 < ai.MB_Interface.InputPins.Count)
		{
			do
			{
				str4 = ", ";
				code = code + str4 + ai.MB_Interface.InputPins[num8].Name;
				num8++;
			}
			while (num8 < ai.MB_Interface.InputPins.Count);
		}
		code = code + "\r\n";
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
			code = code + indent1 + "if Duration>0:\r\n";
		}
		code = code + indent2 + "Duration = Duration - 1\r\n";
		code = code + branches;
		code = code + "\r\n";
		code = code + "#Statements for CurAction\r\n";
		bool first = true;
		foreach (SM_Node node6 in actionNodes)
		{
			if (first)
			{
				str8 = ":\r\n";
				empty3 = node6.Name;
				empty2 = ":  #";
				string str6 = (num2 = node6.Index).ToString();
				str3 = indent1 + "if CurAction == " + str6 + empty2 + empty3 + str8;
				code = code + str3;
				first = false;
			}
			else
			{
				str8 = ":\r\n";
				empty3 = node6.Name;
				empty2 = ":  #";
				string str6 = (num2 = node6.Index).ToString();
				str3 = indent1 + "elif CurAction == " + str6 + empty2 + empty3 + str8;
				code = code + str3;
			}
			foreach (SM_Acuator acuator in node6.Action.actuators)
			{
				num2 = acuator.index;
				string scopeVar = AI_Manager.Actions[num2].Name;
				if (AI_Manager.Actions[num2].VarType != VariableType.Bool)
				{
					if ((AI_Manager.Actions[num2].bInOut == InOut.InOut) && ((acuator.val < AI_Manager.Actions[num2].Min) || (acuator.val > AI_Manager.Actions[num2].Max)))
					{
						continue;
					}
					str8 = "\r\n";
					empty3 = " = ";
					code = code + indent2 + scopeVar + empty3 + acuator.val + str8;
				}
				else if (acuator.val == 0)
				{
					str8 = " = 0\r\n";
					code = code + indent2 + scopeVar + str8;
				}
				else
				{
					str8 = " = 1\r\n";
					code = code + indent2 + scopeVar + str8;
				}
			}
			string durationName = "Duration";
			SM_Action action = node6.Action;
			if (action.type == ACTION_TYPE.Super)
			{
				durationName = "SuperDuration";
			}
			if (action.type == ACTION_TYPE.Non_Interrupt)
			{
				str8 = " = 128\r\n";
				code = code + indent2 + durationName + str8;
				str8 = " = 0\r\n";
				empty3 = "\r\n";
				string exitState = node6.Action.ExitState;
				empty2 = "if ";
				code = code + indent2 + empty2 + AI_Manager.FindState(exitState).Py_GenerateStateString() + empty3 + indent3 + durationName + str8;
			}
			else
			{
				switch (action.KeyAction)
				{
					case TribotKeyAction.FindObject:
						empty2 = " == 1:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "LoadedObjects = LoadedObjects + 1\r\n";
						empty2 = " < 6:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "WheelLeft = 40;\r\n";
						code = code + indent3 + "WheelRight = 40;\r\n";
						break;
					case TribotKeyAction.Deposit:
						empty2 = " == 1:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "LoadedObjects = 0 \r\n";
						empty2 = " < 16:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "WheelLeft = -50; WheelRight = -50;\r\n";
						empty2 = " < 8:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "WheelLeft = -50; WheelRight = +50;\r\n";
						break;
					case TribotKeyAction.Deposit2:
						empty2 = " == 1:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "LoadedObjects = 0\r\n";
						empty2 = " < 12:\r\n";
						code = code + indent2 + "if " + durationName + empty2;
						code = code + indent3 + "WheelLeft = 60; WheelRight = 60;\r\n";
						break;
					case TribotKeyAction.Teleport1:
					case TribotKeyAction.Teleport2:
					case TribotKeyAction.Teleport3:
						num2 = ((int)action.KeyAction) - 3;
						str8 = ";  \r\n";
						code = code + indent2 + "Teleport =" + num2 + str8;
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
						str8 = " < 16:\r\n";
						code = code + indent2 + "if " + durationName + str8;
						code = code + indent3 + "WheelLeft = +60; WheelRight = +60;\r\n";
						break;
					case TribotKeyAction.DeliveryA:
						str8 = " < 52:\r\n";
						code = code + indent2 + "if " + durationName + str8;
						code = code + indent3 + "WheelLeft = -20; WheelRight = -20;\r\n";
						str8 = " < 46:\r\n";
						code = code + indent2 + "if " + durationName + str8;
						code = code + indent3 + "WheelLeft = -50; WheelRight = +50;\r\n";
						str8 = " < 6:\r\n";
						code = code + indent2 + "if " + durationName + str8;
						code = code + indent3 + "WheelLeft = -20; WheelRight = +20;\r\n";
						break;
				}
			}
			if ((node6.Action.State_Action != null) && (node6.Action.State_Action.Length > 2))
			{
				empty2 = "\r\n";
				empty3 = "\n";
				str11 = "\n";
				string state_Action = node6.Action.State_Action;
				code = code + indent2 + state_Action.Trim().Replace(str11, empty3 + indent3) + empty2;
			}
			if ((node6.Action.Adv_Action != null) && (node6.Action.Adv_Action.Length > 2))
			{
				empty2 = "\r\n";
				empty3 = "\n";
				str11 = "\n";
				string adv_Action = node6.Action.Adv_Action;
				code = code + indent2 + adv_Action.Trim().Replace(str11, empty3 + indent2) + empty2;
			}
		}
		return code;
	}
}
