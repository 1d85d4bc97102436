namespace CS.AI.StateMachine.ZALDEREN
{
    partial class CodeEidtForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent_CN()
        {
            this.rb_SourceCode = new System.Windows.Forms.RichTextBox();
            this.lB_Keywords = new System.Windows.Forms.ListBox();
            this.bt_Ok = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_SourceCode
            // 
            this.rb_SourceCode.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.rb_SourceCode.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rb_SourceCode.ForeColor = System.Drawing.Color.White;
            this.rb_SourceCode.Location = new System.Drawing.Point(12, 10);
            this.rb_SourceCode.Name = "rb_SourceCode";
            this.rb_SourceCode.Size = new System.Drawing.Size(606, 279);
            this.rb_SourceCode.TabIndex = 1;
            this.rb_SourceCode.Text = "";
            this.rb_SourceCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rb_SourceCode_KeyDown);
            // 
            // lB_Keywords
            // 
            this.lB_Keywords.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lB_Keywords.Enabled = false;
            this.lB_Keywords.ForeColor = System.Drawing.Color.White;
            this.lB_Keywords.FormattingEnabled = true;
            this.lB_Keywords.Location = new System.Drawing.Point(228, 53);
            this.lB_Keywords.Name = "lB_Keywords";
            this.lB_Keywords.Size = new System.Drawing.Size(147, 121);
            this.lB_Keywords.Sorted = true;
            this.lB_Keywords.TabIndex = 2;
            this.lB_Keywords.Visible = false;
            this.lB_Keywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lB_Keywords_KeyDown);
            this.lB_Keywords.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lB_Keywords_MouseDoubleClick);
            // 
            // bt_Ok
            // 
            this.bt_Ok.BackColor = System.Drawing.Color.FromArgb(99, 99, 99);
            this.bt_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Ok.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Ok.ForeColor = System.Drawing.Color.White;
            this.bt_Ok.Location = new System.Drawing.Point(162, 313);
            this.bt_Ok.Name = "bt_Ok";
            this.bt_Ok.Size = new System.Drawing.Size(114, 50);
            this.bt_Ok.TabIndex = 0;
            this.bt_Ok.Text = "确定";
            this.bt_Ok.UseVisualStyleBackColor = false;
            this.bt_Ok.Click += new System.EventHandler(this.bt_Ok_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.BackColor = System.Drawing.Color.FromArgb(99, 99, 99);
            this.bt_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Cancel.ForeColor = System.Drawing.Color.White;
            this.bt_Cancel.Location = new System.Drawing.Point(347, 313);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(114, 50);
            this.bt_Cancel.TabIndex = 0;
            this.bt_Cancel.Text = "取消";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // CodeEidtForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.BackgroundImage = global::CS.AI.StateMachine.ZALDEREN.Properties.Resources.Frame_5_Updated;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(630, 397);
            this.ControlBox = false;
            this.Controls.Add(this.lB_Keywords);
            this.Controls.Add(this.rb_SourceCode);
            this.Controls.Add(this.bt_Ok);
            this.Controls.Add(this.bt_Cancel);
            this.Name = "CodeEidtForm";
            this.Text = "源码编辑";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CodeEidtForm_Load);
            this.ResumeLayout(false);

        }
        private void InitializeComponent_EN()
        {
            this.rb_SourceCode = new System.Windows.Forms.RichTextBox();
            this.lB_Keywords = new System.Windows.Forms.ListBox();
            this.bt_Ok = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_SourceCode
            // 
            this.rb_SourceCode.BackColor = System.Drawing.Color.FromArgb(46, 46, 52);
            this.rb_SourceCode.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rb_SourceCode.ForeColor = System.Drawing.Color.White;
            this.rb_SourceCode.Location = new System.Drawing.Point(12, 10);
            this.rb_SourceCode.Name = "rb_SourceCode";
            this.rb_SourceCode.Size = new System.Drawing.Size(607, 279);
            this.rb_SourceCode.TabIndex = 1;
            this.rb_SourceCode.Text = "";
            this.rb_SourceCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rb_SourceCode_KeyDown);
            // 
            // lB_Keywords
            // 
            this.lB_Keywords.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lB_Keywords.Enabled = false;
            this.lB_Keywords.ForeColor = System.Drawing.Color.White;
            this.lB_Keywords.FormattingEnabled = true;
            this.lB_Keywords.Location = new System.Drawing.Point(225, 65);
            this.lB_Keywords.Name = "lB_Keywords";
            this.lB_Keywords.Size = new System.Drawing.Size(147, 121);
            this.lB_Keywords.Sorted = true;
            this.lB_Keywords.TabIndex = 2;
            this.lB_Keywords.Visible = false;
            this.lB_Keywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lB_Keywords_KeyDown);
            this.lB_Keywords.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lB_Keywords_MouseDoubleClick);
            // 
            // bt_Ok
            // 
            this.bt_Ok.BackColor = System.Drawing.Color.FromArgb(99, 99, 99);
            this.bt_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Ok.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Ok.ForeColor = System.Drawing.Color.White;
            this.bt_Ok.Location = new System.Drawing.Point(170, 319);
            this.bt_Ok.Name = "bt_Ok";
            this.bt_Ok.Size = new System.Drawing.Size(119, 50);
            this.bt_Ok.TabIndex = 0;
            this.bt_Ok.Text = "OK";
            this.bt_Ok.UseVisualStyleBackColor = false;
            this.bt_Ok.Click += new System.EventHandler(this.bt_Ok_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.BackColor = System.Drawing.Color.FromArgb(99, 99, 99);
            this.bt_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Cancel.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bt_Cancel.ForeColor = System.Drawing.Color.White;
            this.bt_Cancel.Location = new System.Drawing.Point(362, 319);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(119, 50);
            this.bt_Cancel.TabIndex = 0;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // CodeEidtForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.BackgroundImage = global::CS.AI.StateMachine.ZALDEREN.Properties.Resources.Frame_5_Updated;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(630, 402);
            this.ControlBox = false;
            this.Controls.Add(this.lB_Keywords);
            this.Controls.Add(this.rb_SourceCode);
            this.Controls.Add(this.bt_Ok);
            this.Controls.Add(this.bt_Cancel);
            this.Name = "CodeEidtForm";
            this.Text = "Code Edit";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CodeEidtForm_Load);
            this.ResumeLayout(false);
        }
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

        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_Ok;
        private System.Windows.Forms.RichTextBox rb_SourceCode;
        private System.Windows.Forms.ListBox lB_Keywords;
    }
}
