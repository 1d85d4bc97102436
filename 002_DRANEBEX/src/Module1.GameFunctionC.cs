/*
 * Generates source text for a robot controller from a state-machine tree, and writes variable
 * assignments. GenerateGameFunction walks up to three levels of a tree built by CreateTree and
 * calls GenerateNodeBranch for each node. Each call emits an if or else-if guard, timer
 * assignments and a CurAction number, and it numbers the node and appends it to a shared list.
 * That list then drives a switch on CurAction whose cases set actuators and emit timed wheel
 * commands for each key action. BuildGlobalVariablesPy emits one int(...) assignment per global
 * variable and interface pin. CheckStatement passes test simulator code to CheckSourceCode.
 */
using DRANEBEX.AI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal unsafe partial class Module1
{
	/// <summary>
	/// Returns an empty string unless GameID is 0 to 8; the uint cast makes negative IDs fail the
	/// same test. The output is a header, then either the SuperDuration block, the super branches
	/// and 'else if(Duration&gt;0)', or a plain 'if(Duration&gt;0)'. After that come the Duration
	/// decrement, the ordinary branches and the CurAction switch.
	/// </summary>
	internal static unsafe string GenerateGameFunction(AI_Fun* b, int GameID, List<SM_Node> Nodes)
	{
		string code;
		// Entries 0 to 6 are filled and this method reads only up to indents[5].
		string[] indents = new string[9];
		indents[0] = "";
		indents[1] = "    ";
		indents[2] = "        ";
		indents[3] = "            ";
		indents[4] = "                ";
		indents[5] = "                    ";
		indents[6] = "                        ";
		if ((uint)GameID <= 8u)
		{
			string superBranches = string.Empty;
			TreeNode treeNode = new TreeNode();
			CreateTree(b, treeNode, Nodes);
			List<SM_Node> actionNodes = new List<SM_Node>();
			superBranches = "";
			code = superBranches;
			string branches = superBranches;
			bool hasSuper = false;
			// Passed by ref to every GenerateNodeBranch call, so nodes are numbered 1, 2, 3 in
			// emission order, and these numbers become the switch case labels.
			int actionIndex = 1;
			code = code + indents[0] + "void Game" + GameID + "()" + "\r\n" + '{' + "\r\n";
			code += "\r\n";
			// This preamble is written before any node is seen, but it reaches the output only
			// when hasSuper is set.
			superBranches = superBranches + indents[1] + "if(SuperDuration>0)" + "\r\n";
			superBranches = superBranches + indents[1] + '{' + "\r\n";
			superBranches = superBranches + indents[2] + "SuperDuration--;" + "\r\n";
			superBranches = superBranches + indents[1] + '}' + "\r\n";
			int i = 0;
			if (0 < treeNode.Nodes.Count)
			{
				do
				{
					TreeNode treeNode2 = treeNode.Nodes[i];
					SM_Node sM_Node = treeNode2.Tag as SM_Node;
					int branchGroup;
					// branchGroup fixes which buffer receives this top-level node and all of its
					// descendants, so a super node's children go to superBranches even when they
					// are not super themselves. Top-level branches get first=false, so each is an
					// 'else if' chained onto the preceding SuperDuration or Duration block.
					if (sM_Node.Action.type == ACTION_TYPE.Super)
					{
						branchGroup = 1;
						hasSuper = true;
						superBranches = superBranches + GenerateNodeBranch(b, actionNodes, ref actionIndex, false, sM_Node, 1);
					}
					else
					{
						branchGroup = 2;
						branches = branches + GenerateNodeBranch(b, actionNodes, ref actionIndex, false, sM_Node, 1);
					}
					int j = 0;
					if (0 < treeNode2.Nodes.Count)
					{
						do
						{
							TreeNode treeNode3 = treeNode2.Nodes[j];
							SM_Node sM_Node2 = treeNode3.Tag as SM_Node;
							// The first child opens with 'if' and the later ones with 'else if',
							// forming one chain inside the parent's braces.
							if (j == 0)
							{
								// The other group's buffer is kept; '?? ""' only turns null into
								// empty.
								superBranches = ((branchGroup != 1) ? (superBranches ?? "") : (superBranches + GenerateNodeBranch(b, actionNodes, ref actionIndex, true, sM_Node2, 2)));
								branches = ((branchGroup != 2) ? (branches ?? "") : (branches + GenerateNodeBranch(b, actionNodes, ref actionIndex, true, sM_Node2, 2)));
							}
							else
							{
								superBranches = ((branchGroup != 1) ? (superBranches ?? "") : (superBranches + GenerateNodeBranch(b, actionNodes, ref actionIndex, false, sM_Node2, 2)));
								branches = ((branchGroup != 2) ? (branches ?? "") : (branches + GenerateNodeBranch(b, actionNodes, ref actionIndex, false, sM_Node2, 2)));
							}
							int k = 0;
							if (0 < treeNode3.Nodes.Count)
							{
								do
								{
									SM_Node node = (SM_Node)treeNode3.Nodes[k].Tag;
									if (branchGroup == 1)
									{
										// Grandchildren get their closing brace at once, since the
										// walk goes no deeper and lower nodes are not emitted.
										superBranches = superBranches + GenerateNodeBranch(b, actionNodes, ref actionIndex, k == 0, node, 3);
										superBranches = superBranches + indents[3] + '}' + "\r\n";
									}
									else
									{
										branches = branches + GenerateNodeBranch(b, actionNodes, ref actionIndex, k == 0, node, 3);
										branches = branches + indents[3] + '}' + "\r\n";
									}
								}
								while (++k < treeNode3.Nodes.Count);
							}
							// Closes the child's brace, opened by GenerateNodeBranch at level 2,
							// after its grandchildren.
							superBranches = ((branchGroup != 1) ? (superBranches ?? "") : (superBranches + indents[2] + '}' + "\r\n"));
							branches = ((branchGroup != 2) ? (branches ?? "") : (branches + indents[2] + '}' + "\r\n"));
						}
						while (++j < treeNode2.Nodes.Count);
					}
					superBranches = ((branchGroup != 1) ? (superBranches ?? "") : (superBranches + indents[1] + '}' + "\r\n"));
					branches = ((branchGroup != 2) ? (branches ?? "") : (branches + indents[1] + '}' + "\r\n"));
				}
				while (++i < treeNode.Nodes.Count);
				// When there are top-level nodes but none is super, the SuperDuration preamble is
				// dropped.
				if (hasSuper)
				{
					code = code + superBranches;
					code = code + indents[1] + "else if(Duration>0)" + "\r\n";
				}
				else
				{
					code = code + indents[1] + "if(Duration>0)" + "\r\n";
				}
			}
			else
			{
				code = code + indents[1] + "if(Duration>0)" + "\r\n";
			}
			code = code + indents[1] + '{' + "\r\n";
			code = code + indents[2] + "Duration--;" + "\r\n";
			code = code + indents[1] + '}' + "\r\n";
			code = code + branches;
			code = code + indents[1] + "switch(CurAction)" + "\r\n";
			code = code + indents[1] + '{' + "\r\n";
			// One case per emitted node, in numbering order, labelled with the Index that
			// GenerateNodeBranch set.
			foreach (SM_Node item in actionNodes)
			{
				code = code + indents[2] + "case " + item.Index + ':' + "\r\n";
				foreach (SM_Acuator actuator in item.Action.actuators)
				{
					int index = actuator.index;
					string name = AI_Manager.Actions[index].Name;
					// Non-bool actuators marked InOut are skipped when val lies outside [Min,
					// Max]; other non-bool actuators are written unchecked. Example: Min 0, Max
					// 100 and val 120 emit nothing.
					if (AI_Manager.Actions[index].VarType != VariableType.Bool)
					{
						if (AI_Manager.Actions[index].bInOut == InOut.InOut)
						{
							if (actuator.val < AI_Manager.Actions[index].Min)
							{
								continue;
							}
						}
						if (AI_Manager.Actions[index].bInOut == InOut.InOut)
						{
							if (actuator.val > AI_Manager.Actions[index].Max)
							{
								continue;
							}
						}
						code = code + indents[3] + name + '=' + actuator.val + ';' + "\r\n";
					}
					else if (actuator.val == 0)
					{
						// Bool actuators: 0 becomes false and any other value becomes true.
						code = code + indents[3] + name + " = false;" + "\r\n";
					}
					else
					{
						code = code + indents[3] + name + " = true;" + "\r\n";
					}
				}
				string durationName = "Duration";
				SM_Action action = item.Action;
				// The timed key-action code counts SuperDuration for super actions and Duration
				// for all others.
				if (action.type == ACTION_TYPE.Super)
				{
					durationName = "SuperDuration";
				}
				// Non-interrupt actions skip the key-action code: Duration is held at 128 and
				// cleared once the exit state holds.
				if (action.type == ACTION_TYPE.Non_Interrupt)
				{
					code = code + indents[3] + "Duration = 128;" + "\r\n";
					code = code + indents[3] + "if" + AI_Manager.FindState(item.Action.ExitState).GenerateStateString(false) + " Duration=0;" + "\r\n";
				}
				else
				{
					switch (action.KeyAction)
					{
					case TribotKeyAction.GameEnd:
						// Stops the wheels and LED and sets bGameEnd when either counter is at 1
						// or both are below 1.
						code = code + indents[3] + "if ((Duration == 1 || SuperDuration == 1) || (Duration < 1 && SuperDuration < 1))  " + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = 0;  WheelRight = 0;  LED_1=0;" + "\r\n";
						code = code + indents[4] + "Duration = 0;  SuperDuration = 0; bGameEnd = 1;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					case TribotKeyAction.FindObject:
						// These thresholds pair with the offsets GenerateNodeBranch adds to the
						// action duration: FindObject <6 with +5, Deposit <16 with +15, Deposit2
						// <12 with +11, DeliveryB <16 with +15, and DeliveryA's outer <52 with
						// +51. Keep both sides in step when changing either.
						code = code + indents[3] + "if(" + durationName + " == 1) " + "LoadedObjects++;" + "\r\n";
						code = code + indents[3] + "if(" + durationName + " < 6)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = 40;" + "\r\n";
						code = code + indents[4] + "WheelRight = 40;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					case TribotKeyAction.Deposit:
						code = code + indents[3] + "if(" + durationName + " == 1) " + "{LoadedObjects = 0;} " + "\r\n";
						code = code + indents[3] + "if(" + durationName + " < 16)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = -50;" + "\r\n";
						code = code + indents[4] + "WheelRight = -50;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						// Below 8 both tests hold, and the later -50/+50 pair overwrites -50/-50.
						code = code + indents[3] + "if(" + durationName + " < 8)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = -50;" + "\r\n";
						code = code + indents[4] + "WheelRight = +50;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					case TribotKeyAction.Deposit2:
						code = code + indents[3] + "if(" + durationName + " == 1) " + "{LoadedObjects = 0;} " + "\r\n";
						code = code + indents[3] + "if(" + durationName + " < 12)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = 60;" + "\r\n";
						code = code + indents[4] + "WheelRight = 60;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					case TribotKeyAction.Teleport1:
					case TribotKeyAction.Teleport2:
					case TribotKeyAction.Teleport3:
					{
						// Derived from the enum's integer value minus 3, so renumbering
						// TribotKeyAction changes the emitted number.
						int teleport = (int)action.KeyAction - 3;
						code = code + indents[3] + " Teleport =" + teleport + ";  " + "\r\n";
						code = code + indents[3] + "LoadedObjects = 0;" + "\r\n";
						code = code + indents[3] + "WheelLeft = 0;  WheelRight = 0;  LED_1=0;" + "\r\n";
						code = code + indents[3] + "Duration = 0;   SuperDuration = 0;" + "\r\n";
						break;
					}
					case TribotKeyAction.TurnTo_0Deg:
						// TurnTo lines use a literal 12-space indent, the same width as
						// indents[3].
						code = code + "            TurnTo(Compass," + 0 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_45Deg:
						code = code + "            TurnTo(Compass," + 45 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_90Deg:
						code = code + "            TurnTo(Compass," + 90 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_135Deg:
						code = code + "            TurnTo(Compass," + 135 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_180Deg:
						code = code + "            TurnTo(Compass," + 180 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_270Deg:
						code = code + "            TurnTo(Compass," + 270 + ");" + "\r\n";
						break;
					case TribotKeyAction.TurnTo_315Deg:
						code = code + "            TurnTo(Compass," + 315 + ");" + "\r\n";
						break;
					case TribotKeyAction.DeliveryB:
						code = code + indents[3] + "if(" + durationName + " < 16)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = +60;" + "\r\n";
						code = code + indents[4] + "WheelRight = +60;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					case TribotKeyAction.DeliveryA:
						// When several tests hold, later assignments win. For example, at counter
						// 5 all three hold and -20/+20 is what remains.
						code = code + indents[3] + "if(" + durationName + " < 52)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = -20;" + "\r\n";
						code = code + indents[4] + "WheelRight = -20;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						code = code + indents[3] + "if(" + durationName + " < 46)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = -50;" + "\r\n";
						code = code + indents[4] + "WheelRight = +50;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						code = code + indents[3] + "if(" + durationName + " < 6)" + "\r\n";
						code = code + indents[3] + '{' + "\r\n";
						code = code + indents[4] + "WheelLeft = -20;" + "\r\n";
						code = code + indents[4] + "WheelRight = +20;" + "\r\n";
						code = code + indents[3] + '}' + "\r\n";
						break;
					}
				}
				if (item.Action.State_Action != null)
				{
					string stateAction = item.Action.State_Action;
					// Texts of two characters or fewer are ignored; otherwise a line break and
					// indents[5] follow each semicolon, so each statement gets its own line.
					if (stateAction.Length > 2)
					{
						stateAction = stateAction.Replace(";", ";" + "\r\n" + indents[5]);
						code = code + indents[3] + stateAction + "\r\n";
					}
				}
				if (item.Action.Adv_Action != null && item.Action.Adv_Action.Length > 2)
				{
					// A newline in the advanced text is followed by indents[3], so its
					// continuation lines line up with the case body.
					string advAction = item.Action.Adv_Action.Replace("\n", "\n" + indents[3]);
					code = code + indents[3] + advAction + "\r\n";
				}
				code = code + indents[3] + "break;" + "\r\n";
			}
			// The default case ends the switch, and the final brace closes the Game function.
			code = code + indents[2] + "default:" + "\r\n";
			code = code + indents[3] + "break;" + "\r\n";
			code = code + indents[1] + '}' + "\r\n";
			code += "\r\n";
			return code + indents[0] + '}' + "\r\n\r\n";
		}
		return string.Empty;
	}

	/// <summary>
	/// Emits 'if' or 'else if' with the node's state string, opens a brace at indents[level], sets
	/// the timers and then assigns CurAction, leaving the closing brace to the caller. It also
	/// stores index in node.Index, increments index and appends node to nodes, so each call adds
	/// exactly one switch case later.
	/// </summary>
	internal static unsafe string GenerateNodeBranch(AI_Fun* b, List<SM_Node> nodes, ref int index, bool first, SM_Node node, int level)
	{
		string branch = "";
		string[] indents = new string[9];
		indents[0] = branch;
		indents[1] = "    ";
		indents[2] = "        ";
		indents[3] = "            ";
		indents[4] = "                ";
		indents[5] = "                    ";
		indents[6] = "                        ";
		indents[7] = "                            ";
		indents[8] = "                                ";
		branch = ((!first) ? (indents[level] + "else if") : (indents[level] + "if"));
		branch = branch + node.State.GenerateStateString(false) + "\r\n";
		branch = branch + indents[level] + "{" + "\r\n";
		SM_Action action = node.Action;
		switch (action.type)
		{
		// Non-interrupt nodes only load Duration = 128; their exit test is emitted in the switch
		// case.
		case ACTION_TYPE.Non_Interrupt:
			branch = branch + indents[level + 1] + "Duration = 128;" + "\r\n";
			break;
		// Super nodes load SuperDuration and zero Duration, so only SuperDuration counts down for
		// this action.
		case ACTION_TYPE.Super:
			switch (action.KeyAction)
			{
			case TribotKeyAction.FindObject:
			{
				// Example: Duration 10 with FindObject emits 'SuperDuration = 15;'. Key actions
				// not listed get Duration - 1, so 10 gives 9.
				int duration = action.Duration + 5;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.Deposit:
			{
				int duration = action.Duration + 15;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.Deposit2:
			{
				int duration = action.Duration + 11;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.DeliveryA:
			{
				int duration = action.Duration + 51;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.DeliveryB:
			{
				int duration = action.Duration + 15;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			default:
			{
				int duration = action.Duration - 1;
				branch = branch + indents[level + 1] + "SuperDuration = " + duration + ";" + "\r\n";
				break;
			}
			}
			branch = branch + indents[level + 1] + "Duration = 0;" + "\r\n";
			break;
		default:
		{
			// Same offsets as the super case, but written to Duration: DeliveryA with 10 emits
			// 'Duration = 61;'.
			switch (action.KeyAction)
			{
			case TribotKeyAction.FindObject:
			{
				int duration = action.Duration + 5;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.Deposit:
			{
				int duration = action.Duration + 15;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.Deposit2:
			{
				int duration = action.Duration + 11;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.DeliveryA:
			{
				int duration = action.Duration + 51;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			case TribotKeyAction.DeliveryB:
			{
				int duration = action.Duration + 15;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			default:
			{
				int duration = action.Duration - 1;
				branch = branch + indents[level + 1] + "Duration = " + duration + ";" + "\r\n";
				break;
			}
			}
			break;
		}
		}
		branch = branch + indents[level + 1] + "CurAction =" + index + ';' + "\r\n";
		node.Index = index;
		index++;
		nodes.Add(node);
		return branch;
	}

	/// <summary>
	/// Generates test-mode simulator code with fixed arguments, hands it to CheckSourceCode and
	/// returns that result, with error text coming back through error_info.
	/// </summary>
	internal static unsafe bool CheckStatement(AI_Fun* b, ref string error_info)
	{
		string code = GenerateSimulatorCode(b, bTest: true, "", null, "123456");
		return CheckSourceCode(b, code, ref error_info, 1);
	}

	/// <summary>
	/// Fills GVs with the globals, then the input pins, output pins not marked InOut, and InOut
	/// pins in that order, and writes 'Name = int(value)' for each entry.
	/// </summary>
	internal static unsafe string BuildGlobalVariablesPy(AI_Fun* b, out List<VariableDesp> GVs)
	{
		string code = "";
		GVs = new List<VariableDesp>();
		List<VariableDesp> gVariables = AI_Manager.AI.GVariables;
		// GVs is a new list, so the pins added below do not change AI_Manager.AI.GVariables.
		GVs.AddRange(gVariables);
		foreach (ParameterDesp item in AI_Manager.AI.MB_Interface.InputPins)
		{
			VariableDesp variable = new VariableDesp();
			variable.Name = item.Name;
			variable.ArraryLength = 0;
			variable.VarType = item.VarType;
			GVs.Add(variable);
		}
		foreach (ParameterDesp outputPin in AI_Manager.AI.MB_Interface.OutputPins)
		{
			if (outputPin.bInOut != InOut.InOut)
			{
				VariableDesp variable = new VariableDesp();
				variable.Name = outputPin.Name;
				variable.ArraryLength = 0;
				variable.VarType = outputPin.VarType;
				GVs.Add(variable);
			}
		}
		foreach (ParameterDesp inOutPin in AI_Manager.AI.MB_Interface.InOutPins)
		{
			VariableDesp variable = new VariableDesp();
			variable.Name = inOutPin.Name;
			variable.ArraryLength = 0;
			variable.VarType = inOutPin.VarType;
			GVs.Add(variable);
		}
		foreach (VariableDesp GV in GVs)
		{
			// null and any-case 'false' become 0 and 'true' becomes 1; any other text is placed
			// inside int(...) unchanged.
			string initialValue = GV.InitialValue;
			if (initialValue == null)
			{
				initialValue = "0";
			}
			else if (initialValue.Equals("false", StringComparison.InvariantCultureIgnoreCase))
			{
				initialValue = "0";
			}
			else if (initialValue.Equals("true", StringComparison.InvariantCultureIgnoreCase))
			{
				initialValue = "1";
			}
			code = code + GV.Name + " = int(" + initialValue + ")" + "\r\n";
		}
		// The team ID is always written as 1.
		code = code + "AI_TeamID = int(1) #Robot Team ID.    1:Blue Ream;    2:Red Team." + "\r\n";
		// The sensor count is the input-pin count minus one: 5 input pins emit 'AI_SensorNum =
		// int(4)'.
		return code + "AI_SensorNum = int(" + (AI_Manager.AI.MB_Interface.InputPins.Count - 1) + ")" + "\r\n\r\n";
	}
}
