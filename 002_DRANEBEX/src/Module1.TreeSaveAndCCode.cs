/*
 * Turns the state-machine editor's tree into a saved file and into generated C source, all through
 * the shared AI_Manager.AI object. TraverseChildren and AddNode walk the tree depth first, tagging
 * each node with its depth and leaf status and appending it to AI.Nodes. SaveStateMachine calls
 * CollectNodes on the tree, then archives AI_Manager.AI under a key from AI_Manager. Both code
 * generators declare globals from the model's variables and interface pins through
 * BuildGlobalVariables, emit export functions that copy input pins in and output pins out, and
 * write the text to a file. The simulator version dispatches over up to seven node lists, while
 * the robot version uses list 0 with a TurnTo helper and an OnTimer entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DRANEBEX.AI;
using BRASAREL;

partial class Module1
{
    /// <summary>
    /// Walks the children of tree from child_id onward in preorder. Called with level 0 and
    /// child_id 0 on a root with children A and B, it adds A at level 1 and A's children at level
    /// 2, then calls itself with level 0 and child_id 1 to add B at level 1.
    /// </summary>
    unsafe internal static void TraverseChildren(AI_Fun* b, TreeNode tree, int level, int child_id) //for traveling
    {
        // A null or empty child collection ends this branch of the walk.
        if (tree.Nodes != null)
        {
            if (tree.Nodes.Count > 0)
            {
                level++;
                if (child_id < tree.Nodes.Count)
                {
                    AddNode(b, tree.Nodes[child_id], level);
                    TraverseChildren(b, tree.Nodes[child_id], level, 0);
                }
                int child_id2 = child_id + 1;
                if (child_id2 < tree.Nodes.Count)
                {
                    // Passes level - 1 because level was already incremented above, so the sibling
                    // call raises it back to the same depth.
                    TraverseChildren(b, tree, level - 1, child_id2);
                }
            }
        }
    }

    /// <summary>
    /// Tag must hold an SM_Node, or the cast throws. IsLeaf is set only when there are no children
    /// and is left as it was otherwise; the node is then appended to the shared list, so the list
    /// order follows the walk order.
    /// </summary>
    unsafe internal static void AddNode(AI_Fun* b,TreeNode tree_node, int level)//for traveling
    {
        SM_Node tn = (SM_Node)tree_node.Tag;
        if (tree_node.Nodes.Count == 0) tn.IsLeaf = true;
        tn.Level = level;
        AI_Manager.AI.Nodes.Add(tn);
    }

    /// <summary>
    /// The key comes from the SMP type and is passed through InitString with 26 before SaveObj
    /// writes AI_Manager.AI as an SM_AI. Any exception, including one from CollectNodes, is shown
    /// in a message box and reported as false.
    /// </summary>
    unsafe static internal Boolean SaveStateMachine(AI_Fun* b, TreeNode tree , string filename)
    {
        string sarchives = null;
        try
        {
            CollectNodes(b, tree);
            SM_AI sai = new SM_AI();
            sarchives = AI_Manager.GetKey(AI_Manager.TYPE.SMP);
            BRASAREL.Archive.InitString(ref sarchives, 26);
            BRASAREL.Archive.SaveObj(AI_Manager.AI, sai.GetType(), filename, sarchives);
            return true;
        }
        catch (System.Exception e)
        {
            MessageBox.Show("Error At SaveAIGUI!:" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// On cancel, returns an empty name and bResults stays false; otherwise it returns the chosen
    /// path and the save result.
    /// </summary>
    unsafe internal static string SaveStateMachine(AI_Fun* b, TreeNode tree,out Boolean bResults)
    {
        string result_fn = "";
        SaveFileDialog dg = new SaveFileDialog();
        dg.RestoreDirectory = true;
        dg.FileName = "SM0.smp";
        dg.AddExtension = true;
        dg.Filter = "State Machine File(*.smp)|*.smp|All File(*.*)|*.*";
        dg.Title = "Save As";
        dg.RestoreDirectory = true;
        bResults = false;
        if (dg.ShowDialog()==System.Windows.Forms.DialogResult.OK)
        {
            result_fn = dg.FileName;
            bResults = SaveStateMachine(b, tree, dg.FileName);
        }
        return result_fn;
    }

    /// <summary>
    /// Builds the C globals in order: the robot ID array when bRealBot is set, then declarations
    /// for the model's variables followed by one scalar per input pin, per output pin not marked
    /// InOut, and per InOutPins entry. It finishes with AI_TeamID and AI_SensorNum.
    /// </summary>
    unsafe internal static string BuildGlobalVariables(AI_Fun* b, out List<VariableDesp> GVs, string RobotID,string[] sp, Boolean bRealBot)
    {
        string t = "";
        if (bRealBot)
        {
            // RobotID needs at least six characters, or indexing throws, and characters past the
            // sixth are ignored; e.g. "ABC123" gives {'A','B','C','1','2','3'}.
            string Mark = "char AI_MyID[6] = {'" + RobotID[0] +"','" + RobotID[1] +"','" + RobotID[2] +"','" + RobotID[3] +"','" + RobotID[4] +"','" + RobotID[5] +"'};\r\n";            
            t += Mark;
            t += "\r\n";
        }
        GVs = new List<VariableDesp>();
        List<VariableDesp> OldGV=AI_Manager.AI.GVariables;
        // GVs is a new list seeded from the model's globals, so adding pins here leaves
        // AI_Manager.AI.GVariables unchanged.
        GVs.AddRange(OldGV);
        foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.InputPins)
        {
            VariableDesp vr = new VariableDesp();
            vr.Name = pin.Name;
            vr.ArraryLength = 0;
            vr.VarType = pin.VarType;
            GVs.Add(vr); ;
        }
        foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.OutputPins)
        {
            if (pin.bInOut!= InOut.InOut)
            {
                VariableDesp vr = new VariableDesp();
                vr.Name = pin.Name;
                vr.ArraryLength = 0;
                vr.VarType = pin.VarType;
                GVs.Add(vr);
            }
        }
        foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.InOutPins)
        {
            VariableDesp vr = new VariableDesp();
            vr.Name = pin.Name;
            vr.ArraryLength = 0;
            vr.VarType = pin.VarType;
            GVs.Add(vr);
        }

        AppendVariableDeclarations(b, ref t, GVs, 0, "");
        int nsensor;
        t += sp[0] + "int AI_TeamID = 1;   //Robot Team ID.    1:Blue Ream;    2:Red Team.\r\n";
        // One less than the input pin count, e.g. 8 pins give AI_SensorNum = 7 and no pins give
        // -1.
        nsensor = AI_Manager.AI.MB_Interface.InputPins.Count - 1;
        t += sp[0] + "int AI_SensorNum = " + nsensor + ";\r\n";
        
        return t;
    }

    /// <summary>
    /// Emits, in order: the header, globals, helper functions, GameStart, AILoopStart, GetTeamName,
    /// GetDebugInfo, SetGameID, SetDataAI, GetCommand and the advanced code. With bTest it appends
    /// the test game and a plain AILoop and returns without writing any file. Otherwise it adds one
    /// GameN per node list and an AILoop switch, then writes everything to filename.
    /// </summary>
    unsafe internal static string GenerateSimulatorCode(AI_Fun* b, Boolean bTest,string filename, TreeNode tree, string RobotID)
    {
        string t;
        string[] sp =new string[9];
        sp[0] = "";
        sp[1] = "    ";
        sp[2] = "        ";
        sp[3] = "            ";


        SM_AI AI = AI_Manager.AI;
        List<SM_Node> StackZero = new List<SM_Node>();
        List<VariableDesp> GVs = null;        
        
        t = AI_Manager.GetAI_Head_C();
        t += BuildGlobalVariables(b, out GVs, RobotID,sp,false);
        t += AI_Manager.GetAI_Func_C();
        t += " \r\n";            
        t += "void GameStart()\r\n{\r\n";
        t += "//Add your code here\r\n";        
        if (AI.funcGameStart!=null)
        {
            // Adds four spaces after every newline of the user code, so continuation lines are
            // indented but the first line is not.
            t += AI.funcGameStart.Replace("\n","\n"+sp[1]);
        }
        t += "\r\n}\r\n";
        t += "\r\n";

        t += " \r\n";
        t += "void AILoopStart()\r\n{\r\n";
        t += "//Add your code here\r\n";
        if (AI.funcLoopStart!=null)
        {
            t +=AI.funcLoopStart.Replace("\n","\n" + sp[1]);
        }
        t += "\r\n}\r\n";
        t += "\r\n";
        t += " \r\n";
        t += sp[0] +"DLL_EXPORT char* GetTeamName()\r\n";
        t += sp[0] + "{\r\n";
        t += sp[1] + " return \"" + AI.TeamName + "\";\r\n";
        t += sp[0] + "}\r\n";
        t += "\r\n";

        t += "char info[3000];\r\n";
        t += "DLL_EXPORT char* GetDebugInfo()\r\n";
        t += "{\r\n";
        
        // Pairs each global with one %d; e.g. globals x and y give sprintf(info,
        // "x=%d;y=%d;",x,y).
        t +=sp[1] +"sprintf(info, \"";
        foreach (VariableDesp GV in GVs)
        {
            t += GV.Name+"=%d;";
        }
        t += "\"";
        foreach (VariableDesp GV in GVs)
        {
            t +="," + GV.Name;
        }
        t += ");\r\n";
        t += sp[1] + "return info;\r\n";
        t += "}\r\n";
        
         t += "DLL_EXPORT void SetGameID(int GameID)\r\n";
        t += "{\r\n";
        t += sp[1] + "int i = 0;\r\n";
        t += sp[1] + "if (CurGame != GameID)\r\n";
        t += sp[1] + "{\r\n";
        t += sp[2] + "Duration = 0;\r\n";
        // What a game change resets depends on AI_Manager.appID: 1, 2 and 3 each add their own
        // lines before or after GameStart(), and any other value adds none of them. For 3, the
        // delivery list is reset after GameStart() runs.
        if (AI_Manager.appID == 1)
        {
            t += sp[2] + "MyState_1 = 0;\r\n";
        }
        if (AI_Manager.appID ==2)
        {
            t += sp[2] + "LoadedObjects = 0;\r\n";
            t += sp[2] + "SuperDuration = 0;\r\n";
            t += sp[2] + "SuperObj_Num = 0;\r\n";
        }
        t += sp[2] + "GameStart();\r\n";
        if (AI_Manager.appID == 3)
        {
            t += sp[2] + "MyState = 0;\r\n";
            t += sp[2] + "for (i = 0; i < 100; i++)\r\n";
            t += sp[2] + "{\r\n";
            t += sp[3] + "DeliveryItemList[i].ItemID = i;\r\n";
            t += sp[3] + "DeliveryItemList[i].CenterID = -1;\r\n";
            t += sp[3] + "DeliveryItemList[i].CollectionPtID = 0;\r\n";
            t += sp[3] + "DeliveryItemList[i].Deadline = 0;\r\n";
            t += sp[3] + "DeliveryItemList[i].ItemScore = 0;\r\n";
            t += sp[3] + "DeliveryItemList[i].CurStatus = 0;\r\n";
            t += sp[2] + "}\r\n";
        }
        t += sp[2] + "for (i = 0; i < 30; i++)\r\n";
        t += sp[2] + "{\r\n";
        t += sp[3] + "TaskList[i].TaskID = i;\r\n";
        t += sp[3] + "TaskList[i].StationID = 0;\r\n";
        t += sp[3] + "TaskList[i].ActionID = 0;\r\n";
        t += sp[2] + "}\r\n";
        if (AI_Manager.appID == 2)
        {
            t += sp[2] + "LoadedObjects = 0;\r\n";
        }
        t += sp[1] + "}\r\n";
        t += sp[1] + "CurGame = GameID;\r\n";
        t += "}" + "\r\n\r\n";

        
        t += sp[0] +"DLL_EXPORT void SetDataAI(volatile int* packet, volatile int *AI_IN)\r\n";
        t += sp[0] + "{\r\n\r\n";
        t += sp[1] + "int sum = 0;\r\n\r\n";

        int i,cnt;
        cnt=0;
        // Pins whose names contain MyState get no line, so cnt counts only the others and the sum
        // lands right after them. E.g. pins A, MyState_1, B read AI_IN[0] and AI_IN[1], and the
        // sum goes to packet[2].
        foreach (ParameterDesp pin in AI.MB_Interface.InputPins)
        {
            if (!pin.Name.Contains("MyState"))
            {
                t += sp[1] + pin.Name + " = AI_IN[" + cnt + "]; packet[" + cnt + "] = " + pin.Name + "; sum += " + pin.Name + ";\r\n";
                cnt++;
            }
        }
        t += sp[1] + "packet[" + cnt + "] = sum;" + "\r\n\r\n";

        t += sp[0] + "}\r\n";

        t += sp[0] + "DLL_EXPORT void GetCommand(int *AI_OUT)\r\n";
        t += sp[0] + "{\r\n";
        i = 0;

        // Outputs fill AI_OUT from index 0 in OutputPins order, so the receiver depends on that
        // order.
        foreach (ParameterDesp pin in AI.MB_Interface.OutputPins)
        {
            t += sp[1] + "AI_OUT[" + i + "] = " + pin.Name + ";\r\n";
            i++;
        }
        t += sp[0] + "}\r\n";
        // Advanced code of ten characters or fewer is left out.
        if (AI.AdvFunction != null && AI.AdvFunction.Length > 10)
        {
            t += AI.AdvFunction;
        }
        if (bTest)
        {
            t += AI_Manager.GetAI_AI_TestGame0();

            t += sp[0] + "DLL_EXPORT void AILoop()\r\n";
            t += sp[0] + "{\r\n";
            t += sp[1] + "AILoopStart();\r\n";
            t += sp[0] + "};\r\n";
            return t;
        }
        else
        {
            // Game0 is generated even when Nodes0 is empty; lists 1 to 6 only when they have
            // nodes, matching the case labels emitted below.
            t += GenerateGameFunction(b, 0, AI.Nodes0);
            if (AI.Nodes1.Count > 0) t += GenerateGameFunction(b, 1, AI.Nodes1);
            if (AI.Nodes2.Count > 0) t += GenerateGameFunction(b, 2, AI.Nodes2);
            if (AI.Nodes3.Count > 0) t += GenerateGameFunction(b, 3, AI.Nodes3);
            if (AI.Nodes4.Count > 0) t += GenerateGameFunction(b, 4, AI.Nodes4);
            if (AI.Nodes5.Count > 0) t += GenerateGameFunction(b, 5, AI.Nodes5);
            if (AI.Nodes6.Count > 0) t += GenerateGameFunction(b, 6, AI.Nodes6);
        }
        t += "\r\n";
        t += sp[0] + "DLL_EXPORT void AILoop()\r\n";
        t += sp[0] + "{\r\n";
        t += sp[1] + "AILoopStart();\r\n";
        t += sp[1] + "switch (CurGame)\r\n";
        t += sp[1] + "{\r\n";

        // A count is never negative, so case 0 is emitted every time, matching the unconditional
        // Game0 above.
        if (AI.Nodes0.Count >= 0)
        {
            t += sp[1] + "case 0:\r\n";
            t += sp[2] + "Game0();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes1.Count > 0)
        {
            t += sp[1] + "case 1:\r\n";
            t += sp[2] + "Game1();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes2.Count > 0)
        {
            t += sp[1] + "case 2:\r\n";
            t += sp[2] + "Game2();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes3.Count > 0)
        {
            t += sp[1] + "case 3:\r\n";
            t += sp[2] + "Game3();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes4.Count > 0)
        {
            t += sp[1] + "case 4:\r\n";
            t += sp[2] + "Game4();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes5.Count > 0)
        {
            t += sp[1] + "case 5:\r\n";
            t += sp[2] + "Game5();\r\n";
            t += sp[2] + "break;\r\n";
        }
        if (AI.Nodes6.Count > 0)
        {
            t += sp[1] + "case 6:\r\n";
            t += sp[2] + "Game6();\r\n";
            t += sp[2] + "break;\r\n";
        }

        // Any CurGame without a case zeroes every output and InOut pin.
        t += sp[1] + "default:\r\n";
        foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.OutputPins)
        {
            t += sp[2] + pin.Name + "=0;\r\n";
        }
        foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.InOutPins)
        {
            t += sp[2] + pin.Name + "=0;\r\n";
        }
        t += sp[2] + "break;\r\n";

        t += sp[1] + "}\r\n";
        t += sp[0] + "}";
        // File.CreateText replaces any existing file at filename.
        System.IO.StreamWriter OutputText = System.IO.File.CreateText(filename);
        OutputText.Write(t);
        OutputText.Close();
        return t;        
    }

    

    /// <summary>
    /// Builds the robot version, which shares the header, GameStart, AILoopStart, SetDataAI and
    /// GetCommand sections with the simulator code. It adds the AI_MyID array, a GetGameID export
    /// and a TurnTo helper, generates only Game0, and uses OnTimer in place of AILoop. Every input
    /// pin is copied, MyState ones included. The text is written to filename and returned.
    /// </summary>
    unsafe internal static string GenerateRobotCode(AI_Fun* b, string filename, TreeNode tree, string RobotID)
    {
        string t;
        string[] sp = new string[9];
        sp[0] = "";
        sp[1] = "    ";
        sp[2] = "        ";
        sp[3] = "            ";


        SM_AI AI = AI_Manager.AI;
        List<SM_Node> StackZero = new List<SM_Node>();
        List<VariableDesp> GVs = null;        

        t = AI_Manager.GetAI_Head_C();
        t += "\r\n";
        t += "//The robot ID : six chars unique CID.\r\n";
        t += "//Find it from your CoSpace Robot label or CoSpace program download GUI.\r\n";
        t += "//Don't write the below line into two or more lines.\r\n";
        t += BuildGlobalVariables(b, out GVs, RobotID, sp,true);
        t += "\r\n";
        t += "#define CsBot_AI_C" + "//DO NOT delete this line\r\n";
        t += " \r\n";
        t += "void GameStart()\r\n{\r\n";
        t += "//Add your code here\r\n";
        if (AI.funcGameStart != null)
        {
            t += AI.funcGameStart.Replace("\n", "\n" + sp[1]);
        }
        t += "\r\n}\r\n";
        t += "\r\n";

        t += " \r\n";
        t += "void AILoopStart()\r\n{\r\n";
        t += "//Add your code here\r\n";
        if (AI.funcLoopStart != null)
        {
            t += AI.funcLoopStart.Replace("\n", "\n" + sp[1]);
        }
        t += "\r\n}\r\n";
        t += "\r\n";
        t += "\r\n";


        t += "DLL_EXPORT void SetGameID(int GameID)\r\n";
        t += "{\r\n";
        // GameStart runs only when the game id changes, and no lists are reset here.
        t += sp[1] + "if(CurGame != GameID) GameStart();\r\n";
        t += sp[1] + "CurGame = GameID;\r\n";        
        t += "}" + "\r\n";
        t += "\r\n";
        t += "DLL_EXPORT int GetGameID()\r\n";
        t += "{\r\n";
        t += sp[1] + "return CurGame;\r\n";
        t += "}\r\n";
        t += "\r\n";
        t +=  sp[0] + "DLL_EXPORT void SetDataAI(volatile int* packet, volatile int *AI_IN)\r\n";
        t += sp[0] + "{\r\n\r\n";
        t += sp[1] + "int sum = 0;\r\n\r\n";

        int i,cnt;
        cnt = 0;
        foreach (ParameterDesp pin in AI.MB_Interface.InputPins)
        {
            t += sp[1] + pin.Name + " = AI_IN[" + cnt + "]; packet[" + cnt + "] = " + pin.Name + "; sum += " + pin.Name + ";\r\n";
            cnt++;
        }
        t += sp[1] + "packet[" + cnt + "] = sum;" + "\r\n\r\n";

        t += sp[0] + "}\r\n";

        t += sp[0] + "DLL_EXPORT void GetCommand(int *AI_OUT)\r\n";
        t += sp[0] + "{\r\n";
        i = 0;

        foreach (ParameterDesp pin in AI.MB_Interface.OutputPins)
        {
            t += sp[1] + "AI_OUT[" + i + "] = " + pin.Name + ";\r\n";
            i++;
        }
        t += sp[0] + "}\r\n";
        if (AI_Manager.AI.AdvFunction != null && AI_Manager.AI.AdvFunction.Length > 10)
        {
            t += AI_Manager.AI.AdvFunction;
        }
        //add in turning function for robot
        t += "int TurnTo(int curRot, int targetRot)\r\n";
        t += "{\r\n";
        t += sp[1] + "int turningSpeed;\r\n";
        t += sp[1] + "int angularErrorThreshold = 2;\r\n";
        // The generated TurnTo stops within 2 degrees either side of the target. It turns with
        // positive speed for differences up to 180 and negative above. E.g. curRot 90 and
        // targetRot 0 give angleDiff 90 and speed 90/6+2 = 17, while curRot 0 and targetRot 90
        // give 270 and (270-360)/6-2 = -17. It returns 0 once stopped and 1 while turning.
        t += sp[1] + "int angleDiff = (curRot - targetRot + 360) % 360;\r\n";
        t += sp[1] + "if (angleDiff <= angularErrorThreshold || angleDiff > 360 - angularErrorThreshold)\r\n";
        t += sp[2] + "turningSpeed = 0;\r\n";
        t += sp[1] + "else if (angleDiff <= 180)\r\n";
        t += sp[2] + "turningSpeed = angleDiff / 6 + 2;\r\n";
        t += sp[1] + "else\r\n";
        t += sp[2] + "turningSpeed = (angleDiff - 360) / 6 - 2;\r\n";
        t += sp[1] + "WheelLeft = turningSpeed;\r\n";
        t += sp[1] + "WheelRight = -WheelLeft;\r\n";
        t += sp[1] + "if (turningSpeed == 0)\r\n";
        t += sp[2] + "return 0;\r\n";
        t += sp[1] + "return 1;\r\n";
        t += "}\r\n";  
        t += GenerateGameFunction(b, 0, AI.Nodes0);
        t += "\r\n";
       
        t += sp[0] + "DLL_EXPORT void OnTimer()\r\n";
        t += sp[0] + "{\r\n";
        t += sp[1] + "AILoopStart();\r\n\r\n";
        t += sp[1] + "switch (CurGame)\r\n";
        t += sp[1] + "{\r\n";
        // Case 9 does nothing and case 10 zeroes every output pin. Case 0 is emitted only when
        // Nodes0 has nodes, though Game0 was generated above either way.
        t += sp[2] + "case 9:\r\n";
        t += sp[3] + "break;\r\n";
        t += sp[2] + "case 10:\r\n";
        foreach (ParameterDesp pin in AI.MB_Interface.OutputPins)
        {
            t += sp[3] + pin.Name + "=0;\r\n";
        }
        t += sp[3] + "break;\r\n";

        if (AI.Nodes0.Count > 0)
        {
            t += sp[2] + "case 0:\r\n";
            t += sp[3] + "Game0();\r\n";
            t += sp[3] + "break;\r\n";
        }        
        t += sp[2] + "default:\r\n";
        t += sp[3] + "break;\r\n";

        t += sp[1] + "}\r\n";
        t += sp[0] + "}\r\n\r\n";
        System.IO.StreamWriter OutputText = System.IO.File.CreateText(filename);
        OutputText.Write(t);
        OutputText.Close();
        return t;
    }

    /// <summary>
    /// Returns one twelve-space-indented call line, e.g. deg 90 gives "
    /// TurnTo(Compass,90);".
    /// </summary>
    unsafe internal static string GetTurnToCode(AI_Fun* b, string DurStr, int deg)
    {

        string t;

        t = "            TurnTo(Compass,";
        t += deg;
        t += ");\r\n";
        return t;
    }
}
