/*
 * Edits the visibility flag and placement rectangle of one robot view window, chosen by bCamera
 * and iView. The constructor reads the robot's parameters and uses Get to pick the matching flag
 * and rectangle, which it shows in a check box and four 0..1 spin boxes. OK reads the parameters
 * again, writes the edited values through Set and passes them to SetBotPara. Cancel does not call
 * SetBotPara.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Shows or hides one of the robot's view windows in the simulator and places it. The window
    /// rectangle is in fractions of the simulator view (0..1), as BotPara keeps it. OK sends the
    /// changed BotPara through SetBotPara.
    /// </summary>
    public class CSBotSettingForm : Form
    {
        private BRASAREL_WheelWithArm_RobotEntity bot;
        private bool bCamera;
        private int iView;

        private CheckBox cB_Show;
        private NumericUpDown nUD_X, nUD_Y, nUD_W, nUD_H;
        private Button bt_OK, bt_Cancel;

        /// <summary>
        /// bCamera true edits a camera window chosen by iView (0 front, 2 left, 3 right), false
        /// the laser window.
        /// </summary>
        public CSBotSettingForm(BRASAREL_WheelWithArm_RobotEntity robot, bool bCamera, int iView)
        {
            this.bot = robot;
            this.bCamera = bCamera;
            this.iView = iView;
            // bCamera and iView must be assigned before this call, because InitializeComponent
            // takes the window title from ViewName.
            InitializeComponent();

            BRASAREL_WheelWithArm_RobotEntity.BotPara bp = bot.GetBotPara();
            bool bShow;
            RectangleF r;
            Get(ref bp, out bShow, out r);
            cB_Show.Checked = bShow;
            SetValue(nUD_X, r.X); SetValue(nUD_Y, r.Y); SetValue(nUD_W, r.Width); SetValue(nUD_H, r.Height);
        }

        private void Get(ref BRASAREL_WheelWithArm_RobotEntity.BotPara bp, out bool bShow, out RectangleF r)
        {
            // Any iView other than 2 or 3 falls through to the front camera, so both 0 and 1 edit
            // the front window.
            if (!bCamera) { bShow = bp.bShowLaser; r = bp.LaserPara; return; }
            if (iView == 2) { bShow = bp.bShowLeftCam; r = bp.CamPara_Left; return; }
            if (iView == 3) { bShow = bp.bShowRightCam; r = bp.CamPara_Right; return; }
            bShow = bp.bShowFrontCam; r = bp.CamPara;
        }

        private void Set(ref BRASAREL_WheelWithArm_RobotEntity.BotPara bp, bool bShow, RectangleF r)
        {
            // This must pick the same target as Get for the same bCamera and iView, or OK would
            // write a different window than the one that was loaded.
            if (!bCamera) { bp.bShowLaser = bShow; bp.LaserPara = r; }
            else if (iView == 2) { bp.bShowLeftCam = bShow; bp.CamPara_Left = r; }
            else if (iView == 3) { bp.bShowRightCam = bShow; bp.CamPara_Right = r; }
            else { bp.bShowFrontCam = bShow; bp.CamPara = r; }
        }

        private static void SetValue(NumericUpDown n, float v)
        {
            decimal d = (decimal)v;
            // Out-of-range values are clamped to the spin box range: a stored 1.25 shows as 1 and
            // -0.1 shows as 0. OK then writes back the clamped value even if the user never
            // touched that box.
            n.Value = d < n.Minimum ? n.Minimum : d > n.Maximum ? n.Maximum : d;
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Reading fresh parameters here keeps every field this dialog does not edit at the
            // robot's current value.
            BRASAREL_WheelWithArm_RobotEntity.BotPara bp = bot.GetBotPara();
            // The spin boxes hold decimals, so each value is cast back to float for the rectangle.
            Set(ref bp, cB_Show.Checked, new RectangleF((float)nUD_X.Value, (float)nUD_Y.Value, (float)nUD_W.Value, (float)nUD_H.Value));
            bot.SetBotPara(bp);
            DialogResult = DialogResult.OK;
            Close();
        }

        private string ViewName()
        {
            if (!bCamera) return LanHelp.Get("Laser", "激光扫描仪");
            if (iView == 2) return LanHelp.Get("Left Camera", "左向摄像头");
            if (iView == 3) return LanHelp.Get("Right Camera", "右向摄像头");
            return LanHelp.Get("Front Camera", "前向摄像头");
        }

        internal static NumericUpDown NewFraction(Control parent, string name, string text, int y)
        {
            Label lb = new Label();
            lb.AutoSize = true;
            // The label sits 3 pixels below the spin box's y so its text lines up with the box.
            lb.Location = new Point(15, y + 3);
            lb.Text = text;
            NumericUpDown n = new NumericUpDown();
            n.Name = name;
            // Three decimal places with a 0.01 step over 0..1 give fractions of the simulator
            // view, such as 0.250.
            n.DecimalPlaces = 3;
            n.Increment = 0.01M;
            n.Minimum = 0;
            n.Maximum = 1;
            n.Location = new Point(110, y);
            n.Size = new Size(80, 21);
            parent.Controls.Add(lb);
            parent.Controls.Add(n);
            return n;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cB_Show = new CheckBox();
            this.cB_Show.AutoSize = true;
            this.cB_Show.Location = new Point(15, 12);
            this.cB_Show.Name = "cB_Show";
            this.cB_Show.Text = LanHelp.Get("Show", "显示");
            this.Controls.Add(this.cB_Show);
            this.nUD_X = NewFraction(this, "nUD_X", LanHelp.Get("Left", "左"), 40);
            this.nUD_Y = NewFraction(this, "nUD_Y", LanHelp.Get("Top", "上"), 68);
            this.nUD_W = NewFraction(this, "nUD_W", LanHelp.Get("Width", "宽"), 96);
            this.nUD_H = NewFraction(this, "nUD_H", LanHelp.Get("Height", "高"), 124);
            this.bt_OK = new Button();
            this.bt_OK.Location = new Point(30, 158);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(75, 28);
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            this.bt_Cancel = new Button();
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.Location = new Point(115, 158);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(75, 28);
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new Size(210, 198);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CSBotSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ViewName();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
