/*
 * Sets up a form for editing a state-machine strategy tree, shared through
 * DRANEBEX.AI.AI_Manager.AI, with skinned buttons and range-checked numeric inputs. The
 * constructor rescales the designer layout, cuts each button's normal, hover and disabled images
 * from skin bitmaps, and fills the tree's level icons. InitSMForm must run before the form loads,
 * because Load closes the form unless the key it stored matches MyKey. On its first load only,
 * Load rescales the layout to the client area, resets the shared AI to its default variables and
 * reloads the current project file if one is named. The NumericUpDown handlers parse typed text,
 * reject values out of range and colour each control by whether it still holds its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CBase;

using CS.AI.StateMachine.ZALDEREN.Properties;
using CS.Base.Doc;

using DRANEBEX.AI;

namespace CS.AI.StateMachine.ZALDEREN {
    public partial class RED_StateMachineForm : Form {
        /// <summary>
        /// Load compares this value against YourKey and closes the form when they differ.
        /// </summary>
        private const string MyKey = CS.NorleFen.ControlForm.AIString;

        private bool _bState;
        /// <summary>
        /// Physical-to-logical screen height ratio, filled in Load from getScalingFactor.
        /// </summary>
        private float DisplayScaling;
        /// <summary>
        /// Captured in the constructor only when the designed width exceeds 200 pixels; otherwise
        /// it stays empty.
        /// </summary>
        private Size FullWindowSize;
        /// <summary>
        /// Set on the first Load so the one-time setup is skipped if Load runs again.
        /// </summary>
        private bool bInited;
        private int ReselectState;
        private TreeNode Pre_TreeNode;
        private Button[] InfoButtons;
        private Bitmap[] InfoBmps;
        public AITestFunc AI_Play;
        public bool bAITestPlay;
        public int iCloseCount;

        private IContainer components;
        private ContextMenuStrip Tree_Menu;
        private ToolStripMenuItem addLeafAtSubLevelToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripMenuItem changeNameToolStripMenuItem;
        private ImageList image_TreeLevel;
        private ToolTip toolTip1;
        private ContextMenuStrip Variables_Menu;
        private Button bt_Load_Strategy;
        private Button bt_NewProject;
        private Button bt_BuildRealAI;
        private Button bt_Save_Strategy;
        private TreeView tree_Strategy;
        private Button bt_Uploader;
        private ToolStripMenuItem TreeStripMenuItem_Cut;
        private ToolStripMenuItem TreeStripMenuItem_Copy;
        private ToolStripMenuItem TreeStripMenuItem_Paste;
        private NumericUpDown NUD_WheelLeft;
        private NumericUpDown NUD_WheelRight;
        private ComboBox cb_Duration;
        private Button bt_CSharp;
        private NumericUpDown nUD_Rot_Min;
        private NumericUpDown nUD_Rot_Max;
        private TextBox tb_Adv_State;
        private ComboBox cb_AddOr;
        private Button bt_AdvCon_Edit;
        private TextBox tb_Adv_Action;
        private NumericUpDown nUD_USL_Min;
        private NumericUpDown nUD_USL_Max;
        private TextBox tb_Time_Max;
        private TextBox tb_Time_Min;
        private ComboBox cb_LED;
        private Button bt_AdvAct_Edit;
        private Button bt_Test_Play;
        private Timer timer_SC;
        private Label label_State;
        private Button bt_Add_Var;
        private PictureBox pB_Help;
        private PictureBox pB_ST_Add;
        private PictureBox pB_ST_Delete;
        private PictureBox pB_ST_MoveUp;
        private PictureBox pB_ST_MoveDown;
        private Label lb_GUILocation;
        private NumericUpDown nUD_USR_Min;
        private NumericUpDown nUD_USR_Max;
        private NumericUpDown nUD_USF_Min;
        private NumericUpDown nUD_USF_Max;
        private NumericUpDown nUD_NPID_Min;
        private NumericUpDown nUD_NPDist_Min;
        private NumericUpDown nUD_NPID_Max;
        private NumericUpDown nUD_NPDist_Max;
        private NumericUpDown nUD_CPID_Min;
        private NumericUpDown nUD_CPDist_Min;
        private NumericUpDown nUD_CPID_Max;
        private NumericUpDown nUD_CPDist_Max;
        private NumericUpDown nUD_OFANG_Min;
        private NumericUpDown nUD_OFDIS_Min;
        private NumericUpDown nUD_OFDIS_Max;
        private NumericUpDown nUD_POSX_Min;
        private NumericUpDown nUD_POSX_Max;
        private NumericUpDown nUD_POSY_Min;
        private NumericUpDown nUD_POSY_Max;
        private NumericUpDown nUD_SetState;
        private NumericUpDown nUD_StateMin;
        private NumericUpDown nUD_StateMax;
        private NumericUpDown nUD_OFANG_Max;
        private NumericUpDown nUD_CtrDist_Max;
        private NumericUpDown nUD_CtrID_Max;
        private NumericUpDown nUD_CtrDist_Min;
        private NumericUpDown nUD_CtrID_Min;
        private Button bt_info_NavPt;
        private Button bt_info_US;
        private Button bt_info_Center;
        private Button bt_info_Robot;
        private Button bt_info_Time;
        private Button bt_info_AdvCon;
        private Button bt_info_Duration;
        private Button bt_info_LED;
        private Button bt_info_Wheelspeed;
        private Button bt_info_AdvAct;
        private Button bt_info_Station;
        private Button bt_info_US_CN;
        private Button bt_info_NavPt_CN;
        private Button bt_info_Center_CN;
        private Button bt_info_Station_CN;
        private Button bt_info_Robot_CN;
        private Button bt_info_Time_CN;
        private Button bt_info_AdvCon_CN;
        private Button bt_info_Duration_CN;
        private Button bt_info_Wheelspeed_CN;
        private Button bt_info_LED_CN;
        private Button bt_info_AdvAct_CN;
        private Button bt_UI_Python;
        private Button bt_Edit_AIFun;

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Holds the item for the tree's cut, copy and paste menu entries.
        /// </summary>
        private CopyItemClass CacheItem = new CopyItemClass();

        /// <summary>
        /// Stays empty until InitSMForm stores the caller's key; an empty key never matches MyKey,
        /// so Load closes the form.
        /// </summary>
        private string YourKey = "";

        /// <summary>
        /// Pairs of min/max controls that NUD_TextChanged_Inner searches to find which bound raised
        /// the event.
        /// </summary>
        private List<SensorControlComponent> sensorCC = new List<SensorControlComponent>();
        private List<ActuatorControlComponet> actuatorCC = new List<ActuatorControlComponet>();

        private bool bNewProject = true;
        private string OverWrittenFile = "My123sdfjsflksdfsdfsflkj";
        public int RoboTypeID = 1;
        private bool bProjectSaved = true;
        private string Form_Title = "";

        /// <summary>
        /// Must run before the form is shown: it stores the key that Load checks and initialises
        /// the shared AI object that NewAI and Load then fill.
        /// </summary>
        public void InitSMForm(string AI) {
            YourKey = AI;
            DRANEBEX.AI.AI_Manager.AI.Init();
        }

        private void InitializeComponent_Inner() {

            // Scaling has to follow InitializeComponent, which creates the controls, and come
            // before the skin setup, because InitPicBoxCtrl crops each button's images from the
            // control's already-scaled location.
            InitializeComponent();

            UpdateControlsPositionStart();

            DecideInfoFormResources();
            InitPicBoxCtrl();
        }


        // converts the gray (128,128,128) pixels into tree_Strategy.BackColor
        private Bitmap GetLevelBMP(Bitmap bmp) {
            // A null resource yields a blank 32x32 bitmap, so the image list still gets an entry
            // and later icons keep their indices.
            if (bmp == null)
                return new Bitmap(32, 32);
            Bitmap bmp1 = (Bitmap)bmp.Clone();
            ColorMap[] colormap = new ColorMap[1];
            colormap[0] = new ColorMap();
            colormap[0].OldColor = Color.FromArgb(128, 128, 128);
            colormap[0].NewColor = tree_Strategy.BackColor;
            ImageAttributes attrib = new ImageAttributes();
            attrib.SetRemapTable(colormap);
            Rectangle rect = new Rectangle(0, 0, bmp1.Width, bmp1.Height);
            Graphics g = Graphics.FromImage(bmp1);
            // Draws the clone onto itself through the remap table; only pixels exactly
            // (128,128,128) change, so anti-aliased greys near that value keep their colour.
            g.DrawImage(bmp1, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attrib);
            g.Dispose();
            return bmp1;
        }

        // 2019-07-25
        public RED_StateMachineForm() {
            InitializeComponent_Inner();

            // Appended in this order, so the icons take indices 0 to 6: root, then three top-level
            // kinds, then their three sub-level forms.
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_root));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_Normal));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_Super));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_NonInterupt));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_NormalSub));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_SupperSub));
            image_TreeLevel.Images.Add(GetLevelBMP(Resources.T_NonInteruptSub));

            this.DoubleBuffered = true;

            if (this.Size.Width > 200)
                this.FullWindowSize = this.Size;
        }

        /// <summary>
        /// Cuts three button-sized cells from a sprite sheet: normal at (px,py), hover sw pixels to
        /// the right and disabled 2*sw to the right. For bt_UI_Python (sw 50, px 304, py 3) the
        /// cells start at x 304, 354 and 404. The three bitmaps go into the control's Tag as
        /// ButtonBMPs with no fourth image, and the normal one becomes the background.
        /// </summary>
        private void InitPBCtrl_One_Button(Control bt, int sw, int px, int py, Bitmap bmp) {
            if (bt == null || bmp == null)
                return;
            int w = bt.Width;
            int h = bt.Height;
            Bitmap nm = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(nm);
            g.DrawImage(bmp, new Rectangle(0, 0, w, h), px, py, w, h, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap hv = new Bitmap(w, h);
            g = Graphics.FromImage(hv);
            g.DrawImage(bmp, new Rectangle(0, 0, w, h), px + sw, py, w, h, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap gy = new Bitmap(w, h);
            g = Graphics.FromImage(gy);
            g.DrawImage(bmp, new Rectangle(0, 0, w, h), px + 2 * sw, py, w, h, GraphicsUnit.Pixel);
            g.Dispose();
            bt.Tag = new ButtonBMPs(nm, hv, gy, null);
            bt.BackgroundImage = nm;
            bt.Invalidate();
        }

        /// <summary>
        /// Crops from three full-form skin bitmaps the rectangle the control covers, using its
        /// Location and Size as pixel coordinates. The button's background then matches the form
        /// background beneath it. The skin bitmaps must be laid out for the positions the controls
        /// have at this point.
        /// </summary>
        private void InitPBCtrl_One_Button(Bitmap nm, Bitmap hv, Bitmap gy, Control bt) {
            if (bt == null)
                return;
            Bitmap nmbt = new Bitmap(bt.Width, bt.Height);
            Rectangle rs = new Rectangle(new Point(0, 0), bt.Size);
            Rectangle rt = new Rectangle(bt.Location, bt.Size);
            Graphics g = Graphics.FromImage(nmbt);
            g.DrawImage(nm, rs, rt.X, rt.Y, rt.Width, rt.Height, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap hvbt = new Bitmap(rt.Width, rt.Height);
            g = Graphics.FromImage(hvbt);
            g.DrawImage(hv, rs, rt.X, rt.Y, rt.Width, rt.Height, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap gybt = new Bitmap(rt.Width, rt.Height);
            g = Graphics.FromImage(gybt);
            g.DrawImage(gy, rs, rt.X, rt.Y, rt.Width, rt.Height, GraphicsUnit.Pixel);
            g.Dispose();
            bt.Tag = new ButtonBMPs(nmbt, hvbt, gybt, null);
            bt.BackgroundImage = nmbt;
        }

        // SPA_2019
        private void InitPicBoxCtrl() {
            Bitmap bmNormal = null;
            Bitmap bmDisable = null;
            Bitmap bmHover = null;

            // The path is skin folder + "AP\" + application id + "\" + a language prefix, so each
            // platform and language has its own Normal, Hover and Disable bitmaps.
            string skinPath = CSF.Get(CSFolder.Skin) + "AP\\";
            skinPath += ZALDEREN_SYS.curPltfm.AppID.ToString() + "\\";

            if (LanHelp.iLanShow == LanguageID.Chinese)
                skinPath += "CN_";
            else
                skinPath += "EN_";
            skinPath = skinPath.Replace('\\', Path.DirectorySeparatorChar); // the bitmap decoder maps no '\' under Mono

            bmNormal = new Bitmap(skinPath + "Normal.bmp");
            bmHover = new Bitmap(skinPath + "Hover.bmp");
            bmDisable = new Bitmap(skinPath + "Disable.bmp");

            if (bmNormal == null || bmHover == null || bmDisable == null) {
                RscSYS.Show("Error in initializing GUI.", "初始化用户界面出错。");
                return;
            }

            // bmNormal is kept as the form background, which is why only the hover and disabled
            // sheets are disposed below.
            this.BackgroundImage = bmNormal;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            Control[] bt_Big_Ctr = { this.bt_Test_Play, this.bt_CSharp, this.bt_NewProject, this.bt_Load_Strategy, this.bt_Save_Strategy,
                this.bt_BuildRealAI, this.bt_Uploader,
                this.bt_Add_Var,
            };


            foreach (Control cr in bt_Big_Ctr)
                InitPBCtrl_One_Button(bmNormal, bmHover, bmDisable, cr);


            PictureBox[] bt_Small_Ctr = { this.pB_ST_Add, this.pB_ST_Delete, this.pB_ST_MoveUp, this.pB_ST_MoveDown, this.pB_Help
            };

            foreach (PictureBox cr in bt_Small_Ctr) {
                // Picture boxes get hover and leave handlers here; the big buttons in the loop
                // above get only their images.
                InitPBCtrl_One_Button(bmNormal, bmHover, bmDisable, cr);
                cr.MouseHover += bt_AllButtons_MouseHover;
                cr.MouseLeave += bt_AllButtons_MouseLeave;
            }
            bmHover.Dispose(); // cropped into the controls' own bitmaps above
            bmDisable.Dispose();


            string PyBtn_PicPath = CSF.Get(CSFolder.Skin) + "Py\\PyBtFuncBt_OnAIPanel.png";
            PyBtn_PicPath = PyBtn_PicPath.Replace('\\', Path.DirectorySeparatorChar);

            Bitmap bmPyBtn = new Bitmap(PyBtn_PicPath);
            InitPBCtrl_One_Button(this.bt_UI_Python, 50, 304, 3, bmPyBtn);
            InitPBCtrl_One_Button(this.bt_Edit_AIFun, 50, 304, 53, bmPyBtn);
            bmPyBtn.Dispose(); // the buttons hold copies of their cells


            pB_Help.Visible = true;
            pB_Help.Enabled = true;

            Bitmap bmNormalEditBtn = Resources.U19_Edit_Normal;
            Bitmap bmHoverEditBtn = Resources.U19_Edit_Hover;
            Bitmap bmDisableEditBtn = Resources.U19_Edit_Disable;

            // The fourth ButtonBMPs argument reuses whatever the designer left in Tag, so that Tag
            // must be a Bitmap or null or the cast throws.
            this.bt_AdvAct_Edit.Tag = new ButtonBMPs(bmNormalEditBtn, bmHoverEditBtn, bmDisableEditBtn, (Bitmap)this.bt_AdvAct_Edit.Tag);
            this.bt_AdvAct_Edit.MouseHover += bt_AllButtons_MouseHover;
            this.bt_AdvAct_Edit.MouseLeave += bt_AllButtons_MouseLeave;

            this.bt_AdvCon_Edit.Tag = new ButtonBMPs(bmNormalEditBtn, bmHoverEditBtn, bmDisableEditBtn, (Bitmap)this.bt_AdvCon_Edit.Tag);
            this.bt_AdvCon_Edit.MouseHover += bt_AllButtons_MouseHover;
            this.bt_AdvCon_Edit.MouseLeave += bt_AllButtons_MouseLeave;


            // 2020-08-05 added to set the info Ctrl picture
            bmNormalEditBtn = Resources.U19_Info_Normal;
            bmHoverEditBtn = Resources.U19_Info_Hover;
            bmDisableEditBtn = Resources.U19_Info_Disable;

            // The UnifiedCode platform uses its own info-button images in place of the default
            // set.
            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.UnifiedCode) {
                bmNormalEditBtn = Resources.Uni_Info_Normal;
                bmHoverEditBtn = Resources.Uni_Info_Hover;
                bmDisableEditBtn = Resources.Uni_Info_Disable;
            }


            Button[] Info_Controls = { this.bt_info_AdvAct, this.bt_info_AdvCon,
                this.bt_info_Center,this.bt_info_Duration,
                this.bt_info_LED, this.bt_info_NavPt, this.bt_info_Robot, this.bt_info_Station, this.bt_info_Time,
                this.bt_info_US, this.bt_info_Wheelspeed,
                this.bt_info_AdvAct_CN, this.bt_info_AdvCon_CN,
                this.bt_info_Center_CN, this.bt_info_Duration_CN, this.bt_info_LED_CN, this.bt_info_NavPt_CN, this.bt_info_Robot_CN,
                this.bt_info_Station_CN, this.bt_info_Time_CN, this.bt_info_US_CN, this.bt_info_Wheelspeed_CN
            };
            foreach (Button cr in Info_Controls) {
                cr.Tag = new ButtonBMPs(bmNormalEditBtn, bmHoverEditBtn, bmDisableEditBtn, (Bitmap)cr.Tag);
                cr.MouseHover += bt_AllButtons_MouseHover;
                cr.MouseLeave += bt_AllButtons_MouseLeave;
                // Calls the leave handler directly once, with null event args, before any mouse
                // event reaches the button.
                bt_AllButtons_MouseLeave(cr, null);

            }

            bt_Test_Play.Enabled = true;
            // Depends on the bt_Big_Ctr loop above having already put a ButtonBMPs into this
            // button's Tag.
            bt_Test_Play.BackgroundImage = ((ButtonBMPs)bt_Test_Play.Tag).Normal;
        }

        /// <summary>
        /// Resets the shared AI to an empty project. Pre_TreeNode is cleared, and the global
        /// variables are cut to three scalar ints: Duration 0, CurAction -1 and CurGame 0. The
        /// states and all three node lists are emptied.
        /// </summary>
        private void NewAI() {
            Pre_TreeNode = null;
            DRANEBEX.AI.AI_Manager.AI.GVariables.Clear();
            VariableDesp vd = new VariableDesp();
            vd.Name = "Duration";
            vd.VarType = DRANEBEX.AI.VariableType.eInt;
            vd.ArraryLength = 0;
            vd.InitialValue = "0";
            DRANEBEX.AI.AI_Manager.AI.GVariables.Add(vd);

            vd = new VariableDesp();
            vd.Name = "CurAction";
            vd.VarType = DRANEBEX.AI.VariableType.eInt;
            vd.ArraryLength = 0;
            vd.InitialValue = "-1";
            DRANEBEX.AI.AI_Manager.AI.GVariables.Add(vd);

            vd = new VariableDesp();
            vd.Name = "CurGame";
            vd.VarType = DRANEBEX.AI.VariableType.eInt;
            vd.ArraryLength = 0;
            vd.InitialValue = "0";
            DRANEBEX.AI.AI_Manager.AI.GVariables.Add(vd);

            DRANEBEX.AI.AI_Manager.AI.States.Clear();
            DRANEBEX.AI.AI_Manager.AI.Nodes.Clear();
            DRANEBEX.AI.AI_Manager.AI.Nodes0.Clear();
            DRANEBEX.AI.AI_Manager.AI.Nodes1.Clear();
        }

        /// <summary>
        /// Returns physical over logical desktop height. For example, a screen reporting 1620
        /// physical and 1080 logical rows gives 1.5. If the GetDeviceCaps calls fail, both values
        /// stay 1 and the result is 1.
        /// </summary>
        private float getScalingFactor() {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = 1, PhysicalScreenHeight = 1; // stay 1:1 where gdi32 has no GetDeviceCaps (Mono)
            try {
            LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            } catch (Exception ex) { CSF.Log(ex.Message); } finally { g.ReleaseHdc(desktop); g.Dispose(); }

            // Returns physical over logical desktop height. For example, a screen reporting 1620
            // physical and 1080 logical rows gives 1.5. If the GetDeviceCaps calls fail, both
            // values stay 1 and the result is 1.
            return (float)PhysicalScreenHeight / LogicalScreenHeight;
        }

        /// <summary>
        /// Uses lb_GUILocation as a marker: every direct child is scaled so the marker lands at
        /// (500,500). With the marker at (250,200), xR is 2 and yR is 2.5, so a control at (10,40)
        /// of size 30x20 moves to (20,100) at size 60x50. Controls nested inside containers are
        /// moved only with their parent.
        /// </summary>
        private void UpdateControlsPositionStart() {
            float xR = 500.0f / lb_GUILocation.Location.X;
            float yR = 500.0f / lb_GUILocation.Location.Y;

            foreach (Control ct in this.Controls) {
                ct.Location = new Point((int)(xR * ct.Location.X + 0.5), (int)(yR * ct.Location.Y + 0.5));
                ct.Size = new Size((int)(xR * ct.Size.Width + 0.5), (int)(yR * ct.Size.Height + 0.5));
            }
            lb_GUILocation.Visible = false;
        }

        private void UpdateControlsPositionLoad() {
            // Maps the 820x640 reference layout onto the actual client area. A 1640x960 client
            // gives xR 2 and yR 1.5.
            float xR = this.ClientSize.Width / 820.0f;
            float yR = this.ClientSize.Height / 640.0f;

            foreach (Control ct in this.Controls) {
                ct.Location = new Point((int)(xR * ct.Location.X + 0.5), (int)(yR * ct.Location.Y + 0.5));
                ct.Size = new Size((int)(xR * ct.Size.Width + 0.5), (int)(yR * ct.Size.Height + 0.5));
            }

            // 2019-08-07 resize tree and other stuffs
            {
                // Multiplies tree_Strategy's size by the same ratios once more, on top of the loop
                // above.
                this.tree_Strategy.Size = new Size((int)(xR * tree_Strategy.Size.Width + 0.5), (int)(yR * tree_Strategy.Size.Height + 0.5));

                int addVarX = this.bt_Add_Var.Location.X;
                // Swaps the horizontal positions of bt_Add_Var and bt_Edit_AIFun, nudging the edit
                // button one pixel right and up. bt_UI_Python is then aligned to the edit button's
                // new row.
                bt_Add_Var.Location = new Point(bt_Edit_AIFun.Location.X, bt_Add_Var.Location.Y);
                bt_Edit_AIFun.Location = new Point(addVarX+1, bt_Edit_AIFun.Location.Y-1);
                bt_UI_Python.Location = new Point(bt_UI_Python.Location.X+1, bt_Edit_AIFun.Location.Y);

                // Only one code button is shown: the Python one when the program language is
                // Python, the C# one otherwise.
                if (LanHelp.iProgLan == ProgramLan.Python) {
                    bt_UI_Python.Visible = true;
                    bt_CSharp.Visible = false;
                }
                else {
                    bt_UI_Python.Visible = false;
                    bt_CSharp.Visible = true;
                }

            }


        }

        private void LoadAISourceCode() {

        }


        private bool bMovePanalAfterSelect = true;

        private void RED_StateMachineForm_Load(object sender, EventArgs e) {

            DRANEBEX.AI.AI_Manager.LoadAISource(3, (int)LanHelp.iProgLan, false);

            this.addLeafAtSubLevelToolStripMenuItem.Text = LanHelp.Get("Insert New Statement", "插入新语句");

            this.TreeStripMenuItem_Cut.Text = LanHelp.Get("Cut", "剪切");
            this.TreeStripMenuItem_Copy.Text = LanHelp.Get("Copy", "复制");
            this.TreeStripMenuItem_Paste.Text = LanHelp.Get("Paste", "粘贴");

            this.deleteToolStripMenuItem.Text = LanHelp.Get("Delete", "删除");
            this.moveUpToolStripMenuItem.Text = LanHelp.Get("Move Up", "上移");
            this.moveDownToolStripMenuItem.Text = LanHelp.Get("Move down", "下移");
            this.changeNameToolStripMenuItem.Text = LanHelp.Get("Rename", "重命名");

            DisplayScaling = getScalingFactor();

            this.BackgroundImageLayout = ImageLayout.Stretch;
            bAITestPlay = false;
            // Any key other than MyKey, including the empty default when InitSMForm was never
            // called, ends the load here.
            if (!YourKey.Equals(MyKey)) {
                iCloseCount = 1; // closes at once: timer_SC's countdown would reload a project into a tree never built
                this.Close();
                return;
            }
            else
                iCloseCount = 0;


            // A repeated Load only re-expands the tree; the layout scaling below must not run
            // twice, since it multiplies positions again.
            if (bInited) {
                tree_Strategy.ExpandAll();
                return;
            }

            bInited = true;

            this.UpdateControlsPositionLoad();

            CS.Base.Doc.ZALDEREN_SYS.InitTool();
            this.cb_Duration.Items.Clear();
            // Offers 160 durations in steps of 0.025 seconds; item i stores i as its value, so
            // item 40 reads "40 (1s)" and item 160 reads "160 (4s)".
            for (int i = 1; i <= 160; i++)
                this.cb_Duration.Items.Add(new DurationItem(i.ToString() + " (" + (i * 0.025).ToString() + LanHelp.Get("s)", "秒)"), i));
            this.cb_Duration.SelectedIndex = 0;

            this.cb_AddOr.SelectedIndex = 1;

            // NewAI clears the shared AI before Load_StateMachine(true), so the tree starts from
            // the three default variables.
            NewAI();

            this.Load_StateMachine(true);

            ContextMenuStrip csm = new ContextMenuStrip();

            int wt = this.tree_Strategy.Width;

            LoadDefaultInterface(true);

            // The project is reloaded only when folder, name and a non-empty team name are all
            // set. The file is ProjectFolder + ProjectName + ".smp", opened only if it exists, and
            // the root node is renamed after the team either way.
            if (DRANEBEX.AI.AI_Manager.AI.ProjectFolder != null && DRANEBEX.AI.AI_Manager.AI.ProjectName != null && DRANEBEX.AI.AI_Manager.AI.TeamName != null && DRANEBEX.AI.AI_Manager.AI.TeamName.Length > 0) {
                tree_Strategy.Nodes[0].Text = DRANEBEX.AI.AI_Manager.AI.TeamName + " " + LanHelp.Get(" Statements", " 语句");
                string newFile = DRANEBEX.AI.AI_Manager.AI.ProjectFolder + DRANEBEX.AI.AI_Manager.AI.ProjectName + ".smp";
                if (File.Exists(newFile))
                    Inner_Load_Strategy(newFile);
            }
            UpdateTreeImageIndex();
            this.Location = new System.Drawing.Point(1, 99);

            // Lets the form receive key events before the focused control does.
            KeyPreview = true;
            this.toolTip1.BackColor = tree_Strategy.BackColor;
            toolTip1.ForeColor = Color.White;

            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.Codespace) {
                // Only the Codespace platform sets this flag.
                _bState = true;
            }

            UpdateSmallButtons();


            if (ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.Standard)
                toolTip1.SetToolTip(this.bt_Add_Var, LanHelp.Get("Show Python Code", "显示Python代码"));

            this.Text = LanHelp.Get("CoSpace Auto-Delivering AI Development Panel", "酷思倍物流配送");


            // For Python the combo is refilled so that index 0 is " or " and index 1 is " and ";
            // the choice made before is kept.
            if(LanHelp.iProgLan == ProgramLan.Python) {
                int andOr = this.cb_AddOr.SelectedIndex;
                this.cb_AddOr.Items.Clear();
                this.cb_AddOr.Items.Add(" or ");
                this.cb_AddOr.Items.Add(" and ");
                this.cb_AddOr.SelectedIndex = andOr;
            }

        }

        /// <summary>
        /// Validates typed wheel-speed text. Empty text is ignored; a value outside
        /// Minimum..Maximum shows the range and leaves Value unchanged. An accepted value is
        /// written back, and the colour is white for 0 and lime otherwise. Text that fails to parse
        /// is logged and turns red.
        /// </summary>
        private void NUD_WheelSpeedChanged(Object sender, EventArgs e) {
            NumericUpDown nu = (NumericUpDown)sender;
            try {
                if (nu == null)
                    return;
                string rangeMessage = LanHelp.Get("The value is from ", "取值从 ") +
                    nu.Minimum.ToString() + LanHelp.Get(" to ", " 到 ") + ((int)nu.Maximum).ToString() + ".";

                if (nu.Text == null || nu.Text.Length == 0)
                    return;
                int val = Convert.ToInt32(nu.Text);
                if (val < nu.Minimum || val > nu.Maximum) {
                    MessageBox.Show(rangeMessage);
                    return;
                }
                nu.Value = val;
                if (val == 0)
                    nu.ForeColor = Color.White;
                else
                    nu.ForeColor = Color.Lime;
            }
            catch (Exception ex) {
                CSF.Log(ex.Message);
                nu.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Handles only controls registered in sensorCC whose min control is a NumericUpDown; any
        /// other sender returns at once. Note that forMax ends up false when the sender is the
        /// entry's Max control.
        /// </summary>
        private void NUD_TextChanged_Inner(Object sender, EventArgs e, Color defaultColor, Color changedColor) {
            NumericUpDown nu = null;
            try {
                bool forMax = true;
                foreach (SensorControlComponent scc in sensorCC)
                    if (scc.MinVal_Ctl != null && scc.MaxVal_Ctl != null && scc.MinVal_Ctl.GetType().ToString().Contains("NumericUpDown")) {
                        if (scc.MaxVal_Ctl == sender) {
                            nu = (NumericUpDown)scc.MaxVal_Ctl;
                            forMax = false;
                            break;
                        }
                        else if (scc.MinVal_Ctl == sender) {
                            nu = (NumericUpDown)scc.MinVal_Ctl;
                            break;
                        }
                    }
                if (nu == null)
                    return;
                string rangeMessage = LanHelp.Get("The value is from ", "取值从 ") +
                    nu.Minimum.ToString() + LanHelp.Get(" to ", " 到 ") + ((int)nu.Maximum).ToString() + ".";

                // Non-numeric text throws here and the catch paints the control red; an
                // out-of-range number shows the allowed range and leaves Value unchanged.
                int val = Convert.ToInt32(nu.Text);
                if (val < nu.Minimum || val > nu.Maximum) {
                    MessageBox.Show(rangeMessage);
                    return;
                }
                nu.Value = val;


                float default_Val = (float)nu.Minimum;
                // A Max control is compared against nu.Maximum and a Min control against
                // nu.Minimum. A control left at its own bound gets defaultColor. For example, a Min
                // control with range 0..255 showing 0 is painted white.
                if (forMax == false)
                    default_Val = (float)nu.Maximum;

                if (val == (int)default_Val)
                    nu.ForeColor = defaultColor;
                else
                    nu.ForeColor = changedColor;
            }
            catch (Exception ex) {
                CSF.Log(ex.Message);
                nu.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Standard colouring for the sensor range controls: white while a control sits at its own
        /// bound, lime once it has been moved off it.
        /// </summary>
        private void NUD_TextChanged(Object sender, EventArgs e) {
            NUD_TextChanged_Inner(sender, e, Color.White, Color.Lime);
        }
    }
}
