/*
 * Drives a chooser that leads from a mode page (learn, compete, experience, individual) through an
 * age-group page and a paged set of package buttons to a list of maps, then unpacks the chosen
 * map's files and closes with DialogResult.OK. The pages are one form: the page loaders hide
 * controls through DisableAll and show their own, while iLearnCompeteExp, SelectedApp,
 * curPlatform, curMapLib and curMapCfg carry the choices from one page to the next. Button and
 * title images are cut from sprite sheets into static bitmap sets, and each picture box's Tag
 * holds a PicBoxCtrl saying which image and state it shows. A background thread fetches news
 * messages at load and hands back to the UI thread. Closing without OK stops the simulator form
 * and ends the process.
 */
using CBase;
using BRASAREL;
using CS.Base.Doc;
using CS.Core;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using CS.NorleFen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using static CS.Base.Doc.ZALDEREN_SYS;
using Doc = CS.Base.Doc;

namespace CS.NorleFen
{
    public partial class MapSelectForm : Form
    {
        /// <summary>
        /// Imported to post a non-client mouse message, so the window can be dragged by its client
        /// area.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Hooked up in the constructor rather than the designer. Releasing the mouse capture and
        /// then sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows run its own title-bar drag
        /// loop, so pressing the left button on an empty part of the form moves the window. Other
        /// mouse buttons are ignored.
        /// </summary>
        private void MapSelectForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            try { ReleaseCapture();
            SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0); } catch (Exception) { } // user32 is missing under Mono
        }

        public const int WM_NCLBUTTONDOWN = 0xA1; //定义鼠标左键按下
        public const int HT_CAPTION = 0x2; //定义鼠标的激活位置是在窗体标题栏(不包括窗体边框)

        /// <summary>
        /// One news entry, stored in MSG.DAT through XML serialisation, which is why its fields are
        /// public. An ID containing "EN" or "CN" ties the entry to that display language. Time is
        /// compared with a number built as year*10000+month*100+day, so the server is expected to
        /// send it in that packed form.
        /// </summary>
        public class MSG_Item
        {
            public string ID;
            public int Time;
            public string Web = "";
            public string Title = "";
            public bool bViewed = false;
        }

        /// <summary>
        /// MSGs is the merged message list, written by the loader thread and read by the message
        /// button; bt_Message_Click does nothing while it is null. bHasNewMSG chooses between the
        /// "new message" and "no message" icons.
        /// </summary>
        List<MSG_Item> MSGs = null;
        bool bHasNewMSG = false;

        /// <summary>
        /// Sets bHasNewMSG when any message for the current language is unread, and clears it
        /// otherwise or for a null list.
        /// </summary>
        private void UpdateMSGStatus()
        {
            bHasNewMSG = false;
            if (MSGs == null) return;
            foreach (MSG_Item msg in MSGs)
            {
                if (msg == null) continue;
                // For example, an ID "EN3" is skipped while Chinese is shown, and an ID with
                // neither tag counts in both languages.
                if (msg.ID.Contains("EN") && LanHelp.iLanShow != LanguageID.English) continue;
                if (msg.ID.Contains("CN") && LanHelp.iLanShow != LanguageID.Chinese) continue;
                if (msg.bViewed == false)
                {
                    bHasNewMSG = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Delegate used to re-enter StartMSG on the UI thread.
        /// </summary>
        public delegate void MsgDelegate();

        /// <summary>
        /// Called from the worker thread in Init_MSG. Controls may only be touched on the thread
        /// that created them, so when InvokeRequired is true the method calls itself again through
        /// Invoke, which blocks the worker until the UI thread has run it. It then enables the
        /// message button and repaints its resting icon. Errors are logged and not rethrown.
        /// </summary>
        private void StartMSG()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MsgDelegate(StartMSG));
                    return;
                }
                UpdateMSGStatus();
                bt_Message.Enabled = true;
                // The leave handler doesn't read its arguments, so it is reused here as "paint the
                // resting icon for the current bHasNewMSG".
                bt_Message_MouseLeave(null, null);
            }
            catch (Exception ep)
            {
                Archive.Log(ep.Message);
            }
        }

        /// <summary>
        /// Runs on the thread started in MapSelectForm_Load. It loads the saved list from MSG.DAT,
        /// downloads the current list, merges it by ID, drops entries more than a year old and then
        /// enables the button through StartMSG. On an exception (no network, a timeout, a
        /// non-numeric time field) it logs and still calls StartMSG, so the button is enabled with
        /// whatever list was built up to that point.
        /// </summary>
        private void Init_MSG()
        {
            string ERR = "";
            MSGs = new List<MSG_Item>();
            List<MSG_Item> newMSGs = new List<MSG_Item>();
            try
            {
                // MSGs starts empty and is replaced by the saved list when the file exists. The
                // saved entries keep their bViewed flags, so messages already read stay read after
                // the merge below.
                string MSGFile = Doc.CSF.Get(CSFolder.NorleFen) + "MSG.DAT";
                if (File.Exists(MSGFile))
                    MSGs = (List<MSG_Item>)Archive.Load_XMLObj(MSGFile, MSGs.GetType());
                // The query asks for Chinese messages when Chinese is shown and English otherwise;
                // the address is passed through BRASARELInfo.Server together with a setting name
                // before the request is made.
                string url = @"http://news.example/api/index/getMSG?lan=";
                if (LanHelp.iLanShow == LanguageID.Chinese) url += "CN&platform=GP";
                else url += "EN&platform=GP";

                string s = "";
                HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create(BRASARELInfo.Server(url, "CSRS_NEWS_SERVER")); // the setting points at the news stand-in
                // Proxy = null skips system proxy lookup. The 16000 ms Timeout applies to
                // GetResponse; when it runs out a WebException is thrown and handled by the catch
                // at the end.
                myWebRequest.Proxy = null;
                myWebRequest.Timeout = 16000; //超时  
                HttpWebResponse myWebResponse = (HttpWebResponse)myWebRequest.GetResponse();
                // The whole response body is read as UTF-8 text before parsing.
                StreamReader sr = new StreamReader(myWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                s = sr.ReadToEnd();
                sr.Close();
                myWebResponse.Close();

                // Records are separated by "||" and fields by "|", in the order ID|Title|Web|Time.
                // For example "A1|T1|W1|5||A2|T2|W2|6" gives two records.
                string[] sep = new string[] { "||" };
                string[] items = s.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                if (items == null) return;
                sep = new string[] { "|" };
                foreach (string item in items)
                {
                    string[] vars = item.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    // Because empty entries are removed, a record with an empty field splits into
                    // three parts and is skipped, as is a record with extra fields.
                    if (vars.Length != 4)
                        continue;
                    MSG_Item msg = new MSG_Item();
                    msg.ID = vars[0];
                    msg.Title = vars[1];
                    msg.Web = vars[2];
                    // A time that is not a whole number makes Convert.ToInt32 throw, which
                    // abandons the rest of the download in the catch below.
                    msg.Time = Convert.ToInt32(vars[3]);
                    msg.bViewed = false;
                    newMSGs.Add(msg);
                }

                // Merge by ID: an existing entry with the same ID gets its title, time and link
                // refreshed but keeps its bViewed flag; an unknown ID is appended unread. When the
                // saved file deserialised to null, the downloaded list is adopted as it is.
                foreach (MSG_Item nmsg in newMSGs)
                {
                    bool bExist = false;
                    if (MSGs == null)
                    {
                        MSGs = newMSGs;
                        break;
                    }
                    foreach (MSG_Item msg in MSGs)
                    {
                        if (msg == null || msg.ID == null)
                            continue;
                        if (msg.ID.Equals(nmsg.ID))
                        {
                            msg.Title = nmsg.Title;
                            msg.Time = nmsg.Time;
                            msg.Web = nmsg.Web;
                            bExist = true;
                            break;
                        }
                    }
                    if(bExist) continue;
                    MSGs.Add(nmsg);
                }
                if (MSGs == null || MSGs.Count == 0) return;

                //清理过期信息
                int curTime = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
                // Entries are collected first and removed afterwards, because removing from a List
                // inside its own foreach throws InvalidOperationException. An entry is dropped
                // when curTime - Time > 10000: one stamped Y0307 is kept through (Y+1)0307, where
                // the difference is exactly 10000, and dropped from (Y+1)0308 on.
                List<MSG_Item> toDel = new List<MSG_Item>();
                foreach (MSG_Item msg in MSGs)
                {
                    if (curTime - msg.Time > 10000)
                        toDel.Add(msg);
                }
                foreach (MSG_Item msg in toDel)
                    MSGs.Remove(msg);

                UpdateMSGStatus();
                StartMSG();
            }
            catch (Exception ep)
            {
                ERR = ep.Message;
                Archive.Log(ERR);
                StartMSG();
                return;
            }
        }

        /// <summary>
        /// Opens the message list in a modal MsgForm, passing it the MSGs list. Afterwards the
        /// unread flag is recomputed and the button repainted, so the icon follows what the dialog
        /// changed.
        /// </summary>
        private void bt_Message_Click(object sender, EventArgs e)
        {
            if (MSGs == null) return;
            // This form is TopMost, so it is lowered while the dialog is shown, otherwise the
            // dialog could sit beneath it. It is raised again only when the dialog reports
            // bShowMSG as false.
            this.TopMost = false;
            MsgForm mf = new MsgForm(MSGs);
            mf.ShowDialog();
            if (mf.bShowMSG == false)
                this.TopMost = true;
            UpdateMSGStatus();
            bt_Message_MouseLeave(null, null);
        }

        /// <summary>
        /// Hover icon: the highlighted version of whichever icon bHasNewMSG selects.
        /// </summary>
        private void bt_Message_MouseHover(object sender, EventArgs e)
        {
            if (bHasNewMSG)
                bt_Message.BackgroundImage = Resources.Message_SMS_HL;
            else
                bt_Message.BackgroundImage = Resources.Message_NoSMS_HL;
        }

        /// <summary>
        /// Resting icon for the same two states; also called directly with null arguments to
        /// repaint after the state changes.
        /// </summary>
        private void bt_Message_MouseLeave(object sender, EventArgs e)
        {
            if (bHasNewMSG)
                bt_Message.BackgroundImage = Resources.Message_SMS;
            else
                bt_Message.BackgroundImage = Resources.Message_NoSMS;
        }

        private void InitMapCfgs(List<DraneBexConfig> ccgs)
        {
        }

        /// <summary>
        /// Hides the map list, the buttons in Bt_Ctls and the picture boxes in PB_Platforms and
        /// PB_Packs. bt_Message, bt_MyTitle and bt_Quit are in none of these arrays, so they stay
        /// as they are. The arrays are built in MapSelectForm_Load, so this must not run before
        /// Load.
        /// </summary>
        private void DisableAll()
        {
            listBox_Map.Visible = false;
            foreach (Button bt in Bt_Ctls)
                bt.Visible = false;
            foreach (PictureBox pb in PB_Platforms)
                pb.Visible = false;
            foreach (PictureBox pb in PB_Packs)
                pb.Visible = false;
        }

        /// <summary>
        /// incfgs holds the whole list from the last library file loaded, including entries for
        /// other MapIDs, and SaveMapLib writes it back. curMapCfg is the selected map entry that OK
        /// acts on.
        /// </summary>
        List<DraneBexConfig> incfgs = null;
        private DRANEBEXSimForm dranebexSimForm = null;
        public DraneBexConfig curMapCfg = null;

        /// <summary>
        /// The simulator form is kept so that FormClosing can stop it when the chooser is closed
        /// without a result.
        /// </summary>
        public MapSelectForm(DRANEBEXSimForm  csrsForm)
        {
            dranebexSimForm = csrsForm;

            InitializeComponent();

            this.MouseDown += new MouseEventHandler(MapSelectForm_MouseDown);
        }

        /// <summary>
        /// curMapInfo receives a one-line summary of the chosen platform and map when OK runs.
        /// bICOOL is cleared inside bt_Map_OK_Click and set again by StartICooL after its own call
        /// to OK, so it ends up true only after an experience start.
        /// </summary>
        public static string curMapInfo = "";

        public static bool bICOOL = false;
        public static bool bCompete = false;

        /// <summary>
        /// Mode picked on the first page. ICooL is used by both the Experience and the Individual
        /// buttons; the individual case is told apart by CSF.bIndividualChallenge, which StartICooL
        /// reads.
        /// </summary>
        private enum GUI_Lev0
        {
            Learn,
            Compete,
            ICooL,
        }

        private GUI_Lev0 iLearnCompeteExp = GUI_Lev0.Learn;

        /// <summary>
        /// Platform picked on the age page; its integer value indexes the platforms array of
        /// ZALDEREN_SYS and also names the folder ButtonBMPs loads tiles from.
        /// </summary>
        private ZALDEREN_AppID SelectedApp = ZALDEREN_AppID.UniProg_English;

        /// <summary>
        /// Library file name remembered by LoadMapListBox_EXP, so OK saves the right file in ICooL
        /// mode, where the OK handler does not use curMapLib.
        /// </summary>
        string CFL_NAME_EXP = null;

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Package picture boxes for the current platform, in the order of its Maps list; shown
        /// three per page, with MapLib_curPage the page on screen.
        /// </summary>
        List<PictureBox> MapLib_PBs = new List<PictureBox>();
        int MapLib_curPage = 0;

        /// <summary>
        /// One set of button images cut out of one sprite sheet into 280x46 tiles, matching the
        /// size Load gives the picture boxes.
        /// </summary>
        private class OnePicBmps
        {
            public Bitmap Learn;
            public Bitmap Compete;
            public Bitmap Experience;
            public Bitmap Individual;
            public Bitmap CProg;
            public Bitmap PythonProg;

            public Bitmap Learn_L1;
            public Bitmap Learn_L2;
            public Bitmap Learn_L3;
            public Bitmap Learn_L4;

            public Bitmap FS;
            public Bitmap U12;
            public Bitmap U19;
            public Bitmap Uni;

            public Bitmap iCooL_FS;
            public Bitmap iCooL_U12;
            public Bitmap iCooL_U19;
            public Bitmap iCooL_Uni;

            public Bitmap[] Packs = new Bitmap[16];
            /// <summary>
            /// Tiles are read at fixed cell positions: pts[i] is copied into bmps[i]. Column 0 rows
            /// 0, 1, 2 fill Learn, Compete, Experience and rows 4 to 7 the four iCooL tiles; column
            /// 1 rows 0 to 7 fill Learn_L1..L4 then FS, U12, U19, Uni; columns 2 and 3 fill
            /// Packs[0..15]. For example Packs[9] is entry 24, read from (840, 46). The sheet must
            /// be at least 1120x368 pixels.
            /// </summary>
            public void Init(string fn)
            {
                // With no file the method returns before allocating, so the set keeps the tiles of
                // an earlier Init, or null fields on the first call, which leave the picture boxes
                // blank.
                if (!File.Exists(fn)) return;
                Bitmap bmp = new Bitmap(fn.Replace('\\', Path.DirectorySeparatorChar)); // the bitmap decoder maps no '\' under Mono
                if (bmp == null) return;

                int w = 280;
                int h = 46;
                Rectangle rsc = new Rectangle(new Point(0, 0), new Size(w, h));

                Learn = new Bitmap(w, h);
                Compete = new Bitmap(w, h);
                Experience = new Bitmap(w, h);
                FS  = new Bitmap(w, h);
                U12 = new Bitmap(w, h);
                U19 = new Bitmap(w, h);
                Uni = new Bitmap(w, h);
                iCooL_FS = new Bitmap(w, h);
                iCooL_U12 = new Bitmap(w, h);
                iCooL_U19 = new Bitmap(w, h);
                iCooL_Uni = new Bitmap(w, h);

                Learn_L1 = new Bitmap(w, h);
                Learn_L2 = new Bitmap(w, h);
                Learn_L3 = new Bitmap(w, h);
                Learn_L4 = new Bitmap(w, h);

                for (int i = 0; i < 16; i++)
                    Packs[i] = new Bitmap(w, h);

                // Each point is the top-left corner of a 280x46 cell; the order of this array must
                // match the order of bmps below.
                Point[] pts = {
                    new Point(0, 0), new Point(0, h),
                    new Point(0, 2 * h), new Point(0, 4 * h),
                    new Point(0, 5 * h), new Point(0, 6 * h),
                    new Point(0, 7 * h),
                    new Point(w, 0*h), new Point(w, 1 * h),
                    new Point(w, 2 * h), new Point(w, 3 * h),
                    new Point(w, 4 * h), new Point(w, 5 * h),
                    new Point(w, 6 * h), new Point(w, 7 * h),
                    new Point(2 * w, 0 * h), new Point(2 * w, 1 * h),
                    new Point(2 * w, 2 * h), new Point(2 * w, 3 * h),
                    new Point(2 * w, 4 * h), new Point(2 * w, 5 * h),
                    new Point(2 * w, 6 * h), new Point(2 * w, 7 * h),
                    new Point(3 * w, 0 * h), new Point(3 * w, 1 * h),
                    new Point(3 * w, 2 * h), new Point(3 * w, 3 * h),
                    new Point(3 * w, 4 * h), new Point(3 * w, 5 * h),
                    new Point(3 * w, 6 * h), new Point(3 * w, 7 * h)
                };
                // Individual, CProg and PythonProg are not filled here; InitIdv_C_PyBMP cuts them
                // from a separate sheet.
                Bitmap[] bmps = {
                    Learn, Compete, Experience,
                    iCooL_FS, iCooL_U12, iCooL_U19, iCooL_Uni,
                    Learn_L1, Learn_L2, Learn_L3, Learn_L4, 
                    FS, U12, U19, Uni,
                    Packs[0], Packs[1], Packs[2], Packs[3],
                    Packs[4], Packs[5], Packs[6], Packs[7],
                    Packs[8], Packs[9], Packs[10], Packs[11],
                    Packs[12], Packs[13], Packs[14], Packs[15]
                };
                Size dsz = new Size(w, h);

                for (int i = 0; i < pts.Length; i++)
                {
                    if (bmps[i] == null)
                        continue;
                    // The source rectangle has the same size as the destination, so the tile is
                    // copied at 1:1 scale with no resampling.
                    Graphics og = Graphics.FromImage(bmps[i]);
                    og.DrawImage(bmp, rsc, pts[i].X, pts[i].Y, dsz.Width, dsz.Height, GraphicsUnit.Pixel);
                    og.Dispose();
                }

                bmp.Dispose();
            }

            /// <summary>
            /// Cuts three side-by-side tiles, Individual, C and Python, from one row of a separate
            /// sheet; line chooses the row, and therefore the button state.
            /// </summary>
            public void InitIdv_C_PyBMP(string fn, int line)
            {
                if (!File.Exists(fn)) return;
                Bitmap bmp = new Bitmap(fn.Replace('\\', Path.DirectorySeparatorChar)); // the bitmap decoder maps no '\' under Mono
                if (bmp == null) return;

                int w = 280;
                int h = 46;
                Rectangle rsc = new Rectangle(new Point(0, 0), new Size(w, h));

                Individual  = new Bitmap(w, h);
                CProg = new Bitmap(w, h);
                PythonProg = new Bitmap(w, h);

                int y = line * h;

                Point[] pts = {
                    new Point(0, y), new Point(w, y), new Point(2*w, y)
                };
                Bitmap[] bmps = {
                    Individual, CProg, PythonProg
                };
                Size dsz = new Size(w, h);

                for (int i = 0; i < pts.Length; i++)
                {
                    if (bmps[i] == null)
                        continue;
                    Graphics og = Graphics.FromImage(bmps[i]);
                    og.DrawImage(bmp, rsc, pts[i].X, pts[i].Y, dsz.Width, dsz.Height, GraphicsUnit.Pixel);
                    og.Dispose();
                }

                bmp.Dispose();
            }

        }
        /// <summary>
        /// Five state sets shared by every instance of the form: normal, hover, their locked forms
        /// and disabled. Init reloads them for one platform's folder and the current display
        /// language, so it has to run again after LanHelp.iLanShow changes, as the mode click
        /// handlers do.
        /// </summary>
        static class ButtonBMPs
        {
            public static OnePicBmps NMBmp = new OnePicBmps();
            public static OnePicBmps HLBmp = new OnePicBmps();
            public static OnePicBmps NMBmp_Locked = new OnePicBmps();
            public static OnePicBmps HLBmp_Locked = new OnePicBmps();
            public static OnePicBmps DisabledBmp = new OnePicBmps();
            /// <summary>
            /// Files are taken from Platform\&lt;appID&gt;\ with a CN_ prefix for Chinese and EN_
            /// for any other language; the title sheet is reloaded at the end as well.
            /// </summary>
            public static void Init(ZALDEREN_AppID appID)
            {
                LanguageID saveLan = LanHelp.iLanShow;
                string fn = Doc.CSF.Get(CSFolder.NorleFen) + "Platform\\" + appID.ToString() + "\\";
                if (LanHelp.iLanShow == LanguageID.Chinese)
                {
                    NMBmp.Init(fn + "CN_Normal.bmp");
                    HLBmp.Init(fn + "CN_HL.bmp");
                    NMBmp_Locked.Init(fn + "CN_Normal_Locked.bmp");
                    HLBmp_Locked.Init(fn + "CN_HL_Locked.bmp");
                    DisabledBmp.Init(fn + "CN_Disabled.bmp");
                }
                else
                {
                    NMBmp.Init(fn + "EN_Normal.bmp");
                    HLBmp.Init(fn + "EN_HL.bmp");
                    NMBmp_Locked.Init(fn + "EN_Normal_Locked.bmp");
                    HLBmp_Locked.Init(fn + "EN_HL_Locked.bmp");
                    DisabledBmp.Init(fn + "EN_Disabled.bmp");
                }
                // The Individual, C and Python tiles come from one sheet for every platform and
                // language. Normal states use row 2, hover states row 1 and disabled row 0; the
                // locked sets reuse the unlocked rows.
                fn = Doc.CSF.Get(CSFolder.NorleFen) + "Py\\IDC_C_Py_Bt_ForMapSelcetion.bmp";
                NMBmp.InitIdv_C_PyBMP(fn, 2);
                HLBmp.InitIdv_C_PyBMP(fn, 1);
                NMBmp_Locked.InitIdv_C_PyBMP(fn, 2);
                HLBmp_Locked.InitIdv_C_PyBMP(fn, 1);
                DisabledBmp.InitIdv_C_PyBMP(fn, 0);
                MapSelectForm.TitleBMPs.InitCtlBMPS();
            }
        }
        /// <summary>
        /// Title banners of 278x38 cut from a sheet laid out in 280x40 cells, each read one pixel
        /// in from its cell's corner. Column 0, rows 0 to 15, fills the named titles in
        /// column0Titles order; columns 1 to 4 (x = 281, 561, 841, 1121) fill the 16-entry
        /// per-package arrays for levels 1 to 4. For example row 5 of column 0, read at (1, 201),
        /// becomes GPT_Learn_L2.
        /// </summary>
        static class TitleBMPs
        {
            const int w = 280;
            const int h = 40;

            /// <summary>
            /// The named titles are allocated blank up front and drawn into in place, so they are
            /// never null and the same objects are reused on every reload.
            /// </summary>
            public static Bitmap GPT = new Bitmap(278, 38);
            public static Bitmap GPT_Learn = new Bitmap(278, 38);
            public static Bitmap GPT_Compete = new Bitmap(278, 38);
            public static Bitmap GPT_iCooL = new Bitmap(278, 38);
            public static Bitmap GPT_Learn_L1 = new Bitmap(278, 38);
            public static Bitmap GPT_Learn_L2 = new Bitmap(278, 38);
            public static Bitmap GPT_Learn_L3 = new Bitmap(278, 38);
            public static Bitmap GPT_Learn_L4 = new Bitmap(278, 38);

            public static Bitmap GPT_Compete_L1_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_Compete_L2_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_Compete_L3_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_Compete_L4_Pack = new Bitmap(278, 38);

            public static Bitmap GPT_iCooL_L1_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_iCooL_L2_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_iCooL_L3_Pack = new Bitmap(278, 38);
            public static Bitmap GPT_iCooL_L4_Pack = new Bitmap(278, 38);

            public static Bitmap[] GPT_Learn_L1_Pack = new Bitmap[16];
            public static Bitmap[] GPT_Learn_L2_Pack = new Bitmap[16];
            public static Bitmap[] GPT_Learn_L3_Pack = new Bitmap[16];
            public static Bitmap[] GPT_Learn_L4_Pack = new Bitmap[16];

            public static void InitCtlBMPS()
            {
                string fn = Doc.CSF.Get(CSFolder.NorleFen) + "Platform\\";
                if (LanHelp.iLanShow == LanguageID.Chinese)
                    fn += "CN_Title.bmp";
                else
                    fn += "EN_Title.bmp";
                // Without the sheet nothing is drawn: the named titles stay blank or keep earlier
                // content, and the per-package arrays keep null entries until a load succeeds, so
                // FindMapLib_BkBmp can return null.
                if (!File.Exists(fn)) return;
                Bitmap bmp = new Bitmap(fn.Replace('\\', Path.DirectorySeparatorChar)); // the bitmap decoder maps no '\' under Mono
                if (bmp == null) return;

                int bw = 278;
                int bh = 38;
                Rectangle rsc = new Rectangle(new Point(0, 0), new Size(bw, bh));

                Bitmap[] column0Titles = {
                    GPT, GPT_Learn, GPT_Compete, GPT_iCooL, 
                    GPT_Learn_L1, GPT_Learn_L2, GPT_Learn_L3, GPT_Learn_L4, GPT_Compete_L1_Pack, GPT_Compete_L2_Pack, GPT_Compete_L3_Pack, GPT_Compete_L4_Pack,
                    GPT_iCooL_L1_Pack, GPT_iCooL_L2_Pack, GPT_iCooL_L3_Pack, GPT_iCooL_L4_Pack};

                // The same row index i is used for the column-0 title and for entry i of each
                // per-package array, so row i holds package i's banners.
                for (int i = 0; i < 16; i++)
                {
                    Graphics og = Graphics.FromImage(column0Titles[i]);
                    og.DrawImage(bmp, rsc, 1, h * i+1, bw, bh, GraphicsUnit.Pixel);
                    og.Dispose();

                    // The per-package bitmaps are created on the first successful load and reused
                    // afterwards.
                    if (GPT_Learn_L1_Pack[i] == null) GPT_Learn_L1_Pack[i] = new Bitmap(bw, bh);
                    og = Graphics.FromImage(GPT_Learn_L1_Pack[i]);
                    og.DrawImage(bmp, rsc, 281, h * i + 1, bw, bh, GraphicsUnit.Pixel);
                    og.Dispose();

                    if (GPT_Learn_L2_Pack[i] == null) GPT_Learn_L2_Pack[i] = new Bitmap(bw, bh);
                    og = Graphics.FromImage(GPT_Learn_L2_Pack[i]);
                    og.DrawImage(bmp, rsc, 561, h * i + 1, bw, bh, GraphicsUnit.Pixel);
                    og.Dispose();

                    if (GPT_Learn_L3_Pack[i] == null) GPT_Learn_L3_Pack[i] = new Bitmap(bw, bh);
                    og = Graphics.FromImage(GPT_Learn_L3_Pack[i]);
                    og.DrawImage(bmp, rsc, 841, h * i + 1, bw, bh, GraphicsUnit.Pixel);
                    og.Dispose();

                    if (GPT_Learn_L4_Pack[i] == null) GPT_Learn_L4_Pack[i] = new Bitmap(bw, bh);
                    og = Graphics.FromImage(GPT_Learn_L4_Pack[i]);
                    og.DrawImage(bmp, rsc, 1121, h * i + 1, bw, bh, GraphicsUnit.Pixel);
                    og.Dispose();
                }

                bmp.Dispose();
            }
        }
        /// <summary>
        /// Kept in a picture box's Tag: the five state images plus the map or platform the box
        /// stands for. bAdded decides enabled or greyed; bRegged decides between the normal and the
        /// locked images.
        /// </summary>
        private class PicBoxCtrl
        {
            public Bitmap Normal;
            public Bitmap Hover;
            public Bitmap NormalLocked;
            public Bitmap HoverLocked;
            public Bitmap Disabled;
            public ZALDEREN_Map  map = null;
            public ZALDEREN_Platform platform = null;
            public bool bRegged = false;
            public bool bAdded = false;

            public PicBoxCtrl(Bitmap nm, Bitmap hv, Bitmap nm_locked, Bitmap hv_locked, Bitmap grey)
            {
                Normal = nm;
                Hover = hv;
                Disabled = grey;
                NormalLocked = nm_locked;
                HoverLocked = hv_locked;
            }
        }

        /// <summary>
        /// Vertical slots in the middle panel for the 46-pixel-high boxes: four slots 58 pixels
        /// apart, three slots 64 apart, two slots 80 apart, all at x = 163.
        /// </summary>
        Point[] PB_Bt_Locations = { new Point(163, 144), new Point(163, 202), new Point(163, 260), new Point(163, 318) };
        Point[] PB_Bt_Locations_3Bts = { new Point(163, 165), new Point(163, 229), new Point(163, 293) };
        Point[] PB_Bt_Locations_2Bts = { new Point(163, 190), new Point(163, 270) };

        /// <summary>
        /// Built in MapSelectForm_Load. An index in PB_Packs is the position of a package's ID in
        /// the platform's ID list, as returned by FindMapIndex.
        /// </summary>
        PictureBox[] PB_Packs = null;
        PictureBox[] PB_Platforms = null;
        Button[] Bt_Ctls = null;

        /// <summary>
        /// curPlatform and curMapLib are the platform and package in use; Ctrl+M and OK outside
        /// ICooL mode read curMapLib.
        /// </summary>
        ZALDEREN_Platform curPlatform = null;
        ZALDEREN_Map curMapLib = null;
        /// <summary>
        /// Set when an age button is clicked for a platform that is not registered; while it is
        /// true, package clicks go to PicBox_Pack_InCompeteReg_Click with PbcInCompeteReg as the
        /// platform's control.
        /// </summary>
        bool bInCompeteReg = false;
        PicBoxCtrl PbcInCompeteReg = null;

        /// <summary>
        /// A target that already exists is left alone, so the overwrite flag passed to File.Copy
        /// never comes into play.
        /// </summary>
        private void CopyFile(string source, string target)
        {
            if (!File.Exists(source)) return;
            if (File.Exists(target)) return;
            File.Copy(source, target, true);
        }
        private void CopyDirectory(string Source_DIR, string Target_DIR)
        {
            Directory.CreateDirectory(Target_DIR);
            DirectoryInfo root = new DirectoryInfo(Source_DIR);

            // 先复制本目录的文件
            FileInfo[] Files = root.GetFiles("*.CFA");
            foreach (FileInfo File in Files)
            {
                string ADF_FileName = File.FullName.Replace(Source_DIR, Target_DIR);
                CopyFile(File.FullName, ADF_FileName);
            }

            Files = root.GetFiles("*.ENC");
            foreach (FileInfo File in Files)
            {
                string ADF_FileName = File.FullName.Replace(Source_DIR, Target_DIR);
                CopyFile(File.FullName, ADF_FileName);
            }
        }
        /// <summary>
        /// Refreshes a mode or age button. An enabled button shows Hover or Normal, switching to
        /// the locked image when its platform has Days &lt;= 0. The non-hover pass also sets
        /// bRegged: true, or false when Days &lt;= 0, and the click handlers read that flag, so it
        /// must run before a click is handled. A button that is not added shows the grey image and
        /// is disabled, so it takes no clicks or hover.
        /// </summary>
        private void UpdatePB_Platform(PictureBox pb, bool bHover)
        {
            if (pb == null) return;
            PicBoxCtrl pbc = (PicBoxCtrl)pb.Tag;
            if (pbc == null) return;
            if (pbc.bAdded)
            {
                if (bHover)
                {
                    pb.Image = pbc.Hover;
                    if (pbc.platform != null)
                        if (pbc.platform.Days <= 0)
                            pb.Image = pbc.HoverLocked;
                }
                else
                {
                    pb.Image = pbc.Normal;
                    // Mode buttons carry no platform, so they stay registered. For an age button
                    // with Days = 0, the box shows NormalLocked and bRegged becomes false, which
                    // sends its click to the registration message.
                    pbc.bRegged = true;
                    if (pbc.platform != null)
                        if (pbc.platform.Days <= 0)
                        {
                            pb.Image = pbc.NormalLocked;
                            pbc.bRegged = false;
                        }
                }
                pb.Enabled = true;
            }
            else
            {
                pb.Image = pbc.Disabled;
                pb.Enabled = false;
            }
            pb.Invalidate();
        }

        /// <summary>
        /// Refreshes a package box from bRegged alone; bAdded is not read here, and the box stays
        /// enabled in either state.
        /// </summary>
        private void UpdatePB_Package(PictureBox pb, bool bHover)
        {
            if (pb == null) return;
            PicBoxCtrl pbc = (PicBoxCtrl)pb.Tag;
            if (pbc == null) return;
            if (bHover)
            {
                if (pbc.bRegged)
                    pb.Image = pbc.Hover;
                else
                    pb.Image = pbc.HoverLocked;
            }
            else
            {
                if (pbc.bRegged)
                    pb.Image = pbc.Normal;
                else
                    pb.Image = pbc.NormalLocked;
            }
            pb.Invalidate();
        }

        private void PicBox_MouseHover_Pack(object sender, EventArgs e)
        {
            UpdatePB_Package((PictureBox)sender, true);
        }

        private void PicBox_MouseLeave_Pack(object sender, EventArgs e)
        {
            UpdatePB_Package((PictureBox)sender, false);
        }

        private void PicBox_MouseHover_Platform(object sender, EventArgs e)
        {
            UpdatePB_Platform((PictureBox)sender, true);
        }

        private void PicBox_MouseLeave_Platform(object sender, EventArgs e)
        {
            UpdatePB_Platform((PictureBox)sender, false);
        }

        /// <summary>
        /// Fills the map list for the experience and individual paths. The library is given as a
        /// path relative to the map folder, and entries are kept when their MapID matches, with no
        /// check on deadlines (LoadMapListBox has one). The file name is kept in CFL_NAME_EXP for
        /// SaveMapLib. When the file cannot be loaded, the list stays empty and curMapCfg is left
        /// as it was.
        /// </summary>
        private void LoadMapListBox_EXP(string MapID, string CFL_Name, LanguageID lanID)
        {
            CFL_NAME_EXP = CFL_Name;
            listBox_Map.Items.Clear();
            List<DraneBexConfig> cfgs = LoadMapLib(CFL_Name, lanID);
            if (cfgs != null)
            {
                int idx = 0;
                if (cfgs.Count > 0)
                {
                    listBox_Map.Items.Clear();
                    foreach (DraneBexConfig cfg in cfgs)
                    {
                        if (cfg.MapID == null)
                            continue;
                        if (!cfg.MapID.Equals(MapID))
                            continue;
                        cfg.Field.CheckStartPoints();
                        listBox_Map.Items.Add(cfg);
                        if (cfg.bDeafault) idx = listBox_Map.Items.Count - 1;
                    }
                }
                // Setting SelectedIndex raises SelectedIndexChanged, which also sets curMapCfg.
                // The index is the entry flagged as default, or the first entry when none is
                // flagged. With no entry for MapID nothing is chosen, so OK does nothing.
                if (listBox_Map.Items.Count > 0) listBox_Map.SelectedIndex = idx;
                else curMapCfg = null;
                if (listBox_Map.SelectedIndex > 0)
                    curMapCfg = (DraneBexConfig)listBox_Map.Items[listBox_Map.SelectedIndex];

                incfgs = cfgs;
            }
            DisableAll();
            listBox_Map.Visible = true;
            bt_Map_OK.Visible = true;
            bt_Back_OnContentPage.Visible = true;
        }

        /// <summary>
        /// Title banner for a package page. For FS, U12 and U19, the position of MapID in that
        /// platform's ID list picks the same index in the level's per-package array: an ID at
        /// position 3 of MapIDs_U12 gives GPT_Learn_L2_Pack[3]. Other platforms return null, and
        /// the caller then keeps the current title.
        /// </summary>
        private Bitmap FindMapLib_BkBmp(ZALDEREN_AppID appID, string MapID)
        {
            Bitmap[] bmps = null;
            string[] MapIDs = null;

            if (appID == ZALDEREN_AppID.FS)
            {
                bmps = TitleBMPs.GPT_Learn_L1_Pack;
                MapIDs = ZALDEREN_SYS.MapIDs_FS;
            }
            else if (appID == ZALDEREN_AppID.U12)
            {
                bmps = TitleBMPs.GPT_Learn_L2_Pack;
                MapIDs = ZALDEREN_SYS.MapIDs_U12;
            }
            else if (appID == ZALDEREN_AppID.U19)
            {
                bmps = TitleBMPs.GPT_Learn_L3_Pack;
                MapIDs = ZALDEREN_SYS.MapIDs_U19;
            }
            else
                return null;

            for (int i = 0; i < bmps.Length; i++)
            {
                if (MapIDs[i].Equals(MapID) && i < bmps.Length)
                    return bmps[i];
            }
            return null;
        }

        /// <summary>
        /// Fills the map list for a licensed package or a competition package. Entries for other
        /// MapIDs and entries past their deadline are left out; the default entry is preselected,
        /// and the page switches to the list with the package's title banner.
        /// </summary>
        private void LoadMapListBox(ZALDEREN_Map map)
        {
            if (map == null) return;

            List<DraneBexConfig> cfgs = LoadMapLib(map.CFL_Name, map.GetLanguage());
            if (cfgs != null)
            {             
                int idx = 0;
                if (cfgs.Count > 0)
                {
                    listBox_Map.Items.Clear();
                    foreach (DraneBexConfig cfg in cfgs)
                    {
                        if (cfg.MapID == null)
                            continue;
                        if (!cfg.MapID.Equals(map.MapID))
                            continue;
                        cfg.Field.CheckStartPoints();
                        // The deadline is midnight at the start of its day, so an entry drops out
                        // as soon as that day begins. An impossible date such as month 0 makes the
                        // DateTime constructor throw ArgumentOutOfRangeException, which is not
                        // caught here.
                        DateTime dt = new DateTime(cfg.DL_Year, cfg.DL_Month, cfg.DL_Day);
                        if (dt.Ticks < System.DateTime.Now.Ticks)
                            continue;
                        listBox_Map.Items.Add(cfg);
                        if (cfg.bDeafault) idx = listBox_Map.Items.Count - 1;
                    }
                }
                // When every entry has expired, the message is shown and the previous page stays
                // on screen, with curMapCfg unchanged.
                if (!(listBox_Map.Items.Count > 0))
                {
                    LanHelp.Show("All maps in this package are out of date,please update it.", "该地图包下的所有地图已经过期，请更新地图包。");
                    return;
                }

                // Setting SelectedIndex raises SelectedIndexChanged, which also sets curMapCfg and
                // runs its own deadline check.
                listBox_Map.SelectedIndex = idx;
                if (listBox_Map.SelectedIndex >= 0)
                    curMapCfg = (DraneBexConfig)listBox_Map.Items[listBox_Map.SelectedIndex];

                incfgs = cfgs;
            }
            DisableAll();
            listBox_Map.Visible = true;
            bt_Map_OK.Visible = true;
            bt_Back_OnContentPage.Visible = true;
            if (curMapLib != null && curPlatform != null)
            {
                Bitmap bmp = FindMapLib_BkBmp(curPlatform.AppID, curMapLib.MapID);
     
                if(bmp!= null)
                    bt_MyTitle.BackgroundImage = bmp;
            }
        }

        /// <summary>
        /// Linear search for a package by ID in a platform; null or empty Maps count as not found.
        /// A map whose MapID is null throws NullReferenceException.
        /// </summary>
        private bool HasMap(ZALDEREN_Platform curPF, string mapID)
        {
            if (curPF == null) return false;
            if (curPF.Maps == null || curPF.Maps.Count == 0) return false;
            foreach (ZALDEREN_Map map in curPF.Maps)
            {
                if (map.MapID.Equals(mapID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same search as HasMap, but it returns the first matching map, or null.
        /// </summary>
        private ZALDEREN_Map GetMap(ZALDEREN_Platform curPF, string mapID)
        {
            if (curPF == null) return null;
            if (curPF.Maps == null || curPF.Maps.Count == 0) return null;
            foreach (ZALDEREN_Map map in curPF.Maps)
            {
                if (map.MapID.Equals(mapID))
                    return map;
            }
            return null;
        }

        /// <summary>
        /// Position of a package ID in its platform's ID list; UniProg uses the U19 list. An
        /// unknown platform or ID gives 0, so such a package takes the first package's box and
        /// images.
        /// </summary>
        private int FindMapIndex(ZALDEREN_AppID appID, string MapID)
        {
            string[] ginfo = null;
            if (appID == ZALDEREN_AppID.FS)       ginfo = ZALDEREN_SYS.MapIDs_FS;
            if (appID == ZALDEREN_AppID.U12)      ginfo = ZALDEREN_SYS.MapIDs_U12;
            if (appID == ZALDEREN_AppID.U19)      ginfo = ZALDEREN_SYS.MapIDs_U19;
            if (appID == ZALDEREN_AppID.UniProg)  ginfo = ZALDEREN_SYS.MapIDs_U19;
            PictureBox[] pbs = PB_Packs;
            if (ginfo == null) return 0;
            for (int i = 0; i < ginfo.Length; i++)
            {
                if (ginfo[i].Equals(MapID))
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Shows one page of three package boxes in the top three slots. A page past the end is
        /// clamped to the last one: with 7 boxes, page 3 gives idx 9, which is reset to page
        /// (7-1)/3 = 2 and idx 6, so box 6 alone sits in slot 0. Next is disabled there because 6
        /// &gt;= 7-3, and Pre stays enabled. With three boxes or fewer the arrows are hidden.
        /// </summary>
        private void Load_GUILV3_MapLib_Fields(int page)
        {
            if (MapLib_PBs.Count <= 0) return;
            int idx = page * 3;
            if (idx >= MapLib_PBs.Count)
            {
                // Integer division rounds down: with 6 boxes the last page is (6-1)/3 = 1,
                // starting at box 3.
                page = (MapLib_PBs.Count - 1) / 3;
                idx = page * 3;
            }
            MapLib_curPage = page;

            for (int k = 0; k < MapLib_PBs.Count; k++)
                MapLib_PBs[k].Visible = false;

            for (int k = 0; k < 3; k++)
            {
                int i = idx + k;
                if (i >= MapLib_PBs.Count) break;
                PictureBox pb = MapLib_PBs[i];
                pb.Location = PB_Bt_Locations[k];
                pb.Visible = true;
                UpdatePB_Package(pb, false);
            }
            // The arrows are hidden when the boxes fit on one page; otherwise each arrow's Enabled
            // flag and image are set together, so a disabled arrow also looks disabled.
            if (MapLib_PBs.Count <= 3)
            {
                bt_MapLib_Pre.Visible = false;
                bt_MapLib_Next.Visible = false;
            }
            else
            {
                bt_MapLib_Pre.Visible = true;
                bt_MapLib_Next.Visible = true;
                MapLib_curPage = idx / 3;
                if (idx >= (MapLib_PBs.Count - 3))
                {
                    bt_MapLib_Next.Enabled = false;
                    bt_MapLib_Next.BackgroundImage = Resources.Arrow_Next_Disable;
                }
                else
                {
                    bt_MapLib_Next.Enabled = true;
                    bt_MapLib_Next.BackgroundImage = Resources.Arrow_Next_Normal;
                }
                if (idx > 0)
                {
                    bt_MapLib_Pre.Enabled = true;
                    bt_MapLib_Pre.BackgroundImage = Resources.Arrow_Pre_Normal;
                }
                else
                {
                    bt_MapLib_Pre.Enabled = false;
                    bt_MapLib_Pre.BackgroundImage = Resources.Arrow_Pre_Disable;
                }
            }
        }

        /// <summary>
        /// Experience and individual start without showing a map page. It switches to English, then
        /// looks in the platform for one of four fixed package IDs whose first library entry is not
        /// past its deadline. The library it lists is the individual-challenge one, the package
        /// found, or a fallback ID; then it presses OK itself and sets the category language for
        /// the selected platform.
        /// </summary>
        private void StartICooL()
        {
            LanHelp.iLanShow = LanguageID.English;

            ZALDEREN_Map map = null;
            // A missing or empty library ends the search (break), while an expired first entry
            // only moves on to the next map (continue).
            for (int i = 0; i < curPlatform.Maps.Count; i++)
            {
                if ((curPlatform.Maps[i].MapID == "D24") ||
                    (curPlatform.Maps[i].MapID == "DP4") ||
                    (curPlatform.Maps[i].MapID == "DS4") ||
                    (curPlatform.Maps[i].MapID == "DU4"))
                {
                    List<DraneBexConfig> cfgs = LoadMapLib(curPlatform.Maps[i].CFL_Name, curPlatform.Maps[i].GetLanguage());
                    if (cfgs == null || cfgs.Count == 0)
                        break;
                    DraneBexConfig cfg = cfgs[0];
                    DateTime dt = new DateTime(cfg.DL_Year, cfg.DL_Month, cfg.DL_Day);
                    if (dt.Ticks < System.DateTime.Now.Ticks) continue;
                    map = curPlatform.Maps[i];
                    break;
                }

            }

            // In the individual challenge the fixed library ICS\DEF.CFL is listed and a task file
            // for it is generated.
            if (CSF.bIndividualChallenge)
            {
                string mapid = "ICS";
                LoadMapListBox_EXP(mapid, @"" + mapid + "\\DEF.CFL", LanHelp.iLanShow);

                //<New>生成个性化打开的地图文件
                string tskfn = Doc.CSF.Get(CSFolder.NorleFen_Map) + mapid + "\\DEF.TSK";
                // Builds four fixed tasks: two single-step tasks with TaskType 1 and 2, and two
                // three-step tasks (list and string forms) that share the same three steps. The
                // file is saved before LoadTask, because LoadTask reads back the file just
                // written.
                List<ICh_Task> itasks = new List<ICh_Task>();
                for (int i = 0; i < 4; i++)
                {
                    ICh_Task task = new ICh_Task();
                    task.Pos = new Math3D.Vector3(0, 0, 0);
                    task.Rot = new Math3D.Vector3(0, 0, 0);

                    task.sepBracket_OneStep = "(";
                    task.sepStr_OneStep = ",";
                    task.sepStr_Task = ";";
                    task.sepBracket_Task = "{";
                    task.TaskOrder = 0;

                    if (i == 0)
                    {
                        task.TaskName = "Go to S2!";
                        task.TaskType = 1;
                        task.Task.Add(new ICh_OneStep(0, 2, 3, 200, 1, 1.0f, 2.02f, 0.16f, 0.16f, 0.16f));
                        itasks.Add(task);
                    }
                    else if (i == 1)
                    {
                        task.TaskName = "Go to S12!";
                        task.TaskType = 2;
                        task.Task.Add(new ICh_OneStep(0, 16, 3, 200, 1, -0.025f, 0.99f, 0.16f, 0.16f, 0.16f));
                        itasks.Add(task);
                    }
                    else if (i >= 2)
                    {
                        if (i == 2)
                        {
                            task.TaskName = "List: Visit the C2,C3 and S6";
                            task.TaskType = 1;
                        }
                        else
                        {
                            task.TaskName = "String:Visit the C2,C3 and S6";
                            task.TaskType = 2;
                        }

                        task.Task.Add(new ICh_OneStep(0, 102, 0, 63, 1, 1.0f, -2.0f, 0.16f, 0.16f, 0.16f));
                        task.Task.Add(new ICh_OneStep(1, 103, 0, 63, 1, -2.02f, -2.0f, 0.16f, 0.16f, 0.16f));
                        task.Task.Add(new ICh_OneStep(2, 6, 0, 63, 1, -2.49f, 0.50f, 0.16f, 0.16f, 0.16f));
                        itasks.Add(task);
                    }

                }
                ICh_Task_Manager.SaveTask(tskfn, itasks);
                ICh_Task_Manager.LoadTask(tskfn); 
                //<New>生成个性化打开的地图文件结束
            }
            else
            {
                // Without a package found, the ID is "EP" followed by the platform name from its
                // third character on: U12 gives "EP2", U19 gives "EP9".
                if (map != null)
                    LoadMapListBox_EXP(map.MapID, map.MapID + "\\DEF.CFL", LanHelp.iLanShow);
                else
                {
                    string mapid = "EP" + curPlatform.AppID.ToString().Substring(2);
                    LoadMapListBox_EXP(mapid, @"" + mapid + "\\DEF.CFL", LanHelp.iLanShow);
                }
            }
            // OK is called directly; it returns at once when no entry is selected, and the lines
            // after it still run.
            bt_Map_OK_Click(bt_Map_OK, null);
            bICOOL = true;
            if (SelectedApp == ZALDEREN_AppID.FS) ZALDEREN_SYS.Update_Cat_Lan_ForEXP(ZALDEREN_AppID.FS);
            if (SelectedApp == ZALDEREN_AppID.U12) ZALDEREN_SYS.Update_Cat_Lan_ForEXP(ZALDEREN_AppID.U12);
            if (SelectedApp == ZALDEREN_AppID.U19) ZALDEREN_SYS.Update_Cat_Lan_ForEXP(ZALDEREN_AppID.U19);
            if (SelectedApp == ZALDEREN_AppID.UniProg) ZALDEREN_SYS.Update_Cat_Lan_ForEXP(ZALDEREN_AppID.UniProg);
        }
        /// <summary>
        /// Builds the page after the age choice. The platform comes from SelectedApp; outside ICooL
        /// mode a platform without maps returns silently and the age page stays. The title is
        /// chosen by platform and mode. Compete lists the platform's competition package directly,
        /// ICooL starts through StartICooL, and Learn builds the package buttons.
        /// </summary>
        private void Load_GUILV2_Buttons_MapLib()
        {
            curPlatform = Doc.ZALDEREN_SYS.GetSysInfo().platforms[(int)SelectedApp];
            // ICooL skips this check because StartICooL has a fallback library ID when no package
            // is found.
            if (iLearnCompeteExp != GUI_Lev0.ICooL)
                if (curPlatform.Maps == null || curPlatform.Maps.Count < 1) return;

            if (SelectedApp == ZALDEREN_AppID.FS)
            {
                if (iLearnCompeteExp == GUI_Lev0.Learn)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn_L1;
                else if (iLearnCompeteExp == GUI_Lev0.Compete)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Compete_L1_Pack;
                else
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_iCooL_L1_Pack;
            }               
            if (SelectedApp == ZALDEREN_AppID.U12)
            {
                if (iLearnCompeteExp == GUI_Lev0.Learn)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn_L2;
                else if (iLearnCompeteExp == GUI_Lev0.Compete)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Compete_L2_Pack;
                else
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_iCooL_L2_Pack;
            }
            if (SelectedApp == ZALDEREN_AppID.U19)
            {
                if (iLearnCompeteExp == GUI_Lev0.Learn)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn_L3;
                else if (iLearnCompeteExp == GUI_Lev0.Compete)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Compete_L3_Pack;
                else
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_iCooL_L3_Pack;
            }
            if (SelectedApp == ZALDEREN_AppID.UniProg)
            {
                if (iLearnCompeteExp == GUI_Lev0.Learn)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn_L4;
                else if (iLearnCompeteExp == GUI_Lev0.Compete)
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Compete_L4_Pack;
                else
                    bt_MyTitle.BackgroundImage = TitleBMPs.GPT_iCooL_L4_Pack;

            }
            // A missing competition package shows an error and goes back through the package-page
            // Back handler.
            if (iLearnCompeteExp == GUI_Lev0.Compete)
            {
                ZALDEREN_Map compMap = curPlatform.GetCompeteMap();
                if (compMap == null)
                {
                    LanHelp.Show("Competition Map Package Error!", "比赛地图包错误！");
                    bt_Back_MapLibPage_Click(null, null);
                    return;
                }
                LoadMapListBox(compMap);
                curMapLib = GetMap(curPlatform, compMap.MapID);
            }
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
            {
                StartICooL();
            }
            else
            {
                // Learn mode: one box per package, English packages skipped. A package counts as
                // registered only when its status is LicensedOK; unregistered ones show locked
                // images, and their click offers registration.
                bool bReged = false;
                MapLib_PBs.Clear();
                for (int i = 0; i < curPlatform.Maps.Count; i++)
                {
                    if (ZALDEREN_SYS.IsEnglishPack(curPlatform.Maps[i].MapID) == true)
                        continue;
                    bReged = false;
                    if (ZALDEREN_SYS.GetPackageStatus(curPlatform.AppID, curPlatform.Maps[i].MapID) == ZALDEREN_Status.LicensedOK)
                        bReged = true;
                    // The box and its images follow the package's position in the platform's ID
                    // list, while the paging order follows the order of Maps.
                    int indx = FindMapIndex(curPlatform.AppID, curPlatform.Maps[i].MapID);
                    PicBoxCtrl pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Packs[indx], ButtonBMPs.HLBmp.Packs[indx], ButtonBMPs.NMBmp_Locked.Packs[indx], ButtonBMPs.HLBmp_Locked.Packs[indx], ButtonBMPs.DisabledBmp.Packs[indx]);
                    pbc.bAdded = true;
                    pbc.bRegged = bReged;
                    pbc.map = curPlatform.Maps[i];
                    // A box is reused between visits; its Tag is replaced with a new control each
                    // time the page is built.
                    PictureBox pb = PB_Packs[indx];
                    pb.Tag = pbc;
                    UpdatePB_Package(pb, false);
                    MapLib_PBs.Add(pb);
                }
                MapLib_curPage = 0;
                DisableAll();
                Load_GUILV3_MapLib_Fields(0);
                bt_Back_OnMapLibPage.Visible = true;
            }
        }

        /// <summary>
        /// Puts the four mode buttons in the four-slot layout and the U19/Uni and C/Python pairs in
        /// the two-slot layout. FS and U12 are hidden here, and the age page shows only U19 and
        /// Uni.
        /// </summary>
        private void UpdateButtonPosition()
        {
            pB_Learn.Location = PB_Bt_Locations[0];
            pB_Compete.Location = PB_Bt_Locations[1];
            pB_Experience.Location = PB_Bt_Locations[2];
            pb_Individual.Location = PB_Bt_Locations[3];
            pB_U12.Visible = false;
            pB_FS.Visible = false;
            pB_U19.Location = PB_Bt_Locations_2Bts[0];
            pB_Uni.Location = PB_Bt_Locations_2Bts[1];

            pictureBox_C.Location = PB_Bt_Locations_2Bts[0];
            pictureBox_Python.Location = PB_Bt_Locations_2Bts[1];
        }

        /// <summary>
        /// Win32 GetDeviceCaps, used to read the logical and desktop vertical resolution of the
        /// screen.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(
            IntPtr hdc, // handle to DC
            int nIndex // index of capability
           );

        /// <summary>
        /// GetDeviceCaps indices: VERTRES is the logical screen height, DESKTOPVERTRES the physical
        /// desktop height.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        };


        /// <summary>
        /// Moves the form vertically from the logical screen height, keeping X. For a 1080-pixel
        /// screen and this 398-pixel form: gpHeight = 345, yy = (1080 - 398 - 40 - 345) / 2 = 148,
        /// and Y = 345 + 74 = 419.
        /// </summary>
        private void ResetLocation()
        {
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            float screenScalingFactor = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;  //通过与设备的大小计算缩放比例

            // 1080 * 0.32 = 345.6, and the cast truncates it to 345.
            int gpHeight = (int)(LogicalScreenHeight * 0.32f);
            int yy = (LogicalScreenHeight - this.Height - 40 - gpHeight) / 2;
            gpHeight = gpHeight + yy/2;
            this.Location = new Point(Location.X, gpHeight);
        }

        LanguageID SLanID;
        /// <summary>
        /// Load order matters: the message thread and the focus timer are started, then the control
        /// arrays are built before anything can call DisableAll, hover and click handlers are
        /// attached, tiles are loaded and the mode page is built. StartMSG needs the window handle
        /// for Invoke, and the handle exists by the time Load runs.
        /// </summary>
        private void MapSelectForm_Load(object sender, EventArgs e)
        {
            ZALDEREN_SYS.bBrasarelExp = false;
            // Runs concurrently with the rest of Load; its result reaches the UI through
            // StartMSG's Invoke.
            Thread mk = new Thread(Init_MSG);
            mk.Start();
            timer1.Start();

            // The language at opening; the Back handler on the age page restores it after compete
            // or experience has switched to English.
            SLanID = LanHelp.iLanShow;
            Bt_Ctls  = new Button[]{bt_Map_OK, bt_MapLib_Pre, bt_MapLib_Next, bt_Back_OnAgePage, bt_Back_OnContentPage, bt_Back_OnMapLibPage};
            // Order matters: PB_Packs[i] is the box for position i of the platform's ID list, as
            // FindMapIndex returns it.
            PB_Packs = new PictureBox[] { pB_Pack1, pB_Pack2, pB_Pack3, pB_Pack4, pB_Pack5, pB_Pack6, pB_Pack7, pB_Pack8, pB_Pack9, pB_Pack10, pB_Pack11, pB_Pack12, pB_Pack13, pB_Pack14, pB_Pack15, pB_Pack16};
            PB_Platforms = new PictureBox[] { pB_Learn, pB_Compete, pB_Experience, pB_FS, pB_U12, pB_U19, pB_Uni, pictureBox_C, pictureBox_Python, pb_Individual};
            foreach (PictureBox pb in PB_Platforms)
            { 
                pb.MouseHover += PicBox_MouseHover_Platform;
                pb.MouseLeave += PicBox_MouseLeave_Platform;
                // Picture boxes are resized to the 280x46 tile size, overriding the sizes set in
                // the designer.
                pb.Size = new Size(280, 46);
            }
            foreach (PictureBox pb in PB_Packs)
            {
                pb.MouseHover += PicBox_MouseHover_Pack;
                pb.MouseLeave += PicBox_MouseLeave_Pack;
                pb.Click += PicBox_Pack_Click;
                pb.Size = new Size(280, 46);
            }

            // Tiles for U19 are loaded before the mode page is built, because the mode buttons
            // take their images from ButtonBMPs.
            UpdateButtonPosition();
            ButtonBMPs.Init(ZALDEREN_AppID.U19);
            Load_GUILV0_Buttons();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Returns the path of the text file with map names for a library, or null.
        /// Archive.UnZipFile unpacks DEF.enc (DEFCN.enc for Chinese, falling back to DEF.enc) and
        /// the method then looks for DEF.txt or DEFCN.txt in the same folder. A missing archive, a
        /// failed unzip or an exception gives null; the caller deletes the text file after reading
        /// it.
        /// </summary>
        private string GetMapNameTextFile(FileInfo fi,LanguageID lan)
        {
            try
            {
                // The Chinese file is used when it exists, otherwise the shared one; other
                // languages use the shared file directly.
                string fn = fi.Directory.FullName + "\\DEF.enc";
                if (lan == LanguageID.Chinese)
                {
                    fn = fi.Directory.FullName + "\\DEFCN.enc";
                    if (!File.Exists(fn))
                        if (File.Exists(fi.Directory.FullName + "\\DEF.enc"))
                            fn = fi.Directory.FullName + "\\DEF.enc";
                }
                if (File.Exists(fn))
                {
                    if (!Archive.UnZipFile(fn, Archive.GetMap()))
                        return null;
                }
                else
                    return null;

                // The same choice is made again for the unpacked text file, since the Chinese
                // archive may unpack to either name.
                fn = fi.Directory.FullName + "\\DEF.txt";
                if (lan == LanguageID.Chinese)
                {
                    fn = fi.Directory.FullName + "\\DEFCN.txt";
                    if (!File.Exists(fn))
                        if (File.Exists(fi.Directory.FullName + "\\DEF.txt"))
                            fn = fi.Directory.FullName + "\\DEF.txt";
                }
                if (File.Exists(fn))
                    return fn;
                else
                    return null;
            }
            catch (Exception e)
            {
                Archive.Log(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads a library of map entries and applies display names from its text file. Each line
        /// is "key,DisplayName,name1,name2,...", with commas or semicolons between fields. A
        /// library without a names file keeps its stored names. Any exception, including a library
        /// that deserialises to null, shows its message and returns null, which callers treat as no
        /// list.
        /// </summary>
        private List<DraneBexConfig> LoadMapLib(string ML_File, LanguageID lan)
        {
            try
            {
                string fn = Doc.CSF.Get(CSFolder.NorleFen_Map) + ML_File;
                if (!File.Exists(fn)) return null;
                List<DraneBexConfig> cfgs = (List<DraneBexConfig>)Archive.LoadObj(fn, typeof(List<DraneBexConfig>), Archive.GetMap());

                FileInfo fi = new FileInfo(Doc.CSF.Get(CSFolder.NorleFen_Map) + ML_File);
                
                string nfn = GetMapNameTextFile(fi, lan);
                if (nfn == null) return cfgs;
                string[] lines = File.ReadAllLines(nfn);
                if (lines == null || lines.Length < 1) return cfgs;

                foreach (string line in lines)
                {
                    string[] sep = {",",";"};
                    // Empty fields are dropped, so "a,,b" reads as two fields; lines with fewer
                    // than two fields are skipped.
                    string[] vars = line.Split(sep,StringSplitOptions.RemoveEmptyEntries);
                    if (vars == null || vars.Length < 2)
                        continue;
                    DraneBexConfig ncfg = null;
                    foreach (DraneBexConfig cfg in cfgs)
                    {
                        // The first entry whose file name contains the key wins: key "M1" matches
                        // "M10" too when that entry comes first.
                        if (cfg.FileName.Contains(vars[0]))
                        {
                            ncfg = cfg;
                            break;
                        }
                    }
                    // An unknown key shows a message and the line is skipped; the other lines
                    // still apply.
                    if (ncfg == null)
                    {
                        MessageBox.Show(LanHelp.Get("Please check the Map File:" + vars[0] + ".", "请检查地图名字文件" + vars[0] + "。"));
                        continue;
                    }
                    ncfg.DisplayName = vars[1];
                    ncfg.Field.Name = vars[1];
                    // Entry names are applied only when the line carries at least one per entry: 3
                    // entries need 5 fields. Otherwise only the display name changes. Names past
                    // the last entry are ignored.
                    if (ncfg.Field.BotAndViews == null || ncfg.Field.BotAndViews.Count > vars.Length - 2)
                        continue;
                    for (int i = 2; i < ncfg.Field.BotAndViews.Count + 2; i++)
                    {
                        ncfg.Field.BotAndViews[i - 2].Name = vars[i];
                    }
                }
                // The unpacked text file is deleted after use, so the next load unpacks it again.
                File.Delete(nfn);
                return cfgs;
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.Message);
                return null;
            }
        }

        /// <summary>
        /// Marks curMapCfg as the one default entry, writes the whole incfgs list back to the
        /// library file and records the platform's default package, so the next visit preselects
        /// this map. curMapCfg must be an object in incfgs, or the flag is set on an entry that is
        /// not saved. Errors, including a null curMapCfg, are shown and not rethrown.
        /// </summary>
        private void SaveMapLib(string ML_File)
        {
            try 
            {
                string fn = Doc.CSF.Get(CSFolder.NorleFen_Map) + ML_File;
                foreach(DraneBexConfig cfg in incfgs)
                    cfg.bDeafault = false;
                curMapCfg.bDeafault = true;
                Archive.SaveObj(incfgs, typeof(List<DraneBexConfig>), fn, Archive.GetMap()); 
                if (curPlatform != null && curMapCfg != null)
                {
                    ZALDEREN_SYS.SaveDefaultInfo(curPlatform.AppID, curMapCfg.MapID);
                }
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.Message);
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before its controls. The match needs
        /// Control alone: Ctrl+Shift+P has different Modifiers and is ignored. Ctrl+P shows the
        /// version numbers; Ctrl+M adds the registration details of the current package, or asks
        /// for a package when none is chosen.
        /// </summary>
        private void MapSelectForm_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.P))
            {
                LanHelp.Show("CoSpace Core Version : " + CS.Base.Doc.CSF.CoreVersion + "\r\n" +
                    "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n"
                    , "酷思倍内核版本号 : " + CS.Base.Doc.CSF.CoreVersion + "\r\n" +
                    "酷思倍物流配送版本号 : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n");
            }
            if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.M))
            {
                if (curMapLib == null)
                    MessageBox.Show(LanHelp.Get("Please select a content library", "请选择一个内容库"));
                else
                {
                    string mes = LanHelp.Get("CoSpace Core Version : " + CS.Base.Doc.CSF.CoreVersion + "\r\n" +
                        "Auto-Delivering Challenge Version : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n"
                        , "酷思倍内核版本号 : " + CS.Base.Doc.CSF.CoreVersion + "\r\n" +
                        "酷思倍物流配送版本号 : " + ZALDEREN_SYS.ZALDEREN_Version + "\r\n\r\n");
                    mes += ZALDEREN_SYS.GetRegInfo(curMapLib.MapID);
                    MessageBox.Show(mes);
                }
            }
        }

        private bool bDialogShown = false;
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Under Mono a dialog that closes leaves no window with the focus (none is activated
            // in its place): once it has gone, the wizard takes the keys back, as the control panel does.
            if (!Visible) { timer1.Stop(); return; }
            // Checks for open modal forms other than this one on each tick, and gives focus back
            // on the first tick after such a dialog has closed (the change from true to false).
            bool bDialog = Application.OpenForms.Cast<Form>().Any(f => f.Modal && f != this);
            if (bDialogShown && !bDialog) Focus();
            bDialogShown = bDialog;
        }

        /// <summary>
        /// Back from the package page rebuilds the age page; when the screen has been used before,
        /// it goes on to the mode page, because the mode buttons would jump past the age page
        /// anyway. It is also called when the competition package is missing.
        /// </summary>
        private void bt_Back_MapLibPage_Click(object sender, EventArgs e)
        {
            Load_GUILV1_Buttons_AgeGroup();
            if (ZALDEREN_SYS.bIsZALDERENInstanced)
                bt_Back_AgePage_Click(null ,null);
        }

        /// <summary>
        /// Back from the map list depends on the mode: Learn returns to the package page, Compete
        /// to the mode page or the age page, and ICooL to the mode page.
        /// </summary>
        private void bt_Back_ContentPage_Click(object sender, EventArgs e)
        {
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                Load_GUILV2_Buttons_MapLib();
            else if (iLearnCompeteExp == GUI_Lev0.Compete)
            {
                if (ZALDEREN_SYS.bIsZALDERENInstanced)
                    Load_GUILV0_Buttons();
                else
                    Load_GUILV1_Buttons_AgeGroup();
            }
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                Load_GUILV0_Buttons();
        }

        /// <summary>
        /// Restores the language from when the form opened, reloading the tiles when it differs,
        /// and then shows the mode page.
        /// </summary>
        private void bt_Back_AgePage_Click(object sender, EventArgs e)
        {
            if (SLanID != LanHelp.iLanShow)
            {
                LanHelp.iLanShow = SLanID;
                ButtonBMPs.Init(ZALDEREN_AppID.UniProg_English);
            }
            Load_GUILV0_Buttons();
        }

        /// <summary>
        /// Builds the mode page. Learn, Experience, Individual, C and Python are always enabled;
        /// Compete is enabled when a platform that exists has a competition map. These buttons have
        /// no platform, so they never show as locked. Four are shown; C and Python are prepared for
        /// SetProgramLan.
        /// </summary>
        private void Load_GUILV0_Buttons()
        {           
            bool bHas = true;
            bool bHasCompm = false;
            foreach (ZALDEREN_Platform p in ZALDEREN_SYS.GetSysInfo().platforms)
            {
                if (p == null) continue;
                if (p.Status == ZALDEREN_Status.AD_NOT_EXIST) continue;
                // The first platform with a competition map is enough, so the loop stops there.
                if (p.bHasCompetitionMap)
                {
                    bHasCompm = true;
                    break;
                }
            }
            PicBoxCtrl pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Learn , ButtonBMPs.HLBmp.Learn, ButtonBMPs.NMBmp_Locked.Learn, ButtonBMPs.HLBmp_Locked.Learn, ButtonBMPs.DisabledBmp.Learn);
            pbc.bRegged = true;
            pbc.bAdded = bHas;
            pB_Learn.Tag = pbc;
            UpdatePB_Platform(pB_Learn, false);

            pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Compete, ButtonBMPs.HLBmp.Compete, ButtonBMPs.NMBmp_Locked.Compete, ButtonBMPs.HLBmp_Locked.Compete, ButtonBMPs.DisabledBmp.Compete);
            pbc.bRegged = true;
            pbc.bAdded = bHasCompm;
            pB_Compete.Tag = pbc;
            UpdatePB_Platform(pB_Compete, false);

            pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Experience, ButtonBMPs.HLBmp.Experience, ButtonBMPs.NMBmp_Locked.Experience, ButtonBMPs.HLBmp_Locked.Experience, ButtonBMPs.DisabledBmp.Experience);
            pbc.bRegged = true;
            pbc.bAdded = true;
            pB_Experience.Tag = pbc;
            UpdatePB_Platform(pB_Experience, false);

            pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Individual, ButtonBMPs.HLBmp.Individual, ButtonBMPs.NMBmp_Locked.Individual, ButtonBMPs.HLBmp_Locked.Individual, ButtonBMPs.DisabledBmp.Individual);
            pbc.bRegged = true;
            pbc.bAdded = true;
            pb_Individual.Tag = pbc;
            UpdatePB_Platform(pb_Individual, false);

            pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.CProg, ButtonBMPs.HLBmp.CProg, ButtonBMPs.NMBmp_Locked.CProg, ButtonBMPs.HLBmp_Locked.CProg, ButtonBMPs.DisabledBmp.CProg);
            pbc.bRegged = true;
            pbc.bAdded = true;
            pictureBox_C.Tag = pbc;
            UpdatePB_Platform(pictureBox_C, false);

            pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.PythonProg, ButtonBMPs.HLBmp.PythonProg, ButtonBMPs.NMBmp_Locked.PythonProg, ButtonBMPs.HLBmp_Locked.PythonProg, ButtonBMPs.DisabledBmp.PythonProg);
            pbc.bRegged = true;
            pbc.bAdded = true;
            pictureBox_Python.Tag = pbc;
            UpdatePB_Platform(pictureBox_Python, false);

            DisableAll();
            pB_Learn.Visible = true;
            pB_Compete.Visible = true;
            pB_Experience.Visible = true;
            pb_Individual.Visible = true;

            // The title sheet is reloaded here because the language may have changed since it was
            // last cut.
            TitleBMPs.InitCtlBMPS();
            bt_MyTitle.BackgroundImage = TitleBMPs.GPT;
        }

        /// <summary>
        /// Builds the age page for the current mode. A platform button is enabled in ICooL mode, in
        /// Learn mode when the platform has a learning map, and in Compete mode when it has a
        /// competition map. The tile set depends on the mode. bRegged is set to true, then
        /// recomputed from Days by UpdatePB_Platform. The platforms array is indexed by the
        /// platform's integer value.
        /// </summary>
        private void Load_GUILV1_Buttons_AgeGroup()
        {
            ZALDEREN_AppID FS = ZALDEREN_AppID.FS;
            ZALDEREN_AppID U12 = ZALDEREN_AppID.U12;
            ZALDEREN_AppID U19 = ZALDEREN_AppID.U19;
            ZALDEREN_AppID UniProg = ZALDEREN_AppID.UniProg;

            PicBoxCtrl pbc = null;
            ZALDEREN_Platform[] platforms = ZALDEREN_SYS.GetSysInfo().platforms;

            bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn;
            if (iLearnCompeteExp == GUI_Lev0.Compete)
                bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Compete;
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                bt_MyTitle.BackgroundImage = TitleBMPs.GPT_iCooL;
            else
                bt_MyTitle.BackgroundImage = TitleBMPs.GPT_Learn;
            // Example: in Compete mode with FS lacking a competition map, bEnableFS stays false
            // and the FS button is greyed and disabled.
            bool bEnableFS = false;
            if (iLearnCompeteExp == GUI_Lev0.ICooL) bEnableFS = true;
            if (platforms[(int)FS].bHasCompetitionMap && (iLearnCompeteExp == GUI_Lev0.Compete)) 
            {
                bEnableFS = true;
            }
            if (platforms[(int)FS].bHasLearnMap && (iLearnCompeteExp == GUI_Lev0.Learn)) bEnableFS = true;
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Learn_L1 , ButtonBMPs.HLBmp.Learn_L1, ButtonBMPs.NMBmp_Locked.Learn_L1, ButtonBMPs.HLBmp_Locked.Learn_L1, ButtonBMPs.DisabledBmp.Learn_L1);
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.iCooL_FS, ButtonBMPs.HLBmp.iCooL_FS, ButtonBMPs.NMBmp_Locked.iCooL_FS, ButtonBMPs.HLBmp_Locked.iCooL_FS, ButtonBMPs.DisabledBmp.iCooL_FS);
            else 
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.FS, ButtonBMPs.HLBmp.FS, ButtonBMPs.NMBmp_Locked.FS, ButtonBMPs.HLBmp_Locked.FS, ButtonBMPs.DisabledBmp.FS);
            // The button keeps its platform so UpdatePB_Platform can read Days and the click
            // handler can check registration.
            pbc.platform = platforms[(int)FS];
            pbc.bRegged = true;
            pbc.bAdded = bEnableFS;
            pB_FS.Tag = pbc;
            UpdatePB_Platform(pB_FS, false);


            bool bEnableU12 = false;
            if (platforms[(int)U12].bHasLearnMap && (iLearnCompeteExp == GUI_Lev0.Learn)) bEnableU12 = true;
            if (platforms[(int)U12].bHasCompetitionMap && (iLearnCompeteExp == GUI_Lev0.Compete))
            {
                bEnableU12 = true;
            }
            if (iLearnCompeteExp == GUI_Lev0.ICooL) bEnableU12 = true;
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Learn_L2 , ButtonBMPs.HLBmp.Learn_L2, ButtonBMPs.NMBmp_Locked.Learn_L2, ButtonBMPs.HLBmp_Locked.Learn_L2, ButtonBMPs.DisabledBmp.Learn_L2);
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.iCooL_U12, ButtonBMPs.HLBmp.iCooL_U12, ButtonBMPs.NMBmp_Locked.iCooL_U12, ButtonBMPs.HLBmp_Locked.iCooL_U12, ButtonBMPs.DisabledBmp.iCooL_U12);
            else
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.U12, ButtonBMPs.HLBmp.U12, ButtonBMPs.NMBmp_Locked.U12, ButtonBMPs.HLBmp_Locked.U12, ButtonBMPs.DisabledBmp.U12);
            pbc.platform = platforms[(int)U12];
            pbc.bRegged = true;
            pbc.bAdded = bEnableU12;
            pB_U12.Tag = pbc;
            UpdatePB_Platform(pB_U12, false);


            bool bEnableU19 = false;
            if (iLearnCompeteExp == GUI_Lev0.ICooL) bEnableU19 = true;
            if ((iLearnCompeteExp == GUI_Lev0.Learn) && (platforms[(int)U19].bHasLearnMap)) bEnableU19 = true;
            if (iLearnCompeteExp == GUI_Lev0.Compete && platforms[(int)U19].bHasCompetitionMap)
            {
                bEnableU19 = true;
            }
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Learn_L3 , ButtonBMPs.HLBmp.Learn_L3, ButtonBMPs.NMBmp_Locked.Learn_L3, ButtonBMPs.HLBmp_Locked.Learn_L3, ButtonBMPs.DisabledBmp.Learn_L3);
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.iCooL_U19, ButtonBMPs.HLBmp.iCooL_U19, ButtonBMPs.NMBmp_Locked.iCooL_U19, ButtonBMPs.HLBmp_Locked.iCooL_U19, ButtonBMPs.DisabledBmp.iCooL_U19);
            else
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.U19, ButtonBMPs.HLBmp.U19, ButtonBMPs.NMBmp_Locked.U19, ButtonBMPs.HLBmp_Locked.U19, ButtonBMPs.DisabledBmp.U19);
            pbc.platform = platforms[(int)U19];
            pbc.bRegged = true;
            pbc.bAdded = bEnableU19;
            pB_U19.Tag = pbc;
            UpdatePB_Platform(pB_U19, false);

            bool bEnableUni = false;
            if (iLearnCompeteExp == GUI_Lev0.ICooL) bEnableUni = true;
            if ((iLearnCompeteExp == GUI_Lev0.Learn) && (platforms[(int)UniProg].bHasLearnMap)) bEnableUni = true;
            if (iLearnCompeteExp == GUI_Lev0.Compete && platforms[(int)UniProg].bHasCompetitionMap)
            {
                bEnableUni = true;
            }
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Learn_L4 , ButtonBMPs.HLBmp.Learn_L4, ButtonBMPs.NMBmp_Locked.Learn_L4, ButtonBMPs.HLBmp_Locked.Learn_L4, ButtonBMPs.DisabledBmp.Learn_L4);
            else if (iLearnCompeteExp == GUI_Lev0.ICooL)
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.iCooL_Uni, ButtonBMPs.HLBmp.iCooL_Uni, ButtonBMPs.NMBmp_Locked.iCooL_Uni, ButtonBMPs.HLBmp_Locked.iCooL_Uni, ButtonBMPs.DisabledBmp.iCooL_Uni);
            else
                pbc = new PicBoxCtrl(ButtonBMPs.NMBmp.Uni, ButtonBMPs.HLBmp.Uni, ButtonBMPs.NMBmp_Locked.Uni, ButtonBMPs.HLBmp_Locked.Uni, ButtonBMPs.DisabledBmp.Uni);
            pbc.platform = platforms[(int)UniProg];
            pbc.bRegged = true;
            pbc.bAdded = bEnableUni;
            pB_Uni.Tag = pbc;
            UpdatePB_Platform(pB_Uni, false);

            DisableAll();
            pB_U19.Visible = true;
            pB_Uni.Visible = true;
            bt_Back_OnAgePage.Visible = true;
        }

        /// <summary>
        /// Switches the display to the core language before the age page is built, reloading the
        /// tiles when it changes.
        /// </summary>
        private void pB_Learn_Click(object sender, EventArgs e)
        {
            iLearnCompeteExp = GUI_Lev0.Learn;
            if (ZALDEREN_SYS.GetCoreLanID() != LanHelp.iLanShow)
            {
                LanHelp.iLanShow = ZALDEREN_SYS.GetCoreLanID();
                ButtonBMPs.Init(ZALDEREN_AppID.UniProg_English);
            }
            Load_GUILV1_Buttons_AgeGroup();
            // When the screen has been used before, it clicks on through the age button of the
            // platform used last. Those handlers read the Tag that Load_GUILV1_Buttons_AgeGroup
            // has just set.
            if (ZALDEREN_SYS.bIsZALDERENInstanced)
            {
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.FS) pB_FS_Click(pB_FS, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U12) pB_U12_Click(pB_U12, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U19) pB_U19_Click(pB_U19, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.UniProg) pB_Uni_Click(pB_Uni, null);
            }
        }

        private void pB_Compete_Click(object sender, EventArgs e)
        {
            // Same sequence as the Learn handler: set the mode, rebuild the age page, and jump to
            // the last platform when the screen has been used before.
            iLearnCompeteExp = GUI_Lev0.Compete;
            // Any language other than English is switched to English, so competition
            // screens are always English.
            if (LanHelp.iLanShow != LanguageID.English)
            {
                LanHelp.iLanShow = LanguageID.English;
                ButtonBMPs.Init(ZALDEREN_AppID.UniProg_English);
            }
            Load_GUILV1_Buttons_AgeGroup();
            if (ZALDEREN_SYS.bIsZALDERENInstanced)
            {
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.FS) pB_FS_Click(pB_FS, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U12) pB_U12_Click(pB_U12, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U19) pB_U19_Click(pB_U19, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.UniProg) pB_Uni_Click(pB_Uni, null);
            }
        }
        /// <summary>
        /// Experience uses ICooL mode and English, then follows the same steps as Learn.
        /// </summary>
        private void pB_Experience_Click(object sender, EventArgs e)
        {
            iLearnCompeteExp = GUI_Lev0.ICooL;

            if (LanHelp.iLanShow != LanguageID.English)
            {
                LanHelp.iLanShow = LanguageID.English;
                ButtonBMPs.Init(ZALDEREN_AppID.UniProg_English);
            }
            Load_GUILV1_Buttons_AgeGroup();
            if (ZALDEREN_SYS.bIsZALDERENInstanced)
            {
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.FS) pB_FS_Click(pB_FS, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U12) pB_U12_Click(pB_U12, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.U19) pB_U19_Click(pB_U19, null);
                if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.UniProg) pB_Uni_Click(pB_Uni, null);
            }
        }
        /// <summary>
        /// Individual challenge: ICooL mode with the flag that StartICooL reads, in English, going
        /// straight to U19 whether or not the screen was used before.
        /// </summary>
        private void pB_Edit_AIFun_Click(object sender, EventArgs e)
        {
            iLearnCompeteExp = GUI_Lev0.ICooL;
            CSF.bIndividualChallenge = true;

            if (LanHelp.iLanShow != LanguageID.English)
            {
                LanHelp.iLanShow = LanguageID.English;
                ButtonBMPs.Init(ZALDEREN_AppID.UniProg_English);
            }
            Load_GUILV1_Buttons_AgeGroup();
            pB_U19_Click(pB_U19, null);
        }

        /// <summary>
        /// Shows only a message; the page stays as it was and bInCompeteReg stays set for the next
        /// package click.
        /// </summary>
        private void Load_Compete_RegPage()
        {
            if (!bInCompeteReg) return;
            LanHelp.Show("Register any T&L package to active.", "注册任一教学包激活平台");
        }

        /// <summary>
        /// The tiles are reloaded from this platform's folder before the package page is built,
        /// because the package images come from it. The page opens when the platform is registered
        /// (bRegged, derived from Days) or in ICooL mode; otherwise registration mode is entered.
        /// FS also needs a platform on its Tag.
        /// </summary>
        private void pB_FS_Click(object sender, EventArgs e)
        {
            SelectedApp = ZALDEREN_AppID.FS;
            ButtonBMPs.Init(SelectedApp);
            PicBoxCtrl pbc = (PicBoxCtrl)pB_FS.Tag;
            if (pbc == null || pbc.platform == null) return;
            if (pbc.bRegged || iLearnCompeteExp == GUI_Lev0.ICooL)
                Load_GUILV2_Buttons_MapLib();
            else
            {
                bInCompeteReg = true;
                PbcInCompeteReg = pbc;
                Load_Compete_RegPage();
            }           
        }
        private void pB_U12_Click(object sender, EventArgs e)
        {
            SelectedApp = ZALDEREN_AppID.U12;
            ButtonBMPs.Init(SelectedApp);
            PicBoxCtrl pbc = (PicBoxCtrl)pB_U12.Tag;
            if (pbc == null) return;
            if (pbc.bRegged || iLearnCompeteExp == GUI_Lev0.ICooL)
                Load_GUILV2_Buttons_MapLib();
            else
            {
                bInCompeteReg = true;
                PbcInCompeteReg = pbc;
                Load_Compete_RegPage();
            }
        }
        private void pB_U19_Click(object sender, EventArgs e)
        {
            SelectedApp = ZALDEREN_AppID.U19;
            ButtonBMPs.Init(SelectedApp);
            PicBoxCtrl pbc = (PicBoxCtrl)pB_U19.Tag;
            if (pbc == null) return;
            // U19 also opens in Learn mode, even without registration.
            if (pbc.bRegged || iLearnCompeteExp == GUI_Lev0.ICooL || iLearnCompeteExp == GUI_Lev0.Learn)
                Load_GUILV2_Buttons_MapLib();
            else
            {
                bInCompeteReg = true;
                PbcInCompeteReg = pbc;
                Load_Compete_RegPage();
            }
        }
        private void pB_Uni_Click(object sender, EventArgs e)
        {
            SelectedApp = ZALDEREN_AppID.UniProg;
            ButtonBMPs.Init(SelectedApp);
            PicBoxCtrl pbc = (PicBoxCtrl)pB_Uni.Tag;
            if (pbc == null) return;
            if (pbc.bRegged || iLearnCompeteExp == GUI_Lev0.ICooL)
                Load_GUILV2_Buttons_MapLib();
            else
            {
                bInCompeteReg = true;
                PbcInCompeteReg = pbc;
                Load_Compete_RegPage();
            }
        }

        /// <summary>
        /// Offers renewal when a package has 15 days or less left. GetPackageDays is raised by one
        /// for display, so 14 from the store reads "15 days" and asks. Yes calls RegMap, which can
        /// replace curMapLib through the ref parameter.
        /// </summary>
        public void Remind_RenewPackRegistration(string MapID)
        {
            // Example: 20 days stored gives 21 and no prompt.
            int dt = Doc.ZALDEREN_SYS.GetPackageDays(SelectedApp,MapID) + 1;
            if (dt <= 15)
            {
                if (MessageBox.Show(LanHelp.Get("Your package will expire in " + dt.ToString()
                    + "days.\r\n\r\nUpdate your license?",
                    "你的地图包将在" + dt.ToString() + "天内过期\r\n\r\n更新地图包注册？"),
                    LanHelp.Get("Update License?","更新注册？"), MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                Doc.ZALDEREN_SYS.RegMap(ref curMapLib);
            }
        }

        /// <summary>
        /// Package click while in registration mode. When the platform now has Days &gt;= 0, it is
        /// marked registered, the package page is rebuilt and registration mode ends. Otherwise the
        /// clicked package is checked or registered like a normal click, and on success the
        /// platform's first package is listed.
        /// </summary>
        private void PicBox_Pack_InCompeteReg_Click(object sender, EventArgs e)
        {
            // Load_GUILV2_Buttons_MapLib runs before the flag is cleared; the flag only affects
            // later package clicks.
            if (PbcInCompeteReg.platform.Days >= 0)
            {
                PbcInCompeteReg.bRegged = true;
                Load_GUILV2_Buttons_MapLib();
                bInCompeteReg = false;
                return;
            }

            if (sender == null) return;
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)pb.Tag;
            if (pbc == null || pbc.map == null) return;
            {
                curPlatform = ZALDEREN_SYS.GetSysInfo().platforms[(int)SelectedApp];
                curMapLib = pbc.map;
                string MapID = curMapLib.MapID;
                if (MapID == null) return;
                if (Doc.ZALDEREN_SYS.GetPackageStatus(SelectedApp, MapID) == ZALDEREN_Status.LicensedOK)
                    Remind_RenewPackRegistration(MapID);
                else
                    Doc.ZALDEREN_SYS.RegMap(ref curMapLib);
                // After registration the status is read from curMapLib as RegMap left it.
                if (curMapLib.Status == ZALDEREN_Status.LicensedOK)
                {
                    curMapLib = curPlatform.Maps[0];
                    curPlatform.Maps[0].Days = curMapLib.Days;
                    curPlatform.Maps[0].Status = curMapLib.Status;
                    LoadMapListBox(curMapLib);
                }
            }
        }

        /// <summary>
        /// Normal package click: a licensed package gets the renewal reminder, another one goes
        /// through RegMap, and the map list opens only when the package ends up LicensedOK.
        /// </summary>
        private void PicBox_Pack_Click(object sender, EventArgs e)
        {
            if (bInCompeteReg)
            {
                PicBox_Pack_InCompeteReg_Click(sender, e);
                return;
            }
            if (sender == null) return;
            PictureBox pb = (PictureBox)sender;
            PicBoxCtrl pbc = (PicBoxCtrl)pb.Tag;
            if (pbc == null || pbc.map == null) return;
            {
                curPlatform = ZALDEREN_SYS.GetSysInfo().platforms[(int)SelectedApp];
                curMapLib = pbc.map;
                string MapID = curMapLib.MapID;
                if (MapID == null) return;
                // The status is read from the stored registration, not from the box's locked
                // image.
                if (Doc.ZALDEREN_SYS.GetPackageStatus(SelectedApp, MapID) == ZALDEREN_Status.LicensedOK)
                    Remind_RenewPackRegistration(MapID);
                else
                    Doc.ZALDEREN_SYS.RegMap(ref curMapLib);
                if(curMapLib.Status == ZALDEREN_Status.LicensedOK)
                {
                    LoadMapListBox(curMapLib);
                }
            }
        }

        /// <summary>
        /// Steps back one page but not below page 0; Load_GUILV3_MapLib_Fields sets the arrows for
        /// the new page.
        /// </summary>
        private void bt_MapLib_Pre_Click(object sender, EventArgs e)
        {
            if(MapLib_curPage > 0)
                MapLib_curPage--;
            Load_GUILV3_MapLib_Fields(MapLib_curPage);
        }

        /// <summary>
        /// Steps forward up to page 4; Load_GUILV3_MapLib_Fields clamps a page beyond the last one.
        /// </summary>
        private void bt_MapLib_Next_Click(object sender, EventArgs e)
        {
            if(MapLib_curPage < 4)
                MapLib_curPage++;
            Load_GUILV3_MapLib_Fields(MapLib_curPage);
        }

        /// <summary>
        /// DialogResult is not OK here, so FormClosing stops the simulator and exits the process.
        /// </summary>
        private void bt_Quit_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes curMapCfg as XML to System.CFG in the config folder, over the copy unpacked just
        /// before. Errors are shown in both languages and not rethrown.
        /// </summary>
        private void SaveCurField(string mapName, int mapIdx)
        {
            try
            {
                string SysPath = Doc.CSF.Get(CSFolder.NorleFen_Config);
                if (curMapCfg != null)
                    Archive.Save_XMLObj(curMapCfg, curMapCfg.GetType(), SysPath + "System.CFG");
            }
            catch (Exception ei)
            {
                LanHelp.Show(ei.Message, "保存当前场地信息出错.\r\n\r\n" + ei.Message);
            }
        }

        /// <summary>
        /// Empties a folder but keeps the folder itself; files or subfolders that fail to delete
        /// are skipped. Errors listing the folder are shown and end the method.
        /// </summary>
        private static void DeleteDirectory(string target_dir)
        {
            try
            {
                if (!Directory.Exists(target_dir))
                    return;
                DirectoryInfo root = new DirectoryInfo(target_dir);
                foreach (FileInfo file in root.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    }
                    catch
                    { }
                }

                foreach (DirectoryInfo subDir in root.GetDirectories())
                {
                    try
                    {
                        subDir.Delete(true);
                    }
                    catch
                    { }
                }
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.Message); return;
            }
        }

        /// <summary>
        /// Last step after OK. For UniProg the form closes at once with OK. Otherwise the form
        /// swaps its background and shows only the C and Python choice, whose clicks set the
        /// programming language and close with OK.
        /// </summary>
        private void SetProgramLan()
        {
            bool bPython = false;
            if (Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_AppID.UniProg)
                bPython = true;
            if (bPython)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            if(GP_SYS.bIsGPInstanced)
                this.Close();
            // The background image is replaced only when the file exists; otherwise the current
            // background stays.
            string bkfn = Doc.CSF.Get(CSFolder.NorleFen) + "Py\\PreferLanPage_MapSelecton.bmp";
            if (File.Exists(bkfn))
            {
                Bitmap bk = new Bitmap(bkfn.Replace('\\', Path.DirectorySeparatorChar)); // the bitmap decoder maps no '\' under Mono
                if (bk != null) this.BackgroundImage = bk;
            }
            DisableAll();
            bt_Message.Visible = false;
            bt_MyTitle.Visible = false;
            pictureBox_C.Visible = true;
            pictureBox_Python.Visible = true;
        }

        /// <summary>
        /// Starts the chosen map. It resets the start choice, saves the library with this entry as
        /// default, loads the display and task files for the entry, then (without the power-user
        /// marker and password) unpacks the map into the config folder and copies its field file to
        /// the simulator's map folder. Finally it sets the current platform and moves on to the
        /// language choice. It does nothing without a selected entry.
        /// </summary>
        private void bt_Map_OK_Click(object sender, EventArgs e)
        {
            if (curMapCfg == null) return;

            // The entry must have at least one BotAndViews element, since index 0 is read.
            curMapCfg.Field.SelBVIdx = 0;
            CBotAndView BV  = curMapCfg.Field.BotAndViews[curMapCfg.Field.SelBVIdx];
            BV.StP.SlectedDiretion = 0;
            BV.EndP.SlectedDiretion = 0;

            // ICooL saves the library named in CFL_NAME_EXP; the other modes need curMapLib to be
            // set.
            if (iLearnCompeteExp == GUI_Lev0.ICooL)
                SaveMapLib(CFL_NAME_EXP);
            else
                SaveMapLib(curMapLib.CFL_Name);

            curMapInfo = "AppID:" + curPlatform.AppID.ToString() + "; DispName:" + curMapCfg.DisplayName + "; FileName:" + curMapCfg.FileName;

            bICOOL = false;
            // The file number is the 1-based position in the list, not in the library file. For
            // example the third entry listed gives disp3.cse, task3.tsk, TS3.CFG and the map name
            // <MapID>.map3.
            int idx = listBox_Map.SelectedIndex + 1;
            string cuMapCfgMapid = curMapCfg.MapID;

            string csefile = CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Map) + cuMapCfgMapid + "\\disp" + idx.ToString() + ".cse";

            CS.NorleFen.Lib.CSRS_Help.LoadMapParaEncrypt(csefile);

            string mapfn = CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Map) + cuMapCfgMapid + "\\task" + idx.ToString() + ".tsk";
            DeliveryTaskManager.AppStart_LoadTask(mapfn);

            // With the marker file in the program folder and a correct password, the entry is
            // rebuilt from the existing System.cfg, keeping only the map ID, stop-at-station flag,
            // default flag and a clone of the robot description from the chosen entry.
            bool bPowerUser = false;
            string sp3 = CS.Base.Doc.CSF.Get(CSFolder.NorleFen);
            if (File.Exists(sp3 + "BRASAREL_PowerUser_21.sys"))
            {
                PasswordForm pf3 = new PasswordForm();
                pf3.ShowDialog();
                if (pf3.bOK)
                {
                    ZALDEREN_SYS.U3D_AssetBundle_Name = "adc.map";
                    DraneBexConfig cfg = (DraneBexConfig)Archive.Load_XMLObj(CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Config) + "System.cfg", curMapCfg.GetType());

                    cfg.MapID = cuMapCfgMapid;
                    cfg.bStopAtStation = curMapCfg.bStopAtStation;
                    cfg.bDeafault = curMapCfg.bDeafault;
                    cfg.RobDesp = (MBotDesp)(curMapCfg.RobDesp.Clone());

                    curMapCfg = cfg;
                    bPowerUser = true;

                    CS.Base.Doc.CSF.bPowerUser = true;
                }
            }
            // The config folder is emptied first so no file from a previous map survives, then the
            // map archive is unpacked into it.
            if (!bPowerUser)
            {
                DeleteDirectory(Doc.CSF.Get(CSFolder.NorleFen_Config));
                Archive.UnZipFolder(Doc.CSF.Get(CSFolder.NorleFen_Map) + curMapCfg.MapID + "\\" + curMapCfg.FileName, Doc.CSF.Get(CSFolder.NorleFen_Config), Archive.GetMap());

                string mapname = curMapCfg.MapID + ".map" + idx.ToString();
                string fid = CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Config) + "Field.dat";
                // Field.dat is copied under the per-map name, so each map keeps its own copy in
                // the simulator's map folder.
                if (File.Exists(fid))
                    File.Copy(fid, Doc.CSF.Get(CSFolder.CSRS) + "CSRS_Map\\" + mapname, true);
                SaveCurField(curMapCfg.MapID, idx);
                ZALDEREN_SYS.U3D_AssetBundle_Name = mapname;
                // adc.map is copied from that per-map file, so the file must exist: when Field.dat
                // was absent, a copy from an earlier run is used, and without one File.Copy
                // throws.
                File.Copy(Doc.CSF.Get(CSFolder.CSRS) + "CSRS_Map\\" + mapname, Doc.CSF.Get(CSFolder.CSRS) + "CSRS_Map\\adc.map", true);



                string mapname1 = CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Map) + cuMapCfgMapid + "\\TS" + idx.ToString() + ".CFG";
                // Copied without overwrite; the folder was emptied above, so a TS.CFG is there
                // only if the archive contained one, and then File.Copy throws.
                if (File.Exists(mapname1))
                    File.Copy(mapname1, CS.Base.Doc.CSF.Get(CSFolder.NorleFen_Config) + "TS.CFG");
            }


            // In Learn mode the app language code is set from the map ID.
            if (iLearnCompeteExp == GUI_Lev0.Learn)
                CS.Core.System.InitAppLanCode(cuMapCfgMapid + " " + (8900).ToString());
            Doc.ZALDEREN_SYS.curPltfm = curPlatform;
            SetProgramLan();
        }

        /// <summary>
        /// Keeps curMapCfg in step with the list. An entry past its deadline shows a message and
        /// clears the selection, so it can never become the one that OK starts.
        /// </summary>
        private void listBox_Map_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Map.SelectedItem == null)
                curMapCfg = null;
            else
            {
                curMapCfg = listBox_Map.SelectedItem as DraneBexConfig;
                DateTime dt = new DateTime(curMapCfg.DL_Year, curMapCfg.DL_Month, curMapCfg.DL_Day);
                if (dt.Ticks < System.DateTime.Now.Ticks)
                {
                    LanHelp.Show(curMapCfg.ToString() + " is OUT-OF-DATE", curMapCfg.ToString() + "已过期");
                    // Clearing the selection raises SelectedIndexChanged again with no item, which
                    // also sets curMapCfg to null.
                    listBox_Map.SelectedItem = null;
                    curMapCfg = null;
                }
                
            }
        }

        /// <summary>
        /// Hover and leave images for the three Back buttons, which share these handlers.
        /// </summary>
        private void bt_Back_ContentPage_MouseHover(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.Undo_H;
        }

        private void bt_Back_ContentPage_MouseLeave(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.Undo_O;
        }

        private void bt_Map_OK_MouseLeave(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.OK_O;
        }

        private void bt_Map_OK_MouseHover(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.OK_H;
        }

        private void bt_Quit_MouseLeave(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.Quit_O;
        }

        private void bt_Quit_MouseHover(object sender, EventArgs e)
        {
            if (sender == null) return;
            Button bt = (Button)sender;
            bt.BackgroundImage = Resources.Quit_H;
        }

        /// <summary>
        /// A double-click on an item acts like OK; a click on empty space with no selection does
        /// nothing.
        /// </summary>
        private void listBox_Map_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox_Map.SelectedItem == null)
                return;
            bt_Map_OK_Click(null, null);
        }

        /// <summary>
        /// Closing with OK hands the choice back to the caller. Any other close, Quit included,
        /// stops the simulator and ends the whole process with exit code 0.
        /// </summary>
        private void MapSelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
                return;
            if (dranebexSimForm != null)
                dranebexSimForm.StopCSRS();
            Environment.Exit(0);
        }

        private void pictureBox_C_Click(object sender, EventArgs e)
        {
            LanHelp.iProgLan = ProgramLan.CPP;
            this.DialogResult = DialogResult.OK;
            // Marks the screen as used. On the next visit the mode buttons jump straight to the
            // age group of ZALDEREN_SYS.curPltfm, and Back skips the age page.
            ZALDEREN_SYS.bIsZALDERENInstanced = true;
            this.Close();
        }

        /// <summary>
        /// Same as the C choice, with Python as the programming language.
        /// </summary>
        private void pictureBox_Python_Click(object sender, EventArgs e)
        {
            LanHelp.iProgLan = ProgramLan.Python;
            this.DialogResult = DialogResult.OK;
            ZALDEREN_SYS.bIsZALDERENInstanced = true;
            this.Close();
        }
    }
}
