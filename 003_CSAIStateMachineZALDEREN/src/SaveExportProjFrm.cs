using System;
using System.Drawing;
using System.Windows.Forms;

using CBase;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// The save dialog of a project that already has a file. It holds the same fields as
    /// CreateProjFrm. iAction tells the caller what to do after OK: 1 saves the project under the
    /// names in the fields (the same names save in place, other names save as), 2 exports a copy
    /// under those names and builds it while the open project keeps its own names.
    /// </summary>
    public class SaveExportProjFrm : CreateProjFrm
    {
        public int iAction = 0;

        private Button bt_Export;

        public SaveExportProjFrm(string teamID, string teamName, string projName, string projFolder)
            : base(teamID, teamName, projName, projFolder)
        {
            this.bt_OK.Location = new Point(20, 158);
            this.bt_OK.Text = LanHelp.Get("Save", "保存");

            this.bt_Export = new Button();
            this.bt_Export.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Export.FlatStyle = FlatStyle.Flat;
            this.bt_Export.ForeColor = Color.White;
            this.bt_Export.Location = new Point(125, 158);
            this.bt_Export.Name = "bt_Export";
            this.bt_Export.Size = new Size(95, 28);
            this.bt_Export.TabIndex = 6;
            this.bt_Export.Text = LanHelp.Get("Export", "导出");
            this.bt_Export.UseVisualStyleBackColor = false;
            this.bt_Export.Click += new EventHandler(this.bt_Export_Click);
            this.Controls.Add(this.bt_Export);

            this.Name = "SaveExportProjFrm";
            this.Text = LanHelp.Get("Save / Export Project", "保存/导出工程");
        }

        protected override void bt_OK_Click(object sender, EventArgs e)
        {
            if (!TakeFields())
                return;
            iAction = 1;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_Export_Click(object sender, EventArgs e)
        {
            if (!TakeFields())
                return;
            iAction = 2;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
