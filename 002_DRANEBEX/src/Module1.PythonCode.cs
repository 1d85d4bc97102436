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
		List<VariableDesp> list2;
		string str4 = "    ";
		string str5 = "        ";
		new List<SM_Node>();
		list2 = null;
		string str6 = "\r\n";
		string str7 = AI_Manager.GetAI_Head_Py() + str6 + BuildGlobalVariablesPy(b, out list2) + AI_Manager.GetAI_Func_Py();
		string str8 = "#Add your code here!\r\n";
		str7 = str7 + "\r\ndef GameStart():\r\n" + str4 + str8 + str4;
		if (ai.funcGameStart != null)
		{
			str8 = "\n";
			str7 = str7 + ai.funcGameStart.Replace(str8, "\n" + str4);
		}
		str8 = "return 1\r\n\r\n";
		str7 = str7 + "\r\n" + str4 + str8;
		str8 = "#Add your code here!\r\n";
		str7 = str7 + "\r\ndef AILoopStart():\r\n" + str4 + str8 + str4;
		if (ai.funcLoopStart != null)
		{
			str8 = "\n";
			str7 = str7 + ai.funcLoopStart.Replace(str8, "\n" + str4);
		}
		str8 = "return 1\r\n\r\n";
		str7 = str7 + "\r\n" + str4 + str8;
		str7 = str7 + "def SetGameID(GameID) :#Set the Current Game ID\r\n";
		str7 = str7 + str4 + "global CurGame,Duration\r\n";
		if (AI_Manager.appID == 1)
		{
			str7 = str7 + str4 + "global MyState_1\r\n";
		}
		if (AI_Manager.appID == 2)
		{
			str7 = str7 + str4 + "global LoadedObjects,SuperDuration,SuperObj_Num\r\n";
		}
		str7 = str7 + str4 + "if CurGame != GameID and GameID > 0 :\r\n";
		str7 = str7 + str5 + "GameStart()\r\n";
		str7 = str7 + str5 + "Duration = 0\r\n";
		if (AI_Manager.appID == 1)
		{
			str7 = str7 + str5 + "MyState_1 = 0;\r\n";
		}
		if (AI_Manager.appID == 2)
		{
			str7 = str7 + str5 + "LoadedObjects = 0;\r\n";
			str7 = str7 + str5 + "SuperDuration = 0;\r\n";
			str7 = str7 + str5 + "SuperObj_Num = 0;\r\n";
		}
		str7 = str7 + str4 + "CurGame = GameID\r\n\r\n";
		str7 = str7 + " \r\n";
		str7 = str7 + "def GetTeamName() :# Return Team name : DON't change function defination.\r\n";
		str8 = "\"#You Should change it into your team's Name.\r\n";
		str2 = ai.TeamName;
		str7 = str7 + str4 + "return \"" + str2 + str8;
		str8 = "";
		str2 = str8;
		bool flag = true;
		num = 0;
		if (num < list2.Count)
		{
			do
			{
				if ((num - (num / 6) * 6) == 0)
				{
					string prefix = "global ";
					str3 = "\r\n";
					str2 = str2 + str3 + str4 + prefix + (list2[num].Name);
				}
				else
				{
					str3 = ", ";
					str2 = str2 + str3 + (list2[num].Name);
				}
				if (flag)
				{
					str8 = list2[num].Name;
					flag = false;
				}
				else
				{
					str3 = ",";
					str8 = str8 + str3 + (list2[num].Name);
				}
				num++;
			}
			while (num < list2.Count);
		}
		str7 = str7 + "\r\ndef GetDebugVar_Value() : #DON'T modify this line";
		str7 = str7 + str2;
		str3 = "]";
		string prefix2 = "return [";
		str7 = str7 + "\r\n" + str4 + prefix2 + str8 + str3;
		str7 = str7 + "\r\n\r\ndef GetDebugVar_Name(): #DON'T modify this function";
		str3 = "\"\r\n";
		prefix2 = "return \"";
		str7 = str7 + "\r\n" + str4 + prefix2 + str8 + str3;
		str7 = str7 + "\r\ndef SetDataAI(AI_IN): #DON'T modify this function";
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
					str7 = str7 + str10 + str4 + prefix3 + (p.Name);
					flag2 = false;
				}
				else
				{
					str = ", ";
					str7 = str7 + str + (p.Name);
				}
			}
		}
		str7 = str7 + "\r\n";
		int num1 = 0;
		foreach (ParameterDesp pd in ai.MB_Interface.InputPins)
		{
			str = "MyState";
			if (!pd.Name.Contains(str))
			{
				str = "]\r\n";
				string str11 = " = AI_IN[";
				str7 = str7 + str4 + pd.Name + str11 + num1 + str;
				num1++;
			}
		}
		str7 = str7 + "\r\n\r\n";
		str7 = str7 + "\r\ndef GetCommand() :#DON'T modify this function";
		bool flag3 = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (flag3)
			{
				string prefix5 = "global ";
				string str13 = "\r\n";
				str7 = str7 + str13 + str4 + prefix5 + (pd.Name);
				flag3 = false;
			}
			else
			{
				str = ", ";
				str7 = str7 + str + (pd.Name);
			}
		}
		bool flag4 = true;
		foreach (ParameterDesp pd in ai.MB_Interface.OutputPins)
		{
			if (flag4)
			{
				str = "return [";
				string str15 = "\r\n";
				str7 = str7 + str15 + str4 + str + (pd.Name);
				flag4 = false;
			}
			else
			{
				str = ", ";
				str7 = str7 + str + (pd.Name);
			}
		}
		str7 = str7 + "]\r\n\r\n";
		if (bTest)
		{
			str7 = str7 + "def Game0():\r\n";
			SM_AI ai2 = AI_Manager.AI;
			if (ai2.GVariables.Count > 0)
			{
				List<VariableDesp> gVariables = ai2.GVariables;
				str = "global ";
				str7 = str7 + str4 + str + gVariables[0].Name;
			}
			int num9 = 1;
			if (1 < ai2.GVariables.Count)
			{
				do
				{
					str = ", ";
					str7 = str7 + str + (ai2.GVariables[num9].Name);
					num9++;
				}
				while (num9 < ai2.GVariables.Count);
			}
			str7 = str7 + "\r\n";
			List<ParameterDesp> outputPins = ai2.MB_Interface.OutputPins;
			str = "global ";
			str7 = str7 + str4 + str + (outputPins[0].Name);
			int num12 = 1;
			if (1 < ai2.MB_Interface.OutputPins.Count)
			{
				do
				{
					str = ", ";
					str7 = str7 + str + (ai2.MB_Interface.OutputPins[num12].Name);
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
					str7 = str7 + str2 + (ai2.MB_Interface.InOutPins[num13].Name);
					num13++;
				}
				while (num13 < ai2.MB_Interface.InOutPins.Count);
			}
			str7 = str7 + "\r\n";
			List<ParameterDesp> inputPins = ai2.MB_Interface.InputPins;
			str = "global ";
			str7 = str7 + str4 + str + (inputPins[0].Name);
			int num16 = 1;
			if (1 < ai2.MB_Interface.InputPins.Count)
			{
				do
				{
					str = ", ";
					str7 = str7 + str + (ai2.MB_Interface.InputPins[num16].Name);
					num16++;
				}
				while (num16 < ai2.MB_Interface.InputPins.Count);
			}
			str7 = str7 + "\r\n";
			return str7 + AI_Manager.GetAI_AI_TestGame0();
		}
		str7 = str7 + GenerateGameFunctionPy(b, 0, ai.Nodes0);
		str7 = str7 + "\r\n";
		if (ai.Nodes1.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 1, ai.Nodes1);
			str7 = str7 + "\r\n";
		}
		if (ai.Nodes2.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 2, ai.Nodes2);
			str7 = str7 + "\r\n";
		}
		if (ai.Nodes3.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 3, ai.Nodes3);
			str7 = str7 + "\r\n";
		}
		if (ai.Nodes4.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 4, ai.Nodes4);
			str7 = str7 + "\r\n";
		}
		if (ai.Nodes5.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 5, ai.Nodes5);
			str7 = str7 + "\r\n";
		}
		if (ai.Nodes6.Count > 0)
		{
			str7 = str7 + GenerateGameFunctionPy(b, 6, ai.Nodes6);
			str7 = str7 + "\r\n";
		}
		str7 = str7 + "\r\n";
		str7 = str7 + "def AILoop():\r\n";
		str7 = str7 + str4 + "global CurGame";
		foreach (ParameterDesp p in ai.MB_Interface.OutputPins)
		{
			str = ",";
			str7 = str7 + str + (p.Name);
		}
		foreach (ParameterDesp p in ai.MB_Interface.InOutPins)
		{
			str = ",";
			str7 = str7 + str + (p.Name);
		}
		str = "AILoopStart()\r\n";
		str7 = str7 + "\r\n" + str4 + str;
		str = str5;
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
		str7 = str7 + str4 + "if CurGame == 0:\r\n";
		str7 = str7 + str5 + "Game0()\r\n";
		if (ai.Nodes1.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 1:\r\n";
			str7 = str7 + str5 + "Game1()\r\n";
		}
		if (ai.Nodes2.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 2:\r\n";
			str7 = str7 + str5 + "Game2()\r\n";
		}
		if (ai.Nodes3.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 3:\r\n";
			str7 = str7 + str5 + "Game3()\r\n";
		}
		if (ai.Nodes4.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 4:\r\n";
			str7 = str7 + str5 + "Game4()\r\n";
		}
		if (ai.Nodes5.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 5:\r\n";
			str7 = str7 + str5 + "Game5()\r\n";
		}
		if (ai.Nodes6.Count > 0)
		{
			str7 = str7 + str4 + "elif CurGame == 6:\r\n";
			str7 = str7 + str5 + "Game6()\r\n";
		}
		str7 = str7 + str4 + "else:\r\n";
		str7 = str7 + str + "\r\n";
		StreamWriter writer = File.CreateText(filename);
		writer.Write(str7);
		writer.Close();
		return str7;
	}

	internal static unsafe string IndentedTurnToCode(AI_Fun* b, string sp, int deg)
	{
		string str = ");\r\n";
		return sp + "TurnTo(Compass," + deg + str;
	}

	internal static unsafe string GenerateGameFunctionPy(AI_Fun* b, int GameID, List<SM_Node> Nodes)
	{
		string str;
		string empty;
		string str2;
		int num;
		SM_AI ai;
		string str4;
		string empty2;
		string empty3;
		string str5;
		string str8;
		int num2;
		string str11;
		string str13 = "    ";
		empty = "        ";
		str5 = "            ";
		if (GameID < 0 || GameID > 8)
		{
			return string.Empty;
		}
		TreeNode treeNode = new TreeNode();
		CreateTree(b, treeNode, Nodes);
		List<SM_Node> list2 = new List<SM_Node>();
		str2 = "";
		str = str2;
		str8 = str2;
		bool flag = false;
		string str15 = "";
		int num3 = 1;
		string str3 = "():\r\n";
		str = str + "def Game" + GameID + str3;
		ai = AI_Manager.AI;
		if (ai.GVariables.Count > 0)
		{
			List<VariableDesp> gVariables = ai.GVariables;
			str4 = "global ";
			str = str + str13 + str4 + gVariables[0].Name;
		}
		int num5 = 1;
		if (1 < ai.GVariables.Count)
		{
			do
			{
				str4 = ", ";
				str = str + str4 + ai.GVariables[num5].Name;
				num5++;
			}
			while (num5 < ai.GVariables.Count);
		}
		str = str + "\r\n";
		List<ParameterDesp> outputPins = ai.MB_Interface.OutputPins;
		str4 = "global ";
		str = str + str13 + str4 + outputPins[0].Name;
		num = 1;
		if (1 < ai.MB_Interface.OutputPins.Count)
		{
			do
			{
				str4 = ", ";
				str = str + str4 + ai.MB_Interface.OutputPins[num].Name;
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
				str = str + str4 + ai.MB_Interface.InOutPins[num].Name;
				num++;
			}
			while (num < ai.MB_Interface.InOutPins.Count);
		}
		str = str + "\r\n";
		List<ParameterDesp> inputPins = ai.MB_Interface.InputPins;
		str4 = "global ";
		str = str + str13 + str4 + inputPins[0].Name;
		int num8 = 1;
		if (1 < ai.MB_Interface.InputPins.Count)
		{
			do
			{
				str4 = ", ";
				str = str + str4 + ai.MB_Interface.InputPins[num8].Name;
				num8++;
			}
			while (num8 < ai.MB_Interface.InputPins.Count);
		}
		str = str + "\r\n";
		str2 = str2 + str13 + "\r\n#Decide CurAction And Duration\r\n";
		str2 = str2 + str13 + "if SuperDuration>0:\r\n";
		str2 = str2 + empty + "SuperDuration = SuperDuration - 1;\r\n";
		int num13 = 0;
		if (0 < treeNode.Nodes.Count)
		{
			do
			{
				TreeNode item = treeNode.Nodes[num13];
				SM_Node tag = (SM_Node)item.Tag;
				int num18;
				if (tag.Action.type == ACTION_TYPE.Super)
				{
					num18 = 1;
					flag = true;
					str2 = str2 + GenerateNodeBranchPy(b, list2, ref num3, false, tag, 1);
				}
				else
				{
					num18 = 2;
					str15 = str15 + GenerateNodeBranchPy(b, list2, ref num3, false, tag, 1);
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
							if (num18 == 1)
							{
								str2 = str2 + GenerateNodeBranchPy(b, list2, ref num3, true, node4, 2);
							}
							else
							{
								str15 = str15 + GenerateNodeBranchPy(b, list2, ref num3, true, node4, 2);
							}
						}
						else if (num18 == 1)
						{
							str2 = str2 + GenerateNodeBranchPy(b, list2, ref num3, false, node4, 2);
						}
						else
						{
							str15 = str15 + GenerateNodeBranchPy(b, list2, ref num3, false, node4, 2);
						}
						num2 = 0;
						if (0 < node2.Nodes.Count)
						{
							do
							{
								SM_Node node5 = (SM_Node)node2.Nodes[num2].Tag;
								if (num2 == 0)
								{
									if (num18 == 1)
									{
										str2 = str2 + GenerateNodeBranchPy(b, list2, ref num3, true, node5, 3);
									}
									else
									{
										str15 = str15 + GenerateNodeBranchPy(b, list2, ref num3, true, node5, 3);
									}
								}
								else if (num18 == 1)
								{
									str2 = str2 + GenerateNodeBranchPy(b, list2, ref num3, false, node5, 3);
								}
								else
								{
									str15 = str15 + GenerateNodeBranchPy(b, list2, ref num3, false, node5, 3);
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
			if (flag)
			{
				str = str + str2;
				str = str + str13 + "elif Duration>0:\r\n";
			}
			else
			{
				str = str + str13 + "if Duration>0:\r\n";
			}
		}
		else
		{
			str = str + str13 + "if Duration>0:\r\n";
		}
		str = str + empty + "Duration = Duration - 1\r\n";
		str = str + str15;
		str = str + "\r\n";
		str = str + "#Statements for CurAction\r\n";
		bool flag5 = true;
		foreach (SM_Node node6 in list2)
		{
			if (flag5)
			{
				str8 = ":\r\n";
				empty3 = node6.Name;
				empty2 = ":  #";
				string str6 = (num2 = node6.Index).ToString();
				str3 = str13 + "if CurAction == " + str6 + empty2 + empty3 + str8;
				str = str + str3;
				flag5 = false;
			}
			else
			{
				str8 = ":\r\n";
				empty3 = node6.Name;
				empty2 = ":  #";
				string str6 = (num2 = node6.Index).ToString();
				str3 = str13 + "elif CurAction == " + str6 + empty2 + empty3 + str8;
				str = str + str3;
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
					str = str + empty + scopeVar + empty3 + acuator.val + str8;
				}
				else if (acuator.val == 0)
				{
					str8 = " = 0\r\n";
					str = str + empty + scopeVar + str8;
				}
				else
				{
					str8 = " = 1\r\n";
					str = str + empty + scopeVar + str8;
				}
			}
			string str9 = "Duration";
			SM_Action action = node6.Action;
			if (action.type == ACTION_TYPE.Super)
			{
				str9 = "SuperDuration";
			}
			if (action.type == ACTION_TYPE.Non_Interrupt)
			{
				str8 = " = 128\r\n";
				str = str + empty + str9 + str8;
				str8 = " = 0\r\n";
				empty3 = "\r\n";
				string exitState = node6.Action.ExitState;
				empty2 = "if ";
				str = str + empty + empty2 + AI_Manager.FindState(exitState).Py_GenerateStateString() + empty3 + str5 + str9 + str8;
			}
			else
			{
				switch (action.KeyAction)
				{
					case TribotKeyAction.FindObject:
						empty2 = " == 1:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "LoadedObjects = LoadedObjects + 1\r\n";
						empty2 = " < 6:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "WheelLeft = 40;\r\n";
						str = str + str5 + "WheelRight = 40;\r\n";
						break;
					case TribotKeyAction.Deposit:
						empty2 = " == 1:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "LoadedObjects = 0 \r\n";
						empty2 = " < 16:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "WheelLeft = -50; WheelRight = -50;\r\n";
						empty2 = " < 8:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "WheelLeft = -50; WheelRight = +50;\r\n";
						break;
					case TribotKeyAction.Deposit2:
						empty2 = " == 1:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "LoadedObjects = 0\r\n";
						empty2 = " < 12:\r\n";
						str = str + empty + "if " + str9 + empty2;
						str = str + str5 + "WheelLeft = 60; WheelRight = 60;\r\n";
						break;
					case TribotKeyAction.Teleport1:
					case TribotKeyAction.Teleport2:
					case TribotKeyAction.Teleport3:
						num2 = ((int)action.KeyAction) - 3;
						str8 = ";  \r\n";
						str = str + empty + "Teleport =" + num2 + str8;
						str = str + empty + "LoadedObjects = 0\r\n";
						str = str + empty + "WheelLeft = 0;  WheelRight = 0;  LED_1=0;\r\n";
						str = str + empty + "Duration = 0;   SuperDuration = 0;\r\n";
						break;
					case TribotKeyAction.TurnTo_0Deg:
						str = str + IndentedTurnToCode(b, empty, 0);
						break;
					case TribotKeyAction.TurnTo_45Deg:
						str = str + IndentedTurnToCode(b, empty, 45);
						break;
					case TribotKeyAction.TurnTo_90Deg:
						str = str + IndentedTurnToCode(b, empty, 90);
						break;
					case TribotKeyAction.TurnTo_135Deg:
						str = str + IndentedTurnToCode(b, empty, 135);
						break;
					case TribotKeyAction.TurnTo_180Deg:
						str = str + IndentedTurnToCode(b, empty, 180);
						break;
					case TribotKeyAction.TurnTo_270Deg:
						str = str + IndentedTurnToCode(b, empty, 270);
						break;
					case TribotKeyAction.TurnTo_315Deg:
						str = str + IndentedTurnToCode(b, empty, 315);
						break;
					case TribotKeyAction.DeliveryB:
						str8 = " < 16:\r\n";
						str = str + empty + "if " + str9 + str8;
						str = str + str5 + "WheelLeft = +60; WheelRight = +60;\r\n";
						break;
					case TribotKeyAction.DeliveryA:
						str8 = " < 52:\r\n";
						str = str + empty + "if " + str9 + str8;
						str = str + str5 + "WheelLeft = -20; WheelRight = -20;\r\n";
						str8 = " < 46:\r\n";
						str = str + empty + "if " + str9 + str8;
						str = str + str5 + "WheelLeft = -50; WheelRight = +50;\r\n";
						str8 = " < 6:\r\n";
						str = str + empty + "if " + str9 + str8;
						str = str + str5 + "WheelLeft = -20; WheelRight = +20;\r\n";
						break;
				}
			}
			if ((node6.Action.State_Action != null) && (node6.Action.State_Action.Length > 2))
			{
				empty2 = "\r\n";
				empty3 = "\n";
				str11 = "\n";
				string state_Action = node6.Action.State_Action;
				str = str + empty + state_Action.Trim().Replace(str11, empty3 + str5) + empty2;
			}
			if ((node6.Action.Adv_Action != null) && (node6.Action.Adv_Action.Length > 2))
			{
				empty2 = "\r\n";
				empty3 = "\n";
				str11 = "\n";
				string adv_Action = node6.Action.Adv_Action;
				str = str + empty + adv_Action.Trim().Replace(str11, empty3 + empty) + empty2;
			}
		}
		return str;
	}
}
