/*
 * Hosts a separately started simulator window inside this form and drives it from the menus. On
 * load it ends any running copy, starts the simulator with panel_SEL's handle as its parent, takes
 * the first child window that appears under the panel, and keeps that window sized to the panel
 * and activated along with the form. A message thread, a ControlForm and an optional scoreboard
 * share the window through two split containers. Most menu handlers flip a tick image and pass a
 * setting to CSRS_Help or Virtual_Blue. Closing and map reloading tear these parts down in a fixed
 * order before the process exits or a new ControlForm is built.
 */
using CBase;
using CS.NorleFen.Properties;
using CS.AI.StateMachine.ZALDEREN;
using CS.Base.Doc;
using CS.NorleFen;
using CS.NorleFen.Lib;
using static CS.NorleFen.Lib.AllEntities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
namespace CS.NorleFen
{
    public partial class DRANEBEXSimForm : Form
    {

        /// <summary>
        /// Moves and resizes a window in its parent's client coordinates; panel_SEL_Resize uses it
        /// to make the embedded window fill the panel.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        static extern bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool redraw);

        /// <summary>
        /// Calls the callback once for each child of the given window until the callback returns
        /// zero; Load uses it to find the window the simulator created under panel_SEL.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool EnumChildWindows(IntPtr hwnd, WindowEnumProc func, IntPtr lParam);

        /// <summary>
        /// Signature of the EnumChildWindows callback: returning zero stops the enumeration, and
        /// any other value continues it.
        /// </summary>
        internal delegate int WindowEnumProc(IntPtr hwnd, IntPtr lparam);

        /// <summary>
        /// Delivers a message straight to the target window procedure and waits until it has been
        /// handled; here it only carries WM_ACTIVATE to the embedded window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// With MF_BYCOMMAND, nPosition is read as a command ID, not as a zero-based index; Load
        /// passes SC_CLOSE here.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int DeleteMenu(IntPtr hMenu, int nPosition, int wFlags);

        /// <summary>
        /// With bRevert false, this returns the handle of the window's system menu so that it can
        /// be edited.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Returns the console window attached to this process, or a zero handle when the process
        /// has none.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        static extern IntPtr GetConsoleWindow();

        /// <summary>
        /// Load passes 2, which is SW_SHOWMINIMIZED in the Win32 API, so the console is minimized
        /// rather than hidden.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);

        /// <summary>
        /// Command ID of the Close entry in a window's system menu.
        /// </summary>
        public const int SC_CLOSE = 0xF060;
        const int MF_BYCOMMAND = 0x00000000;

        /// <summary>
        /// Handle of the simulator window under panel_SEL. It stays IntPtr.Zero until WindowEnum
        /// stores it, and activation and resizing send their calls to whatever value it holds at
        /// that moment.
        /// </summary>
        IntPtr unityHWND = IntPtr.Zero;
        /// <summary>
        /// wParam values for WM_ACTIVATE: 1 marks the window as active and 0 as inactive.
        /// </summary>
        readonly IntPtr WA_ACTIVE = new IntPtr(1);
        readonly IntPtr WA_INACTIVE = new IntPtr(0);
        const int WM_ACTIVATE = 6;
        /// <summary>
        /// Simulator process. Load creates and starts it, and StopCSRS closes it and then kills it.
        /// </summary>
        private Process process;

        /// <summary>
        /// Named system-wide mutex that is not owned at creation. SingletonApp takes it with a zero
        /// wait, so a second process that uses the same name finds it already held.
        /// </summary>
        System.Threading.Mutex mutex_app = new System.Threading.Mutex(false, "BRASAREL.DRANEBEX.CSRS.App");
        /// <summary>
        /// True when this instance did not get the mutex. StopCSRS then skips ReleaseMutex, which
        /// throws when the calling thread does not own the mutex.
        /// </summary>
        bool isAnotherInstanceOpen;
        private string MyKey = null;
        /// <summary>
        /// Set by FormClosing to true when the user answers No to the quit prompt and to false when
        /// the user confirms. It is public so that other code can read the result.
        /// </summary>
        public bool bDRANEBEXSimClosing_Cancel = false;
        /// <summary>
        /// Space kept above the scoreboard for the menu. Create_ScoreBoardForm sets it to the
        /// menu's height, or to 0 when the menu is hidden, and both splitter helpers add it.
        /// </summary>
        int iMenuHeight = 24;
        bool bInAIMode = false;
        /// <summary>
        /// Wanted scoreboard visibility. The menu toggles it even before the scoreboard exists, and
        /// Show_ScoreBoard applies it.
        /// </summary>
        bool bScoreBoard_Show = true;
        /// <summary>
        /// Built once by Create_ScoreBoardForm and reused after that. While it is null, the show
        /// and resize paths do nothing.
        /// </summary>
        ScoreBoardForm scoreBoardForm = null;
        ControlForm myCtlForm = null;
        /// <summary>
        /// True only while MapSelection_ToolStripMenuItem_Click tears down and rebuilds the map;
        /// IsReLoadMap reports it.
        /// </summary>
        bool bReLoadMap = false;
        bool bShowStatusBar = true;
        bool bRecordSST = false;

