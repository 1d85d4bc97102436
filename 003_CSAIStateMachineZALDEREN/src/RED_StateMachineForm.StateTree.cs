/*
 * Edits a tree of state-machine statements whose TreeNodes hold an SM_Node in Tag, pairing a
 * sensor condition with an actuator action; SetNode creates a default SM_Node when a Tag is
 * missing. UpdateFromGUI copies the editor controls into the selected node's SM_Node before the
 * selection changes. SetNode then loads the new node's values back through UpdateToGUI and
 * refreshes menu items, buttons and icons. The shared fields Pre_TreeNode and ReselectState let
 * the select events syntax-check the node being left and force the selection back on error.
 * Load_StateMachine must run first, since it fills sensorCC and actuatorCC, which every copy step
 * walks.
 */
using CBase;
using DRANEBEX;
using DRANEBEX.AI;
using CS.Base.Doc;
using CS.ObjPara;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace  CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// This class creates the GUI for editing the state machine of the RED robot.
    /// </summary>
    public partial class RED_StateMachineForm : Form
    {
        /// <summary>
        /// Triggered when text in value textboxes has changed.
        /// Show correct color according to the setting.
        /// </summary>
        private void TB_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Finds the sensor row that owns the edited box and colours the box white when it
            // holds that bound's default, or lime otherwise. The default is 0 for a minimum box
            // and 255 for a maximum box. It then redraws the row's line-follow picture. Example:
            // typing 255 in a max box turns it white, while 200 turns it lime.
            TextBox tb = null;
            try
            {
                bool bMin = true;
                SensorControlComponent scc = new SensorControlComponent();
                // Only rows whose min control is a TextBox are matched. bMin stays true unless the
                // sender is the row's max box, which selects the 255 default.
                foreach(SensorControlComponent c in sensorCC)
                {
                    if (c.MinVal_Ctl == null || c.MaxVal_Ctl == null) continue;
                    if (!c.MinVal_Ctl.GetType().ToString().Contains("TextBox")) continue;
                    if (c.MaxVal_Ctl == sender)
                    {
                        scc = c;
                        tb = (TextBox)c.MaxVal_Ctl;
                        bMin = false;
                        break;
                    }
                    if (c.MinVal_Ctl == sender)
                    {
                        scc = c;
                        tb = (TextBox)c.MinVal_Ctl;
                        break;
                    }
                }
                // A sender that belongs to no text-box row leaves the handler with nothing
                // changed.
                if (tb == null) return;
                string n = LanHelp.Get("The value is from 0 to 255.", "取值范围是0到255。");
                // Empty text, or a number outside 0..255, returns early, so the colour stays as it
                // was and the picture is not redrawn.
                if (tb.Text == null || tb.Text.Length == 0) return;
                // Text that is not an integer, such as "12a", throws here. The catch logs the
                // message and paints the box red.
                int val = Convert.ToInt32(tb.Text);
                if (val < 0 || val > 255) return;
                int defaultValue = 0;
                if (!bMin) defaultValue = 255;
                if (val == defaultValue)
                    tb.ForeColor = Color.White;
                else
                    tb.ForeColor = Color.Lime;

                // Both bound boxes are passed, not only the edited one, so the picture reflects
                // the row's whole range.
                UpdateLineFollowPictureBox((PictureBox)scc.Disp_Ctl, (TextBox)scc.MinVal_Ctl, (TextBox)scc.MaxVal_Ctl);
            }
            catch(System.Exception exc)
            {
                CSF.Log(exc.Message);
                tb.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Triggered when text in operating time textboxes has changed.
        /// Show correct color according to the setting.
        /// </summary>
        private void TB_Time_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Applies the same colouring to the run-time bounds. The default is 0 for tb_Time_Min
            // and 1000 for any other sender. The text is parsed as a float, so decimals are
            // accepted, and values outside 0..1000 leave the colour untouched. Example: "0" in the
            // min box is white, "2.5" is lime and "abc" turns red through the catch.
            TextBox tb = null;
            try
            {
                bool bMin = false;
                tb = (TextBox)sender;
                if (tb == null) return;
                if (tb == tb_Time_Min) bMin = true;
                string n = LanHelp.Get("The value is from 0 to 1000.", "取值范围是0到1000。");
                if (tb.Text == null || tb.Text.Length == 0) return;
                double val = System.Convert.ToSingle(tb.Text);
                if (val < 0 || val > 1000) return;
                int defaultValue = 1000;
                if (bMin) defaultValue = 0;
                if (val == defaultValue)
                    tb.ForeColor = Color.White;
                else
                    tb.ForeColor = Color.Lime;
            }
            catch (System.Exception exc)
            {
                CSF.Log(exc.Message);
                tb.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// This procedure makes GUI controls enable or disable.
        /// </summary>
        private void EnableEditComponents(bool val)
        {
            // Turns every sensor control and actuator control on or off together; null entries in
            // either list are skipped.
            foreach (SensorControlComponent scc in sensorCC)
            {
                if (scc.MinVal_Ctl != null)
                    scc.MinVal_Ctl.Enabled = val;
                if (scc.MaxVal_Ctl != null)
                    scc.MaxVal_Ctl.Enabled = val;
                if (scc.Disp_Ctl != null)
                    scc.Disp_Ctl.Enabled = val;
            }

            foreach (ActuatorControlComponet acc in actuatorCC)
            {
                if (acc.component != null)
                    acc.component.Enabled = val;
            }
            this.cb_Duration.Enabled = val;
            // The advanced condition and action boxes are made read-only whatever val is, so they
            // cannot be typed into directly.
            tb_Adv_Action.ReadOnly = true;
            tb_Adv_State.ReadOnly = true;
            this.cb_AddOr.Enabled = val;
        }

		private void UpdateTreeNodeImageIndex(TreeNode nd1)
		{
			// Picks a tree icon from the node's action type: 1 for AT_SET_X_MOTORS, 2 for
			// AT_SET_X_PATH and 3 for anything else. Each is shifted by 3 when the node has
			// children, so a motor action with two children gets icon 4. The Tag must already hold
			// an SM_Node or the cast throws.
			int imageIndex = 3;
			ACTION_TYPE acType = ((SM_Node)nd1.Tag).Action.type;
			if (acType == ACTION_TYPE.AT_SET_X_MOTORS) imageIndex = 1;
			else if (acType == ACTION_TYPE.AT_SET_X_PATH) imageIndex = 2;

			if (nd1.Nodes.Count > 0) imageIndex = imageIndex + 3;

			// Setting SelectedImageIndex to the same value keeps the icon from changing when the
			// node is selected.
			nd1.ImageIndex = imageIndex;
			nd1.SelectedImageIndex = imageIndex;
		}

        /// <summary>
        /// This procedure updates the images of the tree nodes.
        /// </summary>
        private void UpdateTreeImageIndex()
        {
			try
			{
				// The root uses icon 0. The loops below restyle the nodes in the three levels
				// under it, and deeper nodes are not visited.
				tree_Strategy.Nodes[0].ImageIndex = 0;
				tree_Strategy.Nodes[0].SelectedImageIndex = 0;

				foreach (TreeNode nd1 in tree_Strategy.Nodes[0].Nodes)
				{
					UpdateTreeNodeImageIndex(nd1);

					if (nd1.Nodes.Count >= 1)
					{
						foreach (TreeNode nd2 in nd1.Nodes)
						{
							UpdateTreeNodeImageIndex(nd2);

							if (nd2.Nodes.Count >= 1)
							{
								foreach (TreeNode nd3 in nd2.Nodes)
								{
									UpdateTreeNodeImageIndex(nd3);
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// A failure, such as a Tag that is not an SM_Node, is logged and shown, and the
				// nodes not yet reached keep their old icons.
				CSF.Log(exc.Message);
				MessageBox.Show(exc.Message);
			}
        }

        private void UpdateSmallButtons()
        {
            // The small picture buttons copy the enabled state of context-menu items 0 (add), 1
            // (delete), 6 (move down) and 5 (move up). SetNode must therefore set those items
            // before calling here.
            pB_ST_Add.Enabled = Tree_Menu.Items[0].Enabled;
            pB_ST_Delete.Enabled = Tree_Menu.Items[1].Enabled;
            pB_ST_MoveDown.Enabled = Tree_Menu.Items[6].Enabled;
            pB_ST_MoveUp.Enabled = Tree_Menu.Items[5].Enabled;

            bt_AllButtons_MouseLeave(pB_ST_Add, null);
            bt_AllButtons_MouseLeave(pB_ST_Delete, null);
            bt_AllButtons_MouseLeave(pB_ST_MoveDown, null);
            bt_AllButtons_MouseLeave(pB_ST_MoveUp, null);
            bt_AllButtons_MouseLeave(pB_Help, null);
        }

        /// <summary>
        /// This procedure refreshes GUI. 
        /// </summary>
        private void SetNode(TreeNode node, bool isRoot)
        {
            // This is the common refresh after a selection change, an add, a rename or a move. It
            // ensures the node has a model object, enables menu items for the node's position,
            // loads its values into the editors and restyles the tree.
            if (node == null) return;

            // A node without a Tag gets a fresh SM_Node with its first three actuator values set
            // to 0 and a duration of at least 1. The duration must be at least 1 because
            // UpdateToGUI selects duration entry Duration - 1. On every call the node's Name is
            // copied into the SM_Node, which is how a rename reaches the model.
            if (node.Tag == null)
            {
                SM_Node sm_node = new SM_Node();
                sm_node.Init();
                if (sm_node.Action.actuators.Count >= 3)
                {
                    sm_node.Action.actuators[0].val = 0;
                    sm_node.Action.actuators[1].val = 0;
                    sm_node.Action.actuators[2].val = 0;
                }
                if (sm_node.Action.Duration == 0)
                    sm_node.Action.Duration = 1;
                node.Tag = sm_node;
            }
            ((SM_Node)node.Tag).Name = node.Name;


            // The root holds no statement of its own, so menu items 1 to 7 and both advanced-edit
            // buttons are disabled for it.
            if (isRoot == true)
            {
                Tree_Menu.Items[1].Enabled = false;
                Tree_Menu.Items[2].Enabled = false;
                Tree_Menu.Items[3].Enabled = false;
                Tree_Menu.Items[4].Enabled = false;
                Tree_Menu.Items[5].Enabled = false;
                Tree_Menu.Items[6].Enabled = false;
                Tree_Menu.Items[7].Enabled = false;
                this.bt_AdvCon_Edit.Enabled = false;
                this.bt_AdvAct_Edit.Enabled = false;
            }
            else
            {
                this.bt_AdvCon_Edit.Enabled = true;
                this.bt_AdvAct_Edit.Enabled = true;

                Tree_Menu.Items[1].Enabled = true;
                Tree_Menu.Items[2].Enabled = true;
                // Item 3 is enabled only while CacheItem holds a node.
                if (CacheItem.Node != null) Tree_Menu.Items[3].Enabled = true;
                else Tree_Menu.Items[3].Enabled = false;
                Tree_Menu.Items[4].Enabled = true;
                Tree_Menu.Items[5].Enabled = true;
                Tree_Menu.Items[6].Enabled = true;
                Tree_Menu.Items[7].Enabled = true;

                // Item 5 (move up) is off for the first sibling, and item 6 (move down) is off for
                // the last; both are off for an only child. Example: in a parent with 3 children,
                // the node at index 2 has Index + 1 == 3 == Count, so item 6 is disabled.
                if (node.Index == 0)
                    Tree_Menu.Items[5].Enabled = false;
                else
                    Tree_Menu.Items[5].Enabled = true;
                if (node.Parent.Nodes.Count == node.Index + 1)
                    Tree_Menu.Items[6].Enabled = false;
                else
                    Tree_Menu.Items[6].Enabled = true;
            }
            UpdateSmallButtons();
            UpdateToGUI((SM_Node)node.Tag);
            // The editors are enabled only for a non-root node.
            EnableEditComponents(!isRoot);
            UpdateTreeImageIndex();
        }

        /// <summary>
        /// This procedure initializes tree nodes.
        /// </summary>
        private void InitializeSTree(bool bClearNodes)
        {
            // Rebuilds the tree as a single root node named " " and selects it. Through SetNode
            // this gives the root a default SM_Node and disables all statement editing.
            tree_Strategy.Nodes.Clear();
            TreeNode tn = new TreeNode();
			tn.Name = " ";
            tn.ImageIndex = 0;
            tree_Strategy.Nodes.Add(tn);
            tree_Strategy.SelectedNode = tn;
            SetNode(tn, true);

            // With bClearNodes the three node lists of the AI model are emptied too; otherwise
            // they are kept.
            if (bClearNodes == true)
            {
                AI_Manager.AI.Nodes.Clear();
                AI_Manager.AI.Nodes0.Clear();
                AI_Manager.AI.Nodes1.Clear();
            }
            // A null team name is stored as an empty string, which makes the root caption "
            // Statements".
            if (AI_Manager.AI.TeamName == null) AI_Manager.AI.TeamName = "";
            tn.Text = AI_Manager.AI.TeamName + LanHelp.Get(" Statements", " 语句");
        }

        private void LoadActionPanel()
        {
            // Rebuilds the actuator list and AI_Manager.Actions from the board's output pins. Pins
            // without a name are skipped and do not use up a control, so the n-th named pin gets
            // the n-th entry of controls. Example: pins named "", "L", "R" map "L" to
            // NUD_WheelLeft (index 0) and "R" to NUD_WheelRight (index 1).
            int idx = -1;
            AI_Manager.Actions.Clear();
            actuatorCC.Clear();
            Control[] controls = { NUD_WheelLeft, NUD_WheelRight, cb_LED, nUD_SetState };
            foreach (ParameterDesp pin in AI_Manager.AI.MB_Interface.OutputPins)
            {
                if (pin.Name != null && pin.Name.Length >= 1)
                {
                    idx = idx + 1;
                    ActuatorControlComponet curACC = new ActuatorControlComponet();
                    curACC.component = controls[idx];
                    curACC.index = idx;
                    actuatorCC.Add(curACC);
                    AI_Manager.Actions.Add(pin);
                }
            }
        }

        /// <summary>
        /// This procedure loads the condition and action panels and initializes the tree.
        /// </summary>
        private void Load_StateMachine(bool bClearNodes)
        {
            // Clearing Pre_TreeNode first means no earlier node is syntax-checked on the next
            // selection.
            Pre_TreeNode = null;
            // Both panels must be loaded before InitializeSTree, because it calls SetNode and so
            // UpdateToGUI, which walks sensorCC and actuatorCC.
            LoadConditionPanel();
            LoadActionPanel();
            InitializeSTree(bClearNodes);
        }

        private void UpdateFromGUI_PB(SensorControlComponent scc, SM_State ai_st)
        {
            // Maps a three-state picture box to a sensor range through its Tag. Tag 0 stores 0..0,
            // Tag 1 or a null Tag stores 0..1, and any other integer stores 1..1; for example, Tag
            // 2 gives ValMin 1 and ValMax 1. A Tag that is not an int throws on the cast.
            int tagState = 0;
            if (scc.Disp_Ctl.Tag == null)
                tagState = 1;
            else
                tagState = (int)scc.Disp_Ctl.Tag;
            if (tagState == 0)
            {
                ai_st.sensors[scc.index].ValMin = 0;
                ai_st.sensors[scc.index].ValMax = 0;
                return;
            }
            else if (tagState == 1)
            {
                ai_st.sensors[scc.index].ValMin = 0;
                ai_st.sensors[scc.index].ValMax = 1;
                return;
            }
            else
            {
                ai_st.sensors[scc.index].ValMin = 1;
                ai_st.sensors[scc.index].ValMax = 1;
                return;
            }
        }
        private void UpdateFromGUI_nUD(SensorControlComponent scc, SM_State ai_st)
        {
            // NumericUpDown values are decimals, and the int cast truncates them, so 12.7 would be
            // stored as 12.
            ai_st.sensors[scc.index].ValMin = (int)((NumericUpDown)scc.MinVal_Ctl).Value;
            ai_st.sensors[scc.index].ValMax = (int)((NumericUpDown)scc.MaxVal_Ctl).Value;
        }
        private void UpdateFromGUI_TB(SensorControlComponent scc, SM_State ai_st)
        {
            // Each bound is parsed in its own try, so a bad min does not stop the max from being
            // read. A min that is not an integer shows a message in both languages, stores 0 and
            // writes "0" back into the box.
            try
            {
                ai_st.sensors[scc.index].ValMin = Convert.ToInt32(scc.MinVal_Ctl.Text);
            }
            catch (System.Exception exc)
            {
                LanHelp.Show(exc.Message +
                    "\r\n\r\nThe min value of the sensor " + scc.index.ToString() +
                    " sets to 0",
                    exc.Message +
                    "\r\n\r\n第" + scc.index.ToString() +
                    "传感器的最小值被置为0");
                ai_st.sensors[scc.index].ValMin = 0;
                scc.MinVal_Ctl.Text = "0";
            }
            try
            {
                ai_st.sensors[scc.index].ValMax = Convert.ToInt32(scc.MaxVal_Ctl.Text);
            }
            catch (System.Exception exc)
            {
                LanHelp.Show(exc.Message +
                    "\r\n\r\nThe max value of the sensor " + scc.index.ToString() +
                    " sets to 0",
                    exc.Message +
                    "\r\n\r\n第" + scc.index.ToString() +
                    "传感器的最大值被置为0");
                ai_st.sensors[scc.index].ValMax = 255;
                scc.MinVal_Ctl.Text = "0";
            }
        }

        /// <summary>
        /// This procedure takes the values from the GUI controls.
        /// Through this procedure, new values are saved. 
        /// </summary>
        private bool UpdateFromGUI()
        {
            // Nothing is saved when no node or the root is selected, and in those cases
            // Pre_TreeNode keeps its old value. Otherwise the selected node becomes Pre_TreeNode
            // before its Tag is checked.
            if (tree_Strategy.SelectedNode == null) return false;
            if (tree_Strategy.SelectedNode.Parent == null) return false;
            Pre_TreeNode = tree_Strategy.SelectedNode;
            SM_Node sm_node = (SM_Node)(tree_Strategy.SelectedNode.Tag);
            if (sm_node == null) return false;
            SM_State ai_st = sm_node.State;
            SM_Action ai_ac = sm_node.Action;
            foreach (SensorControlComponent scc in sensorCC)
            {
                // The time row is recognised by its min control being tb_Time_Min. Its text is
                // stored in hundredths, rounded by adding 0.005 before truncating; for example,
                // "1.5" gives (1.5 + 0.005) * 100 = 150.5, stored as 150. Every other row is read
                // as a pair of NumericUpDowns.
                if (scc.MinVal_Ctl == tb_Time_Min)
                {
                    ai_st.sensors[scc.index].ValMin = (int)((System.Convert.ToSingle(tb_Time_Min.Text) + 0.005) * 100);
                    ai_st.sensors[scc.index].ValMax = (int)((System.Convert.ToSingle(tb_Time_Max.Text) + 0.005) * 100);
                }
                else
                {
                    UpdateFromGUI_nUD(scc, ai_st);
                }
            }
            // The And/Or choice is stored as the combo box's selected item cast to string.
            ai_st.AndOr = (string)this.cb_AddOr.SelectedItem;
            ai_st.Adv_State = this.tb_Adv_State.Text;
            // cb_Duration holds DurationItem objects, and the chosen item's duration is stored
            // unchanged.
            DurationItem di = (DurationItem)cb_Duration.SelectedItem;
            ai_ac.Duration = di.duration;
            ai_ac.Adv_Action = tb_Adv_Action.Text;
            // Each actuator value is read according to its control's type name. A ComboBox gives
            // its selected index, a NumericUpDown its truncated value, a PictureBox its integer
            // Tag and a CheckBox 1 or 0. Controls of other types leave the stored value unchanged.
            foreach (ActuatorControlComponet acc in actuatorCC)
            {
                if (acc.component != null)
                {
                    int idx = acc.index;
                    if (acc.component.GetType().ToString().Contains("ComboBox"))
                    {
                        ai_ac.actuators[idx].val = ((ComboBox)acc.component).SelectedIndex;
                    }
                    else if (acc.component.GetType().ToString().Contains("NumericUpDown"))
                        ai_ac.actuators[idx].val = (int)((NumericUpDown)acc.component).Value;
                    else if (acc.component.GetType().ToString().Contains("PictureBox"))
                    {
                        // A PictureBox whose Tag is not a boxed int shows a message and returns
                        // false. Actuators handled before it have already been written.
                        try
                        {
                            ai_ac.actuators[idx].val = (int)((PictureBox)acc.component).Tag;
                        }
                        catch
                        {
                            MessageBox.Show(acc.component.ToString() + LanHelp.Get(" is not a value!", "必须是一个数值！"));
                            return false;
                        }
                    }
                    else if (acc.component.GetType().ToString().Contains("CheckBox"))
                    {
                        if (((CheckBox)acc.component).Checked)
                            ai_ac.actuators[idx].val = 1;
                        else
                            ai_ac.actuators[idx].val = 0;
                    }
                }
            }
            return true;
        }

        private bool IsStatementOK()
        {
            return true;
        }

        private void tree_Strategy_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // UpdateFromGUI also records the node being left in Pre_TreeNode, which AfterSelect
            // then syntax-checks. While ReselectState is nonzero a programmatic reselection is under way,
            // so nothing is saved and the state moves on to 2.
            if (ReselectState == 0) UpdateFromGUI();
            else ReselectState = 2;
        }

        /// <summary>
        /// Counts ancestors up to four: the root is 0, its children 1, grandchildren 2 and
        /// great-grandchildren 3, and anything deeper returns 4.
        /// </summary>
        private int GetTreeLevel(TreeNode node)
        {
            if (node.Parent == null) return 0;
            node = node.Parent;
            if (node.Parent == null) return 1;
            node = node.Parent;
            if (node.Parent == null) return 2;
            node = node.Parent;
            if (node.Parent == null) return 3;
            return 4;
        }

        /// <summary>
        /// Checks the selected node's sensor ranges and returns false at the first bad row, after
        /// showing which rule failed. It accepts when there is no Pre_TreeNode or no Tag.
        /// </summary>
        private bool CheckAction()
        {
            if (Pre_TreeNode == null) return true;
            SM_Node sm_node = (SM_Node)(tree_Strategy.SelectedNode.Tag);
            if (sm_node == null) return true;
            SM_State ai_st = sm_node.State;
            SM_Action ai_ac = sm_node.Action;

            // Rows 0, 1 and 11 are not checked. Rows 2 to 9 are named "Line Follow Sensor 1" to
            // "8" and must lie in 0..255. Row 10 (Tilt) must lie in -90..90, row 12 (Rotation) in
            // 0..360 and row 13 (Time) in 0..1000. Any later row keeps the 0..255 limits with an
            // empty name. Example: row 3 is "Line Follow Sensor 2".
            for (int idx = 2; idx < ai_st.sensors.Count; idx++)
            {
                if (idx == (12 - 1)) continue;
                string sensorName = "";
                int iMin = 0;
                int iMax = 255;
                int ivMin = ai_st.sensors[idx].ValMin;
                int ivMax = ai_st.sensors[idx].ValMax;
                if (idx < 10)
                {
                    sensorName = "Line Follow Sensor " + (idx - 1).ToString();
                }
                if (idx == 10)
                {
                    iMin = -90;
                    iMax = 90;
                    sensorName = "Tilt";
                }
                if (idx == 12)
                {
                    sensorName = "Rotation";
                    iMin = 0;
                    iMax = 360;
                }
                if (idx == 13)
                {
                    sensorName = "Time";
                    iMin = 0;
                    iMax = 1000;
                }

                // The order of the checks decides the message, because Min > Max is tested before
                // either bound. Example: Tilt with Min -80 and Max -95 reports that Min is larger
                // than Max, even though Max is also below -90.
                if (ivMin > ivMax)
                {
                    LanHelp.Show(sensorName + ": Min is larger than Max.",
                        sensorName + ": 最小取值不能大于最大取值.");
                    return false;
                }
                if (ivMin < iMin)
                {
                    LanHelp.Show(sensorName + ": Min must no less than " + iMin.ToString() + ".",
                        sensorName + ": 最小取值必须不小于" + iMin.ToString() + ".");
                    return false;
                }
                if (ivMax > iMax)
                {
                    LanHelp.Show(sensorName + ": Max must no more than " + iMax.ToString() + ".",
                        sensorName + ": 最大取值必须不大于" + iMax.ToString() + ".");
                    return false;
                }
            }
            return true;
        }
        private bool CheckStatement(string state, string action, ref string error_info)
        {
            // Hands the syntax check to AI_Manager. When the error text mentions "test/ait.c", its
            // first 14 characters are dropped before it is shown.
            bool bIsRight = AI_Manager.CheckStatement(state, action, ref error_info);
            if (error_info != null && error_info.Contains("test/ait.c"))
            {
                error_info = error_info.Remove(0,14);
            }
            return bIsRight;
        }

        /// <summary>
        /// This procedure updates color of GUI controls when selecting a new tree node.
        /// </summary>
        private void tree_Strategy_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A statement is checked only when the selection actually moves away from it. On a
            // syntax error ReselectState becomes 1 and the selection is forced back. That reselection
            // runs BeforeSelect, which sees a nonzero state, sets it to 2 and skips saving. It
            // then reaches AfterSelect again, where the else branch resets the state to 0 without
            // calling SetNode, so the editors keep showing the faulty text for correction.
            if(ReselectState == 0 && Pre_TreeNode != null && Pre_TreeNode != tree_Strategy.SelectedNode)
            {
                // Pre_TreeNode is the node just left, recorded by UpdateFromGUI in BeforeSelect,
                // so the advanced texts checked here are the ones just saved.
                SM_Node sm_node = (SM_Node)(Pre_TreeNode.Tag);
                string error_info = "";
                if (!CheckStatement(sm_node.State.Adv_State, sm_node.Action.Adv_Action, ref error_info))
                {
                    ReselectState = 1;
                    // Reassigning SelectedNode re-enters BeforeSelect and AfterSelect, which is
                    // why ReselectState is set to 1 before this line.
                    tree_Strategy.SelectedNode = Pre_TreeNode;
                    LanHelp.Show("Syntax error : check Advance Condition or Advance Action.!\r\n" + error_info,
                        "语法错误 : 检查高级条件和高级行动!\r\n" + error_info);
                    return;
                }
            }
            // Level 0 is the root, which SetNode shows with editing disabled.
            if (ReselectState == 0 && tree_Strategy.SelectedNode != null)
            {
                TreeNode cur_node = tree_Strategy.SelectedNode;
                if (GetTreeLevel(cur_node) == 0)
                    SetNode(cur_node, true);
                else
                    SetNode(cur_node, false);
            }
            else
            {
                ReselectState = 0;
            }
        }
        /// <summary>
        /// Loads a NumericUpDown pair. A stored value outside the control's Minimum..Maximum makes
        /// the Value setter throw ArgumentOutOfRangeException.
        /// </summary>
        private void UpdateToGUI_nUD(SensorControlComponent scc, SM_State ai_st)
        {
            ((NumericUpDown)scc.MinVal_Ctl).Value = ai_st.sensors[scc.index].ValMin;
            ((NumericUpDown)scc.MaxVal_Ctl).Value = ai_st.sensors[scc.index].ValMax;
        }
        /// <summary>
        /// Writes both bounds into text boxes as numbers without the divide-by-100 scaling that
        /// UpdateToGUI applies to the time row.
        /// </summary>
        private void UpdateToGUI_TB(SensorControlComponent scc, SM_State ai_st)
        {
            ((TextBox)scc.MinVal_Ctl).Text = ((float)ai_st.sensors[scc.index].ValMin).ToString();
            ((TextBox)scc.MaxVal_Ctl).Text = ((float)ai_st.sensors[scc.index].ValMax).ToString();
        }

        /// <summary>
        /// This procedure updates GUI.
        /// </summary>
        private bool UpdateToGUI(SM_Node ai_node)
        {
            // Does the reverse of UpdateFromGUI: it returns false only for a null node and
            // otherwise fills the editors from the node's model. The time row is divided by 100,
            // so a stored 150 shows as "1.5".
            if (ai_node == null) return false;
            SM_State ai_st = ai_node.State;
            SM_Action ai_ac = ai_node.Action;
            foreach (SensorControlComponent scc in sensorCC)
            {
                int idx = scc.index;
                if (scc.MinVal_Ctl == tb_Time_Min)
                {
                    ((TextBox)scc.MaxVal_Ctl).Text = ((float)ai_st.sensors[idx].ValMax / 100).ToString();
                    ((TextBox)scc.MinVal_Ctl).Text = ((float)ai_st.sensors[idx].ValMin / 100).ToString();
                }
                else
                {
                    UpdateToGUI_nUD(scc, ai_st);
                }
            }
            // Only ComboBox and NumericUpDown actuators are loaded here; a ComboBox value becomes
            // cb_LED's selected index.
            foreach (ActuatorControlComponet acc in actuatorCC)
            {
                int idx = acc.index;
                int val = ai_ac.actuators[idx].val;
                if (acc.component.GetType().ToString().Contains("ComboBox"))
                    cb_LED.SelectedIndex = val;
                if (acc.component.GetType().ToString().Contains("NumericUpDown"))
                    ((NumericUpDown)acc.component).Value = val;
            }
            // Duration 1 selects the first cb_Duration entry, so durations count from 1 against
            // the list's 0-based index.
            this.cb_Duration.SelectedIndex = ai_ac.Duration - 1;
            tb_Adv_State.Text = ai_st.Adv_State;
            tb_Adv_Action.Text = ai_ac.Adv_Action;
            cb_AddOr.SelectedItem = ai_st.AndOr;
            return true;
        }

        /// <summary>
        /// This procedure saves and checks the current statement before a node is added.
        /// </summary>
        private bool BeforeAddNode()
        {
            // Saves the editors first. When the root is selected, UpdateFromGUI returns before
            // touching Pre_TreeNode, so Pre_TreeNode may still point at the last node left. If
            // that node fails the syntax check, it is selected again and false stops the add.
            UpdateFromGUI();
            if (Pre_TreeNode == null) return true;
            SM_Node sm_node = (SM_Node)(Pre_TreeNode.Tag);
            string error_info = "";
            if (!CheckStatement(sm_node.State.Adv_State, sm_node.Action.Adv_Action, ref error_info))
            {
                tree_Strategy.SelectedNode = Pre_TreeNode;
                LanHelp.Show("Syntax error : check Advance Condition and Advance Action.!\r\n" + error_info,
                    "语法错误 : 检查高级条件和高级行动!\r\n" + error_info);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Add leaf at an existing level.
        /// </summary>
        private void addLeafAtCurrentLevel()
        {
            // Inserts a sibling directly after the selected node. Example: selecting the child at
            // index 2 puts the new node at index 3, and later siblings move down by one. The root
            // has no parent, so it is refused.
            if (tree_Strategy.SelectedNode.Parent == null)
            {
                LanHelp.Show("You can't add branch or leaf at root level, please add a branch or leaf under root level.", "根目录下不能添加语句, 请在根目录下添加语句.");
                return;
            }
            NodeNameForm nnf = new NodeNameForm();
            // Cancelling the name dialog leaves the tree unchanged.
            if (nnf.ShowDialog(this) == DialogResult.Cancel) return;
            TreeNode tn = new TreeNode();
            tn.Name = nnf.mn_name;
            tn.Text = nnf.mn_name;
            tree_Strategy.SelectedNode.Parent.Nodes.Insert(tree_Strategy.SelectedNode.Index + 1, tn);
            bProjectSaved = false;
            tree_Strategy.SelectedNode.ExpandAll();
            // Selecting the new node runs the select events, and SetNode then gives it a default
            // SM_Node with editing enabled.
            tree_Strategy.SelectedNode = tn;
            SetNode(tn, false);
        }

        /// <summary>
        /// Triggered when clicking "Add" at the menu strip.
        /// </summary>
        private void addLeafAtSubLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A failed save-and-check of the current statement aborts the add.
            if (!BeforeAddNode()) return;
            int curTreeLevel = GetTreeLevel(tree_Strategy.SelectedNode);
            // With a non-root node selected, the new node becomes a sibling. Only with the root
            // selected is a child inserted at index 0 of the root.
            if (curTreeLevel > 0)
            {
                addLeafAtCurrentLevel();
                return;
            }
            // This is reached only at level 0, so it compares 0 with SM_AI.tree_max_depth.
            if (curTreeLevel == SM_AI.tree_max_depth)
            {
                LanHelp.Show("Only 3 levels are supported!", "最多支持三层语句!");
                return;
            }
            NodeNameForm nnf = new NodeNameForm();
            if (nnf.ShowDialog(this) == DialogResult.Cancel) return;
            TreeNode tn = new TreeNode();
            tn.Name = nnf.mn_name;
            tn.Text = nnf.mn_name;
            tree_Strategy.SelectedNode.Nodes.Insert(0, tn);
            tree_Strategy.SelectedNode.ExpandAll();
            tree_Strategy.SelectedNode = tn;
            SetNode(tn, false);
            bProjectSaved = false;
        }

        /// <summary>
        /// Delete the selected tree node.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The root cannot be removed. Any other node is removed with all of its children once
            // the user answers Yes.
            if (tree_Strategy.SelectedNode.Parent == null)
            {
                LanHelp.Show("The root TreeNode can't be removed!", "根目录不能被删除!");
                return;
            }
            if (LanHelp.Show("Do you want to remove the statement : " + tree_Strategy.SelectedNode.Text + "?",
                "删除语句 : " + tree_Strategy.SelectedNode.Text + "?", LanHelp.Get("Confirm", "确认"), MessageBoxButtons.YesNo)
                == DialogResult.Yes)
            {
                tree_Strategy.SelectedNode.Remove();
                bProjectSaved = false;
            }
        }

        /// <summary>
        /// Modify the name of a tree node.
        /// </summary>
        private void changeNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the editors before the dialog, because SetNode afterwards reloads them from
            // the model and would otherwise discard unsaved edits. SetNode also copies the new
            // name into the node's SM_Node.
            if (tree_Strategy.SelectedNode.Parent == null) return;
            if (tree_Strategy.SelectedNode == null) return;
            UpdateFromGUI();
            NodeNameForm nnf = new NodeNameForm(tree_Strategy.SelectedNode.Name);
            if (nnf.ShowDialog(this) == DialogResult.Cancel) return;
            tree_Strategy.SelectedNode.Name = nnf.mn_name;
            tree_Strategy.SelectedNode.Text = nnf.mn_name;
            bProjectSaved = false;
            SetNode(tree_Strategy.SelectedNode, false);
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moving down needs a non-root node that is not already the last sibling.
            if (tree_Strategy.SelectedNode == null) return;
            if (tree_Strategy.SelectedNode.Parent == null) return;
            TreeNode parent = tree_Strategy.SelectedNode.Parent;
            if (tree_Strategy.SelectedNode.Index == parent.Nodes.Count - 1) return;

            // The editors are saved first because SetNode at the end reloads them from the model.
            UpdateFromGUI();
            TreeNode node = tree_Strategy.SelectedNode;
            // The target index is computed before removal. After the removal the old next sibling
            // slides into the freed slot, so inserting at Index + 1 places the node after it.
            // Example: A, B, C with B at index 1 becomes A, C, B.
            int newIndex = tree_Strategy.SelectedNode.Index + 1;
            parent.Nodes.Remove(tree_Strategy.SelectedNode);
            parent.Nodes.Insert(newIndex, node);

            bProjectSaved = false;
            tree_Strategy.SelectedNode = node;
            tree_Strategy.SelectedNode.ExpandAll();
            SetNode(tree_Strategy.SelectedNode, false);
        }
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tree_Strategy.SelectedNode == null) return;
            if (tree_Strategy.SelectedNode.Parent == null) return;
            if (tree_Strategy.SelectedNode.Index == 0) return;
            UpdateFromGUI();

            TreeNode node = tree_Strategy.SelectedNode;
            TreeNode parent = tree_Strategy.SelectedNode.Parent;
            // Example: A, B, C with B at index 1 gives newIndex 0, and removing then inserting
            // yields B, A, C.
            int newIndex = tree_Strategy.SelectedNode.Index - 1;

            parent.Nodes.Remove(tree_Strategy.SelectedNode);
            parent.Nodes.Insert(newIndex, node);

            bProjectSaved = false;
            tree_Strategy.SelectedNode = node;
            tree_Strategy.SelectedNode.ExpandAll();
            SetNode(tree_Strategy.SelectedNode, false);
        }
        /// <summary>
        /// Create a new project.
        /// </summary>
        private void bt_NewProject_Click(object sender, EventArgs e)
        {
            // Selecting the root first runs the select events, so edits to the current statement
            // are saved before the prompt.
            tree_Strategy.SelectedNode = tree_Strategy.Nodes[0];
            // The save prompt appears only when the root has children. Cancel aborts, Yes saves
            // through the save button's handler and No continues without saving.
            if (tree_Strategy.Nodes[0].Nodes.Count > 0)
            {
                DialogResult dr = LanHelp.Show("Would you like to save the current project?", "保存当前工程?", LanHelp.Get("Confirm", "确定"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel) return;
                if (dr == DialogResult.Yes)
                    bt_Save_Strategy_Click(null, null);
            }
            CreateProjFrm prj = new CreateProjFrm(AI_Manager.AI.TeamID, AI_Manager.AI.TeamName, AI_Manager.AI.ProjectName, AI_Manager.AI.ProjectFolder);
            // Any result other than OK from the project dialog leaves the current project
            // untouched.
            if (prj.ShowDialog(this) != DialogResult.OK) return;
            bNewProject = false;
            AI_Manager.AI.ProjectName = prj.pProjName;
            AI_Manager.AI.ProjectFolder = prj.pProjFolder;
            AI_Manager.AI.TeamName = prj.pTeamName;
            AI_Manager.AI.TeamID = prj.pTeamID;
            AI_Manager.AI.iProLanID = (int)LanHelp.iProgLan;
            this.Text = prj.pProjName + LanHelp.Get(" - CoSpace Auto-Delivering AI Development Panel", " - 酷思倍物流配送");
            NewAI();
            // The old children are cleared, and AI_Manager.CreateTree builds the new project's
            // nodes under the same root.
            if (tree_Strategy.Nodes[0].Nodes != null) tree_Strategy.Nodes[0].Nodes.Clear();
            AI_Manager.CreateTree(tree_Strategy.Nodes[0]);
            tree_Strategy.Nodes[0].Name = AI_Manager.AI.TeamName;
            tree_Strategy.SelectedNode = tree_Strategy.Nodes[0];
            SetNode(tree_Strategy.SelectedNode, true);
            tree_Strategy.SelectedNode.ExpandAll();
            tree_Strategy.Nodes[0].Text = AI_Manager.AI.TeamName + LanHelp.Get(" Statements", " 语句");
            AI_Manager.AI.AIVersion = ZALDEREN_SYS.GetAIString();
            // The new project is written at once to ProjectFolder + ProjectName + ".smp", joined
            // as plain strings with no separator added, and then counts as saved.
            AI_Manager.SaveAIGUI(tree_Strategy.Nodes[0], AI_Manager.AI.ProjectFolder + AI_Manager.AI.ProjectName + ".smp");
            bProjectSaved = true;
        }

        private void UpdateDefaultGlobalVariable()
        {
            // Ensures three global variables exist: Duration with initial value "0", CurAction
            // with "-1" and CurGame with "0". All are RT_U32 scalars with array length 0.
            List<VariableDesp> defaults = new List<VariableDesp>();
            VariableDesp defaultVar = new VariableDesp();
            defaultVar.Name = "Duration"; defaultVar.VarType = VariableType.RT_U32; defaultVar.ArraryLength = 0; defaultVar.InitialValue = "0";
            defaults.Add(defaultVar);
            defaultVar = new VariableDesp();
            defaultVar.Name = "CurAction"; defaultVar.VarType = VariableType.RT_U32; defaultVar.ArraryLength = 0; defaultVar.InitialValue = "-1";
            defaults.Add(defaultVar);
            defaultVar = new VariableDesp();
            defaultVar.Name = "CurGame"; defaultVar.VarType = VariableType.RT_U32; defaultVar.ArraryLength = 0; defaultVar.InitialValue = "0";
            defaults.Add(defaultVar);

            bool found;
            // A default is added only when no existing variable has exactly the same name,
            // compared case-sensitively. An existing variable with that name keeps its own type
            // and initial value.
            foreach (VariableDesp vDesp in defaults)
            {
                found = false;
                foreach (VariableDesp existing in AI_Manager.AI.GVariables)
                {
                    if (vDesp.Name.Equals(existing.Name)) found = true;
                }
                if (!found) AI_Manager.AI.GVariables.Add(vDesp);
            }
        }
    }
}
