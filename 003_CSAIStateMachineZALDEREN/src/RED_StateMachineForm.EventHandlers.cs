/*
 * Event handlers for the state-machine editor form. They check and correct numeric inputs, filter
 * keystrokes in the time and ultrasonic text boxes, open the code and function editors, and show
 * info pictures and help. Edits made through them clear bProjectSaved, which timer_SC_Tick reads
 * later when it asks whether to save. bt_Test_Play_Click builds the project, starts the AI and
 * arms timer_SC with iCloseCount 103, so the form closes two ticks later. GenerateConditionStr and
 * GenerateActionStr turn one SM_Node's sensor ranges and actuator values into Python-style text,
 * calling GenerateOneConditionStr once for each sensor.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using CBase;
using CS.Base.Doc;

using DRANEBEX.AI;


namespace CS.AI.StateMachine.ZALDEREN
{
#pragma warning disable 1591 // Missing XML Comment

    public partial class RED_StateMachineForm : System.Windows.Forms.Form
    {
        #region Event Handler

        /// <summary>
        /// Runs when focus leaves a minimum-time box. The text is read with Convert.ToInt32, so an
        /// empty or decimal entry such as "1.5" throws and is caught below. A whole number outside
        /// [Minimum, Maximum] shows a two-language message. Both cases put the box back to its
        /// Minimum.
        /// </summary>
        private void nUD_Time_Min_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Min time range is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                 "时间最小值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    // Text and Value are both set so that the shown text and the stored value
                    // agree after the reset.
                    nUD.Text = nUD.Minimum.ToString();
                    nUD.Value = nUD.Minimum;
                }
            }
            catch (Exception ex)
            {
                // Parsing failures land here: the exception text is shown and the box falls back
                // to Minimum, as for an out-of-range number.
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Minimum.ToString();
                nUD.Value = nUD.Minimum;
            }
        }

        /// <summary>
        /// Same checks as the minimum-time handler, but a bad entry falls back to Maximum, so a
        /// cleared maximum box opens the widest range rather than the narrowest.
        /// </summary>
        private void nUD_Time_Max_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Max time range [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                  "时间最大值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = nUD.Maximum.ToString();
                    nUD.Value = nUD.Maximum;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Maximum.ToString();
                nUD.Value = nUD.Maximum;
            }
        }

        /// <summary>
        /// Rotation minimum: parse, range check and reset to Minimum, in the same order as the time
        /// handlers.
        /// </summary>
        private void nUD_Rot_Min_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Min Rotation is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                 "旋转最小值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = nUD.Minimum.ToString();
                    nUD.Value = nUD.Minimum;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Minimum.ToString();
                nUD.Value = nUD.Minimum;
            }
        }

        /// <summary>
        /// Rotation maximum: a bad or out-of-range entry resets the box to its Maximum.
        /// </summary>
        private void nUD_Rot_Max_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Max Rotation is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                  "最大值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = nUD.Maximum.ToString();
                    nUD.Value = nUD.Maximum;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Maximum.ToString();
                nUD.Value = nUD.Maximum;
            }
        }

        /// <summary>
        /// Slope minimum: a bad or out-of-range entry resets the box to its Minimum.
        /// </summary>
        private void nUD_Tilt_Min_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Min Slope is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                 "倾斜最小值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = nUD.Minimum.ToString();
                    nUD.Value = nUD.Minimum;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Minimum.ToString();
                nUD.Value = nUD.Minimum;
            }
        }

        /// <summary>
        /// Slope maximum: a bad or out-of-range entry resets the box to its Maximum.
        /// </summary>
        private void nUD_Tilt_Max_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("The Max Slope is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!",
                                  "倾斜最大值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = nUD.Maximum.ToString();
                    nUD.Value = nUD.Maximum;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = nUD.Maximum.ToString();
                nUD.Value = nUD.Maximum;
            }
        }


        /// <summary>
        /// Wheel speed differs from the range boxes: a bad or out-of-range entry resets to 0 rather
        /// than to either bound. For example, if the range were [-100,100], typing 150 would show
        /// the range message and set the box to 0.
        /// </summary>
        private void NUD_WheelLeft_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("Wheel speed range is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "].\r\n",
                                  "轮速取值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "].\r\n");
                    nUD.Text = "0";
                    nUD.Value = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = "0";
                nUD.Value = 0;
            }
        }

        /// <summary>
        /// Out-of-range or unreadable input resets the wheel speed to 0, as for the left wheel.
        /// </summary>
        private void NUD_WheelRight_Leave(object sender, EventArgs e)
        {
            NumericUpDown nUD = (NumericUpDown)sender;
            try
            {
                int value = Convert.ToInt32(nUD.Text);
                if (value < nUD.Minimum || value > nUD.Maximum)
                {

                    LanHelp.Show("Wheel speed range is [" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "].\r\n",
                                  "轮速取值区间是[" + nUD.Minimum.ToString() + "," + nUD.Maximum.ToString() + "]!");
                    nUD.Text = "0";
                    nUD.Value = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                nUD.Text = "0";
                nUD.Value = 0;
            }
        }

        /// <summary>
        /// Recolours a time box after a backspace or a decimal point, the two keys that
        /// tb_Time_KeyPress hands over without a range check. It predicts the new text and compares
        /// its number with the box's default: 1000 for tb_Time_Max and 0 for the others. Lime marks
        /// a changed value and white marks the default.
        /// </summary>
        private void tb_Time_KeyPressHelp(TextBox tb, char ch)
        {
            try
            {
                string newText = tb.Text;
                // Backspace is predicted as removing the final character, wherever the caret is;
                // for "120" this gives "12". A point leaves the text as it is.
                if (ch == 8 && tb.Text.Length >= 1)//删除了
                {
                    newText = tb.Text.Remove(tb.Text.Length - 1);
                }
                // Empty or unreadable text, such as "" after deleting the last digit, throws here,
                // and the empty catch leaves the colour unchanged.
                float value = Convert.ToSingle(newText);

                int defaultValue = 0;
                if (tb == tb_Time_Max)
                {
                    defaultValue = 1000;
                }
                if (value != defaultValue)
                {
                    tb.ForeColor = Color.Lime;
                }
                else
                {
                    tb.ForeColor = Color.White;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Filters keystrokes in the time boxes so that only digits, backspace and a single decimal
        /// point get through. A digit is tested on the text it would produce, with any selection
        /// replaced. It is refused if that number exceeds 1000 or has more than two decimals. The
        /// colour then shows whether the value differs from the box's default.
        /// </summary>
        private void tb_Time_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            char ch = e.KeyChar;
            // The point's position is taken before the key is applied. It is used both for the
            // second-point check and for the decimal-places check.
            int iPoint = tb.Text.IndexOf('.');
            if (ch == '.')
            {
                // A second decimal point is swallowed outright.
                if (iPoint != -1)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (char.IsDigit(ch) || ch == 8 || ch == '.')//数字或删除
            {
                // Backspace and the point skip the range and decimal checks; only the colour is
                // updated.
                if (ch == 8 || ch == '.')
                {
                    tb_Time_KeyPressHelp(tb, ch);
                    return;
                }
                //替换功能的实现
                string str = tb.Text;
                if (str == null) str = "";

                string newText = tb.Text;

                if (tb.SelectedText != null)
                {
                    // SelectedText is an empty string when nothing is selected, so this Remove
                    // then deletes nothing and only the insert below changes the text.
                    newText = str.Remove(tb.SelectionStart, tb.SelectedText.Length);
                }
                newText = newText.Insert(tb.SelectionStart, ch.ToString());

                // Example: text "999" with the caret at the end and key 9 gives "9999", which is
                // above 1000, so the key is refused with a message.
                float value = Convert.ToSingle(newText);
                if (value > 1000)
                {
                    e.Handled = true;
                    LanHelp.Show("Value must be within [0,1000]!",
                                 "数值必须在0到1000之间!");
                }

                // Typing in front of the point shifts it one place right in newText, so iPoint is
                // moved to match. Example: "1.5" with the caret at 0 and key 2 gives "21.5", and
                // iPoint goes from 1 to 2.
                if (tb.SelectionStart <= iPoint) { iPoint++; }
                // More than two digits after the point are refused. "12.34" has length 5, which
                // equals iPoint 2 plus 3, so it passes; "12.345" has length 6 and is refused. With
                // no point, iPoint is -1 and the check is skipped.
                if (newText.Length > iPoint + 3 && iPoint >= 0)
                {
                    e.Handled = true;
                    LanHelp.Show("Two significant digits after the decimal point!",
                           "小数点后两位有效数!");
                }
                // The colour is set from the predicted value even when the key was refused above.
                int defaultValue = 0;
                if (tb == tb_Time_Max)
                {
                    defaultValue = 1000;
                }
                if (value != defaultValue)
                {
                    tb.ForeColor = Color.Lime;
                }
                else
                {
                    tb.ForeColor = Color.White;
                }

            }
            else//不是数字，小数点
            {
                // Letters, signs and every other key are swallowed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits change the value here; a decimal point is refused, as the value is whole. A
        /// digit that would make the number larger than 255 is rejected, for example typing 6 after "25".
        /// </summary>
        private void tb_US_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            char ch = e.KeyChar;
            if (char.IsDigit(ch) || ch == 8)//数字或删除
            {
                // Backspace returns at once with no check, so deleting is always allowed, even
                // down to an empty box.
                if (ch == 8)
                {
                    return;
                }
                //替换功能的实现
                string str = tb.Text;
                if (str == null) str = "";
                if (tb.SelectedText != null && tb.SelectedText.Length > 0)
                {
                    // A selection is replaced rather than kept. Example: with "25" fully selected,
                    // typing 9 tests "9", not "259".
                    str = str.Remove(tb.SelectionStart, tb.SelectionLength);
                }
                str = str.Insert(tb.SelectionStart, ch.ToString());

                // The test is on the whole resulting number. Example: "12" with 9 added at the end
                // gives 129, which passes.
                if (Convert.ToInt32(str) > 255)
                {
                    e.Handled = true;
                }
            }
            else//不是数字，小数点
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Owner-draw handler for the combo box. Each item's text is drawn in white, or in gray
        /// while the combo is disabled, on the standard background. A negative e.Index, which
        /// WinForms passes when there is no item to draw, leaves only the background.
        /// </summary>
        private void cb_AddOr_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Only senders of the same control type as cb_AddOr are drawn; any other sender
            // returns before painting.
            if (sender.GetType() != cb_AddOr.GetType()) { return; }
            ComboBox comBox = (ComboBox)sender;

            int i = e.Index >= 0 ? e.Index : -1;

            Brush brush = Brushes.White;
            if (comBox.Enabled == false) { brush = Brushes.Gray; };
            e.DrawBackground();
            if (comBox.Items.Count > 0)
            {
                if (i >= 0)//画列表
                {
                    e.Graphics.DrawString(comBox.Items[i].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
                }
            }
        }

        //编辑条件
        private void bt_AdvCon_Edit_Click(object sender, EventArgs e)
        {
            #region 代码编辑
            // Opens the code editor modally on the condition text. After ShowDialog returns,
            // GetCode's text is written back to tb_Adv_State and the project is marked unsaved, so
            // the timer's close path will offer to save.
            CodeEidtForm txtForm = new CodeEidtForm(tb_Adv_State.Text);
            txtForm.TopMost = true;
            txtForm.ShowDialog(this);

            tb_Adv_State.Text = txtForm.GetCode();
            // The dialog is disposed only after its code has been read back.
            txtForm.Dispose();
            bProjectSaved = false;

            #endregion
        }

        /// <summary>
        /// In Chinese mode the "_CN" buttons are used and the others hidden, and in English mode
        /// the reverse. Each chosen button gets its picture from Info\&lt;AppID&gt;\ with a "CN_Info_" or "EN_Info_" prefix.
        /// </summary>
        private void DecideInfoFormResources()
        {
            try
            {
                // Both arrays list the same eleven topics in the same order, so index i in either
                // array refers to the same info picture.
                Button[] PrimaryENBTs = { bt_info_US, bt_info_NavPt, bt_info_Center,
                    bt_info_Station, bt_info_Robot, bt_info_Time, bt_info_Duration, bt_info_Wheelspeed,
                bt_info_LED,bt_info_AdvAct, bt_info_AdvCon};
                Button[] PrimaryCNBTs = { bt_info_US_CN, bt_info_NavPt_CN, bt_info_Center_CN,
                    bt_info_Station_CN, bt_info_Robot_CN, bt_info_Time_CN, bt_info_Duration_CN, bt_info_Wheelspeed_CN,
                    bt_info_LED_CN,bt_info_AdvAct_CN,bt_info_AdvCon_CN};

                // The prefix is the project info folder, then "Info\", then the current AppID,
                // then a separator. The separators are converted on the next line, and a
                // "CN_Info_" or "EN_Info_" part is appended below.
                string strPrefix = CSF.Get(CSFolder.Proj_Info) + @"Info\" + CS.Base.Doc.ZALDEREN_SYS.curPltfm.AppID.ToString() + @"\";
                strPrefix = strPrefix.Replace('\\', Path.DirectorySeparatorChar); // the bitmap decoder maps no '\' under Mono

                if (LanHelp.iLanShow == CBase.LanguageID.Chinese)
                {
                    strPrefix += "CN_Info_";
                }
                else
                {
                    strPrefix += "EN_Info_";
                }

                // Buttons of the other language are hidden, and the buttons kept are stored in
                // InfoButtons for the loop below.
                if (LanHelp.iLanShow == CBase.LanguageID.Chinese)
                {
                    InfoButtons = PrimaryCNBTs;
                    foreach (Button bt in PrimaryENBTs)
                    {
                        bt.Visible = false;
                    }
                }
                else
                {
                    InfoButtons = PrimaryENBTs;
                    foreach (Button bt in PrimaryCNBTs)
                    {
                        bt.Visible = false;
                    }
                }

                for (int i = 0; i < InfoButtons.Length; i++)
                {
                    int fileNumber = i + 1;
                    if (i == InfoButtons.Length - 1)
                    {
                        fileNumber = i;
                    }
                    // The Bitmap constructor throws when the file is missing or unreadable, which
                    // ends the loop in the catch below. Buttons filled before that keep their
                    // pictures.
                    Bitmap bmp = new Bitmap((strPrefix + fileNumber.ToString() + ".bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    if (bmp == null)
                    {
                        LanHelp.Show("Error in Loaing Info Bitmap!", "加载信息图片时出错！");
                        InfoButtons[i].Tag = Properties.Resources.CSRS_Default;
                        return;
                    }
                    InfoButtons[i].Tag = bmp;
                }
            }
            catch (Exception ee)
            {

                // The message shows the exception text, the full stack trace and a two-language
                // note.
                MessageBox.Show(ee.Message + "\r\n" + ee.ToString() + "\r\n" + LanHelp.Get(".\n Error in Loading info Bitmaps.", ".\n加载信息图片时出错！"));
            }
        }


        /// <summary>
        /// Opens a SensorInfoForm for a clicked info button. The handler expects the button's Tag
        /// to be a ButtonBMPs with a non-null Info. It returns quietly when the sender, the Tag or
        /// Info is null, and the empty catch swallows every exception.
        /// </summary>
        private void bt_ShowInfo_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) { return; }
                Button bt = (Button)sender;
                if (bt.Tag == null) { return; }

                ButtonBMPs btInfo = (ButtonBMPs)bt.Tag;
                if (btInfo.Info == null) { return; }
                SensorInfoForm sif = new SensorInfoForm(btInfo.Info);
                // Show rather than ShowDialog, so several info windows can stay open beside the
                // editor.
                sif.Show();
            }
            catch { }
        }

        private void bt_AdvAct_Edit_Click(object sender, EventArgs e)
        {
            #region 代码编辑
            // Same flow as the condition editor, applied to the advanced action text in
            // tb_Adv_Action.
            CodeEidtForm txtForm = new CodeEidtForm(tb_Adv_Action.Text);
            txtForm.TopMost = true;
            txtForm.ShowDialog(this);

            tb_Adv_Action.Text = txtForm.GetCode();
            txtForm.Dispose();
            bProjectSaved = false;

            #endregion
        }

        private void tb_Adv_Action_TextChanged(object sender, EventArgs e)
        {
        }

        private void pB_Non_UltraSonic_Click(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Builds the project, finds the compiled output, starts the AI and then arms timer_SC to
        /// close this form. A failed Build or a missing output file shows a message and stops
        /// before anything runs.
        /// </summary>
        private void bt_Test_Play_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Build())
                {
                    LanHelp.Show("Please build the project before testing！", "测试程序前请编译！");
                    return;
                }

                // The output is ProjectFolder + ProjectName + ".dll", or ".py" when the program
                // language is Python. A project with no name gives a path that does not exist,
                // which is why the message below asks for a name.
                string pth = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".dll";
                if (LanHelp.iProgLan == ProgramLan.Python)
                {
                    pth = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".py";
                }

                if (!File.Exists(pth))
                {
                    LanHelp.Show("Please name the project before testing！", "测试程序前请指定工程名！");
                    return;
                }
                AI_Play(pth, true, true);

                bAITestPlay = true;
                // 103 lies above 101, so timer_SC_Tick takes its closing branch: the first tick
                // lowers the count to 102, and the second lowers it to 101 and closes the form.
                iCloseCount = 103;
                timer_SC.Enabled = true;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());
            }



        }
        /// <summary>
        /// Each tree button runs the matching context-menu handler with null arguments and then
        /// marks the project unsaved.
        /// </summary>
        private void pB_ST_Add_Click(object sender, EventArgs e)
        {
            addLeafAtSubLevelToolStripMenuItem_Click(null, null);
            bProjectSaved = false;
        }

        private void pB_ST_Delete_Click(object sender, EventArgs e)
        {
            deleteToolStripMenuItem_Click(null, null);
            bProjectSaved = false;
        }

        private void pB_ST_MoveUp_Click(object sender, EventArgs e)
        {
            moveUpToolStripMenuItem_Click(null, null);
            bProjectSaved = false;
        }

        private void pB_ST_MoveDown_Click(object sender, EventArgs e)
        {
            moveDownToolStripMenuItem_Click(null, null);
            bProjectSaved = false;
        }

        /// <summary>
        /// Opens the project's .py file with whatever program the system launches for it. If
        /// Process.Start throws, the message is logged and the file's text is shown in a
        /// CodeEidtForm. With no .py file, a message asks the user to create the AI. TopMost is
        /// cleared in every case.
        /// </summary>
        private void bt_UI_Python_Click(object sender, EventArgs e)
        {
            string pth = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".py";
            if (File.Exists(pth))
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = pth;
                try { p.Start(); }
                catch (Exception ex) { CSF.Log(ex.Message); new CodeEidtForm(File.ReadAllText(pth)).ShowDialog(this); } // no program opens .py files here (Mono): the editor's code window shows it
            }
            else
            {
                GP_SYS.Show("Please create and build your AI!", "请创建你的程序!");
            }

            TopMost = false;
        }

        /// <summary>
        /// Turns one sensor's chosen range [ValMin, ValMax] into a condition, given the sensor's
        /// full span [Min, Max]. A full span gives "", so the sensor is left out. Equal ends give
        /// an equality. Otherwise only the ends that were narrowed are tested.
        /// </summary>
        private string GenerateOneConditionStr(string Name, int Min, int Max, int ValMin, int ValMax)
        {
            // Example on span 0..255: a chosen range of 0..255 gives "", and 30..30 gives
            // "US_Front==30".
            if (Min == ValMin && ValMax == Max) { return ""; }
            if (ValMin == ValMax)
            {
                return Name + "==" + ValMin.ToString();
            }
            // Both ends narrowed, such as 30..200 on 0..255, gives "US_Front >= 30 and US_Front <=
            // 200". Only the lower end, 30..255, gives "US_Front>=30", and only the upper end,
            // 0..200, gives "US_Front<=200".
            if (Min != ValMin && Max != ValMax)
            {
                return Name + " >= " + ValMin.ToString() + " and " + Name + " <= " + ValMax.ToString();
            }
            if (Min != ValMin)
            {
                return Name + ">=" + ValMin.ToString();
            }
            if (Max != ValMax)
            {
                return Name + "<=" + ValMax.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds one node's condition by running GenerateOneConditionStr over fixed sensor slots
        /// and joining the non-empty parts. It needs exactly 15 sensors and returns null for any
        /// other count. Slot 1 is US_Front on 0..255, slots 2 to 7 are the IR sensors on 0..1, and
        /// slot 14 is Time on 0..100000. The OverCanopy app adds slot 0 as MyState_1 on 0..1000 and
        /// slots 8 to 10 as CS_R, CS_G and CS_B on 0..255. Slots 11 to 13 are never read.
        /// </summary>
        private string GenerateConditionStr(SM_Node node)
        {
            if (node.State.sensors.Count != 15) { return null; }
            string strCondi = "";
            string str = "";
            str = GenerateOneConditionStr("US_Front", 0, 255, node.State.sensors[1].ValMin, node.State.sensors[1].ValMax);
            // Each block adds " and " only when strCondi already holds a part, so no leading
            // connector appears. Example: US_Front 0..100 with IR_L1 1..1 gives "US_Front<=100 and
            // IR_L1==1".
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_L3", 0, 1, node.State.sensors[2].ValMin, node.State.sensors[2].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_L2", 0, 1, node.State.sensors[3].ValMin, node.State.sensors[3].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_L1", 0, 1, node.State.sensors[4].ValMin, node.State.sensors[4].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_R1", 0, 1, node.State.sensors[5].ValMin, node.State.sensors[5].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_R2", 0, 1, node.State.sensors[6].ValMin, node.State.sensors[6].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("IR_R3", 0, 1, node.State.sensors[7].ValMin, node.State.sensors[7].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            str = GenerateOneConditionStr("Time", 0, 100000, node.State.sensors[14].ValMin, node.State.sensors[14].ValMax);
            if (str.Length > 0)
            {
                if (strCondi.Length > 0)
                {
                    strCondi = strCondi + " and " + str;
                }
                else
                {
                    strCondi = str;
                }
            }
            if (CS.Base.Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_AppID_OverCanopy)
            {
                str = GenerateOneConditionStr("MyState_1", 0, 1000, node.State.sensors[0].ValMin, node.State.sensors[0].ValMax);
                if (str.Length > 0)
                {
                    if (strCondi.Length > 0)
                    {
                        strCondi = strCondi + " and " + str;
                    }
                    else
                    {
                        strCondi = str;
                    }
                }
                str = GenerateOneConditionStr("CS_R", 0, 255, node.State.sensors[8].ValMin, node.State.sensors[8].ValMax);
                if (str.Length > 0)
                {
                    if (strCondi.Length > 0)
                    {
                        strCondi = strCondi + " and " + str;
                    }
                    else
                    {
                        strCondi = str;
                    }
                }
                str = GenerateOneConditionStr("CS_G", 0, 255, node.State.sensors[9].ValMin, node.State.sensors[9].ValMax);
                if (str.Length > 0)
                {
                    if (strCondi.Length > 0)
                    {
                        strCondi = strCondi + " and " + str;
                    }
                    else
                    {
                        strCondi = str;
                    }
                }
                str = GenerateOneConditionStr("CS_B", 0, 255, node.State.sensors[10].ValMin, node.State.sensors[10].ValMax);
                if (str.Length > 0)
                {
                    if (strCondi.Length > 0)
                    {
                        strCondi = strCondi + " and " + str;
                    }
                    else
                    {
                        strCondi = str;
                    }
                }
            }

            // When no sensor is narrowed, the condition becomes " 1", which is always true, so the
            // state always matches.
            if (strCondi.Length == 0) { return " 1"; }
            return strCondi;
        }

        /// <summary>
        /// Writes the node's action as assignment lines, each indented eight spaces and ended with
        /// "\r\n". The lines are Duration, then WheelLeft, WheelRight and LED_1 from actuators 0, 1
        /// and 2, so the node needs at least three actuators. For the OverCanopy app, a non-empty
        /// State_Action becomes one more line with its semicolons removed, so "x = 2;" is written
        /// as "x = 2".
        /// </summary>
        private string GenerateActionStr(SM_Node node)
        {
            string strAction = "";
            strAction += "        Duration = " + node.Action.Duration.ToString() + "\r\n";
            strAction += "        WheelLeft  = " + node.Action.actuators[0].val.ToString() + "\r\n";
            strAction += "        WheelRight = " + node.Action.actuators[1].val.ToString() + "\r\n";
            strAction += "        LED_1 = " + node.Action.actuators[2].val.ToString() + "\r\n";
            if (CS.Base.Doc.ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.ZALDEREN_AppID_OverCanopy)
            {
                if (node.Action.State_Action != null && node.Action.State_Action.Length > 0)
                {
                    strAction += "        " + node.Action.State_Action.Replace(";", "") + "\r\n";
                }
            }
            return strAction;
        }



        /// <summary>
        /// Overwrites the project's .py file with the PythonT template resource, replacing any
        /// earlier contents. If the file then exists, its path is reported and it is opened in
        /// Notepad.
        /// </summary>
        private void GenerateAndOpenPython()
        {
            string path = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".py";
            File.WriteAllText(path, Properties.Resources.PythonT);

            if (File.Exists(path))
            {
                LanHelp.Show("The AI Template for Python is generated : " + path, "Python语言的AI模板已经生成到：" + path);
                System.Diagnostics.Process.Start("notepad.exe", path);
            }
        }
        /// <summary>
        /// Opens help in order of preference: first a PDF, then a CHM file, each named ADC_ plus
        /// the default AppID, with "_CN" before the extension in Chinese mode. When neither file
        /// exists, a web page is opened. A file that exists but has no associated program stops
        /// with a message instead of falling through to the next choice.
        /// </summary>
        private void pB_Help_Click(object sender, EventArgs e)
        {
            try
            {
                string pth = CSF.Get(CSFolder.Root) + LanHelp.Get("Help\\ADC_"+ CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID() + ".pdf", "Help\\ADC_"+ CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID() + "_CN.pdf");
                if (File.Exists(pth))
                {
                    if(!FileAssociation.IsAssociated(".pdf"))
                    {
                        LanHelp.Show("Please set a default application for opening \".pdf\" file.", "请在视窗（Windows）系统中设置打开\".pdf\" 文件的默认应用程序.");
                        return;
                    }
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = pth;
                    FileAssociation.UseOpener(p.StartInfo);
                    p.Start();
                    return;
                }

                pth = CSF.Get(CSFolder.Root) + LanHelp.Get("Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID() + ".chm", "Help\\ADC_" + CS.Base.Doc.ZALDEREN_SYS.GetDeafault_AppID() + "_CN.chm");                
                if (File.Exists(pth))
                {
                    if (!FileAssociation.IsAssociated(".chm"))
                    {
                        LanHelp.Show("Please set a default application for opening \".chm\" file.", "请在视窗（Windows）系统中设置打开\".chm\" 文件的默认应用程序.");
                        return;
                    }
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = pth;
                    FileAssociation.UseOpener(p.StartInfo);
                    p.Start();
                    return;
                }
                System.Diagnostics.Process pWeb = new System.Diagnostics.Process();
                pWeb.StartInfo.FileName = @"https://www.robotlearning.example/category";
                FileAssociation.UseOpener(pWeb.StartInfo);
                pWeb.Start();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// A separate list is filled with Clone() of each global variable and passed to
        /// AddVariableForm by ref. AI_Manager.AI.GVariables is replaced with that list only when
        /// the dialog returns OK; otherwise it keeps its current list object. A null GVariables
        /// starts the dialog with an empty list.
        /// </summary>
        private void bt_Add_Var_Click(object sender, EventArgs e)
        {
            List<VariableDesp> varCopies = new List<VariableDesp>();
            if (AI_Manager.AI.GVariables != null)
            {
                foreach (VariableDesp variable in AI_Manager.AI.GVariables)
                {
                    varCopies.Add(variable.Clone());
                }
            }
            AddVariableForm variableForm = new AddVariableForm(ref varCopies);
            variableForm.Text = "Add Variables";
            variableForm.ShowDialog();
            if (variableForm.DialogResult == DialogResult.OK)
            {
                AI_Manager.AI.GVariables = varCopies;
            }
        }

        /// <summary>
        /// A key character equal to 6 opens the team folder in explorer.exe. If that fails, the
        /// error is logged and the folder path is shown in a message instead.
        /// </summary>
        private void RED_StateMachineForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 6)
            {
                try { System.Diagnostics.Process.Start("explorer.exe", CSF.Get(CSFolder.Team)); }
                catch (Exception ex) { CSF.Log(ex.Message); LanHelp.Show("Team folder: " + CSF.Get(CSFolder.Team), "队伍文件夹: " + CSF.Get(CSFolder.Team)); } // no explorer.exe under Mono
            }
        }

        /// <summary>
        /// Drives two countdowns held in iCloseCount. Values above 101 are the test-play close:
        /// each tick lowers the count, and the form closes when it reaches 101. Values from 2 to 9
        /// are a save-and-reload countdown that acts once the count reaches 1. Any other value,
        /// including 101 after a close, turns the timer off on that tick.
        /// </summary>
        private void timer_SC_Tick(object sender, EventArgs e)
        {

            #region  在测试运行的时候，计时处理关闭窗口

            if (iCloseCount > 101)
            {
                // From 103, the first tick gives 102 and the second gives 101, when Close runs.
                // The return keeps the timer on, and the next tick sees 101, falls through and
                // disables it.
                iCloseCount--;
                if (iCloseCount == 101)
                {
                    this.Close(); // ends the modal run; a hidden modal form leaves the other windows disabled under Mono
                }
                return;
            }
            #endregion

            // Example: a count of 3 becomes 2 on the first tick and returns, then becomes 1 on the
            // second tick, when the save and reload below run.
            if (iCloseCount > 1 && iCloseCount < 10)
            {
                iCloseCount--;

                if (iCloseCount > 1) return;


                // The save prompt appears only when there are unsaved edits. bProjectSaved is then
                // set true whatever the answer.
                if (!bProjectSaved)
                    if (MessageBox.Show(GP_SYS.Get("Do you want to save the project?", "保存当前工程？"), "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        bt_Save_Strategy_Click(null, null);
                    }
                bProjectSaved = true;

                bool bIsNew = false;
                // A null or empty ProjectFolder marks a project that was never saved to disk.
                if (AI_Manager.AI.ProjectFolder == null || AI_Manager.AI.ProjectFolder.Length == 0) { bIsNew = true; }

                string pth = AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp";
                // A saved project whose .smp file exists is reloaded from disk into a cleared
                // tree, and the form closes. A saved project without its .smp file matches neither
                // branch, so only the timer is stopped.
                if (File.Exists(pth) && (!bIsNew))
                {
                    tree_Strategy.Nodes[0].Nodes.Clear();
                    Inner_Load_Strategy(pth);
                    this.Close(); // as above
                    return;
                }
                // A new project has its name, folder and team fields cleared and a fresh AI
                // created. The strategy tree is rebuilt under the root node, which is selected,
                // expanded and relabelled before the form closes.
                if (bIsNew)
                {
                    AI_Manager.AI.ProjectName = null;
                    AI_Manager.AI.ProjectFolder = null;
                    AI_Manager.AI.TeamName = null;
                    AI_Manager.AI.TeamID = null;
                    Text = GP_SYS.Get(@" - ZalleRa Auto-Delivering AI Development Panel", @" - 酷思倍物流配送");

                    NewAI();
                    if (tree_Strategy.Nodes[0].Nodes != null) { tree_Strategy.Nodes[0].Nodes.Clear(); }
                    AI_Manager.CreateTree(tree_Strategy.Nodes[0]);
                    tree_Strategy.Nodes[0].Name = AI_Manager.AI.TeamName;
                    tree_Strategy.SelectedNode = tree_Strategy.Nodes[0];
                    SetNode(tree_Strategy.SelectedNode, true);
                    tree_Strategy.SelectedNode.ExpandAll();
                    tree_Strategy.Nodes[0].Text = GP_SYS.Get(@" Statements", " 语句");
                    AI_Manager.AI.AIVersion = ZALDEREN_SYS.GetAIString();

                    bProjectSaved = true;
                    this.Close(); // as above
                }
            }
            timer_SC.Enabled = false;
        }

        //编辑ai函数
        private void bt_Edit_AIFun_Click(object sender, EventArgs e)
        {
            #region //代码编辑
            // Both start functions are edited in one dialog, and nothing changes unless it returns
            // OK. The new code is stored before Build runs, so a syntax error leaves the edited
            // code in place and only reports the error.
            FunctionEidtForm txtForm = new FunctionEidtForm(
                AI_Manager.AI.funcGameStart,
                AI_Manager.AI.funcLoopStart);
            txtForm.TopMost = true;
            txtForm.ShowDialog(this);
            if (txtForm.DialogResult != DialogResult.OK) { return; }
            AI_Manager.AI.funcGameStart = txtForm.GetCode_GameStart();
            AI_Manager.AI.funcLoopStart = txtForm.GetCode_AILoopStart();

            if (!Build())
            {
                MessageBox.Show(GP_SYS.Get("Syntax Error!\r\n\r\nPlease check your code!Console may display more info.",
                    "语法错误!\r\n\r\n请检查代码!命令窗口可能显示更多信息。"), GP_SYS.Get("Syntax Error!", "语法错误"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

        }

        /// <summary>
        /// Releases the designer components when disposing is true, then lets the base Form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