        /// <summary>
        /// If another process holds the mutex, this shows a message in two languages and ends the
        /// process with exit code 0, before any control has been created.
        /// </summary>
        private void SingletonApp()
        {
            // WaitOne with a zero timeout returns at once: true when the mutex was acquired, false
            // when someone else holds it.
            isAnotherInstanceOpen = !mutex_app.WaitOne(TimeSpan.Zero);
            if (isAnotherInstanceOpen)
            {
                Console.WriteLine("Only one instance of this app is allowed.");
                CBase.LanHelp.Show("Only ONE CoSpace Robot Studio APP is allowed.", "只允许一个酷思倍仿真应用运行！");
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// The instance check runs first, so a second copy exits before InitializeComponent. Menu
        /// captions are set only after InitializeComponent, because they overwrite the designer's
        /// text. ZALDEREN_SYS.LoadDefaultInfo runs here, before Load reads ZALDEREN_SYS.curPltfm.
        /// </summary>
        public DRANEBEXSimForm(string key)
        {
            SingletonApp();
            
            MyKey = key;
            InitializeComponent();
            ZALDEREN_SYS.LoadDefaultInfo();
            UpdateMenuLanguage();
        }

        /// <summary>
        /// Sends WM_ACTIVATE with WA_ACTIVE to the embedded window. It is called from the form's
        /// Activated event, from panel resizing and from WindowEnum.
        /// </summary>
        void ActivateUnityWindow()
        {
            try { SendMessage(unityHWND, WM_ACTIVATE, WA_ACTIVE, IntPtr.Zero); } catch (Exception) { } // user32 is missing under Mono
        }
        void DeactivateUnityWindow()
        {
            try { SendMessage(unityHWND, WM_ACTIVATE, WA_INACTIVE, IntPtr.Zero); } catch (Exception) { }
        }

        /// <summary>
        /// EnumChildWindows callback. It stores the handle it receives, activates that window and
        /// returns 0, which stops the enumeration, so only the first child of panel_SEL is kept.
        /// </summary>
        int WindowEnum(IntPtr hwnd, IntPtr lparam)
        {
            unityHWND = hwnd;
            ActivateUnityWindow();
            return 0;
        }


        /// <summary>
        /// Fits the embedded window to the panel, starting at the panel's top-left corner, and then
        /// activates it again. Validate runs validation for the control that has focus.
        /// </summary>
        private void panel_SEL_Resize(object sender, EventArgs e)
        {
            try { MoveWindow(unityHWND, 0, 0, panel_SEL.Width, panel_SEL.Height, true); } catch (Exception) { }
            ActivateUnityWindow();
            this.Validate();
        }

        /// <summary>
        /// Shutdown order: stop the message thread, ask the simulator to close its main window,
        /// wait one second, and kill it if it is still running. It then releases the mutex if this
        /// instance owns it and ends the process. Any exception thrown here is shown in a message
        /// box, and the process keeps running.
        /// </summary>
        public void StopCSRS()
        {
            try
            {
                MSG_Manager.StopMSGThread();
                try { process.CloseMainWindow();
                Thread.Sleep(1000);
                
                // HasExited is checked again after each Kill. Kill does not wait for the process
                // to end, so the loop may call it more than once.
                while (!process.HasExited)
                    process.Kill(); } catch (InvalidOperationException exp) { Console.WriteLine(exp.Message); } // no simulator process was started (Mono)

 
                // Only the instance that acquired the mutex in SingletonApp may release it.
                if(!isAnotherInstanceOpen)
                  mutex_app.ReleaseMutex();
                // Ends the whole process with exit code 0, including every open form and thread,
                // so the statements after a successful StopCSRS call in FormClosing are not
                // reached.
                Environment.Exit(0);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void DRANEBEXSimForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Passes this form's focus changes on to the embedded window, so it is active exactly
        /// while this form is.
        /// </summary>
        private void DRANEBEXSimForm_Activated(object sender, EventArgs e)
        {
            ActivateUnityWindow();
        }

        private void DRANEBEXSimForm_Deactivate(object sender, EventArgs e)
        {
            DeactivateUnityWindow();
        }

        /// <summary>
        /// Sets each caption through LanHelp.Get, which takes an English and a Chinese text. It
        /// runs in the constructor, at the end of Load and after a map reload. It also puts the
        /// record item back to its Start caption.
        /// </summary>
        void UpdateMenuLanguage()
        {
            this.Text = CBase.LanHelp.Get("CoSpaceRobot Studio", "酷思倍机器人工作室");
            //游戏
            Game_StripMenuItem.Text = CBase.LanHelp.Get("Map Selection", "地图选择");
            MapSelection_ToolStripMenuItem.Text = CBase.LanHelp.Get("Map Selection", "地图选择");
            Exit_ToolStripMenuItem.Text = CBase.LanHelp.Get("Exit", "退出");
            //视图
            View_ToolStripMenuItem.Text = CBase.LanHelp.Get("View", "视图");
            ScoreBoard_ToolStripMenuItem.Text = CBase.LanHelp.Get("Scoreboard", "计分牌");
            StatusBar_ToolStripMenuItem.Text = CBase.LanHelp.Get("Status Bar", "状态栏");
            RenderingSetting_ToolStripMenuItem.Text = CBase.LanHelp.Get("Rendering Setting", "渲染设置");
            //机器人
            Robot_ToolStripMenuItem.Text = CBase.LanHelp.Get("Robot", "机器人");
            Robot_BottomBack_Laser_TSMI.Text = CBase.LanHelp.Get("Bottom-Back Laser", "底部后向激光扫描仪");
            Robot_BottomFront_Laser_TSMI.Text = CBase.LanHelp.Get("Bottom-Front Laser", "底部前向激光扫描仪");
            Robot_BottomLeft_Laser_TSMI.Text = CBase.LanHelp.Get("Bottom-Left Laser", "底部左向激光扫描仪");
            Robot_BottomRight_Laser_TSMI.Text = CBase.LanHelp.Get("Bottom-Right Laser", "底部右向激光扫描仪");
            Robot_TopBack_Laser_TSMI.Text = CBase.LanHelp.Get("Top-Back Laser", "顶部后向激光扫描仪");
            Robot_TopFront_Laser_TSMI.Text = CBase.LanHelp.Get("Top-Front Laser", "顶部前向激光扫描仪");
            Robot_FrontCamera_TSMI.Text = CBase.LanHelp.Get("Front Camera", "前向摄像头");
            Robot_LeftCamera_TSMI.Text = CBase.LanHelp.Get("Left Camera", "左向摄像头");
            Robot_RightCamera_TSMI.Text = CBase.LanHelp.Get("Right Camera", "右向摄像头");
            Robot_CaptureSensorData_TSMI.Text = CBase.LanHelp.Get("Capture Sensor Data", "抓取传感器数据");
            Robot_RecordSensorDataStream_TSMI.Text = CBase.LanHelp.Get("Start to record Sensor Data Stream", "开始记录传感器数据流");
            //主窗口
            MainWindow_ToolStripMenuItem.Text = CBase.LanHelp.Get("Main Window", "主窗口");
            mainCameraToolStripMenuItem.Text = CBase.LanHelp.Get("Main Camera", "主摄像头");
            csBot_FollowingCamera_ToolStripMenuItem.Text = CBase.LanHelp.Get("CSBot Following Camera", "酷思倍机器人跟踪摄像头");
            CSBotFrontCamera_ToolStripMenuItem.Text = CBase.LanHelp.Get("CSBot Front Camera", "酷思倍机器人前置摄像头");
            //显示
            Display_TSMI.Text = CBase.LanHelp.Get("Display", "显示");
            Display_OverheadCamera_TSMI.Text = CBase.LanHelp.Get("Overhead Camera", "全局镜头");
            Display_DeliverySystem_TSMI.Text = CBase.LanHelp.Get("Delivery System", "投递系统");
            //帮助
            help_ToolStripMenuItem.Text = CBase.LanHelp.Get("Help", "帮助");
            help2_ToolStripMenuItem.Text = CBase.LanHelp.Get("Contents", "内容");
            aboutGP_ToolStripMenuItem.Text = CBase.LanHelp.Get("About CoSpaceRobot Studio", "关于酷思倍机器人工作室");
        }
        /// <summary>
        /// Runs the Windows taskkill tool in a hidden window with /f /im and the simulator's image
        /// name, forcing every process with that name to end. It blocks until taskkill has
        /// finished. Load calls it before starting a new simulator.
        /// </summary>
        void QuitCSRS()
        {
            Process tempProcess = new Process();
            ProcessStartInfo tempProcessInfo = new ProcessStartInfo();
            tempProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;
            tempProcessInfo.FileName = "taskkill.exe";
            tempProcessInfo.Arguments = " /f /im " + "\"" + "CoSpaceRobot Studio.exe" + "\"";
            tempProcess.StartInfo = tempProcessInfo;
            tempProcess.Start();

            tempProcess.WaitForExit();
            tempProcess.Dispose();
        }
        /// <summary>
        /// Steps run in this order: end old simulators, minimize the console, collapse both side
        /// panels, start the simulator under panel_SEL, find its window, start the message thread,
        /// then the timer and the ControlForm. Errors not caught by the inner try blocks reach the
        /// outer catch, which shows advice in two languages and leaves the form open.
        /// </summary>
        private void DRANEBEXSimForm_Load(object sender, EventArgs e)
        {

            try
            {
               try { QuitCSRS(); } catch (Exception exq) { Console.WriteLine(exq.Message); } // no taskkill under Mono

                process = new Process();

                // Removes Close from the console's system menu and minimizes the console, so it
                // stays open but cannot be closed from its own menu.
                try { DeleteMenu(GetSystemMenu(GetConsoleWindow(), false),SC_CLOSE, MF_BYCOMMAND);
                ShowWindow(GetConsoleWindow(), 2); } catch (Exception exw) { Console.WriteLine(exw.Message); } // user32/kernel32 are missing under Mono


                // Both side panels start collapsed; Create_ScoreBoardForm opens the scoreboard
                // panel again when it is first called.
                spCt_SB.Panel1Collapsed = true;
                spCt_CF.Panel1Collapsed = true;

                // Uses the same formula as Get_SB_Split_Dis with a fixed 24 for the menu, and
                // integer division truncates. For a Panel1 width of 1366 this gives 96 + 24 = 120;
                // for a width of 683 it gives 48 + 24 = 72.
                spCt_SB.SplitterDistance = (spCt_SB.Panel1.Width) * 96 / 1366 + 24;

                // The relative path is resolved against the current working directory, and with
                // UseShellExecute true the shell starts the file.
                process.StartInfo.FileName = "..\\Sim\\CoSpaceRobot Studio.EXE";
                // Passes panel_SEL's native handle as a decimal number after -parentHWND, followed
                // by this program's whole command line. Reading Handle also forces the panel's
                // window to be created.
                process.StartInfo.Arguments = "-parentHWND " + panel_SEL.Handle.ToInt32() + " " + Environment.CommandLine;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.CreateNoWindow = true;
                try { process.Start();
                // Blocks until the new process's message loop is idle, so its window exists under
                // panel_SEL before EnumChildWindows looks for it.
                process.WaitForInputIdle();


                EnumChildWindows(panel_SEL.Handle, WindowEnum, IntPtr.Zero); } catch (Exception exs) { Console.WriteLine(exs.Message); } // the simulator is started outside the program here

                //开启和Unity通讯线程
                MSG_Manager.Start();

                //to make sure the vertical scroll bar in robot control form does not overlap with other controls
                spCt_CF.SplitterDistance = 280;

                // With the default 100 ms interval, the first tick maximizes the form after Load
                // has returned, and the timer then turns itself off.
                timerStart.Enabled = true;


                // The third argument is true for the first load; a map reload builds the
                // ControlForm with false.
                myCtlForm = new ControlForm(MyKey, this, true);
                myCtlForm.Show();

                // Capturing and recording sensor data are only offered on the ZALDEREN platform.
                if (ZALDEREN_SYS.curPltfm.AppID != ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN)
                {
                    Robot_RecordSensorDataStream_TSMI.Enabled = false;
                    Robot_CaptureSensorData_TSMI.Enabled = false;
                }

                // Runs again after the ControlForm is shown and the recording items may have been
                // disabled.
                UpdateMenuLanguage();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message+"\r\n"+ex.ToString()+"\r\n"+  CBase.LanHelp.Get(".\nQuit Program and check whether CoSpaceRobot Studio is runing in Task Manager. If yes, stop CoSpaceRobot Studio in Task Manager, then restart program.", ".\n请退出程序,通过任务管理器检查是否有CoSpaceRobot Studio运行.如果有,终止任务管理器中CoSpaceRobot Studio，再次重启程序."));
            }
        }

        private void Panel_SEL_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// GetProcessesByName expects the name without ".exe". Each matching process is killed, and
        /// an empty result returns at once.
        /// </summary>
        private static void KillRobotConsole(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Length == 0)
            {

                return;
            }
            foreach (Process consoleProcess in processes)
            {
                consoleProcess.Kill();
            }
        }

        /// <summary>
        /// Answering No cancels the close and records it. Answering Yes ends the robot console
        /// processes, releases the ControlForm and calls StopCSRS, which ends the process itself.
        /// </summary>
        private void DRANEBEXSimForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (LanHelp.Show("Quit the CoSpaceRobot Studio?", "退出酷思倍机器人工作室？", LanHelp.Get("Confirm", "确认"), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                bDRANEBEXSimClosing_Cancel = true;
                e.Cancel = true;
            }
            else
            {
                KillRobotConsole("CSBotBlue-Console");
                bDRANEBEXSimClosing_Cancel = false;
                if(myCtlForm!=null)
                  myCtlForm.Release();
                StopCSRS();
                MSG_Manager.Close();
            }
        }

        private void sdsdsdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Scoreboard height grows with panel width at a ratio of 96/1366. For example, a width of
        /// 1182 gives 113472 / 1366, which is 83 after truncation.
        /// </summary>
        int Get_SB_Height()
        {
            return (spCt_SB.Panel1.Width) * 96 / 1366;
        }
        /// <summary>
        /// Adds the menu space to the scoreboard height. With a width of 1182 and a visible
        /// 24-pixel menu, the splitter goes to 83 + 24 = 107.
        /// </summary>
        int Get_SB_Split_Dis()
        {
           return (spCt_SB.Panel1.Width) * 96 / 1366+iMenuHeight;
        }


        /// <summary>
        /// The first call measures the menu, opens the top panel, places the splitter and embeds a
        /// borderless scoreboard as a child control, then shows and sizes it. Later calls return
        /// the same form without changing it.
        /// </summary>
        public ScoreBoardForm Create_ScoreBoardForm()
        {
            if (scoreBoardForm != null)
                return scoreBoardForm;

            if (MainMenu.Visible)
                iMenuHeight = MainMenu.Height;
            else
                iMenuHeight = 0;

            scoreBoardForm = new ScoreBoardForm();
            spCt_SB.Panel1Collapsed = false;
            spCt_SB.SplitterDistance = Get_SB_Split_Dis();
            // A Form must stop being top-level before it is added to another control's Controls
            // collection; Controls.Add throws for a top-level form.
            scoreBoardForm.TopLevel = false;
            scoreBoardForm.AutoScroll = false;
            spCt_SB.Panel1.Controls.Add(scoreBoardForm);

            scoreBoardForm.FormBorderStyle = FormBorderStyle.None;
            scoreBoardForm.Show();
            scoreBoardForm.MoveResize(new Size(spCt_SB.Panel1.Width, Get_SB_Height()), iMenuHeight);
            return scoreBoardForm;
        }


       /// <summary>
       /// When true, the ControlForm leaves the side panel and becomes a hidden, top-most,
       /// standalone window with a fixed border, and the panel collapses. When false, only
       /// Show_ScoreBoard runs, and the ControlForm is left as it is.
       /// </summary>
       public void SetInAIMode(bool val)
        {
            bInAIMode = val;
            if (bInAIMode)
            {
                spCt_CF.Panel1.Controls.Remove(myCtlForm);
                myCtlForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                // The parent is cleared before TopLevel is set to true, because WinForms throws
                // when a control that has a parent is made top-level.
                myCtlForm.Parent = null;
                myCtlForm.Visible = false;
                myCtlForm.TopMost = true;
                myCtlForm.TopLevel = true;
                spCt_CF.Panel1Collapsed = true;
            }
            else
            {
                Show_ScoreBoard();
            }
        }




        /// <summary>
        /// Applies bScoreBoard_Show. Hidden means collapse the panel, clear the tick and hide the
        /// form. Shown means reopen the panel, resize the form to Get_SB_Height, set the tick and
        /// show it. It does nothing before the scoreboard exists.
        /// </summary>
        void Show_ScoreBoard()
        {
            if (scoreBoardForm == null)
                return;

            if (false == bScoreBoard_Show)
            {
                ScoreBoard_ToolStripMenuItem.Image = null; 
                spCt_SB.Panel1Collapsed = true;
                scoreBoardForm.Hide();
            }
            else
            {
                spCt_SB.Panel1Collapsed = false;
                scoreBoardForm.MoveResize(new Size(spCt_SB.Panel1.Width, Get_SB_Height()), iMenuHeight);
                ScoreBoard_ToolStripMenuItem.Image = Resources.tick;
                scoreBoardForm.Show();
            }
        }

        private void showScoreBoard_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bScoreBoard_Show = !bScoreBoard_Show;
            if (scoreBoardForm != null)
                Show_ScoreBoard();
        }
      
        /// <summary>
        /// Keeps the splitter and the scoreboard's size in step with the top panel's width whenever
        /// that panel is resized.
        /// </summary>
        private void spCt_SB_Panel1_Resize(object sender, EventArgs e)
        {
            if (scoreBoardForm != null)
              {
                spCt_SB.SplitterDistance = Get_SB_Split_Dis();
                scoreBoardForm.MoveResize(new Size(spCt_SB.Panel1.Width, Get_SB_Height()), iMenuHeight); 
            }
        }


        public bool IsReLoadMap()
        {
            return bReLoadMap;
        }
        /// <summary>
        /// After OK, bReLoadMap stays true during the teardown: unload the AI, close Real_Blue and
        /// the ControlForm, unload the scene, then build a new ControlForm. Afterwards it turns off
        /// the overhead camera window and every robot camera and laser display, in both the
        /// settings and the menu ticks.
        /// </summary>
        private void MapSelection_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult iResult = LanHelp.Show("Quit the current map and return to main map selection dialog?", "退出当前地图，回到主地图选择对话框？",LanHelp.Get("Confirm","确认"), MessageBoxButtons.OKCancel);
            if (iResult == DialogResult.Cancel)
                return;


            bReLoadMap = true;
            Virtual_Blue.UnLoadAI();
            Real_Blue.Close();
            myCtlForm.Close();
            CSRS_Help.UnloadScene();

            // Fixed 600 ms pause between unloading the scene and creating the new ControlForm; the
            // UI thread is blocked for that time.
            Thread.Sleep(600);
            myCtlForm = new ControlForm(MyKey, this, false);
            myCtlForm.Show();
            UpdateMenuLanguage();
            bReLoadMap = false;

            // Read, change, write back: the camera window settings are fetched, the show flag is
            // cleared, and the result is stored with SetMainCamWindowPara.
            MainCamWindowPara _MCWP = CSRS_Help.GetMainCamWindowPara();
       
            _MCWP.bShow = false;
            CSRS_Help.SetMainCamWindowPara(_MCWP);
            Display_OverheadCamera_TSMI.Image = null;



            //更新机器人视图菜单
            BRASAREL_WheelWithArm_RobotEntity.BotPara _BP = Virtual_Blue.GetBotPara();

            _BP.bShowFrontCam = false;
            _BP.bShowLeftCam = false;
            _BP.bShowRightCam = false;
            // 0 clears all six laser bits that Laser_TSMI_Click sets.
            _BP.iShowLaser_ZALDEREN = 0;
            Virtual_Blue.SetBotPara(_BP);

            Robot_FrontCamera_TSMI.Image = null;
            Robot_LeftCamera_TSMI.Image = null;
            Robot_RightCamera_TSMI.Image = null;

            Robot_TopBack_Laser_TSMI.Image = null;
            Robot_TopFront_Laser_TSMI.Image = null;
            Robot_BottomBack_Laser_TSMI.Image = null;
            Robot_BottomFront_Laser_TSMI.Image = null;
            Robot_BottomLeft_Laser_TSMI.Image = null;
            Robot_BottomRight_Laser_TSMI.Image = null;
        }

        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void StatusBar_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bShowStatusBar = !bShowStatusBar;
            if (bShowStatusBar)
                StatusBar_ToolStripMenuItem.Image = Resources.tick;
            else
                StatusBar_ToolStripMenuItem.Image = null;
            // Passes the new state on after the tick has changed, so the menu and the simulator
            // agree.
            CSRS_Help.Set_ShowStatus(bShowStatusBar);
        }

