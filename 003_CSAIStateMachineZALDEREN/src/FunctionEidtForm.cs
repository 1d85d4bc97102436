/*
 * A dialog for editing the source text of two script functions, GameStart and AILoopStart, one at
 * a time in a rich text box, with a popup list that completes identifiers as they are typed. The
 * constructor fills the popup with the names of the AI's global variables, input pins and output
 * pins plus a few fixed words, and takes the two starting texts. A pair of radio buttons swaps
 * which text is in the editor: rB_CheckedChanged saves the editor into the slot being left and
 * loads the other one. On each key press rb_SourceCode_KeyDown asks GetWord for the identifier
 * around the caret and matches it against the sorted list with CompareTwoWords, and AfterSelect
 * writes the chosen keyword over that identifier. After OK the caller reads both texts with
 * GetCode_GameStart and GetCode_AILoopStart.
 */
namespace CS.AI.StateMachine.ZALDEREN
{
    using CBase;

    using DRANEBEX.AI;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows.Forms;

    public class FunctionEidtForm : Form
    {
        private List<string> Keywords = new List<string>();
        private string source_code = "";
        /// <summary>
        /// True while the keyword popup is open; rb_SourceCode_KeyDown uses it to send arrows and
        /// Return to the list and to decide whether a non-word key inserts a keyword.
        /// </summary>
        private bool bListShown;
        /// <summary>
        /// Start of the identifier that AfterSelect replaces, set by GetWord on each word-character
        /// key.
        /// </summary>
        private int sel_StartIdx;
        /// <summary>
        /// Length of that identifier, including the pending character; that character is in the
        /// text by the next key event, so this matches the whole identifier when Return or a
        /// non-word key triggers the insertion.
        /// </summary>
        private int sel_Length;
        /// <summary>
        /// True when the editor holds codeGameStart and false when it holds codeAiLoopStart; it
        /// names the slot that rB_CheckedChanged saves into.
        /// </summary>
        private bool bEditGameStart;
        /// <summary>
        /// Saved texts of the two functions; the editor shows only one, and the other is current
        /// only as of the last radio switch or OK.
        /// </summary>
        private string codeGameStart = "";
        private string codeAiLoopStart = "";
        private IContainer components = null;
        private Button bt_Cancel;
        private Button bt_Ok;
        private RichTextBox rb_SourceCode;
        private ListBox lB_Keywords;
        private Label label1;
        private RadioButton rB_AILoopStart;
        private RadioButton rB_GameStart;

        /// <summary>
        /// Up to date after OK, which saves the editor into its slot first.
        /// </summary>
        public string GetCode_GameStart()
		{
            return codeGameStart;
		}
        public string GetCode_AILoopStart()
		{
            return codeAiLoopStart;
		}

		/// <summary>
		/// Either argument may be null, which leaves that slot empty.
		/// </summary>
		public FunctionEidtForm(string codeGame, string codeAILoop)
        {
            InitializeComponent();

            // overwrite the Keywords for source code 
            lB_Keywords.Items.Clear();

            // The list box is Sorted, so the added names land in culture order; GetWord's linear
            // scan depends on that order to find the first keyword at or after the typed word.
            foreach(VariableDesp vd in AI_Manager.AI.GVariables)
			{
                lB_Keywords.Items.Add(vd.Name);
			}
            foreach(ParameterDesp pd in AI_Manager.AI.MB_Interface.InputPins)
			{
                lB_Keywords.Items.Add(pd.Name);
			}
            foreach (ParameterDesp pd in AI_Manager.AI.MB_Interface.OutputPins)
            {
                lB_Keywords.Items.Add(pd.Name);
            }
            lB_Keywords.Items.Add("if");
            lB_Keywords.Items.Add("else");

            lB_Keywords.Items.Add("TaskList");
            lB_Keywords.Items.Add("TaskString");
            lB_Keywords.Items.Add("StationID");
            lB_Keywords.Items.Add("ActionID");
            lB_Keywords.Items.Add("TaskID");
            lB_Keywords.Items.Add("Task");

            // Checking GameStart raises its CheckedChanged handler while bEditGameStart is still
            // false, which saves the empty editor into codeAiLoopStart; the incoming texts are
            // stored only afterwards, so that save cannot overwrite them.
            rB_GameStart.Checked = true;
            bEditGameStart = true;
            if (codeGame != null)
            {
                codeGameStart = codeGame;
            }
            if(codeAILoop != null)
            {
                codeAiLoopStart = codeAILoop;
            }
            // assign text
            rb_SourceCode.Text = codeGameStart;
        }

