/*
 * Lets the user show or hide the overhead-camera window and set its rectangle. The constructor
 * reads the current MainCamWindowPara, swaps in a default rectangle when the stored width or
 * height is not positive, and loads the four fraction spinners through SetValue. OK reads the
 * parameters again, overwrites only bShow and CamPara, writes them back and closes with
 * DialogResult.OK. Cancel closes through the form's CancelButton and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Shows or hides the overhead-camera window in the simulator and places it (fractions of the
    /// view, as MainCamWindowPara keeps them). OK sends it through CSRS_Help.SetMainCamWindowPara.
    /// </summary>
    public class GlobalCameraWinForm : Form
    {
        private CheckBox cB_Show;
        private NumericUpDown nUD_X, nUD_Y, nUD_W, nUD_H;
        private Button bt_OK, bt_Cancel;

        public GlobalCameraWinForm()
        {
            InitializeComponent();
            MainCamWindowPara p = CSRS_Help.GetMainCamWindowPara();
            cB_Show.Checked = p.bShow;
            RectangleF r = p.CamPara;
            // An unset window gets the size of the robot camera windows, at the top left.
            if (r.Width <= 0 || r.Height <= 0) r = new RectangleF(0.008f, 0.021f, 0.221f, 0.241f);
            // Every value goes through SetValue, because assigning an out-of-range Value straight
            // to a NumericUpDown throws ArgumentOutOfRangeException.
            SetValue(nUD_X, r.X); SetValue(nUD_Y, r.Y); SetValue(nUD_W, r.Width); SetValue(nUD_H, r.Height);
        }

        /// <summary>
        /// Whether the overhead-camera window is shown now.
        /// </summary>
        public bool ICameraShow()
        {
            // Reads the stored parameters, not cB_Show, so unsaved edits in an open dialog do not
            // count until OK has written them.
            return CSRS_Help.GetMainCamWindowPara().bShow;
        }

        /// <summary>
        /// Clamps into the spinner's own range after the decimal conversion. For a spinner limited
        /// to 0 to 1, 1.3 becomes 1 and -0.2 becomes 0.
        /// </summary>
        private static void SetValue(NumericUpDown n, float v)
        {
            decimal d = (decimal)v;
            n.Value = d < n.Minimum ? n.Minimum : d > n.Maximum ? n.Maximum : d;
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Fetching fresh parameters, rather than keeping the ones read in the constructor,
            // means any other fields of MainCamWindowPara keep whatever values they hold at the
            // moment OK is pressed.
            MainCamWindowPara p = CSRS_Help.GetMainCamWindowPara();
            p.bShow = cB_Show.Checked;
            p.CamPara = new RectangleF((float)nUD_X.Value, (float)nUD_Y.Value, (float)nUD_W.Value, (float)nUD_H.Value);
            CSRS_Help.SetMainCamWindowPara(p);
            DialogResult = DialogResult.OK;
            Close();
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
            this.nUD_X = CSBotSettingForm.NewFraction(this, "nUD_X", LanHelp.Get("Left", "左"), 40);
            this.nUD_Y = CSBotSettingForm.NewFraction(this, "nUD_Y", LanHelp.Get("Top", "上"), 68);
            this.nUD_W = CSBotSettingForm.NewFraction(this, "nUD_W", LanHelp.Get("Width", "宽"), 96);
            this.nUD_H = CSBotSettingForm.NewFraction(this, "nUD_H", LanHelp.Get("Height", "高"), 124);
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
            this.Name = "GlobalCameraWinForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Overhead Camera", "全局镜头");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
