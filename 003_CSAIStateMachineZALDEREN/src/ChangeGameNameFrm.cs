/*
 * A modal rename dialog: the caller passes the current name and the list of names already in use,
 * shows the form, and reads the accepted name back through GetGameName after an OK result. The
 * constructor stores both inputs and then builds the controls in Chinese or English, depending on
 * the CBase language setting. The Load handler copies the stored name into the text box. Pressing
 * OK rejects a name shorter than two characters or equal to a listed name, shows a message in both
 * languages and leaves the dialog open; otherwise it closes with DialogResult.OK, and Cancel
 * closes with DialogResult.Cancel.
 */
namespace CS.AI.StateMachine.ZALDEREN
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using CBase;

    /// <summary>
    /// Only one of the two InitializeComponent variants runs per instance, so the control fields
    /// and their event subscriptions are created exactly once.
    /// </summary>
    public class ChangeGameNameFrm : Form
    {
        private Label label2;
        private TextBox tb_GameName;
        private IContainer components = null;
        /// <summary>
        /// Names already taken; OK compares the typed text with each entry by exact, case-sensitive
        /// string equality, and a null or empty list skips that check.
        /// </summary>
        private List<string> _gameList = null;
        private Button bt_OK;
        private Button bt_Cancel;
        private Label label1;
        /// <summary>
        /// Picks the layout by the shared CBase language flag: Chinese gets the Chinese texts and
        /// positions, and any other value gets the English ones.
        /// </summary>
        private void InitializeComponent_Inner()
        {
            if (CBase.LanHelp.iLanShow == CBase.LanguageID.Chinese)
            {
                InitializeComponent_CN();
            }
            else
            {
                InitializeComponent_EN();
            }
        }
        /// <summary>
        /// Holds the constructor's name until OK is pressed, and from then on the last text read
        /// from the box, whether or not that text passed the checks.
        /// </summary>
        private string _gameName = "Game";
        /// <summary>
        /// The box is not filled here; the Load handler copies _gameName into it once the controls
        /// exist.
        /// </summary>
        public ChangeGameNameFrm(string gameName, List<string> gameList)
        {
            this._gameName = gameName;
            this._gameList = gameList;
            InitializeComponent_Inner();
        }

        /// <summary>
        /// Leaves _gameName as it is, so after Cancel GetGameName returns the constructor's name
        /// unless an earlier rejected OK replaced it.
        /// </summary>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Stored before validation, so both the checks below and GetGameName see the typed
            // text, even when it is rejected.
            this._gameName = tb_GameName.Text;
            // Length counts UTF-16 chars: "a" is rejected and "ab" passes; a failed check only
            // shows the message and does not close the dialog.
            if ((this._gameName == null) || (this._gameName.Length < 2))
            {
                CBase.LanHelp.Show("The length of name must not less than two chars!", "程序的名字至少需要两个英文字符!");
            }
            else
            {
                // Example: with the list ["Game", "Demo"], typing "Game" or "Demo" is refused,
                // while "game" passes because Equals is case-sensitive; an unchanged name that is
                // itself in the list is refused too.
                if (this._gameList != null && this._gameList.Count > 0)
                {
                    foreach (string gamename in this._gameList)
                    {
                        if (gamename.Equals(this._gameName))
                        {
                            CBase.LanHelp.Show("Please give a unique game name", "请输入唯一程序名字。");
                            // Returning here skips setting DialogResult, so the dialog stays open
                            // for another attempt.
                            return;
                        }
                    }
                }
                // Reached only when the name is at least two characters long and matches no listed
                // entry.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Runs at load time, when _gameName still holds the constructor argument.
        /// </summary>
        private void ChangeGameNameFrm_Load(object sender, EventArgs e)
        {
            tb_GameName.Text = this._gameName;
        }

        /// <summary>
        /// Meant to be read after ShowDialog returns; the value is whatever _gameName last held, as
        /// described at bt_OK_Click.
        /// </summary>
        public string GetGameName()
        {
            return this._gameName;
        }

        private void tb_GameName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Disposes the component container when disposing managed resources and the container
        /// exists, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the five controls, sets their fonts, colours and positions, wires the KeyPress,
        /// Click and Load handlers, and adds them to the form between SuspendLayout and
        /// ResumeLayout, so layout runs once at the end.
        /// </summary>
        private void InitializeComponent_CN()
        {
            this.label2 = new Label();
            this.tb_GameName = new TextBox();
            this.label1 = new Label();
            this.bt_OK = new Button();
            this.bt_Cancel = new Button();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft YaHei UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(27, 0x41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x23, 0x13);
            this.label2.TabIndex = 14;
            this.label2.Text = "名字";
            this.tb_GameName.BackColor = Color.FromArgb(0x3e, 0x3e, 0x44);
            this.tb_GameName.Font = new Font("Microsoft YaHei UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tb_GameName.ForeColor = Color.White;
            this.tb_GameName.Location = new Point(0x47, 0x40);
            this.tb_GameName.Name = "tb_GameName";
            this.tb_GameName.Size = new Size(0xbf, 24);
            this.tb_GameName.TabIndex = 13;
            this.tb_GameName.KeyPress += new KeyPressEventHandler(tb_GameName_KeyPress);

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft YaHei UI", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0x75, 0x15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4b, 0x1c);
            this.label1.TabIndex = 14;
            this.label1.Text = "重命名";

            this.bt_OK.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_OK.ForeColor = System.Drawing.Color.White;
            this.bt_OK.Location = new System.Drawing.Point(44, 119);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(91, 33);
            this.bt_OK.TabIndex = 18;
            this.bt_OK.Text = "确定";
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);

            this.bt_Cancel.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Cancel.ForeColor = System.Drawing.Color.White;
            this.bt_Cancel.Location = new System.Drawing.Point(171, 119);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(91, 33);
            this.bt_Cancel.TabIndex = 17;
            this.bt_Cancel.Text = "取消";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);

            base.AutoScaleMode = AutoScaleMode.None;
            base.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            base.BackgroundImage = Properties.Resources.Frame_5_Updated;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(0x12d, 170);
            // Without a control box the title bar has no buttons, which leaves OK and Cancel as
            // the form's own ways to close it.
            base.ControlBox = false;
            base.Controls.Add(this.bt_OK);
            base.Controls.Add(this.bt_Cancel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tb_GameName);
            base.Name = "ChangeGameNameFrm";
            this.Text = "重命名";
            base.Load += new EventHandler(ChangeGameNameFrm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Uses the same controls, handlers and form settings as the Chinese variant; label2 and
        /// label1 are moved and widened for the English texts, and AutoScaleDimensions is also set.
        /// </summary>
        private void InitializeComponent_EN()
        {
            this.label2 = new Label();
            this.tb_GameName = new TextBox();
            this.label1 = new Label();
            this.bt_OK = new Button();
            this.bt_Cancel = new Button();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft YaHei UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(16, 0x41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x23+14, 0x13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Name";
            this.tb_GameName.BackColor = Color.FromArgb(0x3e, 0x3e, 0x44);
            this.tb_GameName.Font = new Font("Microsoft YaHei UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tb_GameName.ForeColor = Color.White;
            this.tb_GameName.Location = new Point(0x47, 0x40);
            this.tb_GameName.Name = "tb_GameName";
            this.tb_GameName.Size = new Size(0xbf, 24);
            this.tb_GameName.TabIndex = 13;
            this.tb_GameName.KeyPress += new KeyPressEventHandler(tb_GameName_KeyPress);

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft YaHei UI", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(105, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4b+23, 0x1c);
            this.label1.TabIndex = 14;
            this.label1.Text = "Rename";

            this.bt_OK.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_OK.ForeColor = System.Drawing.Color.White;
            this.bt_OK.Location = new System.Drawing.Point(44, 119);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(91, 33);
            this.bt_OK.TabIndex = 18;
            this.bt_OK.Text = "OK";
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);

            this.bt_Cancel.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Cancel.ForeColor = System.Drawing.Color.White;
            this.bt_Cancel.Location = new System.Drawing.Point(171, 119);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(91, 33);
            this.bt_Cancel.TabIndex = 17;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);

            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.None;
            base.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            base.BackgroundImage = Properties.Resources.Frame_5_Updated;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(0x12d, 170);
            base.ControlBox = false;
            base.Controls.Add(this.bt_OK);
            base.Controls.Add(this.bt_Cancel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tb_GameName);
            base.Name = "ChangeGameNameFrm";
            this.Text = "Rename";
            base.Load += new EventHandler(ChangeGameNameFrm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        #endregion
    }
}