        /// <summary>
        /// Raises the popup above the editor so it draws over the text where it is placed, and puts
        /// the hint label behind the other controls.
        /// </summary>
        private void FunctionEidtForm_Load(object sender, EventArgs e)
        {
            lB_Keywords.BringToFront();
            label1.SendToBack();
        }

        /// <summary>
        /// Returns -2 if either string is null. At the first differing character (case ignored) it
        /// returns -1 or 1, by whether the word sorts before or after the keyword, and it returns 0
        /// only when the word is a proper prefix of the keyword. An exact match returns 1: "TAS"
        /// against "TaskID" gives 0, "Task" against "Task" gives 1, and "Tb" against "Task" gives
        /// 1.
        /// </summary>
        private int CompareTwoWords(string in_word, string my_keyword)
        {
            if(in_word == null || my_keyword == null)
            {
                return -2;
            }
            string word = in_word.ToUpper();
            string keyword = my_keyword.ToUpper();

            int len = word.Length;
            if (len > keyword.Length)
            {
                len = keyword.Length;
            }
            // Characters compare in the list box's own (culture) order, where '_' sorts before
            // digits and letters.
            for (int i = 0; i < len; i++)
            {
                if (string.Compare(word, i, keyword, i, 1) < 0)
                {
                    return -1;
                }
                else if (string.Compare(word, i, keyword, i, 1) > 0)
                {
                    return 1;
                }
            }

            // The strings are equal over the shorter length: a longer keyword means the word is
            // its prefix, and otherwise the word counts as sorting after the keyword.
            if (keyword.Length > word.Length)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// cur_ch is the character of the key being pressed, not yet in the text. For a non-word
        /// character it returns null without touching sel_StartIdx or sel_Length. Otherwise it
        /// returns the identifier around the caret with cur_ch spliced in at the caret, records its
        /// start and length, and sets pos to the list index to highlight, with sel true only for a
        /// prefix match.
        /// </summary>
        private string GetWord(char cur_ch,out int pos,out bool sel)
        {
            pos = 0;
            sel = false;

            if((cur_ch<'a' || cur_ch>'z')
                && (cur_ch < 'A' || cur_ch > 'Z')
                && (cur_ch < '0' || cur_ch > '9')
                && cur_ch != '_')
            {
                return null;
            }
            string sWord = "";

            int cur_pos = this.rb_SourceCode.SelectionStart;
            int left_pos;
            // Walks left from the caret to the first non-word character; left_pos++ then points at
            // the identifier's first character, or at 0.
            for(left_pos=cur_pos-1; left_pos>=0; left_pos--)
            {
                char c = rb_SourceCode.Text[left_pos];
                if(!((c >= 'a' && c <= 'z')
                    || (c >= 'A' && c <= 'Z')
                    || (c >= '0' && c <= '9')
                    || (c == '_')))
                {
                    break;
                }
            }
            left_pos++;
            sWord += rb_SourceCode.Text.Substring(left_pos, cur_pos - left_pos);
            this.sel_StartIdx = left_pos;
            switch (cur_ch)
            {
                case '%':
                    break;
                case '\'':
                    break;
                default:
                    sWord += cur_ch;
                    break;
            }

            int right_pos;
            // Walks right from the caret to the end of the identifier, so a key typed inside a
            // word matches the whole word.
            for (right_pos = cur_pos; right_pos < rb_SourceCode.Text.Length; right_pos++)
            {
                char c = rb_SourceCode.Text[right_pos];
                if (!((c >= 'a' && c <= 'z')
                    || (c >= 'A' && c <= 'Z')
                    || (c >= '0' && c <= '9')
                    || (c == '_')))
                {
                    break;
                }
            }
            if (cur_pos < rb_SourceCode.Text.Length)
            {
                sWord += rb_SourceCode.Text.Substring(cur_pos,right_pos-cur_pos);
            }

            int cmp_val = 0;
            // compare with KeyWords
            for (right_pos = 0,left_pos=0; right_pos < this.lB_Keywords.Items.Count; right_pos++)
            {
                cmp_val = CompareTwoWords(sWord, (string)lB_Keywords.Items[right_pos]);
                if (cmp_val <= 0)
                {
                    break;
                }
            }


            if (cmp_val == 0)
            {
                pos = right_pos;
                sel = true;
            }
            else
            {
                // With no prefix match it highlights the item just before the stopping point,
                // clamped to 0; if the scan ran past the end, this is the last item.
                pos = right_pos - 1;
                if (pos < 0)
                {
                    pos = 0;
                }
                sel = false;
            }
            this.sel_Length = sWord.Length;
            return sWord;
        }

        /// <summary>
        /// Saves the editor's text into its slot before closing; the checked button is unchanged,
        /// so the same text is reloaded.
        /// </summary>
        private void bt_Ok_Click(object sender, EventArgs e)
        {
            rB_CheckedChanged();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without saving the editor, though the slots keep whatever earlier radio switches
        /// saved into them.
        /// </summary>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs before the key's character reaches the text, which is why GetWord splices that
        /// character in itself.
        /// </summary>
        private void rb_SourceCode_KeyDown(object sender, KeyEventArgs e)
        {
            // A bare Shift press neither opens nor closes the popup.
            if(e.KeyCode==Keys.LShiftKey
                || e.KeyCode == Keys.RShiftKey
                || e.KeyCode == Keys.ShiftKey)
            {
                return;
            }

            // Only Ctrl alone matches exactly; these shortcuts leave the popup and the sel fields
            // as they are.
            if (e.Modifiers == Keys.Control)
            {
                return;
            }
            int pos;
            bool bSel;
            string sWord="";
            // Shift+minus types '_', but the key code is not a word
            // character, so it is mapped to '_' here. This also happens without Shift.
            if (e.KeyValue == (int)Keys.OemMinus)
            {
                sWord = GetWord('_', out pos,out bSel);
            }
            else
            {
                // Letter keys arrive as 'A'..'Z' whether or not Shift is held. CompareTwoWords
                // ignores case.
                // Keypad digits are digits; the function keys and other keypad keys, whose codes fall
                // on 'a'..'z', are no letters.
                char ch = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 ? (char)('0' + (e.KeyCode - Keys.NumPad0)) : (char)e.KeyCode;
                sWord = GetWord(ch >= 'a' && ch <= 'z' ? ' ' : ch, out pos, out bSel);
            }
            // The popup opens only on a prefix match; once open, it stays open while word
            // characters are typed, even with no match, and then nothing is highlighted.
            bool bWasShown = bListShown;

            if (!bWasShown)
            {
                if ((sWord != null) && bSel)
                {
                    bListShown = true;
                }
            }
            else
            {
                // Down and Up move the highlight by one, clamped to the list's ends, and hand
                // focus to the list box, so later keys go to lB_Keywords_KeyDown.
                if (e.KeyCode == Keys.Down)
                {
                    int new_item = this.lB_Keywords.SelectedIndex + 1;
                    if (new_item > (lB_Keywords.Items.Count - 1))
                    {
                        new_item = (lB_Keywords.Items.Count - 1);
                    }
                    lB_Keywords.SelectedIndex = new_item;
                    lB_Keywords.Focus();
                    lB_Keywords.Select();
                    e.Handled = true;

                    return;
                }
                else if (e.KeyCode == Keys.Up)
                {
                    int new_item = this.lB_Keywords.SelectedIndex - 1;
                    if (new_item < 0)
                    {
                        new_item = 0;
                    }
                    lB_Keywords.SelectedIndex = new_item;
                    lB_Keywords.Focus();
                    lB_Keywords.Select();
                    e.Handled = true;

                    return;
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Uses the sel fields from the previous key, because Return makes GetWord
                    // return null before it updates them.
                    this.AfterSelect();
                    e.Handled = true;
                    return;
                }

                // A non-word key closes the popup and inserts the highlighted keyword, if any,
                // over the word typed so far; Backspace, Delete, Escape and the caret keys close it
                // without inserting.
                if (sWord == null)
                {
                    this.bListShown = false;
                }

                // AfterSelect leaves e.Handled false, so the key that closed the popup is then
                // typed after the inserted keyword.
                if (!bListShown && Array.IndexOf(new[] { Keys.Back, Keys.Delete, Keys.Escape, Keys.Left, Keys.Right, Keys.Home, Keys.End }, e.KeyCode) < 0)
                {
                    AfterSelect();
                }
            }

            int cur_pos = rb_SourceCode.SelectionStart;
            int cur_line = rb_SourceCode.GetLineFromCharIndex(cur_pos);
            Point pt_pos = rb_SourceCode.GetPositionFromCharIndex(cur_pos);
            if (bListShown)
            {
                if (!bWasShown)
                {
                    // Placed only when the popup opens, at the caret's point plus a fixed vertical
                    // offset; while it stays open it does not follow the caret.
                    this.lB_Keywords.Location = new Point(pt_pos.X,pt_pos.Y+90);
                    lB_Keywords.Visible = true;
                    lB_Keywords.Enabled = true;
                }
                if (bSel)
                {
                    lB_Keywords.SelectedItem = lB_Keywords.Items[pos];
                }
                else
                {
                    lB_Keywords.SelectedItem = null;
                }

                // Scrolls so the highlight sits four rows below the top; with nothing selected,
                // SelectedIndex is -1, so top_item is -5 and clamps to 0.
                int top_item = lB_Keywords.SelectedIndex - 4;
                if (top_item < 0)
                {
                    top_item = 0;
                }
                lB_Keywords.TopIndex = top_item;
            }
            else
            {
                lB_Keywords.Visible = false;
                lB_Keywords.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the highlighted keyword over the span starting at sel_StartIdx of length
        /// sel_Length, puts the caret right after it, returns focus to the editor and closes the
        /// popup. With nothing highlighted it returns at once and leaves the popup open. Example:
        /// text "x = Ta", span (4, 2) and keyword "Task" give "x = Task" with the caret at 8.
        /// Afterwards the span is empty at the caret, so a second call without a new word only
        /// inserts.
        /// </summary>
        private void AfterSelect()
        {
            if (this.lB_Keywords.SelectedItem == null)
            {
                return;
            }
            string keyword = this.lB_Keywords.SelectedItem.ToString();
            this.rb_SourceCode.Text = rb_SourceCode.Text.Remove(sel_StartIdx,sel_Length).Insert(sel_StartIdx,keyword);
            this.rb_SourceCode.SelectionStart = sel_StartIdx + keyword.Length;
            this.rb_SourceCode.SelectionLength = 0;
            this.rb_SourceCode.Focus();
            this.rb_SourceCode.Select();

            this.bListShown = false;
            this.lB_Keywords.Visible = false;
            this.lB_Keywords.Enabled = false;
            this.sel_StartIdx += keyword.Length;
            this.sel_Length = 0;
        }

        /// <summary>
        /// Return in the list inserts the highlighted keyword; the arrow keys are left to the list
        /// box itself.
        /// </summary>
        private void lB_Keywords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.AfterSelect();
            }
        }

        private void lB_Keywords_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.AfterSelect();
        }

        /// <summary>
        /// Saves the editor into the slot named by bEditGameStart, then loads the slot of whichever
        /// radio button is checked and updates the flag and the hint. A switch raises
        /// CheckedChanged on both buttons; the second call saves back the text just loaded, so it
        /// changes nothing.
        /// </summary>
        private void rB_CheckedChanged()
        {
            if (bEditGameStart)
            {
                // save old function
                codeGameStart = rb_SourceCode.Text;
            }
            else
            {
                codeAiLoopStart = rb_SourceCode.Text;
            }

            if (rB_GameStart.Checked)
            {
                bEditGameStart = true;
                // display old function
                rb_SourceCode.Text = codeGameStart;
                label1.Text = "GameStart function is called by system before a game starts.";

            }
            else
            {
                bEditGameStart = false;
                // display old function
                rb_SourceCode.Text = codeAiLoopStart;
                label1.Text = "AILoopStart function is called by system before each AILoop starts.";

            }
        }

        private void rB_GameStart_CheckedChanged(object sender, EventArgs e)
        {
            rB_CheckedChanged();
        }

        private void rB_AILoopStart_CheckedChanged(object sender, EventArgs e)
        {
            rB_CheckedChanged();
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

        /// <summary>
        /// Builds the editor, the keyword popup (Sorted, and hidden and disabled until a prefix
        /// match opens it), the OK and Cancel buttons, the hint label and the two radio buttons,
        /// wires their handlers, and makes the form TopMost with no control box.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_SourceCode = new RichTextBox();
            this.lB_Keywords = new ListBox();
            this.bt_Ok = new Button();
            this.bt_Cancel = new Button();
            this.label1 = new System.Windows.Forms.Label();
            this.rB_AILoopStart = new System.Windows.Forms.RadioButton();
            this.rB_GameStart = new System.Windows.Forms.RadioButton();

            base.SuspendLayout();
            this.rb_SourceCode.BackColor = Color.FromArgb(46,46,52);
            this.rb_SourceCode.Font = new Font("Consolas", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rb_SourceCode.ForeColor = Color.White;
            this.rb_SourceCode.Location = new Point(3, 68);
            this.rb_SourceCode.Name = "rb_SourceCode";
            this.rb_SourceCode.Size = new Size(624, 319);
            this.rb_SourceCode.TabIndex = 1;
            this.rb_SourceCode.Text = "";
            this.rb_SourceCode.KeyDown += new KeyEventHandler(this.rb_SourceCode_KeyDown);

            this.lB_Keywords.BackColor = Color.FromArgb(64, 64, 64);
            this.lB_Keywords.Enabled = false;
            this.lB_Keywords.ForeColor = Color.White;
            this.lB_Keywords.FormattingEnabled = true;
            this.lB_Keywords.Location = new Point(12, 0x5f);
            this.lB_Keywords.Name = "lB_Keywords";
            this.lB_Keywords.Size = new Size(0x93, 0x79);
            this.lB_Keywords.Sorted = true;
            this.lB_Keywords.TabIndex = 2;
            this.lB_Keywords.Visible = false;
            this.lB_Keywords.KeyDown += new KeyEventHandler(this.lB_Keywords_KeyDown);
            this.lB_Keywords.MouseDoubleClick += new MouseEventHandler(this.lB_Keywords_MouseDoubleClick);

            this.bt_Ok.BackColor = Color.FromArgb(99,99,99);
            this.bt_Ok.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_Ok.FlatStyle = FlatStyle.Flat;
            this.bt_Ok.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Ok.ForeColor = System.Drawing.Color.White;
            this.bt_Ok.Location = new System.Drawing.Point(178, 412);
            this.bt_Ok.Name = "bt_Ok";
            this.bt_Ok.Size = new System.Drawing.Size(119, 39);
            this.bt_Ok.TabIndex = 0;
            this.bt_Ok.Text = "OK";
            this.bt_Ok.UseVisualStyleBackColor = false;
            this.bt_Ok.Click += new System.EventHandler(this.bt_Ok_Click);

            this.bt_Cancel.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Cancel.ForeColor = System.Drawing.Color.White;
            this.bt_Cancel.Location = new System.Drawing.Point(352, 411);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(119, 40);
            this.bt_Cancel.TabIndex = 0;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label1.Location = new System.Drawing.Point(16, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(404, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "GameStart function is called by system before game start.";
            // 
            // rB_AILoopStart
            // 
            this.rB_AILoopStart.AutoSize = true;
            this.rB_AILoopStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rB_AILoopStart.ForeColor = System.Drawing.Color.White;
            this.rB_AILoopStart.Location = new System.Drawing.Point(172, 12);
            this.rB_AILoopStart.Name = "rB_AILoopStart";
            this.rB_AILoopStart.Size = new System.Drawing.Size(125, 24);
            this.rB_AILoopStart.TabIndex = 8;
            this.rB_AILoopStart.TabStop = true;
            this.rB_AILoopStart.Text = "AILoopStart";
            this.rB_AILoopStart.UseVisualStyleBackColor = true;
            this.rB_AILoopStart.CheckedChanged += new System.EventHandler(this.rB_AILoopStart_CheckedChanged);
            // 
            // rB_GameStart
            // 
            this.rB_GameStart.AutoSize = true;
            this.rB_GameStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rB_GameStart.ForeColor = System.Drawing.Color.White;
            this.rB_GameStart.Location = new System.Drawing.Point(19, 12);
            this.rB_GameStart.Name = "rB_GameStart";
            this.rB_GameStart.Size = new System.Drawing.Size(115, 24);
            this.rB_GameStart.TabIndex = 9;
            this.rB_GameStart.TabStop = true;
            this.rB_GameStart.Text = "GameStart";
            this.rB_GameStart.UseVisualStyleBackColor = true;
            this.rB_GameStart.CheckedChanged += new System.EventHandler(this.rB_GameStart_CheckedChanged);

            base.AutoScaleMode = AutoScaleMode.None;
            base.BackColor = Color.FromArgb(64, 64, 64);
            base.BackgroundImage = Properties.Resources.Frame_5_Updated;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(630, 0x1cf);
            base.ControlBox = false;

            base.Controls.Add(this.label1);
            base.Controls.Add(this.rB_AILoopStart);
            base.Controls.Add(this.rB_GameStart);
            base.Controls.Add(this.lB_Keywords);
            base.Controls.Add(this.rb_SourceCode);
            base.Controls.Add(this.bt_Ok);
            base.Controls.Add(this.bt_Cancel);            

            base.Name = "FunctionEidtForm";
            this.Text = "Code Edit";
            base.TopMost = true;
            base.Load += new EventHandler(FunctionEidtForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
