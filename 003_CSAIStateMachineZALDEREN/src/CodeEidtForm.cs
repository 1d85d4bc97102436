/*
 * Lets the user edit a block of source code in a rich text box, with a sorted pop-up list that
 * completes identifiers. The constructor fills the list from the AI manager's global variables,
 * its interface input and output pins and three fixed words, and keeps the starting text until
 * Load shows it. On each key press the text box handler rebuilds the word under the caret,
 * including the key about to be inserted, and looks it up in the list. A prefix match opens and
 * highlights the list, and AfterSelect swaps that word for the chosen entry. OK copies the edited
 * text back for GetCode; Cancel leaves the starting text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CS.AI.StateMachine.ZALDEREN
{
    public partial class CodeEidtForm : Form
    {
         List<string> Keywords = new List<string>();

         /// <summary>
         /// Holds the starting code until OK is pressed, then the edited text; it stays empty when
         /// the constructor gets null.
         /// </summary>
         private string source_code = "";
         /// <summary>
         /// True while the keyword list is open; the key handler reads it to decide whether arrows,
         /// Enter and word-ending keys act on the list.
         /// </summary>
         private bool bListShown = false;
         /// <summary>
         /// Start index and length of the word under the caret, counting the key being typed;
         /// AfterSelect replaces exactly this range.
         /// </summary>
         private int sel_StartIdx = 0;
         private int sel_Length = 0;

        #region 对外接口
        /// <summary>
        /// Returns the text as of the last OK, or the code passed to the constructor if the form
        /// was cancelled.
        /// </summary>
        public string GetCode()
        {
            return source_code;
        }
        public CodeEidtForm(string code)
        {
            // Chinese layout in Chinese, English otherwise; both wire the same handlers.
            InitializeComponent_Inner();
            // The list box is Sorted, so the names added below land in its sort order, which the
            // early stop in GetWord relies on.
            lB_Keywords.Items.Clear();

            foreach (DRANEBEX.AI.VariableDesp v in DRANEBEX.AI.AI_Manager.AI.GVariables)
            {
                lB_Keywords.Items.Add(v.Name);
            }
            foreach (DRANEBEX.AI.ParameterDesp v in DRANEBEX.AI.AI_Manager.AI.MB_Interface.InputPins)
            {
                lB_Keywords.Items.Add(v.Name);
            }
            foreach (DRANEBEX.AI.ParameterDesp v in DRANEBEX.AI.AI_Manager.AI.MB_Interface.OutputPins)
            {
                lB_Keywords.Items.Add(v.Name);
            }
            lB_Keywords.Items.Add("if");
            lB_Keywords.Items.Add("else");
            lB_Keywords.Items.Add("TurnTo");

            if (code != null)
            {
                source_code = code;
            }
        }
        #endregion

        /// <summary>
        /// The text box is filled here, and source_code is read back from it only on OK.
        /// </summary>
        private void CodeEidtForm_Load(object sender, EventArgs e)
        {
            rb_SourceCode.Text = source_code;
        }
        /// <summary>
        /// Returns 0 only when in_word is a strict case-insensitive prefix of my_keyword, -1 when
        /// it sorts before it, 1 when it sorts after, equals or extends it, and -2 on null. For
        /// example "TU" against "TurnTo" gives 0, but "TURNTO" gives 1, so a fully typed keyword is
        /// not highlighted.
        /// </summary>
        private int CompareTwoWords(string in_word, string my_keyword)
        {
            if (in_word == null || my_keyword == null)
            {
                return -2;
            }
            string word = in_word.ToUpper();
            string keyword = my_keyword.ToUpper();
            // Only the shared length is compared character by character; the lengths decide the
            // rest.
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
                if (string.Compare(word, i, keyword, i, 1) > 0)
                {
                    return 1;
                }
            }
            //补充当相同判断时影响Sel的选择；的情况：要求Match
            if (keyword.Length > word.Length)
            {
                return 0;//完全match ~ 部分match
            }

            return 1;    //更大
        }
        /// <summary>
        /// Returns null for a key that is not a letter, digit or underscore. Otherwise it returns
        /// the whole identifier around the caret with cur_ch spliced in at the caret, because
        /// KeyDown fires before the character reaches the text. pos is the list index to highlight
        /// and sel tells whether a prefix match exists.
        /// </summary>
        private string GetWord(char cur_ch, out int  pos, out bool sel)
        {
            pos = 0;
            sel = false;
            if (!((cur_ch >= 'a' && cur_ch <= 'z') ||
                (cur_ch >= 'A' && cur_ch <= 'Z') ||
                (cur_ch >= '0' && cur_ch <= '9')||
                (cur_ch == '_')))
            {
                //不符合的字符不需要弹出列表，缩小搜索范围
                return null;
            }

           
            string word = "";
            int cur_pos = rb_SourceCode.SelectionStart;
            int i = 0;
            // Walks left until a non-identifier character; i stops one before the word start,
            // hence the increment below.
            for (i = cur_pos - 1; i >= 0; i--)
            {
                char ch = rb_SourceCode.Text[i];
                if (!((ch >= 'a' && ch <= 'z') ||
                (ch >= 'A' && ch <= 'Z') ||
                (ch >= '0' && ch <= '9') ||
                (ch == '_')))
                {
                    break;
                }
            }
            i++;
            word += rb_SourceCode.Text.Substring(i, cur_pos - i);
            sel_StartIdx = i;
            switch (cur_ch)
            {
                case '%':
                case '\'':
                    break;
                default:
                    word += cur_ch;
                    break;
            } //新添加的或者是

            // Walks right to take the rest of the word, so typing inside a word matches the whole
            // word.
            for (i = cur_pos; i < rb_SourceCode.Text.Length; i++)
            {
                char ch = rb_SourceCode.Text[i];
                if (!((ch >= 'a' && ch <= 'z') ||
                (ch >= 'A' && ch <= 'Z') ||
                (ch >= '0' && ch <= '9') ||
                (ch == '_')))
                {
                    break;
                }
            }
            if (cur_pos < rb_SourceCode.Text.Length)
            {
                word += rb_SourceCode.Text.Substring(cur_pos, i - cur_pos);
            }

            int match = 0;

            // The scan stops at the first entry the word does not sort after. If the list held
            // only else, if and TurnTo, "TU" gives 1, 1, then 0 at TurnTo, so pos is 2 and sel
            // true; "J" stops at TurnTo with -1, so sel is false.
            for (i = 0; i < lB_Keywords.Items.Count; i++)
            {
                match = CompareTwoWords(word, (string)lB_Keywords.Items[i]);
                if (match <= 0)
                {
                    break;
                }
            }
            if (match == 0)
            {
                pos = i;
                sel = true;
            }
            else
            {
                // Without a match pos falls back to the entry before the stop, clamped to 0; the
                // key handler reads pos only when sel is true.
                pos = i - 1;
                if (pos < 0)
                {
                    pos = 0;
                }
                sel = false;
            }

            // Counts the pending character, which is in the text by the time AfterSelect runs,
            // because arrows, Enter and word-ending keys return null earlier and leave this value
            // as it was.
            sel_Length = word.Length;
            return word;

        }
        private void bt_Ok_Click(object sender, EventArgs e)
        {
            source_code  = rb_SourceCode.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //有效的字符为：0~9 a~z A~Z 不区分大小写
        //On之后认为会影响到Middle的字符，符合的字符都会弹出下拉列表
        //中间字符能匹配到结果：直接选择选框
        //中间字符不能匹配到结果：不改变
        private void rb_SourceCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift alone maps to a non-identifier character and would close the list, so it is
            // ignored, as are keys whose only modifier is Control.
            if (e.KeyCode == Keys.LShiftKey || e .KeyCode == Keys.RShiftKey||e.KeyCode == Keys.ShiftKey)
            {
                return;
            }
            if (e.Modifiers == Keys.Control)
            {
                return;
            }
            int pos;
            bool sel;
            string word ="";
            // The OemMinus key counts as '_' so the word is extended, not ended.
            if (e.KeyValue == (int)Keys.OemMinus)
            {
                word = GetWord('_', out pos, out sel);
            }
            else
            {
                // Keypad digits are digits; the function keys and other keypad keys, whose codes fall
                // on 'a'..'z', are no letters.
                char ch = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 ? (char)('0' + (e.KeyCode - Keys.NumPad0)) : (char)e.KeyCode;
                // GetWord rejects the mapped space, so those keys act like any word-ending key.
                word = GetWord(ch >= 'a' && ch <= 'z' ? ' ' : ch, out pos, out sel);
            }
            // Remembered so the list is placed under the caret only when it first opens, then
            // stays put while typing goes on.
            bool bWasShown = bListShown;
            // A closed list opens only when the word is a strict prefix of some entry.
            if (!bListShown)
            {
                if (word != null && sel)
                {
                    bListShown = true;
                }
            }
            else
            {

                // Down and Up move the highlight by one, clamped to the list ends, and give focus
                // to the list box, whose own KeyDown then takes Enter.
                if (e.KeyCode == Keys.Down)
                {
                    int idx = lB_Keywords.SelectedIndex;
                    idx += 1;
                    if (idx > lB_Keywords.Items.Count - 1)
                    {
                        idx = lB_Keywords.Items.Count - 1;
                    }
                    lB_Keywords.SelectedIndex = idx;
                    lB_Keywords.Focus();
                    lB_Keywords.Select();
                    e.Handled = true;
                    return;  //处理方向键事件
                }
                if (e.KeyCode == Keys.Up)
                {
                    int idx = lB_Keywords.SelectedIndex;
                    idx -= 1;
                    if (idx < 0)
                    {
                        idx = 0;
                    }
                    lB_Keywords.SelectedIndex = idx;
                    lB_Keywords.Focus();
                    lB_Keywords.Select();
                    e.Handled = true;
                    return;
                }
                // Enter accepts the highlighted entry; it is marked handled and returns before the
                // positioning code below.
                if (e.KeyCode == Keys.Return)
                {
                    AfterSelect();
                    e.Handled = true;
                    return;
                }

                //按键是影响单词的，加 on 或者为空格，符号等
                //新得到的待匹配字符串

                if (word == null)
                {
                    bListShown = false;
                }
                //不存在任何可以匹配的字符串 --> 隐藏列表就行
                // Backspace, Delete, Escape and the caret keys close it without inserting.
                if (!bListShown && Array.IndexOf(new[] { Keys.Back, Keys.Delete, Keys.Escape, Keys.Left, Keys.Right, Keys.Home, Keys.End }, e.KeyCode) < 0)
                {
                    // A word-ending key accepts the highlighted entry before its own character is
                    // inserted, so typing a space or bracket completes the word; with nothing
                    // highlighted AfterSelect does nothing.
                    AfterSelect();
                }
            }

            int cur_pos = rb_SourceCode.SelectionStart;
            int lineFromCharIndex = rb_SourceCode.GetLineFromCharIndex(cur_pos);
            Point point = rb_SourceCode.GetPositionFromCharIndex(cur_pos);

            if (bListShown)
            {
                if (!bWasShown)
                {
                    // Placed 32 pixels below the caret position inside the text box.
                    lB_Keywords.Location = new Point(point.X, point.Y + 32);
                    lB_Keywords.Visible = true;
                    lB_Keywords.Enabled = true;
                }
                if (sel)
                {
                    // When the word no longer prefixes any entry, the highlight is cleared but the
                    // list stays open.
                    lB_Keywords.SelectedItem = lB_Keywords.Items[pos];
                }
                else
                {
                    lB_Keywords.SelectedItem = null;
                }
                // Scrolls so up to four entries show above the highlight; with no highlight the
                // index is -1 and the list scrolls to the top.
                int idx = lB_Keywords.SelectedIndex;
                idx -= 4;
                if (idx < 0)
                {
                    idx = 0;
                }
                lB_Keywords.TopIndex = idx;
                
            }
            else
            {
                lB_Keywords.Visible = false;
                lB_Keywords.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces the recorded word range with the highlighted entry, puts the caret right after
        /// it and closes the list. With "x = TU" and TurnTo chosen, 2 characters at index 4 become
        /// 6 and the caret lands at 10.
        /// </summary>
        private void AfterSelect()
        {
            if (lB_Keywords.SelectedItem == null)
            {
                return;
            }
            string keyword = lB_Keywords.SelectedItem.ToString();
            rb_SourceCode.Text = rb_SourceCode.Text.Remove(sel_StartIdx, sel_Length).Insert(sel_StartIdx, keyword);
            rb_SourceCode.SelectionStart = sel_StartIdx + keyword.Length;
            rb_SourceCode.SelectionLength = 0;
            rb_SourceCode.Focus();
            rb_SourceCode.Select();
            bListShown = false;

            lB_Keywords.Visible = false;
            lB_Keywords.Enabled = false;

            // Turns the recorded range into an empty one just after the inserted word.
            sel_StartIdx += keyword.Length;
            sel_Length = 0;
        }

        private void lB_Keywords_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the list box accepts the highlighted entry, as a double click does.
            if (e.KeyCode == Keys.Return)
            {
                AfterSelect();
            }
        }

        private void lB_Keywords_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            AfterSelect();
        } //双击选中
    }
}
