/*
 * Renders a scoreboard strip as a bitmap and shows it as the stretched background of a single
 * picture box on a borderless, top-most form. UpdateInfo drives each refresh: it gets a fresh copy
 * of the background from GetBackGroundBMP, draws the simulation time, the game score and the blue
 * team name, then draws either the package panel (DrawZALDERENPackagesInfo) or up to three result
 * entries. It then optionally saves the image and swaps it into the picture box. The background
 * bitmap is cached in BKBmp and keyed by its path in curBKBMP_Name, so the file is reloaded only
 * when the chosen path changes. Every drawing coordinate is in background-bitmap pixels, and the
 * picture box stretches the result to whatever size Load or MoveResize sets.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using CS.NorleFen.Lib.CFG;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    public class ScoreBoardForm : System.Windows.Forms.Form
    {
        public const int HT_CAPTION = 0x2;
        public const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Static, so one cached handle is shared by all instances; it stays zero until the title
        /// lookup in GetRSRect succeeds, and until then each call retries the lookup.
        /// </summary>
        private static IntPtr MSRDS_HWND = IntPtr.Zero;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields follow the native left, top, right, bottom edge order so the struct can be passed
        /// by ref to GetWindowRect; ToRectangle turns edges into a size, e.g. (10, 20, 110, 70)
        /// gives x 10, y 20, width 100, height 50.
        /// </summary>
        public struct RECT { public int Left, Top, Right, Bottom; public Rectangle ToRectangle() { return new Rectangle(Left, Top, Right - Left, Bottom - Top); } }

        [DllImport("user32.dll")] public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);
        [DllImport("user32.dll")] public static extern IntPtr FindWindow(string sClassName, string sAppName);
        [DllImport("user32.dll")] public static extern bool ReleaseCapture();
        [DllImport("user32.dll")] public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        #region Window helpers
        /// <summary>
        /// Any failure of the native call is thrown and caught locally, so callers never see an
        /// exception. On failure, or when the window has zero width (Left equals Right), the result
        /// is the virtual screen's width and height placed at origin (0, 0), not at the virtual
        /// screen's own left/top.
        /// </summary>
        public static System.Drawing.Rectangle GetWindowRect(IntPtr hWnd)
        {
            try
            {
                RECT lpRect = new RECT();
                if (!GetWindowRect(hWnd, ref lpRect)) { throw new Exception("GetWindowRect failed"); }
                if (lpRect.Left == lpRect.Right) return new Rectangle(0, 0, SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height);
                return lpRect.ToRectangle();
            }
            catch { return new Rectangle(0, 0, SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height); }
        }

        private void ScoreBoardForm_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Looks up a top-level window by title once and caches the handle; if no such window
        /// exists, it falls back to a virtual-screen-sized rectangle at the origin.
        /// </summary>
        private Rectangle GetRSRect()
        {
            if (MSRDS_HWND == IntPtr.Zero)
            {
                MSRDS_HWND = FindWindow(null, "CoSpaceRobot Studio");
            }
            if (MSRDS_HWND == IntPtr.Zero)
                return new Rectangle(0, 0, SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height);
            return GetWindowRect(MSRDS_HWND);
        }

        /// <summary>
        /// Cached, owned background image; only clones of it leave this class, so callers may draw
        /// on and dispose what they get.
        /// </summary>
        private Bitmap BKBmp = null;
        /// <summary>
        /// Path of the last load attempt, recorded even when the file was missing, so a missing
        /// file is not probed again until the computed path changes.
        /// </summary>
        private string curBKBMP_Name = "";
        private Bitmap GetBackGroundBMP()
        {
            try
            {
                // The path is the base folder plus "SB\", then a prefix and a suffix. The prefix
                // is chosen with bICOOL first, then bCompete, then the display language. For
                // example, competition mode without bICOOL and a non-ADU app ID gives
                // ...SB\CHL_DSS.bmp.
                string s = CS.Base.Doc.CSF.Get(Base.Doc.CSFolder.ZALDEREN) + "SB\\";
                Base.Doc.ZALDEREN_SYS.ZALDEREN_AppID appID = Base.Doc.ZALDEREN_SYS.GetDeafault_AppID();
                if (MapSelectForm.bICOOL)
                    s += "ICL_";
                else if (MapSelectForm.bCompete)
                    s += "CHL_";
                else if (CBase.LanHelp.iLanShow == CBase.LanguageID.Chinese)
                    s += "CN_";
                else
                    s += "EN_";

                if (appID == Base.Doc.ZALDEREN_SYS.ZALDEREN_AppID.ADU)
                    s += "DSU.bmp";
                else
                    s += "DSS.bmp";
                // Reload only on a path change; the new bitmap is assigned before the old one is
                // disposed, and a missing file leaves BKBmp null.
                if(!s.Equals(curBKBMP_Name))
                {
                    Bitmap old = BKBmp;
                    if (File.Exists(s))
                        BKBmp = new Bitmap(s.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    else
                        BKBmp = null;
                    if (old != null) old.Dispose();

                    curBKBMP_Name = s;
                }
                // Without a loaded file the resource bitmap is used; otherwise a clone is returned
                // so the caller's drawing never touches the cache.
                if (BKBmp == null) return NorleFen.Properties.Resources.Logistic_ScoreBar_5C;
                return (Bitmap)BKBmp.Clone();
            }
            catch
            {
                // Any exception while building the path or loading the file falls back to the same
                // resource bitmap; curBKBMP_Name is then unchanged, so the next call tries again.
                return NorleFen.Properties.Resources.Logistic_ScoreBar_5C;
            }
        }

        public int StableCount = 0;

        public ScoreBoardForm()
        {
            InitializeComponent_Inner();
        }

        /// <summary>
        /// The language only selects which initializer runs; the two initializers set the same
        /// control properties.
        /// </summary>
        private void InitializeComponent_Inner()
        {
            if (CBase.LanHelp.iLanShow == CBase.LanguageID.Chinese)
                InitializeComponent_CN();
            else
                InitializeComponent_EN();
        }

        /// <summary>
        /// Overrides the designer sizes: 1366×96 is halved to 683×48, and the picture box is
        /// matched to the form and pinned at its top-left corner.
        /// </summary>
        private void ScoreBoardForm_Load(object sender, EventArgs e)
        {
            Size = new System.Drawing.Size(1366, 96);
            pictureBox1.Size = new System.Drawing.Size(1366, 96);
            Size = new System.Drawing.Size((int)(Size.Width * 0.5), (int)(Size.Height * 0.5));
            this.pictureBox1.Size = Size;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Builds a closed four-sided outline 46 px wide and 10 px tall. For blue, the bottom edge
        /// is shifted 3 px right; otherwise it is shifted 3 px left. For example, blue at (383, 76)
        /// yields (383,76), (429,76), (432,86), (386,86) and back to the start.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetPath(bool bBlue, int x, int y)
        {
            System.Drawing.Drawing2D.GraphicsPath p;
            Point[] points;
            if (bBlue)
            {
                p = new System.Drawing.Drawing2D.GraphicsPath();
                points = new Point[5] { new Point(x, y), new Point(x + 46, y), new Point(x + 49, y + 10), new Point(x + 3, y + 10), new Point(x, y) };
                p.AddLines(points);
                return p;
            }
            p = new System.Drawing.Drawing2D.GraphicsPath();
            points = new Point[5] { new Point(x, y), new Point(x + 46, y), new Point(x + 43, y + 10), new Point(x - 3, y + 10), new Point(x, y) };

            p.AddLines(points);
            return p;
        }

        /// <summary>
        /// Each side has IDs 0 to 2; each step up moves the shape 18 px higher and 7 px outward
        /// (blue left, the other side right). Any other ID returns null, so callers must check for
        /// null.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetPath(bool bBlue, int ID)
        {
            if (bBlue)
            {
                if (ID == 0) return GetPath(true, 383, 76);
                if (ID == 1) return GetPath(true, 376, 58);
                if (ID == 2) return GetPath(true, 369, 40);
            }
            else
            {
                if (ID == 0) return GetPath(false, 935, 76);
                if (ID == 1) return GetPath(false, 942, 58);
                if (ID == 2) return GetPath(false, 949, 40);
            }
            return null;
        }

        /// <summary>
        /// Sets form and picture box to the given size and places the form at the screen's left
        /// edge, MenuHeight pixels down, since a top-level form's Location is in screen
        /// coordinates.
        /// </summary>
        public void MoveResize(Size size, int MenuHeight)
        {
            Size = size;
            pictureBox1.Size = size;
            Location = new System.Drawing.Point(0, MenuHeight);
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
        }

        private void OnMoveResize()
        {
        }

        #region Number and time display
        private void TurnTextDisplay(int score, int cX, int cY, Graphics g, float degree)
        {
            Font f = new Font("Arial", 20, FontStyle.Bold);
            SizeF s = g.VisibleClipBounds.Size;
            g.TranslateTransform(0, 0);
            g.RotateTransform(degree);
            float cos = (float)0.30902;
            float sin = (float)0.95105;
            if (degree < 0)
                cos = -cos;
            string t = score.ToString();
            for (int i = 0; i < t.Length; i++)
            {
                float x = cX + 7 - t.Length * 7 + i * 14;
                float nx = x * sin + cY * cos;
                float ny = -x * cos + cY * sin;
                g.DrawString(t[i].ToString(), f, Brushes.Black, nx, ny);
            }
            g.ResetTransform();
        }

        /// <summary>
        /// Maps colour IDs 1 to 6 to shared framework brushes, and any other value to white; these
        /// brushes belong to the framework and must not be disposed.
        /// </summary>
        private System.Drawing.Brush GetGemDrawColor(int ColorID)
        {
            switch (ColorID)
            {
                case 1: return Brushes.Red;
                case 2: return Brushes.LightPink;
                case 3: return Brushes.Lime;
                case 4: return Brushes.LightGreen;
                case 5: return Brushes.DodgerBlue;
                case 6: return Brushes.DeepSkyBlue;
                default: return Brushes.White;
            }
        }

        /// <summary>
        /// Truncates to whole seconds and formats as m:ss, with minutes neither padded nor capped;
        /// e.g. 125.7 gives 125, then 2 minutes and 5 seconds, so "2:05".
        /// </summary>
        private string GetTimeStringSec(float t)
        {
            int it = (int)t;
            int mt = it / 60;
            it = it - mt * 60;
            string szTime = mt.ToString() + ":";
            if (it < 10)
                szTime += "0" + it.ToString();
            else
                szTime += it.ToString();
            return szTime;
        }

        /// <summary>
        /// Formats m:ss:mmm, with milliseconds truncated and left-padded to three digits; e.g.
        /// 3.0625 gives ft 0.0625, then 62 and "062", so the result is "0:03:062".
        /// </summary>
        private string GetTimeString(float t)
        {
            int it = (int)t;
            float ft = t - it;

            string sB = ((int)(ft * 1000)).ToString();
            if (sB.Length == 1) sB = "00" + sB;
            if (sB.Length == 2) sB = "0" + sB;

            int mt = it / 60;
            it = it - mt * 60;
            string szTime = mt.ToString() + ":";
            if (it < 10)
                szTime += "0" + it.ToString() + ":" + sB;
            else
                szTime += it.ToString() + ":" + sB;

            return szTime;
        }

        private string DecodeFromUtf8(string utf8String)
        {
            byte[] bc = new byte[utf8String.Length];
            for (int i = 0; i < utf8String.Length; i++) bc[i] = (byte)utf8String[i];

            byte[] bcGb2312 = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Unicode, bc);
            return System.Text.Encoding.Unicode.GetString(bcGb2312);
        }
        #endregion

        /// <summary>
        /// Repeats UpdateInfo's state and NeedShowPackageInfo checks, so it draws nothing in the
        /// Ready or GameEnd state even if it is called directly.
        /// </summary>
        private void DrawZALDERENPackagesInfo(ref Graphics g)
        {
            if (GameInfo.game_state == GameState.GameEnd || GameInfo.game_state == GameState.Ready)
                return;
            if(!DeliveryTaskManager.NeedShowPackageInfo())
                return;

            // Top-left corner of the package frame in background pixels; the slots below are
            // positioned relative to it.
            Point ptBorder = new Point(959, 13);
            Rectangle srcRange;
            // Only the size is read here. For both frame variants below, the source and
            // destination rectangles use PPU's dimensions.
            using (Bitmap ppu = NorleFen.Properties.Resources.PPU) srcRange = new Rectangle(0, 0, ppu.Width, ppu.Height);
            Rectangle drawRange = new Rectangle(ptBorder.X, ptBorder.Y, srcRange.Width, srcRange.Height);
            if(Base.Doc.ZALDEREN_SYS.curPltfm.AppID == Base.Doc.ZALDEREN_SYS.ZALDEREN_AppID.ADU)
                using (Bitmap ppu = NorleFen.Properties.Resources.PPU) g.DrawImage(ppu, drawRange, srcRange, GraphicsUnit.Pixel);
            else
                using (Bitmap pp = NorleFen.Properties.Resources.PP) g.DrawImage(pp, drawRange, srcRange, GraphicsUnit.Pixel);

            // draw item amount on car
            int[] carInfo = DeliveryTaskManager.GetCurrentItemsOnCar();

            // Slots start 24, 22 inside the frame and every icon is sized from P1's dimensions;
            // e.g. slot 2 sits at x = 959 + 24 + 2 × 55 = 1093.
            Point ptPackages = new Point(ptBorder.X + 24, ptBorder.Y + 22);
            using (Bitmap p1 = NorleFen.Properties.Resources.P1) srcRange = new Rectangle(0, 0, p1.Width, p1.Height);
            Font f = new Font("Arial Black", 14);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // carInfo must hold at least 12 ints: six (station ID, urgency) pairs, one per slot, laid out
            // 55 px apart.
            for (int i = 0; i < 6; i++)
            {
                int stationID = carInfo[2 * i];
                int urgencyLevel = carInfo[2 * i + 1];
                if (stationID < 0) continue; // empty slot

                // draw package
                Bitmap p = null;
                // Any urgency other than 1 to 3 is drawn with P4.
                if (urgencyLevel == 1)
                    p = NorleFen.Properties.Resources.P1;
                else if (urgencyLevel == 2)
                    p = NorleFen.Properties.Resources.P2;
                else if(urgencyLevel == 3)
                    p = NorleFen.Properties.Resources.P3;
                else
                    p = NorleFen.Properties.Resources.P4;
                // Guards against a resource lookup that yields no image, so one missing icon skips
                // only its slot.
                if (p == null) continue;

                drawRange = new Rectangle(ptPackages.X + i * 55, ptPackages.Y, srcRange.Width, srcRange.Height);
                g.DrawImage(p, drawRange, srcRange, GraphicsUnit.Pixel);
                // Each icon is disposed right after drawing, once per slot per refresh.
                p.Dispose();

                // draw the station ID
                drawRange = new Rectangle(drawRange.X + 16, drawRange.Y + 21, 32, 30);
                // The station number is centred in a 32×30 box offset 16, 21 from the icon's
                // top-left corner.
                g.DrawString(stationID.ToString(), f, Brushes.Blue, drawRange, sf);
            }
            // The font and format are created per call and released here, after the loop.
            f.Dispose();
            sf.Dispose();
        }

        #region Display update
        /// <summary>
        /// Main refresh. It returns before any bitmap is created when the form is hidden. A
        /// negative SimuTime means the time is read from Virtual_Blue; otherwise the given value is
        /// shown. When ICOOL_BMPFile is non-null, the finished image is also written to that path.
        /// </summary>
        public void UpdateInfo(string TimeString, List<NorleFenTeamResult> SBInfo, string ICOOL_BMPFile = null, float SimuTime = -1)
        {
            OnMoveResize();
            // Checked before GetBackGroundBMP, so a hidden form neither reloads nor clones the
            // background.
            if (!Visible) return;
            Bitmap bmp = GetBackGroundBMP();
            Graphics g = Graphics.FromImage(bmp);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            StringFormat sfLeft = new StringFormat();
            sfLeft.Alignment = StringAlignment.Near;
            sfLeft.LineAlignment = StringAlignment.Center;
            StringFormat sfRight = new StringFormat();
            sfRight.Alignment = StringAlignment.Far;
            sfRight.LineAlignment = StringAlignment.Center;

            Font f = new Font("Arial Black", 16);
            if(SimuTime < 0)
                g.DrawString(GetTimeString((float)Lib.AllEntities.Virtual_Blue.Get_SimuTime()), f, Brushes.OrangeRed, new Rectangle(800, 54, 128, 22), sf);
            else
                g.DrawString(GetTimeString(SimuTime), f, Brushes.OrangeRed, new Rectangle(800, 54, 128, 22), sf);

            g.DrawString(GameControl.GetGameScoreStr(), f, Brushes.Yellow, new Rectangle(734, 54, 80, 22), sf);
            f.Dispose(); f = new Font("Microsoft YaHei", 16);
            // A null team name is drawn as an empty string rather than passed on as null.
            string strBlueTeamName = "";
            if (GameInfo.BlueBot.TeamName != null) strBlueTeamName = GameInfo.BlueBot.TeamName;
            else strBlueTeamName = "";
            g.DrawString(strBlueTeamName, f, Brushes.White, new Rectangle(495, 52, 170, 28), sf);


            // The package panel and the result entries share one area and are exclusive: the panel
            // shows only outside Ready and GameEnd and when NeedShowPackageInfo allows it.
            bool bShowPackagePlatform = true;
            if (GameInfo.game_state == GameState.GameEnd || GameInfo.game_state == GameState.Ready) bShowPackagePlatform = false;
            if (!DeliveryTaskManager.NeedShowPackageInfo()) bShowPackagePlatform = false;
            if (bShowPackagePlatform)
                DrawZALDERENPackagesInfo(ref g);
            else
            {
                // Up to three entries are drawn at fixed positions; extra entries are ignored. In
                // each entry the score is left-aligned and the time right-aligned in the same box,
                // and Time is in milliseconds, e.g. 83500 becomes 83.5 s and "1:23". The font is
                // replaced per block, and the previous one is disposed first.
                if (SBInfo != null && SBInfo.Count >= 1)
                {
                    f.Dispose(); f = new Font("Arial Black", 10);
                    g.DrawString(SBInfo[0].Score.ToString(), f, Brushes.Yellow, new Rectangle(1124, 22, 84, 18), sfLeft);
                    g.DrawString(GetTimeStringSec(SBInfo[0].Time * 0.001f), f, Brushes.OrangeRed, new Rectangle(1124, 22, 84, 18), sfRight);
                    f.Dispose(); f = new Font("System", 9);
                    g.DrawString(SBInfo[0].TeamName, f, Brushes.White, new Rectangle(1124, 37, 88, 28), sf);
                }
                if (SBInfo != null && SBInfo.Count >= 2)
                {
                    f.Dispose(); f = new Font("Arial Black", 10);
                    g.DrawString(SBInfo[1].Score.ToString(), f, Brushes.Yellow, new Rectangle(1006, 27, 82, 18), sfLeft);
                    g.DrawString(GetTimeStringSec(SBInfo[1].Time * 0.001f), f, Brushes.OrangeRed, new Rectangle(1006, 27, 82, 18), sfRight);
                    f.Dispose(); f = new Font("System", 9);
                    g.DrawString(SBInfo[1].TeamName, f, Brushes.White, new Rectangle(1004, 42, 86, 28), sf);
                }
                if (SBInfo != null && SBInfo.Count >= 3)
                {
                    f.Dispose(); f = new Font("Arial Black", 10);
                    g.DrawString(SBInfo[2].Score.ToString(), f, Brushes.Yellow, new Rectangle(1242, 32, 82, 18), sfLeft);
                    g.DrawString(GetTimeStringSec(SBInfo[2].Time * 0.001f), f, Brushes.OrangeRed, new Rectangle(1242, 32, 82, 18), sfRight);
                    f.Dispose(); f = new Font("System", 9);
                    g.DrawString(SBInfo[2].TeamName, f, Brushes.White, new Rectangle(1240, 47, 86, 28), sf);
                }
            }
            // Saved after all drawing and before the swap, so the file holds the same image that
            // is shown; backslashes become the platform separator.
            if(ICOOL_BMPFile != null)
            {
                bmp.Save(ICOOL_BMPFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }

            // The new image is installed before the previous one is disposed, so the control never
            // holds a disposed bitmap; the first refresh also disposes the image set by the
            // initializer.
            Bitmap backBMP = (Bitmap)this.pictureBox1.BackgroundImage;
            pictureBox1.BackgroundImage = bmp;
            if (backBMP != null) backBMP.Dispose();
            this.pictureBox1.Invalidate();
            // Fonts, formats and the Graphics are released only after the bitmap is handed off;
            // the bitmap itself is now owned by the picture box.
            f.Dispose();
            sf.Dispose(); sfLeft.Dispose(); sfRight.Dispose();
            g.Dispose();
        }
        #endregion

        private void ScoreBoardForm_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer container, if one was created, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single disabled, stretched picture box on a borderless, top-most form with no
        /// control box. AutoScaleMode None keeps sizes in raw pixels; the sizes set here are
        /// replaced in Load.
        /// </summary>
        private void InitializeComponent_EN()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = NorleFen.Properties.Resources.Logistic_ScoreBar_5C;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Enabled = false;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(782, 78);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ScoreBoardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1356, 119);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ScoreBoardForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ScoreBoardForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScoreBoardForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScoreBoardForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Same layout and properties as the other initializer, including the same handlers wired
        /// to Load, Paint, MouseDown and the picture box Click.
        /// </summary>
        private void InitializeComponent_CN()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = NorleFen.Properties.Resources.Logistic_ScoreBar_5C;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Enabled = false;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(782, 78);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ScoreBoardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1356, 119);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ScoreBoardForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ScoreBoardForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScoreBoardForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScoreBoardForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
