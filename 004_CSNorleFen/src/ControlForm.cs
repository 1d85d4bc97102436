/*
 * Runs the simulator's control panel, a small always-on-top window from which the user picks a
 * map, chooses the virtual or real robot, loads an AI, and starts, pauses and stops games.
 * Construction shows the map dialog and loads the field before the designer controls exist. Load
 * then checks the key passed to the constructor, skins the picture-box buttons from bitmaps and
 * starts a 32 ms timer whose tick advances game logic, refreshes sensor readouts and repaints.
 * Button states follow GameInfo.game_state through UpdateButtons, which most handlers call after
 * changing the game. An AI-test layout moves or hides controls when the state machine form reports
 * bAITestPlay. Recorded games can be replayed from a text file on a background thread, and in
 * ICOOL mode a finished game can be packed into a submission archive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using CBase;
using BRASAREL;
using System.Drawing;
using CS.AI.StateMachine.ZALDEREN;
using CS.AI.StateMachine.Predefined;
using System.Runtime.InteropServices;
using System.Diagnostics;
using CS.Device;
using CS.Base.Doc;
using CS.NorleFen.Properties;
using CS.Math3D;
using CS.Base.Run_Time;
using System.Threading;
using System.Windows.Forms.VisualStyles;

namespace CS.NorleFen
{
    public partial class ControlForm : Form
    {
        /// <summary>
        /// Win32 message and hit-test codes: ControlForm_MouseDown sends a non-client
        /// left-button-down on the caption, so dragging anywhere on the panel moves the window.
        /// </summary>
        public const Int32 WM_NCLBUTTONDOWN = 0xA1;
        public const Int32 HT_CAPTION = 0x2;

        [DllImportAttribute("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Used with ShowWindow after the AI dialog closes, to minimize the process's console
        /// window.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetConsoleWindow")]
        static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        /// <summary>
        /// A left-button press releases the mouse capture and then reports the press as a hit on
        /// the title bar, so the system starts its own window drag. Any failure is ignored.
        /// </summary>
        private void ControlForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try { ReleaseCapture(); // user32 is missing under Mono
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Map configuration picked in the map selection dialog during construction. The field,
        /// camera views, start point, colors and results all come from it, and Ctrl+C writes it
        /// back to a file.
        /// </summary>
        private DraneBexConfig _DraneBexCfg;
        /// <summary>
        /// Static, so the list is shared by every ControlForm instance, and InitAITestinCtls
        /// appends to it on each Load. Each entry pairs a control with its normal and AI-test
        /// positions.
        /// </summary>
        private static List<AI_Control> AIP_Ctrls = new List<AI_Control>();
        /// <summary>
        /// Controls hidden while the AI-test layout is shown and made visible again when it is
        /// left.
        /// </summary>
        private static List<Control> AIP_Ctrls_InVisble = new List<Control>();

        /// <summary>
        /// Load compares the string passed to the constructor against this constant and ends the
        /// process when they differ.
        /// </summary>
        internal const string MyKey = "KFJCLRclrLKAJFKLAJFklCLRclrfsgskdwe54CLRclr3jgklsdfjgklsdfjgkls37259734957";
        private string YourKey = null;
        /// <summary>
        /// Loop counter of CSDevThread, incremented once per two-second pass. It decides on which
        /// passes authentication runs.
        /// </summary>
        private static Int32 DevThreadCount = 0;

        private bool isAnotherInstanceOpen = false;
        /// <summary>
        /// Named system mutex. SingletonApp takes it without waiting, so a second process cannot
        /// take the same name and exits.
        /// </summary>
        private Mutex mutex_app = new Mutex(false, "BRASAREL.DRANEBEX.Sim.App");

        /// <summary>
        /// Main simulator window. It stays null with the single-argument constructor, and the tick
        /// and FormClosing check for that before calling into it.
        /// </summary>
        private DRANEBEXSimForm dranebexSimForm = null;
        private MapSelectForm map_sel_form = null;
        /// <summary>
        /// Set once Load has skinned the buttons and initialized the state machine form.
        /// MyUpdate_Tick does nothing until then.
        /// </summary>
        private bool bLoaded = false;

        /// <summary>
        /// Background for the AI-test layout. CP_BK_BMP is the normal one, and AIP_Update swaps
        /// between the two.
        /// </summary>
        private Bitmap CP_AI_Test_BMP = null;

        private Bitmap CP_BK_BMP = null;
        private ScoreBoardForm scoreForm = null;

        /// <summary>
        /// Window size captured at the start of Load, before any resizing. UpdateMapSensorPanel
        /// derives every panel size from it.
        /// </summary>
        private Size CP_FullSize;
        /// <summary>
        /// Added to a control's location to get its AI-test position: 186 pixels higher, same X.
        /// </summary>
        private Size AIP_Offset = new Size(0, -186);

        /// <summary>
        /// Designer bounds of the sensor zoom box, captured in Load before any layout change. Used
        /// to restore its size and to compute the collapsed panel height.
        /// </summary>
        private Rectangle pB_SensorZoom_Rect;

        /// <summary>
        /// Advanced on every sensor refresh, so that a LED value of 1 blinks.
        /// </summary>
        private int LED_FlashCount = 0;
        public static Int32 UpdateCount = 0;
        private List<Int32> tRecs = new List<int>();
        private DateTime last = DateTime.Now;
        /// <summary>
        /// Together with last, records the milliseconds between timer ticks, one entry per tick.
        /// </summary>
        private List<Int32> spans = new List<int>();
        /// <summary>
        /// True when the panel should take keyboard focus on the next tick that has no modal dialog
        /// open.
        /// </summary>
        private bool bDoFirstFocused = true;
        /// <summary>
        /// ICOOL submission step, 0 when nothing is pending. Relocation and the AI-test stop button
        /// clear it.
        /// </summary>
        private int iSubmission = 0;

        /// <summary>
        /// Passed to the state machine form's InitSMForm in Load.
        /// </summary>
        internal const string AIString = "dksCLRfklsCLRjflkaslCLRsjlkQWDEMBCSCLRMDBSKBVKn<CLRsndnsdnkkBRASAREL";

        /// <summary>
        /// One frame of a recorded game: its time from replay start, the robot's sensor and
        /// actuator values, and its pose.
        /// </summary>
        public class ReplayRecord
        {
            /// <summary>
            /// Seconds from the start of the replay at which this frame applies.
            /// CSRS_Replay_LoadData spreads the frames evenly over the end time when frame 10 has
            /// no time.
            /// </summary>
            public float TimeF = 0;
            public BotInOutData myIO = new BotInOutData();
            /// <summary>
            /// Rotation (R) and position (P), read from the file as integers and scaled by 0.001.
            /// </summary>
            public float RX = 0;
            public float RY = 0;
            public float RZ = 0;
            public float PX = 0;
            public float PY = 0;
            public float PZ = 0;
            public ReplayRecord()
            {
            }
        }
        /// <summary>
        /// Frames loaded from a replay file, in file order.
        /// </summary>
        private List<ReplayRecord> CSRS_Replay_Data = new List<ReplayRecord>();
        /// <summary>
        /// Frame the replay thread has reached. The background thread assigns this reference, and
        /// the timer tick and score board read it.
        /// </summary>
        private ReplayRecord curCSRS_Replay_Frame = new ReplayRecord();
        List<Keys> MyKeys = new List<Keys>();

        // For ZoomInOut
        private bool bSensorPanelExpanded = true;

        /// <summary>
        /// Tiles cut from the robot bitmap by Init_pBSensorBMPS, indexed [column, row], each 58 by
        /// 22 pixels. In the AI-test layout the zoom box shows one of them.
        /// </summary>
        private Bitmap[,] pB_Sensor_Bmps = new Bitmap[4, 8];
        // For AI Template Test
        public RED_StateMachineForm StateMachineForm = null;
        /// <summary>
        /// AI file last passed to AI_Play, reused when the play button is clicked in the AI-test
        /// layout.
        /// </summary>
        private string _AI_File = null;

        // For AI Debug
        private RobotDebugInfo RobotDebugForm = new RobotDebugInfo();
        /// <summary>
        /// Kept in a picture box's Tag. It holds the image for each visual state, the robot the box
        /// selects (robot boxes only) and whether that robot is the selected one.
        /// </summary>
        private class PicBoxCtrl
        {
            public Bitmap Normal;
            public Bitmap Hover;
            public Bitmap Gray;
            public Bitmap Normal_Selected;
            public Bitmap Disable_Selected;
            public object robot;
            /// <summary>
            /// Only the robot boxes use this. Hovering over a selected robot box leaves its image
            /// unchanged.
            /// </summary>
            public bool bClicked = false;
            public PicBoxCtrl(Bitmap nm, Bitmap hv, Bitmap gy, object rob, Bitmap nm_sl = null, Bitmap gy_sl = null)
            {
                Normal = nm;
                Hover = hv;
                Gray = gy;
                robot = rob;
                Normal_Selected = nm_sl;
                Disable_Selected = gy_sl;
            }
        }

        /// <summary>
        /// A control with its designer location (Orgin) and its location in the AI-test layout
        /// (AIP).
        /// </summary>
        struct AI_Control
        {
            public Control ctl;
            public Point Orgin;
            public Point AIP;
            public AI_Control(Control Ctrl, Point CP, Point AI_TP)
            {
                ctl = Ctrl;
                Orgin = CP;
                AIP = AI_TP;
            }
        }

        /// <summary>
        /// Referee box kind for CoSpace games. It stays None until the selection dialog is answered
        /// in pB_GamePlay_Click, and Ctrl+R sets it back to None.
        /// </summary>
        private RefereeBoxTypeSelectionForm.RefereeBoxType refereeBoxType = RefereeBoxTypeSelectionForm.RefereeBoxType.None;
        /// <summary>
        /// Set by Ctrl+R to force the referee box setup dialog on the next CoSpace start. It is
        /// cleared once a setup dialog has been shown.
        /// </summary>
        private bool bRefConfig = false;

        /// <summary>
        /// Pairs a robot ID with the text shown for it.
        /// </summary>
        public struct SBInfoItem
        {
            public RobotID robID;
            public string ShowInfo;
            public SBInfoItem(RobotID rID, string sw_info)
            {
                robID = rID;
                ShowInfo = sw_info;
            }
        }

        /// <summary>
        /// Text brushes for the painted readouts: brush_uni on the Uni platform and brush_u19 on
        /// every other platform.
        /// </summary>
        private Brush brush_u19 = new SolidBrush(Color.FromArgb(220, 210, 240));
        private Brush brush_uni = new SolidBrush(Color.FromArgb(220, 230, 250));

        /// <summary>
        /// Constructor without a simulator window: dranebexSimForm stays null and the platform
        /// resources are always loaded.
        /// </summary>
        public ControlForm(string CF)
        {
            YourKey = CF;
            InitializeComponent_Inner(true);
            MouseDown += new MouseEventHandler(ControlForm_MouseDown);
        }

        /// <summary>
        /// Constructor used with the simulator window. With bLoadResource false, resources already
        /// unpacked are reused and the running game is reset before a new map is picked (see
        /// InitPlatform).
        /// </summary>
        public ControlForm(string CF, DRANEBEXSimForm dranebexForm, bool bLoadResource)
        {
            dranebexSimForm = dranebexForm;
            YourKey = CF;
            InitializeComponent_Inner(bLoadResource);
            MouseDown += new MouseEventHandler(ControlForm_MouseDown);
        }

        /// <summary>
        /// Rebuilds the unpacked media folders. The five folders under the ADC resource path are
        /// emptied, the archive ZALDEREN.cz is unpacked with the key from Archive.GetMap, and
        /// images for languages not in use are deleted. Any exception is swallowed, so missing
        /// media only shows up later, when InitPicBoxCtrl loads its bitmaps.
        /// </summary>
        private void LoadMediaResource()
        {
            try
            {
                string local_ad_path = CSF.Get(CSFolder.ADC_Resource);

                DeleteDirectory(local_ad_path + "AP");
                DeleteDirectory(local_ad_path + "Platform");
                DeleteDirectory(local_ad_path + "SB");
                DeleteDirectory(local_ad_path + "Info");
                DeleteDirectory(local_ad_path + "CP");
                Archive.UnZipFile(local_ad_path + "ZALDEREN.cz", Archive.GetMap());

                // Files whose names start with CN_ are only needed for a Chinese display, so every
                // other language drops them from all five folders.
                if (LanHelp.iLanShow != LanguageID.Chinese)
                {
                    DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path + "AP"), "CN_");
                    DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path + "Platform"), "CN_");
                    DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path + "SB"), "CN_");
                    DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path + "Info"), "CN_");
                    DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path + "CP"), "CN_");

                }
                // With English help, files marked DEFCN are also dropped from the simulator
                // resource folder.
                if (LanHelp.iLanHelp == LanguageID.English)
                {
                   local_ad_path = CSF.Get(CSFolder.DRANEBEX_Resource);
                   DeleteLanFiles(new System.IO.DirectoryInfo(local_ad_path), "DEFCN");
                }

            }
            catch { }
        }

        /// <summary>
        /// Empties a folder but keeps the folder itself: files are deleted first, then subfolders
        /// with their contents. A missing folder is a no-op. A file or subfolder that cannot be
        /// deleted is skipped. Only an error while listing the folder itself reaches the message
        /// box.
        /// </summary>
        private static void DeleteDirectory(string target_dir)
        {
            try
            {
                if (!System.IO.Directory.Exists(target_dir)) return;

                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(target_dir);

                foreach (System.IO.FileInfo fi in dir.GetFiles())
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch
                    {
                    }
                }

                foreach (System.IO.DirectoryInfo d in dir.GetDirectories())
                {
                    try
                    {
                        d.Delete(true);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Deletes each file in di and all its subfolders whose first five characters, upper-cased,
        /// contain preLanHead. For example, CN_Normal.bmp gives CN_NO, which contains CN_, so the
        /// file is deleted. A name shorter than five characters makes Substring throw inside the
        /// per-file try, and that file is left alone.
        /// </summary>
        private static void DeleteLanFiles(System.IO.DirectoryInfo di, string preLanHead)
        {
            try
            {
                foreach (System.IO.FileInfo fi in di.GetFiles())
                {
                    try
                    {
                        if (fi.Name.Substring(0,5).ToUpper().Contains(preLanHead)) fi.Delete();
                    }
                    catch
                    {
                    }
                }

                foreach (System.IO.DirectoryInfo d in di.GetDirectories())
                    DeleteLanFiles(d, preLanHead);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Takes the named mutex without waiting. WaitOne returns false when another holder has it;
        /// the user is then told and the process ends with code 0.
        /// </summary>
        private void SingletonApp()
        {
            isAnotherInstanceOpen = !mutex_app.WaitOne(TimeSpan.Zero);

            if (isAnotherInstanceOpen)
            {
                Console.WriteLine("Only One instance of this app is allowed.");
                LanHelp.Show("Only One CoSpace Robot Studio APP is allowed.",
                    "只允许一个酷思倍仿真应用运行！");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Prepares the platform and map before the panel's controls are created. On first start
        /// (bLoadResource) the system is initialized and the media unpacked. On a reload the
        /// current game is stopped, milestones are cleared and the AI is unloaded, so the new map
        /// starts clean. The map dialog is modal, and its choice becomes _DraneBexCfg, which loads
        /// the field and initializes GameControl.
        /// </summary>
        private void InitPlatform(bool bLoadResource)
        {
            if (bLoadResource)
            {
                ZALDEREN_SYS.Init("ZALDEREN", 6);
                LoadMediaResource();
            }
            else
            {
                AllEntities.SYS_MileStones.Clear();

                GameControl.GameStop(true);

                AllEntities.Virtual_Blue.UnLoadAI();
                GameInfo.BlueBot.Quit = false;
            }
            string localFile = CSF.Get(CSFolder.ADC_Resource);
            map_sel_form = new MapSelectForm(dranebexSimForm);
            map_sel_form.ShowDialog();
            _DraneBexCfg = map_sel_form.curMapCfg;

            FieldLoader.LoadField(_DraneBexCfg);

            GameControl.Init(ref _DraneBexCfg);

            // Milestones with a station ID of 0 or more are pits and get pit colors; negative IDs
            // get center colors. Both kinds use the pit color for the no-items state.
            foreach (SYS_MileStone ms in AllEntities.SYS_MileStones)
            {
                if (ms.StationID >= 0)
                    ms.obj.SetColor(_DraneBexCfg.PitColor_Normal, _DraneBexCfg.PitColor_Stopped, _DraneBexCfg.PitColor_NoItems);
                else
                    ms.obj.SetColor(_DraneBexCfg.CenterColor_Normal, _DraneBexCfg.Center_Stopped, _DraneBexCfg.PitColor_NoItems);
            }

            // Must exist before Load, which calls InitSMForm on it; UpdateButtons also reads its
            // bAITestPlay.
            StateMachineForm = new CS.AI.StateMachine.ZALDEREN.RED_StateMachineForm();
        }

        /// <summary>
        /// Runs InitPlatform before InitializeComponent, so the map is chosen and the field loaded
        /// before any designer control exists.
        /// </summary>
        private void InitializeComponent_Inner(bool bLoadResource = true)
        {
            InitPlatform(bLoadResource);
            InitializeComponent();
        }

        /// <summary>
        /// Skins one picture box. Each source bitmap is a full-panel image, and the box gets the
        /// part lying under its own rectangle: pB_AI at (147,100), size 66 by 49, gets pixels 147
        /// to 212 across and 100 to 148 down from Normal, Hover and Disable. When pb_pos is given,
        /// pb first takes its location and size. Selected images are made only when gy_sl is given,
        /// and nm_sl must then be given too. With bPB_STD_Hover the shared hover and leave handlers
        /// are attached.
        /// </summary>
        private void InitPBCtrl_One(Bitmap nm, Bitmap hv, Bitmap gy, PictureBox pb, PictureBox pb_pos, object rob, bool bPB_STD_Hover,
            Bitmap nm_sl = null, Bitmap gy_sl = null)
        {
            if (pb_pos != null)
            {
                pb.Location = pb_pos.Location;
                pb.Size = pb_pos.Size;
            }

            Bitmap dbNM = new Bitmap(pb.Width, pb.Height);
            Rectangle pb_rect = new Rectangle(pb.Location, pb.Size);
            Graphics g = Graphics.FromImage(dbNM);
            g.DrawImage(nm, 0, 0, pb_rect, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap dbHV = new Bitmap(pb_rect.Width, pb_rect.Height);
            g = Graphics.FromImage(dbHV);
            g.DrawImage(hv, 0, 0, pb_rect, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap dbGY = new Bitmap(pb_rect.Width, pb_rect.Height);
            g = Graphics.FromImage(dbGY);
            g.DrawImage(gy, 0, 0, pb_rect, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap dbGY_SL = null;
            Bitmap dbNM_SL = null;

            if (gy_sl != null)
            {
                dbGY_SL = new Bitmap(pb_rect.Width, pb_rect.Height);
                g = Graphics.FromImage(dbGY_SL);
                g.DrawImage(gy_sl, 0, 0, pb_rect, GraphicsUnit.Pixel);
                g.Dispose();

                dbNM_SL = new Bitmap(pb_rect.Width, pb_rect.Height);
                g = Graphics.FromImage(dbNM_SL);
                g.DrawImage(nm_sl, 0, 0, pb_rect, GraphicsUnit.Pixel);
                g.Dispose();
            }

            // The Tag now holds the PicBoxCtrl that every hover, leave and state update casts
            // back.
            pb.Tag = new PicBoxCtrl(dbNM, dbHV, dbGY, rob, dbNM_SL, dbGY_SL);
            if (bPB_STD_Hover)
            {
                pb.MouseHover += PicBox_MouseHover;
                pb.MouseLeave += PicBox_MouseLeave;
            }
            pb.BackgroundImage = dbNM;
        }

        /// <summary>
        /// Loads the panel skin and skins every button from it. The robot boxes carry their robot
        /// objects, and the virtual robot is selected at once, so a robot is selected before the
        /// timer runs. Errors are shown in a message box and leave the panel unskinned.
        /// </summary>
        private void InitPicBoxCtrl()
        {
            try
            {
                Bitmap bm_nm = null;
                Bitmap bm_gy = null;
                Bitmap bm_hv = null;

                Bitmap bm_nm_sl = null;
                Bitmap bm_gy_sl = null;

                string sCP_Pic_Base = CSF.Get(CSFolder.ADC_Resource) + "CP\\";
                sCP_Pic_Base = sCP_Pic_Base + ZALDEREN_SYS.curPltfm.AppID.ToString() + "\\";

                // Images are kept per app ID and per language, for example
                // CP\<AppID>\EN_Normal.bmp.
                if (LanHelp.iLanShow == LanguageID.Chinese) sCP_Pic_Base += "CN_";
                else sCP_Pic_Base += "EN_";
                sCP_Pic_Base = sCP_Pic_Base.Replace('\\', System.IO.Path.DirectorySeparatorChar); // the bitmap decoder maps no '\' under Mono

                // CP_BK_BMP keeps the Normal image as the panel background.
                CP_BK_BMP = bm_nm = new Bitmap(sCP_Pic_Base + "Normal.bmp");
                bm_hv = new Bitmap(sCP_Pic_Base + "Hover.bmp");
                bm_gy = new Bitmap(sCP_Pic_Base + "Disable.bmp");

                bm_nm_sl = new Bitmap(sCP_Pic_Base + "Normal_Selected.bmp");
                bm_gy_sl = new Bitmap(sCP_Pic_Base + "Disable_Selected.bmp");

                CP_AI_Test_BMP = new Bitmap(sCP_Pic_Base + "AI_Test.bmp");

                if (bm_nm == null || bm_hv == null || bm_gy == null || bm_nm_sl == null
                    || bm_gy_sl == null || CP_AI_Test_BMP == null)
                {
                    RscSYS.Show("Error initialize Rescue GUI.", "初始化用户界面出错。");
                    return;
                }

                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_GameMode_Virtual, pB_GameMode_Virtual, null, false,
                    bm_nm_sl, bm_gy_sl);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_GameMode_CoSpace, pB_GameMode_CoSpace, null, false,
                    bm_nm_sl, bm_gy_sl);

                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_AI, pB_AI, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_Blue_Load, pB_Blue_Load, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_Blue_Relocate, pB_Blue_Relocate, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_Help, pB_Help, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_Debug, pB_Debug, null, true);

                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_GamePlay, pB_GamePlay, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_GamePause, pB_GamePause, null, true);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, pB_GameStop, pB_GameStop, null, true);

                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, PB_Rob_RealBlue, PB_Rob_RealBlue, AllEntities.Real_Blue, false);
                InitPBCtrl_One(bm_nm, bm_hv, bm_gy, PB_Rob_VirtualBlue, PB_Rob_VirtualBlue, AllEntities.Virtual_Blue, false);

                // Selecting the virtual robot paints its box Normal and disables it. Treating the
                // real robot's box as if the mouse had left paints it Gray, because it is not the
                // selected one.
                PB_Rob_Click(PB_Rob_VirtualBlue, null);
                PB_Rob_MouseLeave(PB_Rob_RealBlue, null);

                // This is the same bitmap the buttons were cut from, so each button in its normal
                // state matches the background under it.
                BackgroundImage = CP_BK_BMP;

                label_Field.Text = LanHelp.Get("Field", "场地");
                label_Robot.Text = LanHelp.Get("Robot", "机器人");
                Text = LanHelp.Get("Control Panel", "控制面板");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Shared hover for standard buttons: the hover image is shown only when the button is
        /// enabled, and a disabled button keeps its current image.
        /// </summary>
        private void PicBox_MouseHover(Object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)(pb.Tag);

            if (pb.Enabled) pb.BackgroundImage = pbc.Hover;
            pb.Invalidate();
        }

        /// <summary>
        /// Shared leave: Normal when enabled, Gray when disabled. PicBox_Update calls it directly
        /// to repaint after enable states change.
        /// </summary>
        private void PicBox_MouseLeave(Object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)(pb.Tag);

            if (pb.Enabled)
                pb.BackgroundImage = pbc.Normal;
            else
                pb.BackgroundImage = pbc.Gray;
            pb.Invalidate();
        }

        /// <summary>
        /// Repaints the eight standard buttons to match their Enabled flags.
        /// </summary>
        private void PicBox_Update()
        {
            PicBox_MouseLeave(pB_AI, null);
            PicBox_MouseLeave(pB_Blue_Load, null);
            PicBox_MouseLeave(pB_Blue_Relocate, null);
            PicBox_MouseLeave(pB_Help, null);
            PicBox_MouseLeave(pB_Debug, null);
            PicBox_MouseLeave(pB_GamePlay, null);
            PicBox_MouseLeave(pB_GamePause, null);
            PicBox_MouseLeave(pB_GameStop, null);
        }

        /// <summary>
        /// Recomputes which buttons can be clicked from the game state. Everything starts enabled
        /// except Debug. Play disables load, play and AI and enables Debug. Pause does the same,
        /// with pause in place of play. Ready and GameEnd disable pause and stop, except that stop
        /// stays usable during an AI test. A blue bot that has quit cannot be loaded or relocated.
        /// The game-mode pair and the other buttons are then repainted.
        /// </summary>
        private void UpdateButtons()
        {
            pB_Blue_Load.Enabled = true;
            pB_Blue_Relocate.Enabled = true;
            pB_GamePlay.Enabled = true;
            pB_GamePause.Enabled = true;
            pB_GameStop.Enabled = true;
            pB_AI.Enabled = true;
            pB_Debug.Enabled = false;

            if (GameInfo.game_state == GameState.Play)
            {
                pB_Blue_Load.Enabled = false;
                pB_GamePlay.Enabled = false;
                pB_AI.Enabled = false;
                pB_Debug.Enabled = true;
            }
            else if (GameInfo.game_state == GameState.Pause)
            {
                pB_Blue_Load.Enabled = false;
                pB_GamePause.Enabled = false;
                pB_AI.Enabled = false;
                pB_Debug.Enabled = true;
            }
            else if (GameInfo.game_state == GameState.Ready || GameInfo.game_state == GameState.GameEnd)
            {
                pB_GamePause.Enabled = false;
                pB_GameStop.Enabled = false;

                if (StateMachineForm.bAITestPlay) pB_GameStop.Enabled = true;

                pB_Debug.Enabled = false;
            }

            if (GameInfo.BlueBot.Quit)
            {
                pB_Blue_Load.Enabled = false;
                pB_Blue_Relocate.Enabled = false;
            }

            PB_GameMode_Update(null, null);
            PicBox_Update();
        }

        /// <summary>
        /// Hover for the game-mode pair. Their leave handler is PB_GameMode_Update, which repaints
        /// both from the game state instead of from Enabled alone.
        /// </summary>
        private void PB_GameMode_MouseHover(Object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)(pb.Tag);

            if (pb.Enabled) pb.BackgroundImage = pbc.Hover;
            pb.Invalidate();
        }

        /// <summary>
        /// Sets the virtual and CoSpace mode boxes from MapSelectForm.bICOOL, the game state and
        /// GameInfo.bCoSpaceGame. In ICOOL both are locked, with virtual shown as selected. While a
        /// game plays or is paused, both are locked and the current mode shows the
        /// disabled-selected image. Otherwise the current mode's box is disabled and shown as
        /// selected, so only the other mode can be clicked.
        /// </summary>
        private void PB_GameMode_Update(object sender, EventArgs e)
        {
            pB_GameMode_Virtual.Enabled = true;
            pB_GameMode_CoSpace.Enabled = true;

            PicBoxCtrl VirtualControl = (PicBoxCtrl)(pB_GameMode_Virtual.Tag);
            PicBoxCtrl RealControl = (PicBoxCtrl)(pB_GameMode_CoSpace.Tag);

            if (MapSelectForm.bICOOL)
            {
                pB_GameMode_Virtual.Enabled = false;
                pB_GameMode_CoSpace.Enabled = false;
                pB_GameMode_CoSpace.BackgroundImage = RealControl.Gray;
                pB_GameMode_Virtual.BackgroundImage = VirtualControl.Normal_Selected;
            }
            else
            {
                if (GameInfo.game_state == GameState.Play || GameInfo.game_state == GameState.Pause)
                {
                    pB_GameMode_CoSpace.Enabled = false;
                    pB_GameMode_Virtual.Enabled = false;
                    if (GameInfo.bCoSpaceGame)
                    {
                        pB_GameMode_CoSpace.BackgroundImage = RealControl.Disable_Selected;
                        pB_GameMode_Virtual.BackgroundImage = VirtualControl.Gray;
                    }
                    else
                    {
                        pB_GameMode_CoSpace.BackgroundImage = RealControl.Gray;
                        pB_GameMode_Virtual.BackgroundImage = VirtualControl.Disable_Selected;
                    }
                }
                else
                {
                    if (GameInfo.bCoSpaceGame)
                    {
                        pB_GameMode_CoSpace.Enabled = false;
                        pB_GameMode_Virtual.Enabled = true;
                        pB_GameMode_CoSpace.BackgroundImage = RealControl.Normal_Selected;
                        pB_GameMode_Virtual.BackgroundImage = VirtualControl.Normal;
                    }
                    else
                    {
                        pB_GameMode_CoSpace.Enabled = true;
                        pB_GameMode_Virtual.Enabled = false;
                        pB_GameMode_CoSpace.BackgroundImage = RealControl.Normal;
                        pB_GameMode_Virtual.BackgroundImage = VirtualControl.Normal_Selected;
                    }
                }

                pB_GameMode_Virtual.Invalidate();
                pB_GameMode_CoSpace.Invalidate();
            }
        }

        /// <summary>
        /// In individual-challenge mode the task list replaces the field view list at the same
        /// spot, is filled with task names and is set to the first task. Otherwise the task list is
        /// hidden. With no tasks the list keeps its items and selection.
        /// </summary>
        private void Process_CoboTaskes()
        {
            if (!CSF.bIndividualChallenge)
            {
                ComboBox_Taskes.Visible = false;
                return;
            }
            label_Field.Text = GP_SYS.Get("Task", "任务");
            comboBox_FieldView.Visible = false;

            ComboBox_Taskes.Visible = true;
            ComboBox_Taskes.Location = comboBox_FieldView.Location;
            ComboBox_Taskes.FlatStyle = FlatStyle.Flat;
            if (ICh_Task_Manager.HasTask())
            {
                ComboBox_Taskes.Items.Clear();
                for (int i = 0; i < ICh_Task_Manager.MyTaskList.Count; i++)
                    ComboBox_Taskes.Items.Add(ICh_Task_Manager.MyTaskList[i].TaskName);

                ComboBox_Taskes.SelectedIndex = 0;
                ICh_Task_Manager.curTask = 0;
            }

        }
        /// <summary>
        /// Finishes startup once the window exists. The order matters: the size is captured before
        /// any resizing, buttons are skinned before UpdateButtons casts their Tags, and the state
        /// machine form is initialized before the timer can read it. Any exception is shown in a
        /// message box and stops the rest of Load, so later steps, such as enabling the timer, are
        /// skipped.
        /// </summary>
        private void ControlForm_Load(object sender, EventArgs e)
        {
            try
            {
                CP_FullSize = this.Size;

                // A null key throws here; the catch below then shows a message and skips the rest
                // of Load.
                if (!YourKey.Equals(MyKey))
                {
                    Environment.Exit(0);
                    return;
                }

                // With layout None the skin is drawn at its natural size, so the button crops line
                // up with it pixel for pixel.
                BackgroundImageLayout = ImageLayout.None;
                
                InitPicBoxCtrl();

                UpdateButtons();

                this.DoubleBuffered = true;

                StateMachineForm.InitSMForm(AIString);
                // The panel starts in virtual game mode.
                pB_GameMode_Virtual_Click(pB_GameMode_Virtual, null);

                bLoaded = true;

                // COM port polling and periodic authentication run on this thread for the life of
                // the process.
                Thread thr = new Thread(new ThreadStart(CSDevThread));
                thr.IsBackground = true; // endless: it must not keep the process alive once the windows close
                thr.Start();

                // The configuration decides whether the virtual robot stops at stations.
                AllEntities.Virtual_Blue.SetStopAtStation(_DraneBexCfg.bStopAtStation);

                foreach (CBotAndView bv in _DraneBexCfg.Field.BotAndViews)
                    comboBox_FieldView.Items.Add(bv);

                // Any stored index that is not a valid item, or is 0 or negative, becomes 0.
                // Setting SelectedIndex raises SelectedIndexChanged, which stores the index,
                // resets the camera and relocates the robot.
                if (_DraneBexCfg.Field.SelBVIdx >= comboBox_FieldView.Items.Count || _DraneBexCfg.Field.SelBVIdx <= 0)
                    _DraneBexCfg.Field.SelBVIdx = 0;

                comboBox_FieldView.SelectedIndex = _DraneBexCfg.Field.SelBVIdx;

                // RBDistance.xml must hold exactly two integers, the start-gate and end-gate
                // distance thresholds, which go to both the TCP and the wired referee box. Any
                // other content leaves their thresholds as they were.
                List<Int32> refIDs = (List<Int32>)(Archive.Load_XMLObj(CSF.Get(CSFolder.DRANEBEX_Resource) + "CFG\\RBDistance.xml", typeof(List<Int32>)));
                if (refIDs != null && refIDs.Count == 2)
                {
                    TCPRefereeBox.SetStartDistanceTh(refIDs[0]);
                    WireRefereeBox.SetStartDistanceTh(refIDs[0]);
                    TCPRefereeBox.SetEndDistanceTh(refIDs[1]);
                    WireRefereeBox.SetEndDistanceTh(refIDs[1]);
                }

                // StartPosition is Manual in the designer, so this position is used as given.
                Location = new Point(1, 99);
                Init_pBSensorBMPS();

                InitAITestinCtls();

                // Taken after InitAITestinCtls, which only records positions, so these are still
                // the designer bounds.
                pB_SensorZoom_Rect = new Rectangle(pB_Sensor_Zoom.Location, pB_Sensor_Zoom.Size);

                // The score board is created by the simulator window.
                scoreForm = dranebexSimForm.Create_ScoreBoardForm();

                mCB_ResetPts.KeyPress += comboBox_KeyPress;
                comboBox_FieldView.KeyPress += comboBox_KeyPress;

                // Camera setup from the map parameters. The overhead view is always applied; saved
                // window layouts are applied only when their width is above 0.
                MapPara mp = CSRS_Help.GetMapPara();

                Vector3 pos = new Vector3(mp.OverheadCamPosition.X, mp.OverheadCamPosition.Y, mp.OverheadCamPosition.Z);
                Vector3 lk = new Vector3(mp.OverheadCamLookAt.X, mp.OverheadCamLookAt.Y, mp.OverheadCamLookAt.Z);

                //Recover Cam Windows Para to defaut if not exist
                if (mp.BlueBotPara.CamPara_Left.Width == 0)
                {
                    // The three bot camera windows are stacked as fractions of the display area: X
                    // 0.771, width 0.221 and height 0.241, at Y 0.021, 0.301 and 0.581.
                    mp.BlueBotPara.CamPara_Left = new RectangleF(0.771f, 0.021f, 0.221f, 0.241f);
                    mp.BlueBotPara.CamPara = new RectangleF(0.771f, 0.301f, 0.221f, 0.241f);
                    mp.BlueBotPara.CamPara_Right = new RectangleF(0.771f, 0.581f, 0.221f, 0.241f);
                }

                AllEntities.MainCamera.SetOverheadCamView(pos, lk);

                if (mp.MCWPara.CamPara.Width > 0) CSRS_Help.SetMainCamWindowPara(mp.MCWPara);
                if (mp.BlueBotPara.CamPara.Width > 0) AllEntities.Virtual_Blue.SetBotPara(mp.BlueBotPara);
                
                // ICOOL maps allow only virtual games.
                if (MapSelectForm.bICOOL)
                {
                    pB_GameMode_CoSpace.Enabled = false;
                }
                CSRS_Help.ShowInfo_InSim("CoSpace Auto-Delivery", "酷思倍物流配送");
                Process_CoboTaskes();
                MyUpdate.Enabled = true;

                // Chinese labels are wider. The time bar therefore starts 7 pixels further left
                // with its right edge unchanged, and the rotation bar starts 19 pixels left and
                // grows 32, so it ends 13 pixels further right.
                if (LanHelp.iLanShow == LanguageID.Chinese)
                {
                    pB_Time.Location = pB_Time.Location - new Size(7, 0);
                    pB_RotationZ.Location = pB_RotationZ.Location - new Size(19, 0);

                    pB_Time.Size = pB_Time.Size + new Size(7, 0);
                    pB_RotationZ.Size = pB_RotationZ.Size + new Size(32, 0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Records a control for the AI-test layout at its current location shifted by AIP_Offset:
        /// tB_PosX at (67,473) goes to (67,287).
        /// </summary>
        private void AddOneCtlToAIP(Control ctl)
        {
            Point CP = ctl.Location;
            Point TP = ctl.Location + AIP_Offset;

            AI_Control AI_Ctrl = new AI_Control(ctl, CP, TP);
            AIP_Ctrls.Add(AI_Ctrl);
        }

        /// <summary>
        /// Records a control with an explicit AI-test position.
        /// </summary>
        private void AddOneCtlToAIP(Control ctl, Point pt2)
        {
            Point CP = ctl.Location;
            AI_Control AI_Ctrl = new AI_Control(ctl, CP, pt2);
            AIP_Ctrls.Add(AI_Ctrl);
        }

        /// <summary>
        /// Builds the AI-test layout. Sensor readouts move up by AIP_Offset; the game buttons,
        /// debug button, zoom box and reset-point list get fixed places; and the map, robot and
        /// help controls are listed to be hidden. pB_Sensor_Zoom is recorded twice, and AIP_Update
        /// applies entries in order, so its later fixed position (14,8) is the one that holds.
        /// </summary>
        private void InitAITestinCtls()
        {
            Control[] AllCtrls = { pB_Sensor_Zoom, tB_UL_Front, tB_UL_Left, tB_UL_Right,
                tB_NavPtDis,tB_NavPtID,tB_ColPtDist,tB_ColPtID,tB_CtrDist,tB_CtrID,  tB_PosY, tB_PosX,
                tB_Rotation, tB_DeltaAngle, tB_DeltaDis, tB_Time,
                pB_US_Front, pB_US_Left, pB_US_Right, pB_Time, pB_RotationZ,
                tb_Wheel_Right,tB_Wheel_Left, pB_CP_LED
            };

            foreach (Control ct in AllCtrls)
                AddOneCtlToAIP(ct);

            AddOneCtlToAIP(pB_GamePause,new Point(147, 32));
            AddOneCtlToAIP(pB_GamePlay, new Point(168, 13));
            AddOneCtlToAIP(pB_GameStop, new Point(192, 32));
            AddOneCtlToAIP(pB_Debug, new Point(80, 6));
            AddOneCtlToAIP(pB_Sensor_Zoom, new Point(14, 8));
            AddOneCtlToAIP(mCB_ResetPts, new Point(14, 34));
            // Widened from its designer width of 101 pixels for the AI-test layout.
            mCB_ResetPts.Size = new Size(125, 23);

            Control[] OtherCtrls = { pB_Help, pB_Blue_Relocate, pB_Blue_Load,
                pB_GameMode_Virtual, pB_GameMode_CoSpace, PB_Rob_RealBlue, PB_Rob_VirtualBlue,pB_AI,
                label_Robot, label_Field, comboBox_FieldView
            };

            foreach (Control ct in OtherCtrls)
                AIP_Ctrls_InVisble.Add(ct);

            label_ResetPt.Visible = false;
            mCB_ResetPts.Visible = false;
        }

        /// <summary>
        /// Switches between the normal and AI-test layouts, using the lists from InitAITestinCtls.
        /// In AI test the alternate background is shown, the window loses its control box and
        /// title, and the zoom box takes the 58 by 22 tile size; leaving restores all of these.
        /// Either way the sensor panel is collapsed before UpdateMapSensorPanel sizes the window.
        /// </summary>
        private void AIP_Update(bool bTestAI)
        {
            foreach (AI_Control ai_ctl in AIP_Ctrls)
            {
                if (bTestAI) ai_ctl.ctl.Location = ai_ctl.AIP;
                else ai_ctl.ctl.Location = ai_ctl.Orgin;
            }

            foreach (Control ctl in AIP_Ctrls_InVisble)
            {
                if (bTestAI) ctl.Visible = false;
                else ctl.Visible = true;
            }

            if (bTestAI)
            {
                BackgroundImage = CP_AI_Test_BMP;
                label_Robot.Visible = false;
                label_ResetPt.Visible = false;
                mCB_ResetPts.Visible = true;
                ControlBox = false;
                bSensorPanelExpanded = false;
                Text = null;
                pB_Sensor_Zoom.Size = new Size(58, 22);
            }
            else
            {
                BackgroundImage = CP_BK_BMP;
                label_Robot.Visible = true;
                label_ResetPt.Visible = false;
                mCB_ResetPts.Visible = false;
                ControlBox = true;
                Text = LanHelp.Get("Control Panel", "控制板");
                bSensorPanelExpanded = false;
                pB_Sensor_Zoom.Size = pB_SensorZoom_Rect.Size;
            }
            UpdateMapSensorPanel();
        }

        /// <summary>
        /// Endless loop on a background thread: each pass refreshes COM port info and sleeps two
        /// seconds. After the counter is incremented, experience and ICOOL modes skip the rest.
        /// Authentication runs when the count modulo 2000 is 6, that is on the 6th pass, at least
        /// 12 seconds in, and every 2000 passes after. It runs only when the power-user file is
        /// absent and a registration string is found.
        /// </summary>
        private static void CSDevThread()
        {
            while (true)
            {
                ComPortInfo.Update_COMPortsInfo();
                Thread.Sleep(2000);
                DevThreadCount++;

                if ((ZALDEREN_SYS.bBrasarelExp || MapSelectForm.bICOOL)) continue;

                if (DevThreadCount % 2000 == 6)
                {
                    string localFile = CSF.Get(CSFolder.ADC_Resource);
                    if (!System.IO.File.Exists(localFile + "BRASAREL_PowerUser.sys.aut"))
                    {
                        localFile = ZALDEREN_SYS.GetRegStr(ZALDEREN_SYS.GetDeafault_MapID(ZALDEREN_SYS.GetDeafault_AppID()));
                        if (localFile != null)
                            Core.System.Authenticate(localFile);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected robot's sensor and actuator values into the hidden text boxes, whose
        /// text ControlForm_Paint draws. While a replay is active the values come from the current
        /// replay frame; otherwise they come from the virtual or the real robot. During a playing
        /// replay the virtual robot is also posed and driven from the frame, lifted by 0.001 on Y.
        /// </summary>
        private void UpdateSensorValueToGUI()
        {
            if (AllEntities.SelectedRobot == null) return;

            BotInOutData botIO = null;
            Int32 motorL, motorR;

            // Replay
            if (GameInfo.iCSRS_Replay_Status == 2)
            {
                ReplayRecord cur = curCSRS_Replay_Frame;
                botIO = cur.myIO;

                if (GameInfo.game_state == GameState.Play)
                {
                    AllEntities.Virtual_Blue.SetPose(new Vector3(cur.PX, cur.PY + 0.001f, cur.PZ),
                        new Vector3(cur.RX, cur.RY, cur.RZ));

                    AllEntities.Virtual_Blue.SetReplayActuators(botIO.Wheel_L, botIO.Wheel_R, botIO.LED);
                }
            }
            else if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
            {
                BRASAREL_WheelWithArm_RobotEntity rob = (BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot;
                botIO = rob.GetData();
            }

            else if (AllEntities.SelectedRobot.GetType().ToString().Contains("WheelBot_Real"))
            {
                WheelBot_Real rob = (WheelBot_Real)AllEntities.SelectedRobot;
                botIO = rob.GetData();
            }

            tB_UL_Front.Text = botIO.USF.ToString();
            tB_UL_Left.Text = botIO.USL.ToString();
            tB_UL_Right.Text = botIO.USR.ToString();

            tB_PosX.Text = botIO.PosX.ToString();
            tB_PosY.Text = botIO.PosY.ToString();
            tB_Rotation.Text = botIO.Rotation.ToString();
            tB_DeltaAngle.Text = botIO.DeltaAngle.ToString();
            tB_DeltaDis.Text = botIO.DeltaDist.ToString();

            tB_NavPtID.Text = botIO.NavPtID.ToString();
            tB_NavPtDis.Text = botIO.NavPtDist.ToString();

            tB_ColPtID.Text = botIO.StnID.ToString();
            tB_ColPtDist.Text = botIO.StnDist.ToString();

            tB_CtrID.Text = botIO.CtrID.ToString();
            tB_CtrDist.Text = botIO.CtrDist.ToString();

            // Time is in hundredths of a second, so 12345 shows as 123.45, and values of 100000 or
            // more show 999.99. Ready and GameEnd force 0, while in Pause the text keeps its last
            // value.
            if (GameInfo.game_state == GameState.Play)
            {
                if (botIO.Time < 100000)
                {
                    float seconds = (float)botIO.Time / 100;
                    tB_Time.Text = seconds.ToString("F");
                }
                else tB_Time.Text = "999.99";
            }

            if (GameInfo.game_state == GameState.Ready || GameInfo.game_state == GameState.GameEnd)
            {
                botIO.Time = 0;
                tB_Time.Text = botIO.Time.ToString();
            }

            motorL = botIO.Wheel_L;
            motorR = botIO.Wheel_R;

            // Wheel values are clamped to -100..100 for display: 150 shows as 100 and -130 as
            // -100.
            motorL = (motorL < -100) ? -100 : ((motorL > 100) ? 100 : motorL);
            motorR = (motorR < -100) ? -100 : ((motorR > 100) ? 100 : motorR);

            tB_Wheel_Left.Text = motorL.ToString();
            tb_Wheel_Right.Text = motorR.ToString();

            LED_FlashCount++;
            Int32 led = botIO.LED;

            // A LED value of 1 blinks: with the count modulo 8 below 4 it shows bright red,
            // otherwise dark red, so at one refresh per 32 ms tick a cycle lasts about 256 ms. A
            // value of 0 shows gray and 2 steady bright red; any other value leaves the color as
            // it was.
            if (led == 1)
            {
                if ((LED_FlashCount % 8) < 4)
                    led = 2;
                else led = 1;
            }

            if (led == 0)
                pB_CP_LED.BackColor = Color.FromArgb(128, 128, 128);
            if (led == 2)
                pB_CP_LED.BackColor = Color.FromArgb(255, 0, 0);
            if (led == 1)
                pB_CP_LED.BackColor = Color.FromArgb(128, 0, 0);
        }

        /// <summary>
        /// Heartbeat of the panel, run every 32 ms on the UI thread once Load has finished. Each
        /// tick handles focus, advances delivery centers and milestones during play, finishes a
        /// game that has ended, and polls the referee boxes. It then runs the game AI update,
        /// refreshes the sensors, updates the real robot, reacts to unplugged devices, repaints,
        /// and updates the debug and score views.
        /// </summary>
        private void MyUpdate_Tick(object sender, EventArgs e)
        {
            if (!bLoaded) return;

            // Under Mono a dialog that closes leaves no window with the focus (none is activated
            // in its place): once it has gone, the panel takes the keys back, as at its first tick.
            bool bDialog = Application.OpenForms.Cast<Form>().Any(f => f.Modal);
            if (bDoFirstFocused && !bDialog)
            {
                bDoFirstFocused = false;
                Activate();
                Focus();
            }
            bDoFirstFocused |= bDialog;

            // Delivery centers advance with the virtual robot's time, and milestones refresh their
            // status, only while playing.
            if (DeliveryTaskManager.GameTask != null)
            {
                if (GameInfo.game_state == GameState.Play)
                {
                    DeliveryTaskManager.GameTask.UpdateCenter(AllEntities.Virtual_Blue.GetTime());
                    foreach (SYS_MileStone ms in AllEntities.SYS_MileStones)
                        ms.obj.UpdateStatus();
                }
            }


            // Update for Sim Agent
            if (dranebexSimForm != null) dranebexSimForm.Update_RecordSensorDataStream_TSMI();

            // Addd for ICOOL
            if (GameInfo.game_state == GameState.Play && MapSelectForm.bICOOL) iSubmission = 1;

            // Update UI
            if (GameInfo.game_state == GameState.GameEnd)
            {
                // GameEnd is handled once: buttons are refreshed and the state goes back to Ready,
                // so later ticks skip this block.
                UpdateButtons();
                GameInfo.game_state = GameState.Ready;
                if (MapSelectForm.bICOOL)
                {
                    string sShowString = LanHelp.Get("Create a ICOOL submission FILE?\r\n\r\n", "创建ICOOL提交文件?\r\n\r\n");
                    // iSubmission runs through these steps: 1 means an ICOOL game was played, 2
                    // means the prompt is showing, 3 means the user accepted, and 4 means the file
                    // is being written. Accepting inside ICool_StopToSubmit sets 3, and the next
                    // check runs in this same tick, so the file is generated straight away.
                    if (iSubmission == 1)
                    {
                        iSubmission = 2;
                        ICool_StopToSubmit(sShowString);
                    }
                    if (iSubmission == 3)
                    {
                        iSubmission = 4;
                        ICool_GenerateSubmitResult();
                    }
                    // Cleared whatever the outcome, so a declined prompt is not shown again.
                    iSubmission = 0;
                }
            }

            if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.TCP)
                TCPRefereeBox.Update();

            if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.Wire)
                WireRefereeBox.UpdateConnectionStatus();

            // Debug Info
            spans.Add((int)(DateTime.Now - last).TotalMilliseconds);
            last = DateTime.Now;

            // Task mode uses its own AI update.
            if (CSF.bIndividualChallenge)
                GameControl_2C.GameAIUpdate_ForTaskMode();
            else
                GameControl_2C.GameAIUpdate();

            UpdateSensorValueToGUI();

            // Update Real Robot
            if (AllEntities.Real_Blue != null)
                AllEntities.Real_Blue.Update();

            // Check unplugged devices
            Int32 iUnplugCOM = CsDevManager.DetectUnplug();
            // A positive value is the COM port that went away. If it was the real robot's, the
            // virtual robot is selected instead; if it was the referee's, the referee is closed.
            if (iUnplugCOM > 0)
            {
                if (AllEntities.Real_Blue.GetCOMID() == iUnplugCOM)
                    PB_Rob_Click(PB_Rob_VirtualBlue, null);
                if (AllEntities.Referee.GetCOMID() == iUnplugCOM)
                    AllEntities.Referee.Close();
            }
            
            // Repaints the panel so ControlForm_Paint draws the values just set.
            Invalidate();

            // For Debug
            if (RobotDebugForm.IsHandleCreated && !RobotDebugForm.IsDisposed)
            {
                string sDebugInfo = "";
                // Debug text is fetched only when the debug form's DebugRobot is 11.
                if (RobotDebugForm.DebugRobot == 11)
                {
                    sDebugInfo = AllEntities.Virtual_Blue.GetDebugInfo();
                    RobotDebugForm.UpdateDebugInfo(sDebugInfo, true);
                }
            }

            // Score board refresh: during a replay it gets the current frame's time, otherwise -1.
            // While its StableCount is 2 to 5, the panel is raised above it. Errors here are
            // ignored.
            try
            {
                int iScore = GameControl.GetScore();
                if (GameInfo.iCSRS_Replay_Status == 2)
                    scoreForm.UpdateInfo("", _DraneBexCfg.Results, null, curCSRS_Replay_Frame.TimeF);
                else
                    scoreForm.UpdateInfo("", _DraneBexCfg.Results, null, -1);


                if (scoreForm.StableCount > 1 && scoreForm.StableCount < 6) BringToFront();
            }
            catch { }
        }

        /// <summary>
        /// Turns joystick-like axes into wheel powers, and only when no game is playing. An x
        /// between -99 and 99 counts as 0. The powers are y+x and y-x, swapped when y is -100 or
        /// less, divided by 90 with truncation, then moved 2 toward zero when beyond ±2. For x 450
        /// and y 900, 1350/90 = 15 and 450/90 = 5, giving 13 and 3; x 0 and y 900 give 8 and 8. The
        /// result goes to whichever robot is selected.
        /// </summary>
        private void DriveRobot(Int32 Controller, Int32 x, Int32 y)
        {
            if (GameInfo.game_state == GameState.Play)
                return;

            int lPower, rPower;
            int iMax = 90;

            if (x > -100 && x < 100) x = 0;

            if (y > -100)
            {
                lPower = y + x;
                rPower = y - x;
            }
            else
            {
                lPower = y - x;
                rPower = y + x;
            }
            lPower /= iMax;
            rPower /= iMax;

            lPower = lPower > 2 ? lPower - 2 : lPower < -2 ? lPower + 2 : lPower;
            rPower = rPower > 2 ? rPower - 2 : rPower < -2 ? rPower + 2 : rPower;

            if (AllEntities.SelectedRobot == AllEntities.Virtual_Blue)
                if (AllEntities.Virtual_Blue != null)
                    AllEntities.Virtual_Blue.SetSpeed(lPower, rPower, false);
            if (AllEntities.SelectedRobot == AllEntities.Real_Blue)
                if (AllEntities.Real_Blue != null)
                    AllEntities.Real_Blue.SetSpeed(lPower, rPower);
        }

        /// <summary>
        /// Closes the real robot's connection.
        /// </summary>
        public void Release()
        {
            AllEntities.Real_Blue.Close();
        }
        /// <summary>
        /// With a simulator window: on a map reload only the real robot is released and the panel
        /// closes. Otherwise the simulator is closed first, and this close is cancelled if the
        /// simulator cancelled its own.
        /// </summary>
        private void ControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dranebexSimForm != null)
            {
                if (dranebexSimForm.IsReLoadMap())
                    Release();
                else
                {
                    dranebexSimForm.Close();
                    e.Cancel = dranebexSimForm.bDRANEBEXSimClosing_Cancel;
                }
            }
        }

        /// <summary>
        /// Replay clock, run on a background thread about every 4 ms until the replay status leaves
        /// 2. Time is added only while playing, and t0 is reset on every pass, so a pause freezes
        /// the clock. Once the clock passes the next frame's time, the index moves on by at most
        /// one frame per pass, stopping at the last frame, and that frame becomes
        /// curCSRS_Replay_Frame. The index starts at 1, so frame 0 is only the initial frame set by
        /// the loader.
        /// </summary>
        private void CSRS_Replay_UpdateFrame()
        {
            DateTime t0 = DateTime.Now;

            float fOffTime = 0.0f;

            int GameFrameIdx = 1;
            while (true)
            {
                if (GameInfo.iCSRS_Replay_Status != 2) return;

                if (GameInfo.game_state == GameState.Play)
                {
                    fOffTime += (float)(DateTime.Now - t0).TotalSeconds;
                    if (fOffTime > CSRS_Replay_Data[GameFrameIdx].TimeF)
                        GameFrameIdx++;

                    if (GameFrameIdx >= CSRS_Replay_Data.Count)
                        GameFrameIdx = CSRS_Replay_Data.Count - 1;

                    curCSRS_Replay_Frame = CSRS_Replay_Data[GameFrameIdx];
                }
                t0 = DateTime.Now;
                Thread.Sleep(4);
            }
        }

        private void CSRS_Replay_LoadData()
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Load Game Record(*.txt)|*.txt";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = false;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string[] recs = System.IO.File.ReadAllLines(openFileDialog.FileName);
                    if (recs.Length < 100) return;

                    GameInfo.BlueBot.TeamName = recs[0].Replace("Team ID: ", "");

                    string[] itms = new string[] { ";", ":" };
                    string[] seglines = recs[1].Split(itms, StringSplitOptions.RemoveEmptyEntries);
                    GameInfo.fCSRS_Replay_EndTime = Convert.ToSingle(seglines[3]) * 60 + Convert.ToSingle(seglines[4]) + Convert.ToSingle(seglines[5]) * 0.001f;

                    CSRS_Replay_Data.Clear();

                    for (int li = 2; li < recs.Length; li++)
                    {
                        seglines = recs[li].Split(itms, StringSplitOptions.RemoveEmptyEntries);
                        if (seglines.Length != 58) continue;

                        ReplayRecord one = new ReplayRecord();

                        // Pose values sit in every second field from 5 to 15 and are stored scaled
                        // by 0.001, so 1250 becomes 1.25.
                        one.PX = Convert.ToInt32(seglines[5]) * 0.001f;
                        one.PY = Convert.ToInt32(seglines[7]) * 0.001f;
                        one.PZ = Convert.ToInt32(seglines[9]) * 0.001f;
                        one.RX = Convert.ToInt32(seglines[11]) * 0.001f;
                        one.RY = Convert.ToInt32(seglines[13]) * 0.001f;
                        one.RZ = Convert.ToInt32(seglines[15]) * 0.001f;

                        BotInOutData bio = one.myIO;

                        // Sensor and actuator values continue in every second field from 17, in
                        // the order below, up to field 53.
                        int iLit = 17;
                        bio.USF = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.USL = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.USR = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.PosX = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.PosY = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.Rotation = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.DeltaAngle = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.DeltaDist = Convert.ToInt32(seglines[iLit]); iLit += 2;

                        bio.NavPtID = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.NavPtDist = Convert.ToInt32(seglines[iLit]); iLit += 2;

                        bio.CtrID = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.CtrDist = Convert.ToInt32(seglines[iLit]); iLit += 2;

                        bio.StnID = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.StnDist = Convert.ToInt32(seglines[iLit]); iLit += 2;

                        bio.Time = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.MyState = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.Wheel_L = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.Wheel_R = Convert.ToInt32(seglines[iLit]); iLit += 2;
                        bio.LED = Convert.ToInt32(seglines[iLit]); iLit += 2;


                        CSRS_Replay_Data.Add(one);
                    }

                    // The replay thread steps from the first frame to the second, so fewer than
                    // two frames are ignored like a short file.
                    if (CSRS_Replay_Data.Count < 2) return;
                    // Until the thread moves on, the display shows frame 0.
                    curCSRS_Replay_Frame = CSRS_Replay_Data[0];

                    // TimeF is not read from the file, so when frame 10 has no time the frames are
                    // spread over the end time. dT is the end time over the frame count minus 1:
                    // 301 frames over 150.5 seconds are about 0.502 seconds apart. The last frame
                    // gets the end time. With 10 or fewer frames all times stay 0.
                    if (CSRS_Replay_Data.Count > 10 && CSRS_Replay_Data[10].TimeF < 0.001f)
                    {
                        float dT = GameInfo.fCSRS_Replay_EndTime / (CSRS_Replay_Data.Count - 1);
                        for (int i = 0; i < CSRS_Replay_Data.Count-2; i++)
                        {
                            CSRS_Replay_Data[i].TimeF = dT * i;
                        }
                        CSRS_Replay_Data[CSRS_Replay_Data.Count-1].TimeF = GameInfo.fCSRS_Replay_EndTime;
                    }
                    // Status 2 marks an active replay. Physics is switched off so that poses come
                    // only from the frames.
                    GameInfo.iCSRS_Replay_Status = 2;

                    MSG_Manager.Set_Physics(false);

                    AllEntities.Virtual_Blue.SetPhysic(false);
                    // Runs until the replay status leaves 2; as a background thread it does not
                    // keep the process alive.
                    Thread CSRS_Replay = new Thread(new ThreadStart(this.CSRS_Replay_UpdateFrame));
                    CSRS_Replay.IsBackground = true;

                    CSRS_Replay.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }// if (openFileDialog.ShowDialog() == DialogResult.OK)
        }

        /// <summary>
        /// Keyboard shortcuts; KeyPreview delivers keys here before the focused control. The
        /// version, results, replay and referee keys work in any state. After the Play check, the
        /// camera, saving and arrow-driving keys work only when no game is playing.
        /// </summary>
        private void ControlForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+P or Ctrl+V shows the core and challenge versions.
            if (e.Modifiers == Keys.Control && (e.KeyCode == Keys.P || e.KeyCode == Keys.V))
            {
                LanHelp.Show("CoSpace Core Version : " + CSF.CoreVersion + "\r\n" +
                    "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n",
                    "酷思倍内核版本号 : " + CSF.CoreVersion + "\r\n" +
                    "酷思倍物流配送版本号 : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n");
            }

            // Ctrl+M shows the versions and, outside experience mode, the registration information
            // too.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.M)
            {
                if (ZALDEREN_SYS.bBrasarelExp)
                {
                    LanHelp.Show("CoSpace Core Version : " + CSF.CoreVersion + "\r\n" +
                        "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n",
                        "酷思倍内核版本号 : " + CSF.CoreVersion + "\r\n" +
                        "酷思倍物流配送版本号 : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n");
                } else
                {
                    string mInfo = "CoSpace Core Version : " + CSF.CoreVersion + "\r\n" +
                        "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n";
                    mInfo += ZALDEREN_SYS.GetRegInfo(ZALDEREN_SYS.GetDeafault_MapID(ZALDEREN_SYS.GetDeafault_AppID()));
                    MessageBox.Show(mInfo);
                }
            }

            // Alt+C clears the team results.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.C)
            {
                GameControl.EmptyTeamResults();
            }

            // Alt+P loads a replay, but only after an AI whose file name contains CSRS_Replay has
            // been loaded (status 1).
            if (ModifierKeys == Keys.Alt && e.KeyCode == Keys.P
                && GameInfo.iCSRS_Replay_Status == 1)
            {
                CSRS_Replay_LoadData();
            }

            // Ctrl+R makes the next CoSpace start ask for the referee box type and show its setup
            // dialog again.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.R)
            {
                bRefConfig = true;
                refereeBoxType = RefereeBoxTypeSelectionForm.RefereeBoxType.None;
            }

            if (GameInfo.game_state == GameState.Play) return;

            // Ctrl+H resets the camera view.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.H)
            {
                FieldLoader.ResetCamView();
                return;
            }

            Int32 power;
            // Arrow keys drive the selected robot: Up sets 30 on both wheels and Down -30; Right
            // sets 10 and -10 to turn in place, and Left the reverse. ControlForm_KeyUp stops the
            // robot on any key release.
            if (e.KeyCode == Keys.Up)
            {
                power = 30;
                if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
                    ((BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot).SetSpeed(power, power, false);
                else
                    ((WheelBot_Real)AllEntities.SelectedRobot).SetSpeed(power, power);
            }
            if (e.KeyCode == Keys.Down)
            {
                if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
                    ((BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot).SetSpeed(-30, -30, false);
                else
                    ((WheelBot_Real)AllEntities.SelectedRobot).SetSpeed(-30, -30);
            }
            if (e.KeyCode == Keys.Right)
            {
                if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
                    ((BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot).SetSpeed(10, -10, false);
                else
                    ((WheelBot_Real)AllEntities.SelectedRobot).SetSpeed(10, -10);
            }
            if (e.KeyCode == Keys.Left)
            {
                if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
                    ((BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot).SetSpeed(-10, 10, false);
                else
                    ((WheelBot_Real)AllEntities.SelectedRobot).SetSpeed(-10, 10);

            }
            // Ctrl+C stores the current camera pose in the selected field view and saves the whole
            // map configuration as a .cfg file. Like Ctrl+O and Ctrl+W, it works only when
            // BRASARELOverheadCam.txt exists in the ADC_SunMoon folder.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.C)
            {
                if (!System.IO.File.Exists(CSF.Get(CSFolder.ADC_SunMoon) + "BRASARELOverheadCam.txt")) return;
                _DraneBexCfg.Field.SelBVIdx = comboBox_FieldView.SelectedIndex;
                MyVector3 pos = AllEntities.MainCamera.GetMCPosition();
                MyVector3 lk = AllEntities.MainCamera.GetMCLookAt();
                _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].CamPos.Pos = new Vector3(pos.X, pos.Y, pos.Z);
                _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].CamPos.LookAt = new Vector3(lk.X, lk.Y, lk.Z);

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = LanHelp.Get("CoSpace Auto-Delivering Config", "CoSpace Auto-Driving Config") + "(*.cfg)|*.cfg";
                saveFileDialog1.Title = LanHelp.Get("Save CoSpace Auto-Delivering Config", "Save CoSpace Auto-Driving Config");
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.AddExtension = true;
                string localFile;
                saveFileDialog1.InitialDirectory = localFile = CSF.Get(CSFolder.DRANEBEX_Resource);
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                Archive.Save_XMLObj(_DraneBexCfg, _DraneBexCfg.GetType(), saveFileDialog1.FileName);
            }
            // Ctrl+O makes the current camera pose the overhead view and saves the map parameters
            // as a .cse file, written with a password built from Archive.GetMap. The parameters in
            // use are then updated as well.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.O)
            {
                if (!System.IO.File.Exists(CSF.Get(CSFolder.ADC_SunMoon) + "BRASARELOverheadCam.txt")) return;
                MapPara mp = CSRS_Help.GetMapPara();
                mp.OverheadCamPosition = AllEntities.MainCamera.GetMCPosition();
                mp.OverheadCamLookAt = AllEntities.MainCamera.GetMCLookAt();

                Vector3 pos = new Vector3(mp.OverheadCamPosition.X, mp.OverheadCamPosition.Y, mp.OverheadCamPosition.Z);
                Vector3 lk = new Vector3(mp.OverheadCamLookAt.X, mp.OverheadCamLookAt.Y, mp.OverheadCamLookAt.Z);

                AllEntities.MainCamera.SetOverheadCamView(pos, lk);

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = LanHelp.Get("CoSpace Enviroment Parameters ", "CoSpace Enviroment Parameters") + "(*.cse)|*.cse";
                saveFileDialog1.Title = LanHelp.Get("Save Global Camera Pose", "Save Global Camera Poses");
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.AddExtension = true;
                string localFile;
                saveFileDialog1.InitialDirectory = localFile = CSF.Get(CSFolder.DRANEBEX_Resource);
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

                string password = Archive.GetMap();
                Archive.InitString(ref password, 8);

                Archive.SaveObj(mp, mp.GetType(), saveFileDialog1.FileName, password);
                CSRS_Help.UpdateMapPara(mp);
            }

            // Ctrl+W saves the main camera window layout and the virtual robot's camera window
            // layout in the same way.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.W)
            {
                if (!System.IO.File.Exists(CSF.Get(CSFolder.ADC_SunMoon) + "BRASARELOverheadCam.txt")) return;
                MapPara mp = CSRS_Help.GetMapPara();
                mp.MCWPara = CSRS_Help.GetMainCamWindowPara();
                mp.BlueBotPara = AllEntities.Virtual_Blue.GetBotPara();

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = LanHelp.Get("CoSpace Enviroment Parameters ", "CoSpace Enviroment Parameters") + "(*.cse)|*.cse";
                saveFileDialog1.Title = LanHelp.Get("Save Camera Display Window Parameters", "Save Camera Display Window Parameters");
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.AddExtension = true;
                string localFile;
                saveFileDialog1.InitialDirectory = localFile = CSF.Get(CSFolder.DRANEBEX_Resource);
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

                string password = Archive.GetMap();
                Archive.InitString(ref password, 8);

                Archive.SaveObj(mp, mp.GetType(), saveFileDialog1.FileName, password);
                CSRS_Help.UpdateMapPara(mp);
            }
            // Only for Debug to Adjust Camera Pose Manully

            if (ModifierKeys == Keys.Shift && e.KeyCode == Keys.Y)
            {
                // Shift+Y and Alt+Y aim the camera at the ground (Y 0) right below it, nudged 0.02
                // toward +Z or -Z. Shift+X and Alt+X do the same along X.
                Vector3 pos = AllEntities.MainCamera.Position;
                Vector3 LookAt = new Vector3(pos.X, 0f, pos.Z + 0.02f);

                AllEntities.MainCamera.SetCamView(pos, LookAt);
            }

            if (ModifierKeys == Keys.Alt && e.KeyCode == Keys.Y)
            {
                Vector3 pos = AllEntities.MainCamera.Position;
                Vector3 LookAt = new Vector3(pos.X, 0f, pos.Z - 0.02f);

                AllEntities.MainCamera.SetCamView(pos, LookAt);
            }

            if (ModifierKeys == Keys.Shift && e.KeyCode == Keys.X)
            {
                Vector3 pos = AllEntities.MainCamera.Position;
                Vector3 LookAt = new Vector3(pos.X + 0.02f, 0f, pos.Z);

                AllEntities.MainCamera.SetCamView(pos, LookAt);
            }

            if (ModifierKeys == Keys.Alt && e.KeyCode == Keys.X)
            {
                Vector3 pos = AllEntities.MainCamera.Position;
                Vector3 LookAt = new Vector3(pos.X - 0.02f, 0f, pos.Z);

                AllEntities.MainCamera.SetCamView(pos, LookAt);
            }
        }

        /// <summary>
        /// Shows the connection dialog for a real robot and connects with the chosen port and ID.
        /// Returns false for a null robot, a cancelled dialog or a failed connection.
        /// </summary>
        private bool ConnectRealRobot(ref object robot)
        {
            if (robot == null) return false;

            AddRealRobotForm addRealRobotForm = new AddRealRobotForm(((WheelBot_Real)robot).nickname, ((WheelBot_Real)robot).MyID);

            bool bOK = addRealRobotForm.ShowDialog() == DialogResult.OK;
            Focus(); // under Mono the keys (arrow driving) reach the panel again only when it takes the focus back
            if (!bOK) return false;

            if (!((WheelBot_Real)robot).Connect(addRealRobotForm.PortPara, addRealRobotForm.RobotID)) return false;

            return true;
        }

        private int DisconnectRealRobot(ref object robot)
        {
            return ((WheelBot_Real)robot).Close();
        }

        /// <summary>
        /// Returns the picture box for a robot ID. Any ID other than the two blue robots falls back
        /// to the virtual robot's box.
        /// </summary>
        private PictureBox GetPB(RobotID RobID)
        {
            if (RobID == RobotID.Virtual_Blue) return PB_Rob_VirtualBlue;
            else if (RobID == RobotID.Real_Blue) return PB_Rob_RealBlue;
            else return PB_Rob_VirtualBlue;
        }

        private void SelectRobot(PictureBox pb)
        {
            // First the previously selected box is reset and a real robot that was selected is
            // stopped (it stays connected). Then the new box is selected and disabled, so it cannot be clicked
            // again.
            RobotID sel = AllEntities.GetSelectedRobID();
            PictureBox sel_pb = GetPB(sel);

            PicBoxCtrl control = (PicBoxCtrl)(sel_pb.Tag);
            sel_pb.BackgroundImage = control.Gray;
            control.bClicked = false;
            if (sel == RobotID.Real_Blue)
            {
                DisconnectRealRobot(ref AllEntities.SelectedRobot);
            }
            sel_pb.Invalidate();

            sel_pb.Enabled = true;

            control = (PicBoxCtrl)(pb.Tag);
            // SelectedRobot is what the sensor display, the arrow keys and DriveRobot act on.
            AllEntities.SelectedRobot = control.robot;
            pb.BackgroundImage = control.Normal;
            control.bClicked = true;
            pb.Invalidate();
            pb.Enabled = false;
        }
        /// <summary>
        /// Experience mode allows only the virtual robot. A simulated robot is selected at once. A
        /// real robot that is not yet connected (ConnectedState 0) must connect through the dialog
        /// first, and the selection stays as it was if that fails.
        /// </summary>
        private void PB_Rob_Click(object sender, EventArgs e)
        {
            if (ZALDEREN_SYS.bBrasarelExp && sender != PB_Rob_VirtualBlue)
            {
                LanHelp.Show("Real Robot is not supported for Expirence Mode!", "试用模式不支持实体机器！");
                return;
            }
            PicBoxCtrl control = (PicBoxCtrl)((PictureBox)sender).Tag;
            // BRASAREL Robot
            if (control.robot.GetType().ToString().Contains("BRASAREL_WheelWithArm_RobotEntity"))
                SelectRobot((PictureBox)sender);
            else
            {
                WheelBot_Real rr = (WheelBot_Real)control.robot;
                if (rr.ConnectedState == 0)
                {
                    if (ConnectRealRobot(ref control.robot))
                        SelectRobot((PictureBox)sender);
                }
                else
                    SelectRobot((PictureBox)sender);
            }

        }

        /// <summary>
        /// A selected robot box keeps its Normal image under the mouse.
        /// </summary>
        private void PB_Rob_MouseHover(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)(pb.Tag);

            if (!pbc.bClicked) pb.BackgroundImage = pbc.Hover;
            pb.Invalidate();
        }

        /// <summary>
        /// Normal for the selected robot, Gray otherwise.
        /// </summary>
        private void PB_Rob_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)(pb.Tag);

            if (pbc.bClicked)
                pb.BackgroundImage = pbc.Normal;
            else
                pb.BackgroundImage = pbc.Gray;

            pb.Invalidate();
        }

        /// <summary>
        /// Cuts the language's robot bitmap into a 4 by 8 grid of 58 by 22 tiles. Tile [i, j]
        /// starts at pixel (58i, 22j), so [2, 3] starts at (116, 66). The source is disposed after
        /// copying, and hover and leave handlers are added to the zoom box.
        /// </summary>
        private void Init_pBSensorBMPS()
        {
            Bitmap bmpSrc = null;
            if(LanHelp.iLanShow == LanguageID.Chinese)
                bmpSrc = new Bitmap((CSF.Get(CSFolder.ADC_Resource) + "Platform\\CN_Robot.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar));
            else
                bmpSrc = new Bitmap((CSF.Get(CSFolder.ADC_Resource) + "Platform\\EN_Robot.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar));

            Int32 W = 58;
            Int32 H = 22;
            Rectangle rect = new Rectangle(0, 0, W, H);

            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 8; j++)
                {
                    pB_Sensor_Bmps[i, j] = new Bitmap(W, H);
                    Graphics g = Graphics.FromImage(pB_Sensor_Bmps[i, j]);
                    g.DrawImage(bmpSrc, rect, i * W, j * H, W, H, GraphicsUnit.Pixel);
                    g.Dispose();
                }

            bmpSrc.Dispose();
            pB_Sensor_Zoom.MouseHover += PB_Sensor_Zoom_MouseHover;
            pB_Sensor_Zoom.MouseLeave += PB_Sensor_Zoom_MouseLeave;
        }

        /// <summary>
        /// In the AI-test layout, shows the zoom box's normal tile. The row follows the platform (2
        /// for U19, 4 for U20, 6 for U21) plus 1 for English, and the column is 2 when expanded and
        /// 3 when collapsed. English U19 collapsed therefore uses tile [3, 3].
        /// </summary>
        private void PB_Sensor_Zoom_MouseLeave(object sender, EventArgs e)
        {
            if (!StateMachineForm.bAITestPlay) return;
            Int32 row = 0;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U19) row = 2;
            if(ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U20) row = 4;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U21) row = 6;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_Uni) row = 8;

            if(LanHelp.iLanShow == LanguageID.English) row++;

            Int32 column = 2;
            if (!bSensorPanelExpanded) column++;
            pB_Sensor_Zoom.BackgroundImage = pB_Sensor_Bmps[column, row];
        }
        /// <summary>
        /// Hover counterpart: the same rows, with columns 0 and 1.
        /// </summary>
        private void PB_Sensor_Zoom_MouseHover(object sender, EventArgs e)
        {
            if (!StateMachineForm.bAITestPlay) return;

            Int32 row = 0;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U19) row = 2;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U20) row = 4;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_U21) row = 6;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_Uni) row = 8;

            if (LanHelp.iLanShow == LanguageID.English) row++;

            Int32 column = 0;
            if (!bSensorPanelExpanded) column++;
            pB_Sensor_Zoom.BackgroundImage = pB_Sensor_Bmps[column, row];
        }

        /// <summary>
        /// Sizes the window for the sensor panel state. In the normal layout, expanded means full
        /// size; collapsed cuts the window 58 pixels below the zoom box's top (237 + 58 = 295 with
        /// the designer bounds), and the zoom icon changes to match. In the AI-test layout,
        /// expanded is the full size raised by 186 and trimmed 14 wide and 32 high; collapsed is 14
        /// narrower and 68 high, with the zoom tile picked as on mouse leave.
        /// </summary>
        private void UpdateMapSensorPanel()
        {
            if (bSensorPanelExpanded)
            {
                if (StateMachineForm.bAITestPlay)
                {
                    Size = CP_FullSize + AIP_Offset + new Size(-14, -32);
                    PB_Sensor_Zoom_MouseLeave(null, null);
                }
                else
                {
                    pB_Sensor_Zoom.BackgroundImage = Resources.zoom_out_hightlight;
                    Size = CP_FullSize;
                }
            }
            else
            {
                if (StateMachineForm.bAITestPlay)
                {
                    Size = new Size(CP_FullSize.Width - 14, 68);
                    PB_Sensor_Zoom_MouseLeave(null, null);
                }
                else
                {
                    pB_Sensor_Zoom.BackgroundImage = Resources.zoom_in_normal;
                    Size = new Size(CP_FullSize.Width, pB_SensorZoom_Rect.Y + 58);
                }
            }
        }

        /// <summary>
        /// The sensor text boxes are hidden, so their text is drawn directly on the form, centered
        /// in each box's rectangle, in the form's font.
        /// </summary>
        private void DrawTBText(TextBox tb, ref PaintEventArgs e,Brush brush)
        {
            StringFormat stFm = new StringFormat();
            stFm.Alignment = StringAlignment.Center;
            stFm.LineAlignment = StringAlignment.Center;
            Rectangle bkRt = new Rectangle(tb.Location, tb.Size);
            e.Graphics.DrawString(tb.Text, Font, brush, bkRt, stFm);
        }

        /// <summary>
        /// Toggles the sensor panel and resizes the window to match.
        /// </summary>
        private void pB_Sensors_Click(object sender, EventArgs e)
        {
            bSensorPanelExpanded = !bSensorPanelExpanded;
            UpdateMapSensorPanel();
        }

        /// <summary>
        /// Fills the box's ellipse with the color packed in its Tag and writes each channel's value
        /// in its text box area, in that channel's color. The Tag packs 0xRRGGBB, so 0x12AB34 gives
        /// 18, 171 and 52. Red is the value shifted right 16 without a mask, so the Tag must hold
        /// no bits above the low 24 for FromArgb to accept red. A null Tag or text box draws
        /// nothing.
        /// </summary>
        private void DrawRGBSensor(Graphics graphics, PictureBox pb, TextBox tbR, TextBox tbG, TextBox tbB)
        {
            if (pb.Tag == null || tbR == null || tbG == null || tbB == null) return;

            int value = (int)(pb.Tag);

            int rgb_r = value >> 16;
            int rgb_g = (value & 0x00FF00) >> 8;
            int rgb_b = value & 0xFF;

            SolidBrush sbRGB = new SolidBrush(Color.FromArgb(rgb_r, rgb_g, rgb_b));
            SolidBrush sbR = new SolidBrush(Color.FromArgb(rgb_r, 0, 0));
            SolidBrush sbG = new SolidBrush(Color.FromArgb(0, rgb_g, 0));
            SolidBrush sbB = new SolidBrush(Color.FromArgb(0, 0, rgb_b));

            graphics.FillEllipse(sbRGB, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);

            StringFormat stFm = new StringFormat();
            stFm.Alignment = StringAlignment.Center;
            stFm.LineAlignment = StringAlignment.Center;

            graphics.DrawString(rgb_r.ToString(), tbR.Font, sbR, new RectangleF(tbR.Location, tbR.Size), stFm);
            graphics.DrawString(rgb_g.ToString(), tbG.Font, sbG, new RectangleF(tbG.Location, tbG.Size), stFm);
            graphics.DrawString(rgb_b.ToString(), tbB.Font, sbB, new RectangleF(tbB.Location, tbB.Size), stFm);
        }

        /// <summary>
        /// Draws a round on/off indicator from the int in the box's Tag: 1 is white and any other
        /// value black, with a dark gray outline. A null Tag draws nothing.
        /// </summary>
        private void Draw_6D_LFS(ref PaintEventArgs e, PictureBox pb)
        {
            if (pb.Tag == null) return;
            int value = (int)(pb.Tag);
            int gray = 0;
            if (value == 1) gray = 255;

            SolidBrush brush = new SolidBrush(Color.FromArgb(gray, gray, gray));
            Pen p = new Pen(brush);
            e.Graphics.FillEllipse(brush, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);
            e.Graphics.DrawEllipse(Pens.DarkGray, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);
        }

        /// <summary>
        /// Like DrawRGBSensor, but each channel is masked, and the three values are written in
        /// white on dark red, dark green and blue rectangles.
        /// </summary>
        private void Draw_ColorSensor(ref PaintEventArgs e, PictureBox pb, TextBox tbR, TextBox tbG, TextBox tbB)
        {
            if (pb.Tag == null) return;

            int value = (int)(pb.Tag);

            int rgb_r = (value & 0xFF0000) >> 16;
            int rgb_g = (value & 0x00FF00) >> 8;
            int rgb_b = value & 0xFF;

            SolidBrush brush = new SolidBrush(Color.FromArgb(rgb_r, rgb_g, rgb_b));
            Pen p = new Pen(brush);
            e.Graphics.FillEllipse(brush, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);

            StringFormat stFm = new StringFormat();
            stFm.Alignment = StringAlignment.Center;
            stFm.LineAlignment = StringAlignment.Center;

            e.Graphics.FillRectangle(Brushes.DarkRed, new RectangleF(tbR.Location, tbR.Size));
            e.Graphics.FillRectangle(Brushes.DarkGreen, new RectangleF(tbG.Location, tbG.Size));
            e.Graphics.FillRectangle(Brushes.Blue, new RectangleF(tbB.Location, tbB.Size));

            e.Graphics.DrawString(rgb_r.ToString(), tbR.Font, Brushes.White, new RectangleF(tbR.Location, tbR.Size), stFm);
            e.Graphics.DrawString(rgb_g.ToString(), tbG.Font, Brushes.White, new RectangleF(tbG.Location, tbR.Size), stFm);
            e.Graphics.DrawString(rgb_b.ToString(), tbG.Font, Brushes.White, new RectangleF(tbB.Location, tbR.Size), stFm);
        }

        /// <summary>
        /// Switches to a virtual game and repaints the mode pair, which disables this button.
        /// </summary>
        private void pB_GameMode_Virtual_Click(object sender, EventArgs e)
        {
            GameInfo.bCoSpaceGame = false;
            PB_GameMode_Update(null, null);
        }

        /// <summary>
        /// Switches to a CoSpace game; experience mode refuses.
        /// </summary>
        private void pB_GameMode_CoSpace_Click(object sender, EventArgs e)
        {
            if (ZALDEREN_SYS.bBrasarelExp)
            {
                LanHelp.Show("CoSpace Competition is not supported for Expirence Mode!", "试用模式不支持CoSpace比赛！");
                return;
            }
            GameInfo.bCoSpaceGame = true;
            PB_GameMode_Update(null, null);
        }

        /// <summary>
        /// Puts the virtual robot back at the field's start point with no AI and a fresh timer. A
        /// click on the button asks first and clears any pending ICOOL submission. Other callers,
        /// such as a field view change that passes null, skip the question. The game is stopped and
        /// given 100 ms before the robots are reset.
        /// </summary>
        void pB_Blue_Relocate_Click(Object sender, EventArgs e)
        {
            if (sender == pB_Blue_Relocate)
            {
                string sShow = LanHelp.Get("Reset?", "重置");
                if (MessageBox.Show(sShow, sShow, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                iSubmission = 0;
                CSRS_Help.ShowInfo_InSim(LanHelp.Get("Reset.", "已重置。"));
            }
            GameControl.GameStop(true);
            Thread.Sleep(100);
            GameControl.ResetRobotAll();
            
            AllEntities.Virtual_Blue.UnLoadAI();
            GameInfo.BlueBot.Quit = false;

            CVector6 sp = _DraneBexCfg.Field.GetStartPoint();

            GameControl.ReLocate(sp, AllEntities.Virtual_Blue);

            GameInfo.BlueBot.bRaceCompleted = false;
            AllEntities.Real_Blue.Start();

            UpdateButtons();

            FieldLoader.ResetCamView();

            GameInfo.BlueBot.TeamName = "";
            AllEntities.Virtual_Blue.ResetTime();

        }

        /// <summary>
        /// Starts the robot console if it is not running, then, outside play, loads an AI for the
        /// blue robot. The task list follows the current task. An AI file name containing
        /// CSRS_Replay sets replay status 1, which lets Alt+P load a replay; any other name clears
        /// it.
        /// </summary>
        private void pB_Blue_Load_Click(object sender, EventArgs e)
        {

            StartRobotConsole("CSBotBlue-Console");
            if (GameInfo.game_state == GameState.Play) return;
            GameControl.LoadAI("", ref GameInfo.BlueBot, ref AllEntities.Virtual_Blue);
            if (ICh_Task_Manager.curTask >= 0 && ICh_Task_Manager.curTask < ComboBox_Taskes.Items.Count)
                ComboBox_Taskes.SelectedIndex = ICh_Task_Manager.curTask;

            if (GameInfo.BlueBot.AIFile.Contains("CSRS_Replay"))
                GameInfo.iCSRS_Replay_Status = 1;
            else
                GameInfo.iCSRS_Replay_Status = 0;

            UpdateButtons();
            AllEntities.Virtual_Blue.ResetTime();
        }
        
        /// <summary>
        /// Fills the AI-test reset list: first the view's start point named Start, then each reset
        /// point named Reset Pt-1, Reset Pt-2 and so on. Reset points are shifted 100 along X per
        /// view index, so in view 2 a point at X 1.5 is listed at X 201.5.
        /// </summary>
        private void UpdateResetPointToComboBox()
        {
            mCB_ResetPts.Items.Clear();
            CBotAndView bv = _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx];
            StPoint stpc = bv.StP.Clone();
            stpc.Name = LanHelp.Get("Start", "起点");
            mCB_ResetPts.Items.Add(stpc);
            if (_DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].ResetPts == null ||
                _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].ResetPts.Count == 0) return;

            for (int i = 0; i < _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].ResetPts.Count; i++)
            {
                stpc = _DraneBexCfg.Field.BotAndViews[_DraneBexCfg.Field.SelBVIdx].ResetPts[i].Clone();
                stpc.Pos = new Vector3(stpc.Pos.X + _DraneBexCfg.Field.SelBVIdx * 100, stpc.Pos.Y, stpc.Pos.Z);
                stpc.Name = LanHelp.Get("Reset Pt-" ,"重置点-") + (i+1).ToString();
                mCB_ResetPts.Items.Add(stpc);
            }
        }

        /// <summary>
        /// Opens the AI development dialog; on the Uni platform the user is told to use another IDE
        /// instead. Outside play the AI is unloaded, the virtual robot and virtual mode are
        /// selected, and the panel hides while the modal dialog runs. Afterwards the layout follows
        /// the dialog's bAITestPlay, the reset list is rebuilt and the panel returns on top.
        /// ShowWindow with 2 minimizes the console window.
        /// </summary>
        void pB_AI_Click(Object sender, EventArgs e)
        {
            StartRobotConsole("CSBotBlue-Console");
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_Uni)
            {
                LanHelp.Show("Please program the Robot AI with the C code template in other IDE.",
                    "请使用机器人C语言模板在其它开发环境中编程。");
                return;
            }

            RobotDebugForm.Close();

            // AI_Play is handed to the dialog once, so its play actions run through this panel.
            if (StateMachineForm.AI_Play == null) StateMachineForm.AI_Play = AI_Play;

            if (GameInfo.game_state == GameState.Play) return;

            if (AllEntities.Virtual_Blue != null)
                AllEntities.Virtual_Blue.UnLoadAI();

            PB_Rob_Click(PB_Rob_VirtualBlue, null);

            dranebexSimForm.SetInAIMode(true);

            TopMost = false;
            Hide();

            pB_GameMode_Virtual_Click(pB_GameMode_Virtual, null);

            StateMachineForm.ShowDialog();
            AIP_Update(StateMachineForm.bAITestPlay);
            UpdateResetPointToComboBox();
            TopMost = true;
            Show();

            dranebexSimForm.SetInAIMode(false);
            try { ShowWindow(GetConsoleWindow(), 2); } catch (Exception) { } // user32/kernel32 are missing under Mono
        }

        /// <summary>
        /// Takes a process name without extension and returns true if any process of that name is
        /// running.
        /// </summary>
        static bool IsProcessRunning(string programName)
        {
            Process[] processes = Process.GetProcessesByName(programName);
            return processes.Length > 0;
        }

        /// <summary>
        /// Starts the named program minimized unless it is already running. A start failure is only
        /// logged.
        /// </summary>
        static void StartRobotConsole(string programName)
        {
            if (!IsProcessRunning(programName))
            {
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = programName;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                try { myProcess.Start(); } catch (Exception ex) { Archive.Log(ex.Message); } // none of that name here: a stand-in runs beside the simulator
            }
        }

        /// <summary>
        /// Runs an AI from the AI-test layout. The file is remembered even if it is missing, in
        /// which case only a message is shown. bLoadAI loads it into the virtual robot. A game that
        /// is playing or paused is simply resumed. From Ready or GameEnd, bPause resets the robots
        /// first; in virtual mode the game then starts and, with bPause, is paused at once so it
        /// waits for the play button. In CoSpace mode nothing starts.
        /// </summary>
        private void AI_Play(string AI_File, bool bLoadAI = false, bool bPause = true)
        {
            _AI_File = AI_File;

            if (!System.IO.File.Exists(AI_File))
            {
                LanHelp.Show("The file : " + AI_File + "is not existing",  "不存在文件 : " + AI_File + "。");
                return;
            }
            
            if (bLoadAI)
            {
                StartRobotConsole("CSBotBlue-Console");
                AllEntities.Virtual_Blue.LoadAI(AI_File);
            }

            GameInfo.BlueBot.TeamName = AllEntities.Virtual_Blue.GetTeamName();

            if (GameInfo.game_state != GameState.Ready && GameInfo.game_state != GameState.GameEnd)
            {
                GameControl.GamePlay();
                UpdateButtons();
                return;
            }

            if (bPause)
                GameControl.ResetRobotAll();

            GameInfo.BlueBot.Quit = false;

            if (!GameInfo.bCoSpaceGame)
            {
                GameControl.GameStart_Virtual();
                if (bPause) pB_GamePause_Click(null, null);
            }
        }

        /// <summary>
        /// Pauses the game, stops the wheels and turns the LED off.
        /// </summary>
        private void AI_Pause()
        {
            GameControl.GamePause();
            AllEntities.Virtual_Blue.SetSpeed(0, 0, true);
            AllEntities.Virtual_Blue.SetLED(0, 0);
            UpdateButtons();
        }

        /// <summary>
        /// Stops the game, waits 100 ms, resets the robots, unloads the AI and closes the debug
        /// form.
        /// </summary>
        private void AI_Stop()
        {
            GameControl.GameStop(true);

            Thread.Sleep(100);
            GameControl.ResetRobotAll();
            
            AllEntities.Virtual_Blue.UnLoadAI();
            GameInfo.BlueBot.Quit = false;

            UpdateButtons();
            RobotDebugForm.Close();
        }

        private void AI_SetSpeed(Int32 left, Int32 right)
        {
            AllEntities.Virtual_Blue.SetSpeed(left, right, false);
        }
        /// <summary>
        /// Opens help: the PDF for the default app ID, else the CHM, else the online help page.
        /// LanHelp picks either the English file or the _CN one. When a local file exists but its
        /// type has no default opener, the user is told and nothing opens.
        /// </summary>
        void pB_Help_Click(Object sender, EventArgs e)
        {
            try
            {
                // Check My Localization First.
                string sHelp = CSF.Get(CSFolder.ADC_SunMoon) + LanHelp.Get("Help\\ADC_" + ZALDEREN_SYS.GetDeafault_AppID().ToString() + ".pdf",
                    "Help\\ADC_" + ZALDEREN_SYS.GetDeafault_AppID().ToString() + "_CN.pdf");

                if (System.IO.File.Exists(sHelp))
                {
                    if (!CS.AI.StateMachine.ZALDEREN.FileAssociation.IsAssociated(".pdf"))
                    {
                        LanHelp.Show("Please set a default application for opening \".pdf\" file.",
                            "请在视窗（Windows）系统中设置打开\".pdf\" 文件的默认应用程序.");
                        return;
                    }
                    Process helpProcess = new Process();
                    helpProcess.StartInfo.FileName = sHelp.Replace('\\', System.IO.Path.DirectorySeparatorChar); // the opener takes this system's separator
                    CS.AI.StateMachine.ZALDEREN.FileAssociation.UseOpener(helpProcess.StartInfo);
                    helpProcess.Start();
                    return;
                }
                sHelp = CSF.Get(CSFolder.ADC_SunMoon) + LanHelp.Get("Help\\ADC_" + ZALDEREN_SYS.GetDeafault_AppID().ToString() + ".chm",
                    "Help\\ADC_" + ZALDEREN_SYS.GetDeafault_AppID().ToString() + "_CN.chm");

                if (System.IO.File.Exists(sHelp))
                {
                    if (!CS.AI.StateMachine.ZALDEREN.FileAssociation.IsAssociated(".chm"))
                    {
                        LanHelp.Show("Please set a default application for opening \".chm\" file.",
                            "请在视窗（Windows）系统中设置打开\".chm\" 文件的默认应用程序.");
                        return;
                    }
                    Process helpProcess = new Process();
                    helpProcess.StartInfo.FileName = sHelp;
                    CS.AI.StateMachine.ZALDEREN.FileAssociation.UseOpener(helpProcess.StartInfo);
                    helpProcess.Start();
                    return;
                } 

                Process onlineHelpProcess = new Process();
                onlineHelpProcess.StartInfo.FileName = "https://www.robot-help.example/category";
                CS.AI.StateMachine.ZALDEREN.FileAssociation.UseOpener(onlineHelpProcess.StartInfo);
                onlineHelpProcess.Start();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }


        /// <summary>
        /// A debug form without a window handle is replaced by a new one and shown; one already
        /// showing is left as it is.
        /// </summary>
        private void ShowDebugInfo()
        {
            if (!RobotDebugForm.IsHandleCreated)
            {
                RobotDebugForm = new RobotDebugInfo();
                
                RobotDebugForm.Show();
            }
        }

        private void pB_Debug_Click(object sender, EventArgs e)
        {
            ShowDebugInfo();
            UpdateButtons();
        }

        /// <summary>
        /// During a replay, pausing turns physics back on. In the AI-test layout the game is paused
        /// and, in ICOOL mode, the user may stop and submit; accepting ends here. Otherwise the
        /// game is paused.
        /// </summary>
        private void pB_GamePause_Click(object sender, EventArgs e)
        {
            if (GameInfo.iCSRS_Replay_Status==2)
            {
                MSG_Manager.Set_Physics(true);
                AllEntities.Virtual_Blue.SetPhysic(true);
            }
            if (StateMachineForm.bAITestPlay)
            {
                AI_Pause();
                string sShowString = LanHelp.Get("Create a ICOOL submission FILE?\r\n\r\n", "创建ICOOL提交文件?\r\n\r\n");
                if (ICool_StopToSubmit(sShowString)) return;
            }
            CSRS_Help.ShowInfo_InSim("Game Pause!", "暂停比赛！");
            GameControl.GamePause();
            UpdateButtons();
        }

        /// <summary>
        /// Formats seconds as minutes:seconds:milliseconds, with seconds and milliseconds
        /// zero-padded: 75.25 gives 1:15:250 and 5.5 gives 0:05:500. Milliseconds are truncated,
        /// not rounded.
        /// </summary>
        private static string GetTimeString(double t)
        {
            int iT = (int)(t);
            double df = t - iT;
            string msText = ((int)(df * 1000)).ToString();
            if (msText.Length == 1) msText = "00" + msText;
            if (msText.Length == 2) msText = "0" + msText;

            int min = (iT / 60);
            iT -= min * 60;
            string R = min.ToString() + ":";
            if (iT < 10) R += "0" + iT.ToString() + ":" + msText;
            else R += iT.ToString() + ":" + msText;
            return R;
        }

        // For ICOOL
        private bool ICool_StopToSubmit(string show_str = null)
        {
            if (!MapSelectForm.bICOOL) return false;

            if (iSubmission == 3) return false;

            string sShowString = LanHelp.Get("Stop game and create a ICOOL submission FILE?\r\n\r\n",
                "停止比赛并创建ICOOL提交文件?\r\n\r\n");

            if (show_str != null) sShowString = show_str;

            if (GameInfo.game_state == GameState.GameEnd)
            {
                sShowString += LanHelp.Get(AllEntities.Virtual_Blue.GetTeamName() + ":      Finish " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()),
                    AllEntities.Virtual_Blue.GetTeamName() + ":      完成 " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()));
            }
            else
            {
                sShowString += AllEntities.Virtual_Blue.GetTeamName() + " : " + GameControl.GetGameScoreStr() + " : " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime());
            }

            if (MessageBox.Show(sShowString,
            LanHelp.Get("Greate a ICOOL submission File", "创建ICOOL提交文件"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;

            iSubmission = 3;

            GameControl.GameStop(true);
            Thread.Sleep(100);
            GameControl.ResetRobotAll();
            AllEntities.Virtual_Blue.UnLoadAI();
            GameInfo.BlueBot.Quit = false;

            UpdateButtons();
            return true;
        }

        /// <summary>
        /// Builds the ICOOL submission archive from the loaded AI file. For bots\MyBot.dll the
        /// working folder is bots\MyBot. It holds MyBot.DLL; MyBot.smp copied from bots\MyBot.smp,
        /// which is required; MyBot.c when bots\MyBot.c exists; a score board image; and
        /// CoSpaceADC.txt with team, result, time and version lines. The folder is zipped to the
        /// chosen .ics file with the Archive.GetMap key and then emptied. A name without an
        /// extension gives the folder name fld plus the name.
        /// </summary>
        private bool ICool_GenerateSubmitResult()
        {
            try
            {
                if (!MapSelectForm.bICOOL) return false;

                string sAI_File = AllEntities.Virtual_Blue.Get_AI_FileName();
                if (!System.IO.File.Exists(sAI_File))
                {
                    LanHelp.Show(sAI_File + " File is not existing.", sAI_File + "文件不存在！");
                    return false;
                }

                System.IO.FileInfo fi = new System.IO.FileInfo(sAI_File);

                string FileName = fi.Name;
                if (fi.Extension.Length > 0)
                    FileName = FileName.Substring(0, fi.Name.Length - fi.Extension.Length).Trim();
                else
                    FileName = "fld" + fi.Name; ;

                String parentPath = fi.DirectoryName;

                String FolderName = parentPath + "\\" + FileName;
                String CodeFileName = parentPath + "\\" + FileName + "\\" + FileName;

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = LanHelp.Get("Game Submission File", "竞赛提交文件") + "(*.ics)|*.ics";
                saveFileDialog1.Title = LanHelp.Get("Save Game Submission File", "保存竞赛提交文件");
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.FileName = FileName + ".ics";
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return false;

                // An existing folder is emptied rather than removed, so files from an earlier
                // submission do not carry over.
                if (System.IO.Directory.Exists(FolderName)) DeleteDirectory(FolderName);
                else System.IO.Directory.CreateDirectory(FolderName);

                System.IO.File.Copy(sAI_File, CodeFileName + ".DLL", true);
                if (!System.IO.File.Exists(FolderName + ".smp"))
                {
                    LanHelp.Show(FolderName + ".smp File is not existing. Failed to Generate File.", FolderName + ".smp文件不存在！无法生成ICOOL提交文件！");
                    return false;
                }
                System.IO.File.Copy(FolderName + ".smp", CodeFileName + ".smp", true);
                // Add Source code file to suppoort Erup
                if (!System.IO.File.Exists(FolderName + ".c"))
                {
                }
                else
                {
                    System.IO.File.Copy(FolderName + ".c", CodeFileName + ".c", true);
                }
                scoreForm.UpdateInfo("", _DraneBexCfg.Results, CodeFileName + ".bmp", -1);

                string sTeamInfo = "Team ID: " + AllEntities.Virtual_Blue.GetTeamName() + "\r\n";

                // Task mode reports END, or V plus the number of passed steps; other modes report
                // the score.
                if (CSF.bIndividualChallenge)
                {
                    if (ICh_Task_Manager.IsTaskFinished())
                        sTeamInfo += "Result: END; Used Time: " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()) + "\r\n";
                    else
                        sTeamInfo += "Result: V" + ICh_Task_Manager.GetPassedStepNum().ToString() + "; Used Time: " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()) + "\r\n";
                } else
                {
                    sTeamInfo += "Result: " + GameControl.GetScore().ToString() + "; Used Time: " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()) + "\r\n";
                }

                sTeamInfo += "Game Time: " + DateTime.Now.ToString() + "\r\n";
                sTeamInfo += "CoSpace Core Version: " + CSF.CoreVersion + "\r\n";
                sTeamInfo += "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n";
                sTeamInfo += MapSelectForm.curMapInfo + "\r\n";
                sTeamInfo += ZALDEREN_SYS.GetAllMapInfo() + "\r\n";
                sTeamInfo += AllEntities.Virtual_Blue.Get_AI_ArchiveString();

                System.IO.File.WriteAllText(FolderName + "\\CoSpaceADC.txt", sTeamInfo);

                Archive.ZipFolder(saveFileDialog1.FileName, FolderName + "\\", Archive.GetMap());

                DeleteDirectory(FolderName);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Stop for games outside the AI-test layout. In ICOOL it hands over to the submission
        /// prompt. Otherwise the user confirms after seeing the finish time, or the score and time;
        /// the game is then stopped, the robots are reset after 100 ms and the AI is unloaded.
        /// </summary>
        private void GameStop_Click2C()
        {
            NorleFenTeamResult crt = GameControl.GetTeamResults(GameInfo.BlueBot, AllEntities.Virtual_Blue);
            if (MapSelectForm.bICOOL)
            {
                ICool_StopToSubmit();
                return;
            }
            string sShowString = LanHelp.Get("Stop?\r\n\r\n", "停止比赛?\r\n\r\n");

            if (GameInfo.game_state == GameState.GameEnd)
            {
                sShowString += LanHelp.Get(AllEntities.Virtual_Blue.GetTeamName() + ":      Finish " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()),
                    AllEntities.Virtual_Blue.GetTeamName() + ":      完成 " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime()));
            }
            else
            {
                sShowString += AllEntities.Virtual_Blue.GetTeamName() + " : " + GameControl.GetGameScoreStr() + " : " + GetTimeString(AllEntities.Virtual_Blue.Get_CompetitionTime());
            }

            if (MessageBox.Show(sShowString,
               LanHelp.Get("Stop", "停止比赛"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            GameControl.GameStop(true);
            Thread.Sleep(100);
            GameControl.ResetRobotAll();
            
            AllEntities.Virtual_Blue.UnLoadAI();

            GameInfo.BlueBot.Quit = false;
            UpdateButtons();
        }

        /// <summary>
        /// In the AI-test layout, stopping clears the submission step, stops the AI and reopens the
        /// AI dialog. Otherwise the normal stop asks first.
        /// </summary>
        private void pB_GameStop_Click(object sender, EventArgs e)
        {
            if (StateMachineForm.bAITestPlay)
            {
                iSubmission = 0;
                AI_Stop();
                pB_AI_Click(pB_AI, null);
                iSubmission = 0;
            }
            else
            {
                GameStop_Click2C();
                CSRS_Help.ShowInfo_InSim("GAME END", "比赛结束！");
            }
        }

        /// <summary>
        /// Starts or resumes a game. In the AI-test layout it goes through AI_Play: from Ready the
        /// AI is loaded and run; otherwise the game resumes, or restarts paused after a finished
        /// game. Outside that layout an AI must be loaded (CoSpace mode may go on after asking),
        /// and physics is on except during a replay.
        /// </summary>
        private void pB_GamePlay_Click(object sender, EventArgs e)
        {
            CSRS_Help.ShowInfo_InSim("Start Game!", "比赛开始！");
            if (StateMachineForm.bAITestPlay)
            {
                if (GameInfo.game_state == GameState.Ready)
                    AI_Play(_AI_File, true, false);
                else
                    AI_Play(_AI_File, false, true);
                return;
            }

            if (!AllEntities.Virtual_Blue.bAILoaded)
            {
                if (GameInfo.bCoSpaceGame)
                {
                    if (LanHelp.Show("AI isn't loaded,Continue?", "没有装载机器程序,是否继续?",
                    LanHelp.Get("Load AI", "装载程序"), MessageBoxButtons.YesNo) == DialogResult.No) return;
                } else
                {
                    LanHelp.Show("AI isn't loaded", "没有装载机器程序");
                    return;
                }
            }

            if (GameInfo.iCSRS_Replay_Status==2)
            {
                MSG_Manager.Set_Physics(false);
                AllEntities.Virtual_Blue.SetPhysic(false);
            }
            else
            {
                MSG_Manager.Set_Physics(true);
                AllEntities.Virtual_Blue.SetPhysic(true);
            }


            // A fresh start resets the robots. A virtual game starts at once; a CoSpace game first
            // needs a working referee box of the chosen kind.
            if (GameInfo.game_state == GameState.Ready || GameInfo.game_state == GameState.GameEnd)
            {
                GameControl.ResetRobotAll();
                GameInfo.BlueBot.Quit = false;

                if (!GameInfo.bCoSpaceGame)
                {
                    GameControl.GameStart_Virtual();
                    UpdateButtons();
                    return;
                }

                if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.None)
                {
                    RefereeBoxTypeSelectionForm rbTFrm = new RefereeBoxTypeSelectionForm();
                    rbTFrm.ShowDialog();
                    refereeBoxType = rbTFrm.RefereeType;
                }

                // ZigBee: the setup dialog is shown when the box is not connected or after Ctrl+R,
                // followed by a 1.2 s wait, and then a connection is required. Restart commands
                // are sent every 100 ms until the box's blue state is 0; the 31st try without
                // success gives up, after about 3.1 s.
                if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.ZigBee)
                {
                    if (!AllEntities.Referee.IsConnected || bRefConfig)
                    {
                        RefereeBoxForm refFrm = new RefereeBoxForm();
                        refFrm.ShowDialog();
                        Thread.Sleep(1200);
                        bRefConfig = false;
                    }

                    if (!AllEntities.Referee.IsConnected)
                    {
                        LanHelp.Show("Referee Box is not connected, can't start CoSpace Game!", "没有连接裁判盒，不能开始虚实共存比赛!");
                        return;
                    }

                    int iRfCount = 0;
                    while (AllEntities.Referee.BlueState != 0)
                    {
                        AllEntities.Referee.SendRestartCMD();
                        Thread.Sleep(100);
                        iRfCount++;
                        if (iRfCount > 30)
                        {
                            LanHelp.Show("Referee Box Can't be reset,Please check commnication moudle!", "裁判门不能重启，请检查通信模块!");
                            return;
                        }
                    }
                }

                // TCP: needs a server and start and end gates that are registered and not
                // duplicated; otherwise the setup dialog opens. After the dialog, duplicates are
                // no longer checked, only the server and registration.
                if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.TCP)
                {
                    bool bServer = TCPRefereeBox.hasServer();
                    bool bStart = TCPRefereeBox.hasStartGate() && TCPRefereeBox.IsStartRegged()
                        && !TCPRefereeBox.IsStartDuplicate();
                    bool bEnd = TCPRefereeBox.hasEndGate() && TCPRefereeBox.IsEndRegged()
                        && !TCPRefereeBox.IsEndDuplicate();

                    if (!bServer || bStart == false || bEnd == false || bRefConfig)
                    {
                        TCPRefereeBoxFrm tcpRFrm = new TCPRefereeBoxFrm();
                        tcpRFrm.ShowDialog();
                        bRefConfig = false;
                    }
                    bServer = TCPRefereeBox.hasServer();
                    bStart = TCPRefereeBox.hasStartGate() && TCPRefereeBox.IsStartRegged();
                    bEnd = TCPRefereeBox.hasEndGate() && TCPRefereeBox.IsEndRegged();

                    if (bServer == false || bStart == false || bEnd == false)
                    {
                        LanHelp.Show("Can't start CoSpace Game. Please check referee box!", "无法开始虚实模式的赛车比赛，请检查裁判门!");
                        return;
                    }
                    TCPRefereeBox.SetReady();
                }

                // Wired: both gates must be registered, and the setup dialog opens when they are
                // not or after Ctrl+R. The box is reset before the real game starts.
                if (refereeBoxType == RefereeBoxTypeSelectionForm.RefereeBoxType.Wire)
                {
                    bool bReady = WireRefereeBox.IsStartGateRegged() && WireRefereeBox.IsEndGateRegged();

                    if (!bReady || bRefConfig)
                    {
                        RefereeBoxWireForm RefWireFrm = new RefereeBoxWireForm();
                        RefWireFrm.ShowDialog();
                        bRefConfig = false;
                    }

                    bReady = WireRefereeBox.IsStartGateRegged() && WireRefereeBox.IsEndGateRegged();
                    if (!bReady)
                    {
                        LanHelp.Show("Can't start CoSpace competition, please check referee box!", "无法开始虚实模式的赛车比赛，请检查裁判门!");
                        return;
                    }
                    WireRefereeBox.Reset();
                }

                GameControl.GameStart_Real();

                UpdateButtons();
            }
            else
            {
                // From Play or Pause, the game simply resumes.
                GameControl.GamePlay();
                UpdateButtons();
            }
        }

        /// <summary>
        /// Draws a horizontal bar over a placeholder picture box, which is hidden so only the
        /// painted bar shows. The fill is (value minus min) over the range, clamped to 0..1, times
        /// the box width: 128 on 0..255 across an 81-pixel bar fills 40 pixels.
        /// </summary>
        private void DrawBar(PaintEventArgs e, float sval, float min, float max, Color color, PictureBox pb)
        {
            pb.Visible = false;
            float f = (sval - min) / (max - min);
            f = f < 0 ? 0 : f;
            f = f > 1 ? 1 : f;
            e.Graphics.FillRectangle(new SolidBrush(color),
                new Rectangle(pb.Location, new System.Drawing.Size((int)(pb.Width * f), pb.Height)));
        }
        /// <summary>
        /// Paints the sensor readouts: each hidden text box's text at its place, and bars for the
        /// three ultrasonic values (0..255), time (0..1000) and rotation (0..360). The bars parse
        /// the text boxes' text, so they show whatever UpdateSensorValueToGUI wrote last.
        /// </summary>
        private void ControlForm_Paint(object sender, PaintEventArgs e)
        {
            Brush myBrush = brush_u19;
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_Uni) myBrush = brush_uni;

            DrawTBText(tB_Wheel_Left, ref e, myBrush);
            DrawTBText(tb_Wheel_Right, ref e, myBrush);
            DrawTBText(tB_UL_Left, ref e, myBrush);
            DrawTBText(tB_UL_Front, ref e, myBrush);
            DrawTBText(tB_UL_Right, ref e, myBrush);
            DrawTBText(tB_DeltaDis, ref e, myBrush);
            DrawTBText(tB_DeltaAngle, ref e, myBrush);
            DrawTBText(tB_NavPtDis, ref e, myBrush);
            DrawTBText(tB_NavPtID, ref e, myBrush);
            DrawTBText(tB_ColPtID, ref e, myBrush);
            DrawTBText(tB_ColPtDist, ref e, myBrush);
            DrawTBText(tB_CtrID, ref e, myBrush);
            DrawTBText(tB_CtrDist, ref e, myBrush);
            DrawTBText(tB_PosX, ref e, myBrush);
            DrawTBText(tB_PosY, ref e, myBrush);
            DrawTBText(tB_Rotation, ref e, myBrush);
            DrawTBText(tB_Time, ref e, myBrush);

            DrawBar(e, Convert.ToSingle(tB_UL_Front.Text), 0, 255, Color.LightGreen, pB_US_Front);
            DrawBar(e, Convert.ToSingle(tB_UL_Left.Text), 0, 255, Color.LightGreen, pB_US_Left);
            DrawBar(e, Convert.ToSingle(tB_UL_Right.Text), 0, 255, Color.LightGreen, pB_US_Right);
            DrawBar(e, Convert.ToSingle(tB_Time.Text), 0, 1000, Color.LightGreen, pB_Time);
            DrawBar(e, Convert.ToSingle(tB_Rotation.Text), 0, 360, Color.LightGreen, pB_RotationZ);
        }

        /// <summary>
        /// Any key release outside play stops the selected robot.
        /// </summary>
        private void ControlForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (GameInfo.game_state == GameState.Play) return;
            if (AllEntities.SelectedRobot.GetType() == AllEntities.Virtual_Blue.GetType())
                ((BRASAREL_WheelWithArm_RobotEntity)AllEntities.SelectedRobot).SetSpeed(0, 0, true);
            else
                ((WheelBot_Real)AllEntities.SelectedRobot).SetSpeed(0, 0);
        }

        /// <summary>
        /// Shared by the field view and task lists. A field view change stores the index, resets
        /// the camera and relocates the robot without asking; a task change sets the current task.
        /// </summary>
        private void comboBox_FieldView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null) return;
            MyComboBox cb = sender as MyComboBox;
            if (cb.SelectedItem == null) return;
            if (cb == comboBox_FieldView)
            {
                _DraneBexCfg.Field.SelBVIdx = comboBox_FieldView.SelectedIndex;
                FieldLoader.ResetCamView();

                pB_Blue_Relocate_Click(null, null);
            }

            if (cb == ComboBox_Taskes)
            {
                ICh_Task_Manager.curTask = ComboBox_Taskes.SelectedIndex;
 
            }
        }

        /// <summary>
        /// Owner-drawn items in light yellow. A negative index draws item 0, and an empty list
        /// draws nothing.
        /// </summary>
        private void comboBox_FieldView_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (sender == null) return;
            MyComboBox cb = sender as MyComboBox;

            int idx = e.Index >= 0 ? e.Index : 0;
            Brush mybsh;
            mybsh = Brushes.LightYellow;
            if (cb.Items.Count > 0)
                e.Graphics.DrawString(cb.Items[idx].ToString(), e.Font, mybsh, e.Bounds, StringFormat.GenericDefault);
            else
                e.Graphics.DrawString("", e.Font, mybsh, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// Swallows typed characters so they cannot change a list's selection.
        /// </summary>
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void myComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Swallows every key in the field view and task lists. KeyPreview lets the form see keys
        /// first, so the arrows still drive the robot.
        /// </summary>
        private void comboBox_FieldView_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        /// Puts the virtual robot at the chosen start or reset point.
        /// </summary>
        private void mCB_ResetPts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mCB_ResetPts.SelectedItem == null) return;
            StPoint stp = (StPoint)mCB_ResetPts.SelectedItem;
            AllEntities.Virtual_Blue.SetPose(stp.Pos, stp.Rot);
        }

        /// <summary>
        /// Only arrow keys are swallowed here, so they drive the robot instead of moving through
        /// the list.
        /// </summary>
        private void mCB_ResetPts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left|| e.KeyCode == Keys.Up|| e.KeyCode == Keys.Down)
                e.Handled = true;
        }

        /// <summary>
        /// Same drawing as the field view list, for the reset points.
        /// </summary>
        private void mCB_ResetPts_DrawItem(object sender, DrawItemEventArgs e)
        {
            int idx = e.Index >= 0 ? e.Index : 0;
            Brush mybsh;
            mybsh = Brushes.LightYellow;
            if (mCB_ResetPts.Items.Count > 0)
                e.Graphics.DrawString(mCB_ResetPts.Items[idx].ToString(), e.Font, mybsh, e.Bounds, StringFormat.GenericDefault);
            else
                e.Graphics.DrawString("", e.Font, mybsh, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();

        }
        private void label2_Click(object sender, EventArgs e)
        {

        }
    }
}
