/*
 * Lists the news items for the current language and lets the user mark them read. FillList
 * rebuilds the list box and a parallel list, shown, so that a list-box row index maps straight to
 * its item. OpenSelected flags an item as read, rebuilds the list, then tries to open its Web
 * target. On close, the whole list is saved back, but only if some flag changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BRASAREL;
using CBase;
using CS.Base.Doc;

namespace CS.NorleFen
{
    /// <summary>
    /// Lists the news messages of MapSelectForm for the current language (the filter of
    /// UpdateMSGStatus). Opening one shows its link and marks it read; the read flags are kept in
    /// MSG.DAT, the file MapSelectForm.Init_MSG loads.
    /// </summary>
    public class MsgForm : Form
    {
        /// <summary>
        /// True once a message link was opened, so the caller stays off top-most and the page
        /// can be seen.
        /// </summary>
        public bool bShowMSG = false;

        private List<MapSelectForm.MSG_Item> MSGs;
        /// <summary>
        /// Holds the visible items in list-box row order. It is rebuilt together with listBox_MSG
        /// on every FillList call.
        /// </summary>
        private List<MapSelectForm.MSG_Item> shown = new List<MapSelectForm.MSG_Item>();
        private bool bChanged = false;

        private ListBox listBox_MSG;
        private Button bt_Open;
        private Button bt_Close;

        public MsgForm(List<MapSelectForm.MSG_Item> msgs)
        {
            MSGs = msgs;
            InitializeComponent();
            FillList();
        }

        private void FillList()
        {
            listBox_MSG.Items.Clear();
            shown.Clear();
            if (MSGs == null) return;
            foreach (MapSelectForm.MSG_Item msg in MSGs)
            {
                if (msg == null || msg.ID == null) continue;
                // An ID containing "EN" is shown only in English, and one containing "CN" only in
                // Chinese. An ID with neither appears in every language, and one with both appears
                // in none.
                if (msg.ID.Contains("EN") && LanHelp.iLanShow != LanguageID.English) continue;
                if (msg.ID.Contains("CN") && LanHelp.iLanShow != LanguageID.Chinese) continue;
                shown.Add(msg);
                // A leading "*" marks an unread item. A read item gets three spaces instead, so
                // the titles stay aligned.
                listBox_MSG.Items.Add((msg.bViewed ? "   " : "*  ") + msg.Time.ToString() + "  " + msg.Title);
            }
        }

        private void OpenSelected()
        {
            int idx = listBox_MSG.SelectedIndex;
            // Guards against having no selection (-1) and against an index that falls outside the
            // rows just built.
            if (idx < 0 || idx >= shown.Count) return;
            MapSelectForm.MSG_Item msg = shown[idx];
            if (!msg.bViewed)
            {
                // The flag is changed on the caller's own item object, so MapSelectForm sees the
                // item as read without reloading.
                msg.bViewed = true;
                bChanged = true;
            }
            // The rebuild drops the "*" from the opened row. Clearing the items also clears the
            // selection, which the next line restores at the same index.
            FillList();
            listBox_MSG.SelectedIndex = idx;
            if (string.IsNullOrEmpty(msg.Web)) return;
            try
            {
                ProcessStartInfo web = new ProcessStartInfo(msg.Web);
                CS.AI.StateMachine.ZALDEREN.FileAssociation.UseOpener(web);
                Process.Start(web);
                // The flag is set only after Process.Start returns without throwing, so a failed
                // open leaves it false.
                bShowMSG = true;
            }
            catch (Exception ex)
            {
                LanHelp.Show("Can't open the message: " + msg.Web + "\r\n" + ex.Message, "无法打开信息：" + msg.Web + "\r\n" + ex.Message);
            }
        }

        private void MsgForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Skips the write when nothing was marked read, leaving MSG.DAT untouched.
            if (!bChanged) return;
            try
            {
                // Saves the full MSGs list, including items hidden by the language filter, so
                // their flags are kept.
                Archive.Save_XMLObj(MSGs, MSGs.GetType(), CSF.Get(CSFolder.NorleFen) + "MSG.DAT");
            }
            catch (Exception ex)
            {
                Archive.Log(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.listBox_MSG = new ListBox();
            this.listBox_MSG.Location = new Point(12, 12);
            this.listBox_MSG.Name = "listBox_MSG";
            this.listBox_MSG.Size = new Size(460, 200);
            this.listBox_MSG.DoubleClick += (s, e) => OpenSelected();
            this.bt_Open = new Button();
            this.bt_Open.Location = new Point(296, 222);
            this.bt_Open.Name = "bt_Open";
            this.bt_Open.Size = new Size(85, 28);
            this.bt_Open.Text = LanHelp.Get("Open", "打开");
            this.bt_Open.Click += (s, e) => OpenSelected();
            this.bt_Close = new Button();
            this.bt_Close.DialogResult = DialogResult.Cancel;
            this.bt_Close.Location = new Point(387, 222);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(85, 28);
            this.bt_Close.Text = LanHelp.Get("Close", "关闭");
            this.CancelButton = this.bt_Close;
            this.ClientSize = new Size(484, 262);
            this.Controls.AddRange(new Control[] { this.listBox_MSG, this.bt_Open, this.bt_Close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanHelp.Get("Messages", "信息");
            this.FormClosed += new FormClosedEventHandler(this.MsgForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
