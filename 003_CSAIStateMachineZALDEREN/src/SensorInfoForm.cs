/*
 * Shows one bitmap in a small top-most tool window sized to the picture. The constructor loads the
 * picture after the designer layout, and a click on the picture box or the Escape key closes the
 * window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CBase;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Shows the info picture of one row of the editor at its own size. It is opened modeless;
    /// a click on it or Escape closes it.
    /// </summary>
    public class SensorInfoForm : Form
    {
        private IContainer components = null;
        private PictureBox pB_Info;

        public SensorInfoForm(Bitmap info)
        {
            InitializeComponent();
            pB_Info.Image = info;
            // A null picture keeps the designer size of 400 by 300. Otherwise each side is at
            // least 120 by 60, so a 30 by 20 bitmap gets a 120 by 60 client area and Zoom scales
            // it up.
            if (info != null)
                this.ClientSize = new Size(Math.Max(info.Width, 120), Math.Max(info.Height, 60));
        }

        private void pB_Info_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SensorInfoForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pB_Info = new PictureBox();
            ((ISupportInitialize)(this.pB_Info)).BeginInit();
            this.SuspendLayout();

            this.pB_Info.Dock = DockStyle.Fill;
            this.pB_Info.Name = "pB_Info";
            this.pB_Info.SizeMode = PictureBoxSizeMode.Zoom;
            this.pB_Info.TabStop = false;
            this.pB_Info.Click += new EventHandler(this.pB_Info_Click);

            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(46, 46, 52);
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.pB_Info);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "SensorInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Info", "说明");
            this.TopMost = true;
            this.KeyDown += new KeyEventHandler(this.SensorInfoForm_KeyDown);
            ((ISupportInitialize)(this.pB_Info)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