        /// <summary>
        /// The three main-camera handlers act as a radio group through their tick images, and each
        /// sends its own FID value. Only this choice enables the Delivery System item again; the
        /// two robot views clear that item, send 0 and disable it.
        /// </summary>
        private void mainCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CSRS_Help.Set_MainCamera_FID(1000);
            mainCameraToolStripMenuItem.Image = Resources.tick;
            CSBotFrontCamera_ToolStripMenuItem.Image = null;
            csBot_FollowingCamera_ToolStripMenuItem.Image = null;
            Display_DeliverySystem_TSMI.Enabled = true;
        }

        /// <summary>
        /// Same pattern as mainCameraToolStripMenuItem_Click with FID 6000; the delivery display is
        /// switched off before its item is disabled.
        /// </summary>
        private void csBotFrontCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CSRS_Help.Set_MainCamera_FID(6000);
            mainCameraToolStripMenuItem.Image = null;
            CSBotFrontCamera_ToolStripMenuItem.Image = Resources.tick;
            csBot_FollowingCamera_ToolStripMenuItem.Image = null;

            Display_DeliverySystem_TSMI.Image = null;
            CSRS_Help.ZALDEREN_SetShowTS_InSim(0);
            Display_DeliverySystem_TSMI.Enabled = false;
        }

        /// <summary>
        /// Same as the front camera handler, but with FID 6001.
        /// </summary>
        private void csBotFollowingCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CSRS_Help.Set_MainCamera_FID(6001);

            mainCameraToolStripMenuItem.Image = null;
            CSBotFrontCamera_ToolStripMenuItem.Image = null;
            csBot_FollowingCamera_ToolStripMenuItem.Image = Resources.tick;
            Display_DeliverySystem_TSMI.Image = null;
            CSRS_Help.ZALDEREN_SetShowTS_InSim(0);
            Display_DeliverySystem_TSMI.Enabled = false;
        }

        /// <summary>
        /// Modal dialog; the menu waits until the dialog is closed.
        /// </summary>
        private void GraphicSetting_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GraphicSettingForm tempGraphicSettingForm = new GraphicSettingForm();
            tempGraphicSettingForm.ShowDialog();
        }

        /// <summary>
        /// Tries a PDF in the help folder for the current language first, then a CHM file, and
        /// opens the first one found with its associated application. If the extension has no
        /// association, it tells the user and stops without trying the other format. Any exception
        /// is shown in a message box.
        /// </summary>
        private void help2_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string hfile = CS.Base.Doc.CSF.Get(CSFolder.CSF_Help) + CBase.LanHelp.Get("Help\\CSRS_Help.pdf", "Help\\CSRS_Help_CN.pdf");
                   
                if (File.Exists(hfile))
                {
                    if (!FileAssociation.IsAssociated(".pdf"))
                    {
                        CBase.LanHelp.Show("Please set a default application for opening \".pdf\" file.", "请在视窗（Windows）系统中设置打开\".pdf\" 文件的默认应用程序.");
                        return;
                    }
                    Process help = new Process();


                    help.StartInfo.FileName = hfile.Replace('\\', Path.DirectorySeparatorChar); // the opener takes this system's separator

                    FileAssociation.UseOpener(help.StartInfo);
                    help.Start();
                    help.Dispose();

                    return;
                }

                hfile = CS.Base.Doc.CSF.Get(CSFolder.CSF_Help) + CBase.LanHelp.Get("Help\\CSRS_Help.chm", "Help\\CSRS_Help_CN.chm");

                if (File.Exists(hfile))
                {
                    if (!FileAssociation.IsAssociated(".chm"))
                    {
                        CBase.LanHelp.Show("Please set a default application for opening \".chm\" file.","请在视窗（Windows）系统中设置打开\".chm\" 文件的默认应用程序.");
                        return;
                    }
                    Process help = new Process();


                    help.StartInfo.FileName = hfile;

                    FileAssociation.UseOpener(help.StartInfo);
                    help.Start();
                    help.Dispose();

                    return;
                }
                CBase.LanHelp.Show("Help file is not exist!", "帮助文件不存在!");

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// One-shot: maximizes the form, then disables the timer so later ticks do not happen.
        /// </summary>
        private void timerStart_Tick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            timerStart.Enabled = false;
        }

        private void aboutGP_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBoxCSRS tempAboutBoxCSRS = new AboutBoxCSRS();
            tempAboutBoxCSRS.Show();
        }

        private void Robot_CaptureRightCameraImage_TSMI_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the robot settings dialog modally; each camera handler passes its own index. After
        /// the dialog closes, the tick is read back from the stored flag, so it matches the current
        /// setting even if the dialog was cancelled.
        /// </summary>
        private void Robot_FrontCamera_TSMI_Click(object sender, EventArgs e)
        {
            CSBotSettingForm _f = new CSBotSettingForm(Virtual_Blue, true, 0);
            _f.ShowDialog();
            if(Virtual_Blue.GetBotPara().bShowFrontCam)
              Robot_FrontCamera_TSMI.Image = Resources.tick;
            else
              Robot_FrontCamera_TSMI.Image = null;
        }

        private void Robot_LeftCamera_TSMI_Click(object sender, EventArgs e)
        {
            CSBotSettingForm _f = new CSBotSettingForm(Virtual_Blue, true, 2);
            _f.ShowDialog();
            if (Virtual_Blue.GetBotPara().bShowLeftCam)
                Robot_LeftCamera_TSMI.Image = Resources.tick;
            else
                Robot_LeftCamera_TSMI.Image = null;
        }

        private void Robot_RightCamera_TSMI_Click(object sender, EventArgs e)
        {
            CSBotSettingForm _f = new CSBotSettingForm(Virtual_Blue, true, 3);
            _f.ShowDialog();
            if (Virtual_Blue.GetBotPara().bShowRightCam)
                Robot_RightCamera_TSMI.Image = Resources.tick;
            else
                Robot_RightCamera_TSMI.Image = null;
        }
        /// <summary>
        /// Toggles one laser bit in iShowLaser_ZALDEREN and sets the tick to match. The caller
        /// passes a single-bit mask, so adding or subtracting it works like XOR.
        /// </summary>
        void Laser_TSMI_Click(ref ToolStripMenuItem TSMI,int ival)
        {
            BRASAREL_WheelWithArm_RobotEntity.BotPara _BP = Virtual_Blue.GetBotPara();
            // Example: a mask of 0x05 with ival 0x04 gives an AND of 4, so the bit is subtracted,
            // leaving 0x01, and the tick is cleared. A mask of 0x01 with ival 0x04 gives 0, so the
            // bit is added, giving 0x05, and the tick is shown.
            int iResult = _BP.iShowLaser_ZALDEREN & ival;
            if (iResult > 0)
                _BP.iShowLaser_ZALDEREN = _BP.iShowLaser_ZALDEREN - ival;
            else
                _BP.iShowLaser_ZALDEREN = _BP.iShowLaser_ZALDEREN + ival;
            Virtual_Blue.SetBotPara(_BP);
            if (iResult==0)
                TSMI.Image = Resources.tick;
            else
                TSMI.Image = null;
        }
        /// <summary>
        /// Each laser handler passes one distinct bit, from 0x01 to 0x20, so the six lasers use the
        /// low six bits.
        /// </summary>
        private void Robot_TopFront_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_TopFront_Laser_TSMI, 0x00000001);
        }

        private void Robot_TopBack_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_TopBack_Laser_TSMI, 0x00000002);
        }

        private void Robot_BottomFront_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_BottomFront_Laser_TSMI, 0x00000004);
        }

        private void Robot_BottomBack_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_BottomBack_Laser_TSMI, 0x00000008);
        }

        private void Robot_BottomLeft_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_BottomLeft_Laser_TSMI, 0x00000010);
        }

        private void Robot_BottomRight_Laser_TSMI_Click(object sender, EventArgs e)
        {
            Laser_TSMI_Click(ref Robot_BottomRight_Laser_TSMI, 0x00000020);
        }

       


        /// <summary>
        /// Sets only the target path in the export folder and raises bSaveSensorData on
        /// Virtual_Blue; the message is shown straight away.
        /// </summary>
        private void Robot_CaptureSensorData_TSMI_Click(object sender, EventArgs e)
        {
            Virtual_Blue.SensorDataFile = CSF.Get(CSFolder.CSF_Export) + "DRANEBEX_ZALDEREN.SDA";
            Virtual_Blue.bSaveSensorData = true;
            CBase.LanHelp.Show("The sensor data has been saved to : " + Virtual_Blue.SensorDataFile + ".", "传感器数据已保存到" + Virtual_Blue.SensorDataFile + "。");

        }

        private void Robot_RecordSensorDataStream_TSMI_Click(object sender, EventArgs e)
        {

            // bRecordSST records that recording was started from this menu. The menu text and icon
            // switch between Start and Stop, so a recording that stopped by itself takes the Stop
            // branch and puts the menu back.
            if (!bRecordSST)
            {
                bRecordSST = true;
                // The file name is fixed, so every recording uses the same path in the export
                // folder.
                Virtual_Blue.SensorDataStreamFile = CSF.Get(CSFolder.CSF_Export) + "DRANEBEX_ZALDEREN.SST";
                Virtual_Blue.StartRecordRobotDataStream();
                CBase.LanHelp.Show("The sensor data will be saved to : " + Virtual_Blue.SensorDataStreamFile + ". The recording will stop automatically after 10 miniuts.", "传感器数据流将保存到" + Virtual_Blue.SensorDataStreamFile + "。1m分钟后系统会自动停止保存传感器数据。");
                Robot_RecordSensorDataStream_TSMI.Image = Resources.Stop;
                Robot_RecordSensorDataStream_TSMI.Text = CBase.LanHelp.Get("Stop to record Sensor Data Stream", "停止记录传感器数据流");
            }
            else
            {
                bRecordSST = false;
                Virtual_Blue.StopRecordRobotDataStream();
                Robot_RecordSensorDataStream_TSMI.Image = Resources.Play;
                Robot_RecordSensorDataStream_TSMI.Text = CBase.LanHelp.Get("Start to record Sensor Data Stream","开始记录传感器数据流");
            }
        }

        /// <summary>
        /// Does nothing unless recording was started from the menu. Once Virtual_Blue reports that
        /// the stream has stopped, it runs the menu handler, which calls StopRecordRobotDataStream
        /// again and resets the flag, caption and icon.
        /// </summary>
        public void Update_RecordSensorDataStream_TSMI()
        {
            if (!bRecordSST)
                return;
            if (Virtual_Blue.IsRobotDataStreamStopped())
                Robot_RecordSensorDataStream_TSMI_Click(Robot_RecordSensorDataStream_TSMI, null);
        }
        /// <summary>
        /// Modal dialog; after it closes, the tick is set from ICameraShow.
        /// </summary>
        private void OverheadCamera_TSMI_Click(object sender, EventArgs e)
        {
            GlobalCameraWinForm _f = new GlobalCameraWinForm();
            _f.ShowDialog();
            if(_f.ICameraShow())
              Display_OverheadCamera_TSMI.Image = Resources.tick;
            else
              Display_OverheadCamera_TSMI.Image = null;
        }

        /// <summary>
        /// The tick image itself holds the state: no tick means turn the display on with 2, a tick
        /// means turn it off with 0. The robot-camera handlers also clear this tick and send 0.
        /// </summary>
        private void Display_DeliverySystem_TSMI_Click(object sender, EventArgs e)
        {
            if(Display_DeliverySystem_TSMI.Image==null)
            {
                Display_DeliverySystem_TSMI.Image = Resources.tick;
                CSRS_Help.ZALDEREN_SetShowTS_InSim(2);
            }
            else
            {
                Display_DeliverySystem_TSMI.Image = null;
                CSRS_Help.ZALDEREN_SetShowTS_InSim(0);
            }
        }
    }
}
