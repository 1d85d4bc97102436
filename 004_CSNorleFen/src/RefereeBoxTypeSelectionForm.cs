/*
 * Modal choice among three referee box kinds: each button sets RefereeType, marks the dialog OK
 * and closes it, so the caller reads RefereeType after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CBase;

namespace CS.NorleFen
{
    /// <summary>
    /// Asks once which referee gates serve the real-field game: ZigBee (serial), TCP or wire.
    /// Closing the dialog without a choice leaves RefereeType at None.
    /// </summary>
    public class RefereeBoxTypeSelectionForm : Form
    {
        public enum RefereeBoxType
        {
            None,
            ZigBee,
            TCP,
            Wire
        }

        public RefereeBoxType RefereeType = RefereeBoxType.None;

        private Label lb_Title;
        private Button bt_ZigBee;
        private Button bt_TCP;
        private Button bt_Wire;

        public RefereeBoxTypeSelectionForm()
        {
            InitializeComponent();
        }

        private void bt_Type_Click(object sender, EventArgs e)
        {
            // One handler serves all three buttons and tells them apart by reference; an unknown
            // sender keeps the current RefereeType but still returns OK.
            if (sender == bt_ZigBee) RefereeType = RefereeBoxType.ZigBee;
            else if (sender == bt_TCP) RefereeType = RefereeBoxType.TCP;
            else if (sender == bt_Wire) RefereeType = RefereeBoxType.Wire;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds one button of the single row at y = 50, 90 by 32 pixels; the x values 15, 115 and
        /// 215 leave 10 pixels between neighbouring buttons.
        /// </summary>
        private Button NewButton(string name, string text, int x)
        {
            Button bt = new Button();
            bt.Name = name;
            bt.Text = text;
            bt.Location = new Point(x, 50);
            bt.Size = new Size(90, 32);
            bt.Click += new EventHandler(this.bt_Type_Click);
            return bt;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lb_Title = new Label();
            this.lb_Title.AutoSize = true;
            this.lb_Title.Location = new Point(15, 15);
            this.lb_Title.Name = "lb_Title";
            this.lb_Title.Text = LanHelp.Get("Select the type of the referee box:", "请选择裁判盒类型：");
            this.bt_ZigBee = NewButton("bt_ZigBee", "ZigBee", 15);
            this.bt_TCP = NewButton("bt_TCP", "TCP", 115);
            this.bt_Wire = NewButton("bt_Wire", LanHelp.Get("Wire", "有线"), 215);
            this.ClientSize = new Size(320, 100);
            this.Controls.AddRange(new Control[] { this.lb_Title, this.bt_ZigBee, this.bt_TCP, this.bt_Wire });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefereeBoxTypeSelectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Referee Box", "裁判盒");
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
