/*
 * Edits three rendering fields of the current MapPara: quality level, shadows and sun intensity.
 * The constructor clamps the stored values into the controls' ranges, and OK reads the MapPara
 * again, overwrites just those three fields and passes it to CSRS_Help.UpdateMapPara. Cancel
 * closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Rendering settings of the simulator: quality level, shadows and sun intensity of the
    /// current MapPara. OK sends them through CSRS_Help.UpdateMapPara.
    /// </summary>
    public class GraphicSettingForm : Form
    {
        private ComboBox cB_Quality;
        private CheckBox cB_Shadow;
        private NumericUpDown nUD_Sun;
        private Button bt_OK, bt_Cancel;

        public GraphicSettingForm()
        {
            InitializeComponent();
            MapPara mp = CSRS_Help.GetMapPara();
            // The combo has six items, so the index is clamped to 0..5. A stored level of 9
            // selects 5 and -1 selects 0, so SelectedIndex is always valid later in bt_OK_Click.
            cB_Quality.SelectedIndex = Math.Max(0, Math.Min(cB_Quality.Items.Count - 1, mp.qualityLevel));
            cB_Shadow.Checked = mp.bShadow;
            decimal s = (decimal)mp.sunIntensity;
            // The range is 0 to 8, with the default Minimum of 0. An intensity of 10 shows as 8
            // and -1 shows as 0, and the clamped value is what OK writes back.
            nUD_Sun.Value = s < nUD_Sun.Minimum ? nUD_Sun.Minimum : s > nUD_Sun.Maximum ? nUD_Sun.Maximum : s;
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Fetching a fresh MapPara keeps any fields other than these three at their current
            // values.
            MapPara mp = CSRS_Help.GetMapPara();
            mp.qualityLevel = cB_Quality.SelectedIndex;
            mp.bShadow = cB_Shadow.Checked;
            mp.sunIntensity = (float)nUD_Sun.Value;
            CSRS_Help.UpdateMapPara(mp);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label lb_Quality = new Label();
            lb_Quality.AutoSize = true;
            lb_Quality.Location = new Point(15, 15);
            lb_Quality.Text = LanHelp.Get("Quality", "画质");
            this.cB_Quality = new ComboBox();
            this.cB_Quality.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_Quality.Location = new Point(110, 12);
            this.cB_Quality.Name = "cB_Quality";
            this.cB_Quality.Size = new Size(110, 21);
            this.cB_Quality.Items.AddRange(new object[] {
                LanHelp.Get("Fastest", "最快"), LanHelp.Get("Fast", "快"), LanHelp.Get("Simple", "简单"),
                LanHelp.Get("Good", "好"), LanHelp.Get("Beautiful", "优美"), LanHelp.Get("Fantastic", "极佳") });
            this.cB_Shadow = new CheckBox();
            this.cB_Shadow.AutoSize = true;
            this.cB_Shadow.Location = new Point(15, 45);
            this.cB_Shadow.Name = "cB_Shadow";
            this.cB_Shadow.Text = LanHelp.Get("Shadow", "阴影");
            Label lb_Sun = new Label();
            lb_Sun.AutoSize = true;
            lb_Sun.Location = new Point(15, 78);
            lb_Sun.Text = LanHelp.Get("Sun Intensity", "阳光强度");
            this.nUD_Sun = new NumericUpDown();
            this.nUD_Sun.DecimalPlaces = 2;
            this.nUD_Sun.Increment = 0.1M;
            this.nUD_Sun.Maximum = 8;
            this.nUD_Sun.Location = new Point(110, 75);
            this.nUD_Sun.Name = "nUD_Sun";
            this.nUD_Sun.Size = new Size(80, 21);
            this.bt_OK = new Button();
            this.bt_OK.Location = new Point(45, 110);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(75, 28);
            this.bt_OK.Text = LanHelp.Get("OK", "确定");
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            this.bt_Cancel = new Button();
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.Location = new Point(130, 110);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(75, 28);
            this.bt_Cancel.Text = LanHelp.Get("Cancel", "取消");
            this.AcceptButton = this.bt_OK;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new Size(240, 150);
            this.Controls.AddRange(new Control[] { lb_Quality, this.cB_Quality, this.cB_Shadow, lb_Sun, this.nUD_Sun, this.bt_OK, this.bt_Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Rendering Setting", "渲染设置");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
