/*
 * A modal editor for a list of global variables that works on the caller's list object itself. The
 * constructor keeps the caller's list, and FillList redraws the list box from it after every
 * change. Add, Change and Delete check their input through CheckName and CheckInit, which show a
 * message and return false on bad input. Change and Delete also refuse entries that
 * IsEditorVariable protects. Each button changes the list at once, and OK and Cancel only set
 * DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CBase;

using DRANEBEX.AI;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Edits the project's global variables. The caller passes a list of copies; the dialog adds,
    /// changes and removes entries of that same list, and the caller keeps it only when the dialog
    /// ends with OK. New variables are integers (VariableType.Int16) without an array length.
    /// </summary>
    public class AddVariableForm : Form
    {
        // The globals the editor itself adds to every project (see NewAI); their names stay.
        private static readonly string[] EditorVariables = { "Duration", "CurAction", "CurGame" };

        /// <summary>
        /// This is the same list object the caller passed. List box row i shows _vars[i], because
        /// FillList adds the rows in list order, and every handler relies on that match.
        /// </summary>
        private List<VariableDesp> _vars;

        private IContainer components = null;
        private ListBox lB_Variables;
        private Label lb_Name;
        private Label lb_Init;
        private TextBox tb_Name;
        private TextBox tb_Init;
        private Button bt_Add;
        private Button bt_Change;
        private Button bt_Delete;
        private Button bt_OK;
        private Button bt_Cancel;

        public AddVariableForm(ref List<VariableDesp> vars)
        {
            // If the caller passes null, a new empty list is created and written back through ref,
            // so the caller's variable then points to the list that is edited.
            if (vars == null)
                vars = new List<VariableDesp>();
            _vars = vars;
            InitializeComponent();
            FillList(-1);
        }

        private void FillList(int select)
        {
            lB_Variables.Items.Clear();
            foreach (VariableDesp v in _vars)
                lB_Variables.Items.Add(v.Name + " = " + v.InitialValue);
            // An index out of range, such as -1 at start or after deleting the last entry, leaves
            // nothing selected.
            if (select >= 0 && select < lB_Variables.Items.Count)
                lB_Variables.SelectedIndex = select;
        }

        private bool IsEditorVariable(VariableDesp v)
        {
            // An entry is protected when it is flagged ReadOnly or when its name is Duration,
            // CurAction or CurGame.
            return v.ReadOnly || Array.IndexOf(EditorVariables, v.Name) >= 0;
        }

        /// <summary>
        /// A name must be a C and Python identifier, unused by the other entries, the robot's pins
        /// and the reserved words of the project.
        /// </summary>
        private bool CheckName(string name, VariableDesp self)
        {
            // For example, "_x1" passes, while "1x", "a-b" and the empty string fail, since the
            // first character class needs exactly one character.
            if (!Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                LanHelp.Show("A variable name starts with a letter or '_' and holds only letters, digits and '_'.",
                    "变量名以字母或'_'开头, 只能包含字母、数字和'_'。");
                return false;
            }
            // self is skipped so that an entry does not clash with its own name. The comparison is
            // case-sensitive, so "Count" and "count" do not clash.
            foreach (VariableDesp v in _vars)
            {
                if (v != self && name.Equals(v.Name))
                {
                    LanHelp.Show("The variable " + name + " exists already.", "变量 " + name + " 已经存在。");
                    return false;
                }
            }
            bool reserved = false;
            // If any lookup here throws, the message is logged and reserved stays false, so the
            // name is accepted.
            try
            {
                MotherBoard_Interface mbi = AI_Manager.AI.MB_Interface;
                foreach (List<ParameterDesp> pins in new List<ParameterDesp>[] { mbi.InputPins, mbi.OutputPins, mbi.InOutPins })
                    foreach (ParameterDesp p in pins)
                        if (name.Equals(p.Name)) reserved = true;
                // IsUniqueWord also refuses the project's current variables; those are checked above.
                bool inProject = false;
                foreach (VariableDesp v in AI_Manager.AI.GVariables)
                    if (name.Equals(v.Name)) inProject = true;
                if (!inProject && !AI_Manager.IsUniqueWord(name)) reserved = true;
            }
            catch (Exception ex)
            {
                CS.Base.Doc.CSF.Log(ex.Message);
            }
            if (reserved)
            {
                LanHelp.Show(name + " is a reserved word or a robot pin.", name + " 是保留字或机器人接口名。");
                return false;
            }
            return true;
        }

        private bool CheckInit(string init)
        {
            int val;
            // A leading sign is accepted, so "-5" passes, while "1.5" and "0x10" fail.
            if (!int.TryParse(init, out val))
            {
                LanHelp.Show("The initial value must be an integer.", "初始值必须是整数。");
                return false;
            }
            return true;
        }

        private void lB_Variables_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = lB_Variables.SelectedIndex;
            if (i < 0 || i >= _vars.Count)
                return;
            tb_Name.Text = _vars[i].Name;
            tb_Init.Text = _vars[i].InitialValue;
        }

        private void bt_Add_Click(object sender, EventArgs e)
        {
            string name = tb_Name.Text.Trim();
            string init = tb_Init.Text.Trim();
            // An empty initial value becomes "0". A blank name still goes to CheckName and fails
            // the pattern there.
            if (init.Length == 0) init = "0";
            if (!CheckName(name, null) || !CheckInit(init))
                return;
            VariableDesp vd = new VariableDesp();
            vd.Name = name;
            vd.VarType = VariableType.Int16;
            vd.ArraryLength = 0;
            vd.InitialValue = init;
            _vars.Add(vd);
            // Selecting the new row raises SelectedIndexChanged, which copies its values back into
            // the text boxes.
            FillList(_vars.Count - 1);
        }

        private void bt_Change_Click(object sender, EventArgs e)
        {
            int i = lB_Variables.SelectedIndex;
            if (i < 0 || i >= _vars.Count)
                return;
            VariableDesp vd = _vars[i];
            string name = tb_Name.Text.Trim();
            string init = tb_Init.Text.Trim();
            // CheckName runs only when the name changes. A protected entry can therefore still get
            // a new initial value. Nothing is written until every check passes, so a refused edit
            // leaves the entry as it was.
            if (!name.Equals(vd.Name))
            {
                if (IsEditorVariable(vd))
                {
                    LanHelp.Show("The variable " + vd.Name + " can't be renamed.", "变量 " + vd.Name + " 不能改名。");
                    return;
                }
                if (!CheckName(name, vd))
                    return;
            }
            if (!CheckInit(init))
                return;
            vd.Name = name;
            vd.InitialValue = init;
            FillList(i);
        }

        private void bt_Delete_Click(object sender, EventArgs e)
        {
            int i = lB_Variables.SelectedIndex;
            if (i < 0 || i >= _vars.Count)
                return;
            if (IsEditorVariable(_vars[i]))
            {
                LanHelp.Show("The variable " + _vars[i].Name + " can't be removed.", "变量 " + _vars[i].Name + " 不能删除。");
                return;
            }
            _vars.RemoveAt(i);
            // For example, deleting row 2 of 3 leaves 2 entries, so row 1 is selected. Deleting
            // the only entry gives -1, nothing is selected, and the text boxes keep the old text.
            FillList(Math.Min(i, _vars.Count - 1));
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
        /// <summary>
        /// Each button is added to Controls here, so InitializeComponent adds only the list box,
        /// labels and text boxes itself.
        /// </summary>
        private Button MakeButton(string name, string text, int x, int y, int tab, EventHandler click)
        {
            Button bt = new Button();
            bt.BackColor = Color.FromArgb(99, 99, 99);
            bt.FlatStyle = FlatStyle.Flat;
            bt.ForeColor = Color.White;
            bt.Location = new Point(x, y);
            bt.Name = name;
            bt.Size = new Size(95, 28);
            bt.TabIndex = tab;
            bt.Text = text;
            bt.UseVisualStyleBackColor = false;
            bt.Click += click;
            this.Controls.Add(bt);
            return bt;
        }

        /// <summary>
        /// The controls are built in code, and LanHelp.Get picks the English or Chinese text for
        /// each one. Setting CancelButton lets the Esc key run bt_Cancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lB_Variables = new ListBox();
            this.lb_Name = new Label();
            this.lb_Init = new Label();
            this.tb_Name = new TextBox();
            this.tb_Init = new TextBox();
            this.SuspendLayout();

            this.lB_Variables.BackColor = Color.FromArgb(46, 46, 52);
            this.lB_Variables.ForeColor = Color.White;
            this.lB_Variables.IntegralHeight = false;
            this.lB_Variables.Location = new Point(12, 12);
            this.lB_Variables.Name = "lB_Variables";
            this.lB_Variables.Size = new Size(220, 236);
            this.lB_Variables.TabIndex = 0;
            this.lB_Variables.SelectedIndexChanged += new EventHandler(this.lB_Variables_SelectedIndexChanged);

            this.lb_Name.AutoSize = true;
            this.lb_Name.ForeColor = Color.White;
            this.lb_Name.Location = new Point(248, 14);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Text = LanHelp.Get("Name", "名字");

            this.tb_Name.BackColor = Color.FromArgb(62, 62, 68);
            this.tb_Name.ForeColor = Color.White;
            this.tb_Name.Location = new Point(248, 32);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Size = new Size(200, 20);
            this.tb_Name.TabIndex = 1;

            this.lb_Init.AutoSize = true;
            this.lb_Init.ForeColor = Color.White;
            this.lb_Init.Location = new Point(248, 62);
            this.lb_Init.Name = "lb_Init";
            this.lb_Init.Text = LanHelp.Get("Initial value", "初始值");

            this.tb_Init.BackColor = Color.FromArgb(62, 62, 68);
            this.tb_Init.ForeColor = Color.White;
            this.tb_Init.Location = new Point(248, 80);
            this.tb_Init.Name = "tb_Init";
            this.tb_Init.Size = new Size(200, 20);
            this.tb_Init.TabIndex = 2;
            this.tb_Init.Text = "0";

            this.Controls.Add(this.lB_Variables);
            this.Controls.Add(this.lb_Name);
            this.Controls.Add(this.tb_Name);
            this.Controls.Add(this.lb_Init);
            this.Controls.Add(this.tb_Init);
            this.bt_Add = MakeButton("bt_Add", LanHelp.Get("Add", "添加"), 248, 116, 3, new EventHandler(this.bt_Add_Click));
            this.bt_Change = MakeButton("bt_Change", LanHelp.Get("Change", "修改"), 353, 116, 4, new EventHandler(this.bt_Change_Click));
            this.bt_Delete = MakeButton("bt_Delete", LanHelp.Get("Delete", "删除"), 248, 150, 5, new EventHandler(this.bt_Delete_Click));
            this.bt_OK = MakeButton("bt_OK", LanHelp.Get("OK", "确定"), 248, 220, 6, new EventHandler(this.bt_OK_Click));
            this.bt_Cancel = MakeButton("bt_Cancel", LanHelp.Get("Cancel", "取消"), 353, 220, 7, new EventHandler(this.bt_Cancel_Click));

            this.CancelButton = this.bt_Cancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(464, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddVariableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanHelp.Get("Global Variables", "全局变量");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
