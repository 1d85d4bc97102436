/*
 * Drives the project-level commands of the state-machine editor: loading a .smp project into the
 * strategy tree, saving or exporting it through dialogs, building it into generated code, and
 * copying, cutting and pasting tree statements. The methods share the project data in
 * AI_Manager.AI, the tree root at tree_Strategy.Nodes[0], the bNewProject and bProjectSaved flags,
 * and CacheItem, which CopyItem fills and the paste handler uses and then clears. Order matters:
 * loading offers to save the current tree before replacing it, and Build writes the .smp before
 * generating output from the same root. Hover images, owner-drawn combo boxes, range checks on the
 * line-follow boxes, help launching and the uploader are handled here as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

using DRANEBEX.AI;
using CS;
using CS.Base;
using CS.Base.Doc;
using DRANEBEX.AI.Robot_Manager;
using CBase;

namespace CS.AI.StateMachine.ZALDEREN
{
    public partial class RED_StateMachineForm : Form
    {       
        /// <summary>
        /// Replaces the open project with the given file. An empty name returns at once and changes
        /// nothing. Every check below reads AI_T, the test-loaded project. AI is read only after
        /// Finish_LoadAITest has run.
        /// </summary>
        private void Inner_Load_Strategy(string fileName)
        {

            if (fileName == string.Empty)
            {
                return;
            }
            String sTeamName;

            // The save prompt appears only when the root has child statements. Cancel stops the
            // whole load, Yes runs the save handler, and No goes on and discards the tree.
            if (tree_Strategy.Nodes[0].Nodes != null && tree_Strategy.Nodes[0].Nodes.Count > 0)
            {
                DialogResult result = LanHelp.Show("Do you want to save the current project?", "保存当前工程?", LanHelp.Get("Confirm", "确定"), MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // The load goes on whatever happens in the save dialog, including when the
                    // user cancels it.
                    bt_Save_Strategy_Click(null, null);
                }
            }

            // A result above zero counts as a successful test load. Zero or less falls through to
            // the failure message in the outer else branch.
            if (AI_Manager.LoadAI_NoForm_Test(fileName) > 0)
            {
                if (CS.Base.Doc.ZALDEREN_SYS.IsSameAIInterface(AI_Manager.AI_T.AIVersion))
                {
                    // On this application id, both the file's language id and the session language
                    // are forced, so the comparison below uses these forced values.
                    if (CS.Base.Doc.ZALDEREN_SYS.curPltfm.AppID == CS.Base.Doc.ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_PBL_EN_Basic)
                    {
                        AI_Manager.AI_T.iProLanID = 0;
                        LanHelp.iProgLan = ProgramLan.Block;
                    }

                    // The file is accepted when its language id matches the session language, or
                    // when it has no advanced statements. The id is then overwritten with the
                    // session value, so a later save records the session language.
                    if (AI_Manager.AI_T.iProLanID == (int)LanHelp.iProgLan || (AI_Manager.AI_T.HasAdvStatements() == false))
                    {
                        AI_Manager.AI_T.iProLanID = (int)LanHelp.iProgLan;
                        AI_Manager.Finish_LoadAITest();

                        // Game 0 is the same id that CopyItem stores and the paste handler
                        // compares against.
                        AI_Manager.SetCurrentGame(0);

                        UpdateDefaultGlobalVariable();

                        this.Text = AI_Manager.AI.ProjectName + LanHelp.Get(" - ZalleRa Auto-Delivering AI Development Panel", " - 酷思倍物流配送");
                        Load_StateMachine(false);

                        // The team name is read before the tree is rebuilt and written back
                        // afterwards. A null name becomes "" so the root's Name and Text always
                        // get a string.
                        sTeamName = AI_Manager.AI.TeamName;

                        // The root is filled, then emptied, then filled again, so the final tree
                        // holds only what the second CreateTree call adds.
                        AI_Manager.CreateTree(tree_Strategy.Nodes[0]);
                        if (tree_Strategy.Nodes[0].Nodes != null)
                        {
                            tree_Strategy.Nodes[0].Nodes.Clear();
                        }

                        AI_Manager.CreateTree(tree_Strategy.Nodes[0]);

                        if (sTeamName == null)
                        {
                            sTeamName = "";
                        }

                        AI_Manager.AI.TeamName = sTeamName;
                        tree_Strategy.Nodes[0].Name = AI_Manager.AI.TeamName;
                        tree_Strategy.SelectedNode = tree_Strategy.Nodes[0];

                        // The root is made the current node and fully expanded, so the loaded
                        // statements show at once.
                        SetNode(tree_Strategy.SelectedNode, true);
                        tree_Strategy.SelectedNode.ExpandAll();

                        tree_Strategy.Nodes[0].Text = AI_Manager.AI.TeamName + LanHelp.Get(" Statements", " 语句");
                        // Marking the project as not new sends the next save through
                        // SaveExportProjFrm instead of CreateProjFrm.
                        bNewProject = false;
                    }
                    else
                    {
                        // Returns without changing the window title or the tree.
                        CS.Base.Doc.GP_SYS.Show("AI program language for advanced statement is different with the system setting.\r\nPlease load another AI with the same program language for advanced statement as system setting, OR re-launch the platfrom to choose a program languange for advanced statement.", "高级行动的编程语言与系统设定不同.\r\n请加一个与系统设定一样的高级行动的编程语言,或者重启平台选择高级行动的编程语言！");
                        return;
                    }
                }
                else
                {
                    // Interface mismatch: the title goes back to the bare panel name and the
                    // failure is reported.
                    this.Text = LanHelp.Get("ZalleRa Auto-Delivering AI Development Panel", "酷思倍物流配送");
                    LanHelp.Show("Failed to load project!\r\n The possible reason is that the interface of two projects is not same.", "工程装载失败!\r\n 可能为不同的机器人接口引起。");
                }
            }
            else
            {
                // Test load failed: same reset of the title and same message as the interface
                // mismatch.
                this.Text = LanHelp.Get("ZalleRa Auto-Delivering AI Development Panel", "酷思倍物流配送");
                LanHelp.Show("Failed to load project!\r\n The possible reason is that the interface of two projects is not same.", "工程装载失败!\r\n 可能为不同的机器人接口引起。");
            }
        }
        /// <summary>
        /// Asks for a .smp file, starting in the AI root folder with the project filter selected. A
        /// cancelled dialog or a null file name ends the command. Otherwise the load above does all
        /// the work.
        /// </summary>
        private void bt_Load_Strategy_Click(object sender, EventArgs e)
        {
            string sFileName = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = CSF.Get(CSFolder.AIRoot);
            openFileDialog1.Filter = "Project File|*.smp|All Files|*.*";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Multiselect = false;
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                sFileName = openFileDialog1.FileName;

            }
            else
            {
                return;
            }

            if (sFileName == null)
            {
                return;
            }

            Inner_Load_Strategy(sFileName);
        }
        /// <summary>
        /// Saves the current tree. Before any dialog appears, the version string and session
        /// language are stamped on the project and pending GUI edits are pulled in with
        /// UpdateFromGUI. A new project goes through CreateProjFrm with action 0. Otherwise
        /// SaveExportProjFrm supplies iAction. Action 1 adopts the dialog's folder, name and team
        /// for good. Other values save to the dialog's location and, when positive, also build
        /// there, then restore the previous identity.
        /// </summary>
        private void bt_Save_Strategy_Click(object sender, EventArgs e)
        {
            AI_Manager.AI.AIVersion = CS.Base.Doc.ZALDEREN_SYS.GetAIString();
            AI_Manager.AI.iProLanID = (int)LanHelp.iProgLan;

            UpdateFromGUI();
            try
            {
                int iSaveAction = 0;
                CreateProjFrm createFrm = null;
                SaveExportProjFrm saveExpFrm = null;
                
                if (bNewProject)
                {
                    // Both dialogs are prefilled with the current team id, team name, project name
                    // and folder, and their results are read back from the p-prefixed properties.
                    createFrm = new CreateProjFrm(AI_Manager.AI.TeamID, AI_Manager.AI.TeamName, AI_Manager.AI.ProjectName, AI_Manager.AI.ProjectFolder);
                    if (createFrm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    
                    iSaveAction = 0;
                }
                else
                {
                    saveExpFrm = new SaveExportProjFrm(AI_Manager.AI.TeamID, AI_Manager.AI.TeamName, AI_Manager.AI.ProjectName, AI_Manager.AI.ProjectFolder);
                    if (saveExpFrm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    iSaveAction = saveExpFrm.iAction;
                }
                
                // The project is no longer new from here on, even if the write below fails.
                bNewProject = false;

                // Action 1: the project takes on the new folder, name and team, and the title and
                // root label follow them.
                if (iSaveAction == 1)
                {
                    AI_Manager.AI.ProjectFolder = saveExpFrm.pProjFolder;
                    AI_Manager.AI.ProjectName = saveExpFrm.pProjName;
                    AI_Manager.AI.TeamID = saveExpFrm.pTeamID;
                    AI_Manager.AI.TeamName = saveExpFrm.pTeamName;

                    // UpdateTeamName also renames the root node, which matters because SaveAIGUI
                    // receives that root.
                    UpdateTeamName(saveExpFrm.pTeamName);

                    // The path is built by plain concatenation, so ProjectFolder must already end
                    // with a separator. For example, folder "C:\AI\" and name "Bot" give
                    // "C:\AI\Bot.smp".
                    bool saved = AI_Manager.SaveAIGUI(tree_Strategy.Nodes[0], AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp");
                    
                    // bProjectSaved follows the result of the write. On failure the title and root
                    // label keep their old text.
                    this.bProjectSaved = saved;
                    if (saved == false)
                    {
                        LanHelp.Show("Error in Saving Program!", "保存程序错误！");
                        return;
                    }
                    this.Text = AI_Manager.AI.ProjectName + LanHelp.Get(" - ZalleRa Auto-Delivering AI Development Panel", " - 酷思倍物流配送");
                    tree_Strategy.Nodes[0].Text = AI_Manager.AI.TeamName + " " + LanHelp.Get(" Statements", " 语句");
                }
                else
                {
                    // Keeps the current identity so an export can put it back after writing
                    // elsewhere.
                    string tmpFolder = AI_Manager.AI.ProjectFolder;
                    string tmpName = AI_Manager.AI.ProjectName;
                    string tmpID = AI_Manager.AI.TeamID;
                    string tmpTeam = AI_Manager.AI.TeamName;

                    // A nonzero action takes the export dialog's values. Zero means the create
                    // path, the only one where createFrm was built.
                    if (iSaveAction != 0)
                    {
                        AI_Manager.AI.ProjectFolder = saveExpFrm.pProjFolder;
                        AI_Manager.AI.ProjectName = saveExpFrm.pProjName;
                        AI_Manager.AI.TeamName = saveExpFrm.pTeamName;
                        AI_Manager.AI.TeamID = saveExpFrm.pTeamID;
                    }
                    else
                    {
                        AI_Manager.AI.ProjectFolder = createFrm.pProjFolder;
                        AI_Manager.AI.ProjectName = createFrm.pProjName;
                        AI_Manager.AI.TeamName = createFrm.pTeamName;
                        AI_Manager.AI.TeamID = createFrm.pTeamID;
                    }
                    // The root's Name is set before the write, because SaveAIGUI saves from this
                    // root node.
                    tree_Strategy.Nodes[0].Name = AI_Manager.AI.TeamName;
                    bool saved = AI_Manager.SaveAIGUI(tree_Strategy.Nodes[0], AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp");
                    
                    this.bProjectSaved = saved;
                    if (saved == false)
                    {
                        LanHelp.Show("Error in Saving Program!", "保存程序错误！");
                        return;
                    }

                    // Export also builds. The base path has no extension, and the generated files
                    // take ProjectName in ProjectFolder. A build failure is reported, but the .smp
                    // write already counted as a save.
                    if (iSaveAction > 0)
                    {
                        bool bBuilt = AI_Manager.SaveAI_DRANEBEX(AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName, tree_Strategy.Nodes[0], "123456");
                        if (bBuilt == false)
                        {
                            LanHelp.Show("Build Error，Please check your program!", "编译错误，请检查程序！");
                        }

                        // After an export, the open project again refers to its earlier folder,
                        // name and team, and the window title is not changed.
                        AI_Manager.AI.ProjectFolder = tmpFolder;
                        AI_Manager.AI.ProjectName = tmpName;
                        AI_Manager.AI.TeamName = tmpTeam;
                        AI_Manager.AI.TeamID = tmpID;
                    }
                    else
                    {
                        // Create path: the new name goes into the title and the new team name onto
                        // the root node.
                        this.Text = AI_Manager.AI.ProjectName + LanHelp.Get(" - ZalleRa Auto-Delivering AI Development Panel", " - 酷思倍物流配送");
                        UpdateTeamName(createFrm.pTeamName);
                    }
                }
            }
            catch
            {
                // Any exception thrown by the dialogs, the write or the build ends up here.
                // bNewProject may already be false at this point.
                LanHelp.Show("Errors When save the project.", "保存工程错误.");
            }
        }

        /// <summary>
        /// Returns true only when the statement check passes, a project folder is set after saving,
        /// and SaveAI_DRANEBEX succeeds. Output is generated from the same tree root that was just
        /// written to the .smp file.
        /// </summary>
        private bool Build()
        {
            if (!IsStatementOK())
            {
                return false;
            }
            UpdateFromGUI();

            // A project with no folder or no .smp on disk needs the save dialog. Otherwise it is
            // silently re-saved to its existing file before building; a failed write is shown and
            // stops the build.
            if ((AI_Manager.AI.ProjectFolder == null) || (AI_Manager.AI.ProjectFolder.Length == 0) || (!File.Exists(AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp")))
            {
                // The save handler returns nothing. After it runs, the folder test below is the
                // only check before the build.
                bt_Save_Strategy_Click(null, null);
            }
            else
            {
                // The version is stamped here as the save handler does it, so the silently written
                // file carries the current version string.
                AI_Manager.AI.AIVersion = CS.Base.Doc.ZALDEREN_SYS.GetAIString();
                bProjectSaved = AI_Manager.SaveAIGUI(tree_Strategy.Nodes[0],AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp");
                if (!bProjectSaved)
                {
                    LanHelp.Show("Error in Saving Program!", "保存程序错误！");
                    return false;
                }
            }

            // Stops the build when no folder was chosen, for example when a new project's create
            // dialog was cancelled.
            if ((AI_Manager.AI.ProjectFolder == null) || (AI_Manager.AI.ProjectFolder.Length < 1))
            {
                return false;
            }

            return AI_Manager.SaveAI_DRANEBEX(AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName, tree_Strategy.Nodes[0], "123456");
        }

        /// <summary>
        /// Builds and reports the generated files. The session language decides the list: Python
        /// gives a .py file, and any other language gives .DLL and .c files. Success also marks the
        /// project as saved.
        /// </summary>
        private void bt_BuildRealAI_Click(object sender, EventArgs e)
        {
            if (Build())
            {
                if (LanHelp.iProgLan == ProgramLan.Python)
                {
                    CS.Base.Doc.RscSYS.Show("Build successfully!\r\n\r\n" + AI_Manager.AI.ProjectName + ".py is generated in " + AI_Manager.AI.ProjectFolder + ".", "编译成功!\r\n\r\n" + AI_Manager.AI.ProjectName + ".py已经生成。文件保存在" + AI_Manager.AI.ProjectFolder + ".");
                }
                else
                {
                    CS.Base.Doc.RscSYS.Show("Build successfully!\r\n\r\n" + AI_Manager.AI.ProjectName + ".DLL, and " + AI_Manager.AI.ProjectName + ".c are generated in " + AI_Manager.AI.ProjectFolder + ".", "编译成功!\r\n\r\n" + AI_Manager.AI.ProjectName + ".DLL, 和 " + AI_Manager.AI.ProjectName + ".c 已经生成。文件保存在" + AI_Manager.AI.ProjectFolder + ".");
                }
                bProjectSaved = true;
                return;
            }
            else
            {
                MessageBox.Show(GP_SYS.Get("Build UNSUCESSFULLY!\r\n\r\nPlease check your code!Console may display more info.", "编译不成功!\r\n\r\n请检查代码!命令窗口可能显示更多信息。"), GP_SYS.Get("Syntax Error!", "语法错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Installs the delivery-robot interface. A null interface returns before anything changes.
        /// With bUpdateGUI false, only the model is updated. Otherwise the state machine is
        /// reloaded and, of the eight tree menu items, only item 0 stays enabled. Item 3 is the one
        /// CopyItem enables and paste disables again.
        /// </summary>
        private void LoadDefaultInterface(bool bUpdateGUI)
        {
            MotherBoard_Interface mbInterface = RobotInterfaceHelp.GetMBInterface_AutoDeliveryBot();
            
            if (mbInterface == null)
            {
                return;
            }
            AI_Manager.UpdateMBI(mbInterface);
            
            if (!bUpdateGUI)
            {
                return;
            }
            
            Load_StateMachine(true);
            Tree_Menu.Items[0].Enabled = true;
            Tree_Menu.Items[1].Enabled = false;
            Tree_Menu.Items[2].Enabled = false;
            Tree_Menu.Items[3].Enabled = false;
            Tree_Menu.Items[4].Enabled = false;
            Tree_Menu.Items[5].Enabled = false;
            Tree_Menu.Items[6].Enabled = false;
            Tree_Menu.Items[7].Enabled = false;
            UpdateSmallButtons();
        }


        /// <summary>
        /// Binds the sensor rows to the current interface's input pins. Row i of the min and max
        /// arrays pairs with InputPins[i], so the array order must follow the pin order. With no
        /// input pins, the method returns and leaves Sensors and sensorCC as they were. Otherwise
        /// both lists are cleared and rebuilt.
        /// </summary>
        private void LoadConditionPanel()
        {
            if (AI_Manager.AI.MB_Interface.InputPins.Count == 0)
            {
                return;
            }
            AI_Manager.Sensors.Clear();
            sensorCC.Clear();

            Control[] minCtls = new Control[]{
                 nUD_USF_Min, 
                 nUD_USL_Min,
                 nUD_USR_Min,
                 nUD_POSX_Min,
                 nUD_POSY_Min,
                 nUD_Rot_Min,
                 nUD_OFANG_Min,
                 nUD_OFDIS_Min,
                 nUD_NPID_Min,
                 nUD_NPDist_Min,
                 nUD_CtrID_Min,
                 nUD_CtrDist_Min,
                 nUD_CPID_Min,
                 nUD_CPDist_Min,
                 tb_Time_Min,
                 nUD_StateMin 
             };

            Control[] maxCtls = new Control[]{
                 nUD_USF_Max, 
                 nUD_USL_Max,
                 nUD_USR_Max,
                 nUD_POSX_Max,
                 nUD_POSY_Max,
                 nUD_Rot_Max,
                 nUD_OFANG_Max,
                 nUD_OFDIS_Max,
                 nUD_NPID_Max,
                 nUD_NPDist_Max,
                 nUD_CtrID_Max,
                 nUD_CtrDist_Max,
                 nUD_CPID_Max,
                 nUD_CPDist_Max,
                 tb_Time_Max,
                 nUD_StateMax 
             };

            Control[] dispCtls = new Control[16];

            // The arrays hold 16 rows, so the input and in/out pins together must number exactly
            // 16. For example, 12 inputs and 4 in/out pins pass, while 12 and 3 show the interface
            // error.
            if (((AI_Manager.AI.MB_Interface.InputPins.Count + AI_Manager.AI.MB_Interface.InOutPins.Count) != minCtls.Length) || (minCtls.Length != maxCtls.Length) || (minCtls.Length != dispCtls.Length))
            {
                LanHelp.Show("Program interface error！", "程序接口错误！");
                return;
            }

            // Only the first InputPins.Count rows are bound here. Any remaining rows belong to
            // in/out pins. dispCtls is never filled, so every Disp_Ctl is null.
            for (int i = 0; i < AI_Manager.AI.MB_Interface.InputPins.Count; i++)
            {
                SensorControlComponent scc = new SensorControlComponent();
                scc.index = i;
                scc.MinVal_Ctl = minCtls[i];
                scc.MaxVal_Ctl = maxCtls[i];
                scc.Disp_Ctl = dispCtls[i];
                sensorCC.Add(scc);
                AI_Manager.Sensors.Add(AI_Manager.AI.MB_Interface.InputPins[i]);
                // Only controls whose runtime type equals nUD_Rot_Min's type get NUD_TextChanged.
                // The time boxes get TB_Time_TextChanged below whatever this check finds.
                if ((minCtls[i] != null) && (minCtls[i].GetType() == nUD_Rot_Min.GetType()))
                {
                    minCtls[i].TextChanged += new EventHandler(NUD_TextChanged);
                }
                if ((maxCtls[i] != null) && (maxCtls[i].GetType() == nUD_Rot_Max.GetType()))
                {
                    maxCtls[i].TextChanged += new EventHandler(NUD_TextChanged);
                }
            }
            tb_Time_Min.TextChanged += new EventHandler(TB_Time_TextChanged);
            tb_Time_Max.TextChanged += new EventHandler(TB_Time_TextChanged);
            NUD_WheelLeft.TextChanged += new EventHandler(NUD_WheelSpeedChanged);
            NUD_WheelRight.TextChanged += new EventHandler(NUD_WheelSpeedChanged);
        }

        /// <summary>
        /// bEN is fixed at true, so this always shows the left sensor's min and max controls.
        /// </summary>
        private void LoadConditionPanel_Distance()
        {bool bEN = true;

            nUD_USL_Min.Visible = bEN;
            nUD_USL_Max.Visible = bEN;
        }
        /// <summary>
        /// Sets the team name on the model and on the root node's Name and Text. The Text adds the
        /// localized "Statements" suffix.
        /// </summary>
        private void UpdateTeamName(string TeamName)
        {
            AI_Manager.AI.TeamName = TeamName;

            if (tree_Strategy.Nodes[0] != null)
            {
                tree_Strategy.Nodes[0].Name = AI_Manager.AI.TeamName;
                tree_Strategy.Nodes[0].Text = AI_Manager.AI.TeamName + LanHelp.Get(" Statements", " 语句");
            }
        }

        /// <summary>
        /// Opens help for the default application id. It looks first for Help\ADC_&lt;id&gt;.pdf,
        /// or ADC_&lt;id&gt;_CN.pdf in Chinese, under the Edu2 folder, and then for the .chm file
        /// with the same names. If a file exists but no program is set up for its extension, the
        /// user is told and no fallback follows. Any exception is shown in a message box.
        /// </summary>
        private void bt_Help_Click(object sender, EventArgs e)
        {
            try
            {
                string filename = CSF.Get(CSFolder.Edu2) + LanHelp.Get("Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID().ToString() + ".pdf", "Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID().ToString() + "_CN.pdf");

                if (System.IO.File.Exists(filename))
                {
                    if (!FileAssociation.IsAssociated(".pdf"))
                    {
                        LanHelp.Show("Please set a default application for opening \".pdf\" file.", "请在视窗（Windows）系统中设置打开\".pdf\" 文件的默认应用程序.");
                        return;
                    }

                    Process process1 = new Process();
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = filename;
                    process1.StartInfo = startInfo;

                    process1.Start();

                    return;
                }
                else
                {
                    filename = CSF.Get(CSFolder.Edu2) + LanHelp.Get("Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID().ToString() + ".chm", "Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID().ToString() + "_CN.chm");

                    if (System.IO.File.Exists(filename))
                    {
                        if (!FileAssociation.IsAssociated(".chm"))
                        {
                            LanHelp.Show("Please set a default application for opening \".chm\" file.", "请在视窗（Windows）系统中设置打开\".chm\" 文件的默认应用程序.");
                            return;
                        }

                        Process process1 = new Process();
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.FileName = filename;
                        process1.StartInfo = startInfo;

                        process1.Start();

                        return;
                    }


                }

                // Reached only when neither help file exists: the online help page is opened
                // through the shell.
                Process process2 = new Process();
                ProcessStartInfo startInfo2 = new ProcessStartInfo();

                startInfo2.FileName = "https://www.help-center.example/category";

                process2.StartInfo = startInfo2;

                process2.Start();
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        /// <summary>
        /// Opens the uploader. Real robots are refused in experience mode. If the generated .c file
        /// exists, the uploader gets its path and a header line. For example, RoboTypeID 3 gives
        /// "#define RoboTypeID 3\r\n". Otherwise it gets two empty strings.
        /// </summary>
        private void bt_Uploader_Click(object sender, EventArgs e)
        {
            if (CS.Base.Doc.ZALDEREN_SYS.bBrasarelExp)
            {
                LanHelp.Show("Real Robot is not supported for Expirence Mode!", "试用模式不支持实体机器！");
                return;
            }

            ArduinoUploaderFrm uploader;                         

            if (File.Exists(AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".c"))
            {
                string header = "#define RoboTypeID " + RoboTypeID.ToString() + "\r\n";
                                   
                uploader = new ArduinoUploaderFrm(AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".c", header);
            }
            else
            {
                uploader = new ArduinoUploaderFrm("", "");
            }
            uploader.ShowDialog();
        }
        /// <summary>
        /// Puts a detached copy of the selected statement in CacheItem, ready for paste. With no
        /// selection the cache is cleared. Cutting the root is refused. The root is always copied
        /// with its children, and any other node only when it has children. Each copied Tag is a
        /// separate SM_Node.Clone() result, and a cut removes the original only after the copy is
        /// made.
        /// </summary>
        private void CopyItem(CopyMethod method)
        {
            if (tree_Strategy.SelectedNode == null)
            {
                CacheItem.Node = null;
                LanHelp.Show("Please select a node!", "选择一个语句!");
                return;
            }

            TreeNode tn = tree_Strategy.SelectedNode;

            int TreeLevel = GetTreeLevel(tn);

            if ((TreeLevel == 0) && (method == CopyMethod.Cut))
            {
                CacheItem.Node = null;
                LanHelp.Show("Cut at root level is not allowed!", "不可删除根语句!");
                return;
            }

            CacheItem.bCopySubItems = false;
            if (TreeLevel == 0)
            {
                CacheItem.bCopySubItems = true;
            }
            else
            {
                if (tn.Nodes.Count > 0)
                {
                    CacheItem.bCopySubItems = true;
                }
            }

            CacheItem.TreeLevel = TreeLevel;
            CacheItem.Method = method;
            // GameID is always 0 here, matching the CurrentGameID the paste handler uses.
            CacheItem.GameID = 0;
            CacheItem.SelectedNode = tn;
            CacheItem.Node = new TreeNode();
            CacheItem.Node.Text = tn.Text;
            // The top copy takes its Name from the node's Text. Copies of child nodes made by
            // CopyTreeNode get no Name.
            CacheItem.Node.Name = tn.Text;
            if (tn.Tag == null)
            {
                CacheItem.Node.Tag = null;
            }
            else
            {
                SM_Node psm = (SM_Node)tn.Tag;
                CacheItem.Node.Tag = psm.Clone();
            }

            if (CacheItem.bCopySubItems)
            {
                CopyTreeNode(ref CacheItem.Node, tn);
            }

            if (CacheItem.Method == CopyMethod.Cut)
            {
                tree_Strategy.SelectedNode.Remove();
            }

            if (CacheItem.Node != null)
            {
                Tree_Menu.Items[3].Enabled = true;
            }
            UpdateSmallButtons();
        }

        /// <summary>
        /// Copies every child of cur_node under cache_node, depth first and in the original order,
        /// with the Text and a cloned Tag for each. It returns without changes when either node is
        /// null or cur_node has no children. Nesting depth is limited only by the call stack.
        /// </summary>
        private void CopyTreeNode(ref TreeNode cache_node, TreeNode cur_node)
        {
            if (cache_node == null)
            {
                return;
            }

            if (cur_node == null)
            {
                return;
            }

            if ((cur_node.Nodes == null) || (cur_node.Nodes.Count == 0))
            {
                return;
            }

            foreach (TreeNode child in cur_node.Nodes)
            {
                TreeNode childCopy = new TreeNode();
                childCopy.Text = child.Text;
                if (child.Tag == null)
                {
                    childCopy.Tag = null;
                }
                else
                {
                    SM_Node psm = (SM_Node)child.Tag;
                    childCopy.Tag = psm.Clone();
                }
                CopyTreeNode(ref childCopy, child);
                cache_node.Nodes.Add(childCopy);
            }
        }

        /// <summary>
        /// UpdateFromGUI runs first, so the copy includes edits still shown in the editor panel.
        /// The project is marked unsaved even for a plain copy.
        /// </summary>
        private void TreeStripMenuItem_Copy_Click(object sender, EventArgs e)
        {
            UpdateFromGUI();
            CopyItem(CopyMethod.Copy);
            this.bProjectSaved = false;
        }

        /// <summary>
        /// Same order as copy. Here CopyItem also removes the selected node from the tree.
        /// </summary>
        private void TreeStripMenuItem_Cut_Click(object sender, EventArgs e)
        {
            UpdateFromGUI();
            CopyItem(CopyMethod.Cut);
            this.bProjectSaved = false;
        }
        
        /// <summary>
        /// Pastes CacheItem at the selected node, which must be at the same tree depth as the
        /// copied one. Below the root, the copied node is inserted just before the selected node
        /// under the same parent and becomes selected. A copied root instead contributes its
        /// children to the front of the selected root. The cache is cleared afterwards, so each
        /// copy pastes once.
        /// </summary>
        private void TreeStripMenuItem_Paste_Click(object sender, EventArgs e)
        {
            if (tree_Strategy.SelectedNode == null)
            {
                LanHelp.Show("Please select a paste place!", "请选择要粘帖的位置!");
                return;
            }

            if (CacheItem.Node == null)
            {
                LanHelp.Show("No item is selected!", "没有选择语句!");
                return;
            }

            
            TreeNode tn = tree_Strategy.SelectedNode;

            int CurrentGameID = 0;
            int TreeLevel = GetTreeLevel(tn);

            // CopyItem stores GameID 0 and CurrentGameID is 0 here, so these two values match.
            if ((CacheItem.Method == CopyMethod.Cut) && (CacheItem.GameID != CurrentGameID))
            {
                if (LanHelp.Show("Cut&Paste is not allowed between two games! Just Copy&Paste?", "剪切粘帖不可以在两个游戏间进行! 只可以复制和粘帖?", LanHelp.Get("Copy", "复制"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CacheItem.Method = CopyMethod.Copy;
                }
                else
                {
                    return;
                }
            }

            // For example, a statement copied at depth 2 cannot be pasted onto a node at depth 1.
            if ((CacheItem.TreeLevel != TreeLevel))
            {
                LanHelp.Show("Copying must be at same tree depth!", "复制只能在相同语句层次进行!");
                return;
            }

            if (CacheItem.TreeLevel > 0)
            {
                tree_Strategy.SelectedNode.Parent.Nodes.Insert(tree_Strategy.SelectedNode.Index, CacheItem.Node);

                tree_Strategy.SelectedNode = CacheItem.Node;
            }
            else
            {
                if (CacheItem.Node.Nodes == null || CacheItem.Node.Nodes.Count == 0)
                {
                    return;
                }
                // Going backwards while always inserting at 0 keeps the order. With cached A, B,
                // C, the inserts are C, then B, then A, which gives A, B, C ahead of the existing
                // children.
                for (int i = CacheItem.Node.Nodes.Count - 1; i >= 0; i--)
                {
                    tree_Strategy.SelectedNode.Nodes.Insert(0, CacheItem.Node.Nodes[i]);
                }
                tree_Strategy.SelectedNode = CacheItem.Node.Nodes[0];
            }
            this.bProjectSaved = false;
            UpdateTreeImageIndex();
            CacheItem.Node = null;

            Tree_Menu.Items[3].Enabled = false;
            UpdateSmallButtons();


        }
                      

        /// <summary>
        /// The first close attempt (iCloseCount 0) is cancelled: the count is set to 3 and timer_SC
        /// is started. Any attempt with a nonzero count closes normally.
        /// </summary>
        private void RED_StateMachineForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iCloseCount == 0)
            {
                iCloseCount = 3;
                timer_SC.Enabled = true;
                e.Cancel = true;
                return;
            }
        }

        private void cb_Duration_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows a button's hover or gray image from the ButtonBMPs stored in its Tag. Only senders
        /// whose exact runtime type matches bt_Add_Var's or pB_ST_Add's type are handled. An
        /// enabled control gets Hover and a disabled one gets Gray. Exceptions appear in a message
        /// box.
        /// </summary>
        private void bt_AllButtons_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                ButtonBMPs btBMPs = null;
                if (sender.GetType() == bt_Add_Var.GetType())
                {
                    Button bt = (Button)sender;
                    btBMPs = (ButtonBMPs)bt.Tag;

                    if (bt.Enabled)
                    {
                        bt.BackgroundImage = btBMPs.Hover;
                    }
                    else
                    {
                        bt.BackgroundImage = btBMPs.Gray;
                    }
                }

                if (sender.GetType() == pB_ST_Add.GetType())
                {
                    PictureBox pb = (PictureBox)sender;
                    btBMPs = (ButtonBMPs)pb.Tag;
                    if (pb.Enabled)
                    {
                        pb.BackgroundImage = btBMPs.Hover;
                    }
                    else
                    {
                        pb.BackgroundImage = btBMPs.Gray;
                    }
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        /// <summary>
        /// Puts back the Normal image, or Gray when the control is disabled. A control with no
        /// ButtonBMPs in its Tag is left unchanged.
        /// </summary>
        private void bt_AllButtons_MouseLeave(object sender, EventArgs e)
        {
            try
            {

                if (sender == null)
                {
                    return;
                }

                ButtonBMPs btBMPs = null;

                if (sender.GetType() == bt_Add_Var.GetType())
                {
                    Button bt = (Button)sender;
                    btBMPs = (ButtonBMPs)bt.Tag;
                    if (btBMPs == null)
                    {
                        return;
                    }

                    if (bt.Enabled)
                    {
                        bt.BackgroundImage = btBMPs.Normal;
                    }
                    else
                    {
                        bt.BackgroundImage = btBMPs.Gray;
                    }
                }

                if (sender.GetType() == pB_ST_Add.GetType())
                {
                    PictureBox pb = (PictureBox)sender;
                    btBMPs = (ButtonBMPs)pb.Tag;

                    if (btBMPs == null)
                    {
                        return;
                    }

                    if (pb.Enabled)
                    {
                        pb.BackgroundImage = btBMPs.Normal;
                    }
                    else
                    {
                        pb.BackgroundImage = btBMPs.Gray;
                    }
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        /// <summary>
        /// Opens the generated .c file with the program the shell associates with it. If the file
        /// is missing, the user is asked to create the AI first. TopMost is cleared on every path.
        /// </summary>
        private void bt_CSharp_Click(object sender, EventArgs e)
        {
            string fname = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".c";
            if (File.Exists(fname))
            {
                Process process1 = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = fname;
                process1.StartInfo = startInfo;

                try { process1.Start(); }
                catch (Exception ex) { CSF.Log(ex.Message); new CodeEidtForm(File.ReadAllText(fname)).ShowDialog(this); } // no program opens .c files here (Mono): the editor's code window shows it
            }
            else
            {
                LanHelp.Show("Please create your AI!", "请创建你的程序!");
            }
            this.TopMost = false;
        }

        /// <summary>
        /// An index of -1, when there is no item to draw, is mapped to 0, so the combo box needs at
        /// least one item. Item 0 is white, the others lime, and gray overrides both when the box
        /// is disabled.
        /// </summary>
        private void cb_Duration_DrawItem(object sender,DrawItemEventArgs e)
        {
            int index = e.Index >= 0 ? e.Index : 0;
            Brush myForeBrush = Brushes.White;
            
            if (index > 0)
            {
                myForeBrush = Brushes.Lime;
            }

            if (!cb_Duration.Enabled)
            {
                myForeBrush = Brushes.Gray;
            }

            e.Graphics.DrawString(cb_Duration.Items[index].ToString(), e.Font, myForeBrush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Items 1 and 2 are drawn in lime, and item 0 and any beyond 2 in white. Gray overrides
        /// when disabled. The text uses cb_Duration's font.
        /// </summary>
        private void cb_LED_DrawItem(object sender, DrawItemEventArgs e)
        {
            int index = e.Index >= 0 ? e.Index : 0;
            Brush myForeBrush = Brushes.White;

            if (index == 2)
            {
                myForeBrush = Brushes.Lime;
            }
            if (index == 1)
            {
                myForeBrush = Brushes.Lime;
            }

            if (!cb_LED.Enabled)
            {
                myForeBrush = Brushes.Gray;
            }

            e.Graphics.DrawString(cb_LED.Items[index].ToString(), cb_Duration.Font, myForeBrush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Shades the picture box with the gray at the middle of the range. For example, min 40 and
        /// max 200 give (40+200)/2 = 120, so the color is (120,120,120). Parse errors and means
        /// outside 0..255 throw and are silently ignored. If FromArgb throws, the background image
        /// has already been cleared.
        /// </summary>
        private void UpdateLineFollowPictureBox(PictureBox pb, TextBox tbMin, TextBox tbMax)
        {
            try
            {
                int iVarMin = Convert.ToInt32(tbMin.Text);
                int iVarMax = Convert.ToInt32(tbMax.Text);
                pb.BackgroundImage = null;
                int iMean = (iVarMin + iVarMax) / 2;
                pb.BackColor = Color.FromArgb(iMean, iMean, iMean);
                pb.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the minimum in [0,255]. For example, "300" shows the range message and is reset to
        /// "0". Text that is not a number shows the exception message and is also reset to "0".
        /// </summary>
        private void tB_LF_Min_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;

            try
            {
                int iVarMin = Convert.ToInt32(tb.Text);
                if ((iVarMin < 0) || (iVarMin > 255))
                {
                    LanHelp.Show("The Minimum of Line Follow Sensor is [0,255]!", "巡线传感器的最小值区间是[0,255]!");
                    tb.Text = "0";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tb.Text = "0";
            }
        }

        /// <summary>
        /// Same check for the maximum, but a bad value is reset to "255". Note that nothing here
        /// requires the maximum to be at least the minimum.
        /// </summary>
        private void tB_LF_Max_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;

            try
            {
                int iVarMax = Convert.ToInt32(tb.Text);
                if ((iVarMax < 0) || (iVarMax > 255))
                {
                    LanHelp.Show("The Maximum of Line Follow Sensor is [0,255]!", "巡线传感器的最大值区间是[0,255]!");
                    tb.Text = "255";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tb.Text = "255";
            }
        }
    }

}
