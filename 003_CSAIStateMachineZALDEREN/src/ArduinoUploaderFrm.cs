/*
 * Lets the user flash the robot program built from the project onto a board over a chosen serial
 * port. The constructor stores the source path and header, enables Upload only when the .c file
 * exists, and fills the port list. The Upload click passes the selected port to Upload. Upload
 * writes header plus the _real.c text into a sketch, runs arduino-builder, and runs avrdude only
 * if a hex file appears afterwards. Both tools go through Run, whose collected output is appended
 * to the info box, and success is read from two phrases in avrdude's output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CBase;
using CS.Base.Doc;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Uploads the generated robot code to a real robot over a serial port. sourceFile is the
    /// project's .c file (empty when the project has not been built), header the lines put in front
    /// of it (the robot type define).
    /// </summary>
    public class ArduinoUploaderFrm : Form
    {
        /// <summary>
        /// Never null after the constructor. Empty means nothing has been built yet, and the value
        /// is used both to enable Upload and to derive the _real file path.
        /// </summary>
        private string _sourceFile;
        private string _header;

        private IContainer components = null;
        private Label lb_File;
        private Label lb_Port;
        private ComboBox cB_ComPort;
        private Button bt_Upload;
        private Button bt_Close;
        private TextBox tb_Info;

        public ArduinoUploaderFrm(string sourceFile, string header)
        {
            // Null becomes empty, so the Length checks here and in Upload need no null guard.
            _sourceFile = sourceFile ?? "";
            _header = header ?? "";
            InitializeComponent();
            lb_File.Text = LanHelp.Get("Program: ", "程序: ") + (_sourceFile.Length > 0 ? _sourceFile : LanHelp.Get("(none, build the AI first)", "(无, 请先编译)"));
            // The .c file existing does not prove the _real file exists, so Upload checks that
            // file again on its own.
            bt_Upload.Enabled = _sourceFile.Length > 0 && File.Exists(_sourceFile);
            FillPorts();
        }

        private void FillPorts()
        {
            // Clearing first keeps a repeated fill from listing ports twice.
            cB_ComPort.Items.Clear();
            try
            {
                // The system's port names on Windows, the plugged-in device stand-ins elsewhere.
                foreach (string port in CS.Device.DevicePorts.Names())
                    cB_ComPort.Items.Add(port);
            }
            catch (Exception ex)
            {
                // A failed enumeration is only logged, which leaves the list empty; the Upload
                // click then reports that no port is selected.
                CSF.Log(ex.Message);
            }
            // Preselecting the first port lets Upload run without the user opening the list.
            if (cB_ComPort.Items.Count > 0)
                cB_ComPort.SelectedIndex = 0;
        }

        private void bt_Upload_Click(object sender, EventArgs e)
        {
            if (cB_ComPort.SelectedItem == null)
            {
                LanHelp.Show("No COM port is selected!", "没有选择串口!");
                return;
            }
            Upload(cB_ComPort.SelectedItem.ToString());
        }

        /// <summary>
        /// Compiles header + the generated robot code (the project's _real.c, written next to the
        /// .c file by the build) with the device tool chain under Core\A1612 and flashes it to
        /// the port, the same way RefereeBox_WireUpload_Form uploads a gate's sketch.
        /// </summary>
        private void Upload(string port)
        {
            // The paths are built with backslashes; Run and the directory creation swap them for
            // the platform separator.
            string folder = CSF.Get(CSFolder.Core) + "A1612\\";
            string build = folder + "Build\\";
            string sketch = build + "Prog\\CsBot.cpp";
            string hex = build + "CsBot.cpp.hex";
            // "out.c" gives "out_real.c", as the build names it.
            string realFile = _sourceFile.Insert(_sourceFile.Length - 2, "_real");
            if (!File.Exists(realFile))
            {
                LanHelp.Show("The robot code is missing, please build the AI first: " + realFile, "没有机器人程序，请先编译: " + realFile);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                tb_Info.Text = LanHelp.Get("Compiling...\r\n", "编译...\r\n");
                tb_Info.Refresh();
                // The old hex is removed so that a hex present after compiling can only come from
                // this build; otherwise a stale program could be flashed.
                if (File.Exists(hex)) File.Delete(hex);
                // The separator swap lets the Prog folder be created outside Windows too.
                Directory.CreateDirectory(Path.GetDirectoryName(sketch.Replace('\\', Path.DirectorySeparatorChar)));
                // Nothing is inserted between header and code, so any line break between them must
                // come from header itself.
                File.WriteAllText(sketch, _header + File.ReadAllText(realFile));

                string cmd = " -compile -logger=machine -hardware \"hardware\" -tools \"tools-builder\" -tools \"hardware\\tools\\avr\" -built-in-libraries \"libraries\" -libraries \"DRANEBEXLib\" -fqbn=arduino:avr:uno -ide-version=10612 -build-path ";
                // The build path and sketch are quoted so that paths containing spaces stay single
                // arguments.
                cmd += "\"" + folder + "Build\"  -warnings=none -prefs=build.warn_data_percentage=75  \"" + sketch + "\"";
                string result = Run(folder, "arduino-builder", cmd);
                // The builder's exit code is not read; a missing hex alone counts as a compile
                // failure, and the builder's output is shown.
                if (!File.Exists(hex))
                {
                    tb_Info.Text += result + LanHelp.Get("\r\nSyntax Error!", "\r\n语法错误!");
                    return;
                }
                tb_Info.Text += LanHelp.Get("Uploading...\r\n", "上传...\r\n");
                tb_Info.Refresh();
                // The config and hex paths are relative and resolve against folder, which Run
                // makes the working directory. The port name follows -P unquoted.
                cmd = " -Chardware/tools/avr/etc/avrdude.conf -v -patmega328p -carduino -P" + port + " -b115200 -V -D -Uflash:w:Build/CsBot.cpp.hex:i";
                result = Run(folder, "hardware\\tools\\avr\\bin\\avrdude", cmd);
                tb_Info.Text += result;
                // Both phrases must appear; anything else, including an empty output, is reported
                // as a port problem.
                if (result.Contains("bytes of flash written") && result.Contains("avrdude done"))
                    tb_Info.Text += LanHelp.Get("\r\nUploaded Successfully", "\r\n程序装载成功");
                else
                    tb_Info.Text += LanHelp.Get("\r\nFailed to Upload Program, Please check COM PORT.", "\r\n程序装载失败,请检查串口.");
            }
            catch (Exception ex)
            {
                // Exceptions from file access or from starting a tool are shown in the info box
                // and not passed on.
                tb_Info.Text += ex.Message;
            }
            finally
            {
                // Runs on every exit path, including the early return after a syntax error.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs a tool of the chain (relative to folder, which is also its working directory) and
        /// returns its output followed by its error output.
        /// </summary>
        private static string Run(string folder, string tool, string args)
        {
            // Redirecting the output streams requires UseShellExecute to be false.
            System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo(folder + tool, args)
            {
                UseShellExecute = false,
                WorkingDirectory = folder.Replace('\\', Path.DirectorySeparatorChar),
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(si))
            {
                // Reading the error stream in the background while the output stream is read
                // avoids a hang when the tool fills one pipe while the other is being waited on.
                System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // err.Result blocks until the error stream has been fully read.
                return output + err.Result;
            }
        }

        private void bt_Close_Click(object sender, EventArgs e)
        {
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
            this.lb_File = new Label();
            this.lb_Port = new Label();
            this.cB_ComPort = new ComboBox();
            this.bt_Upload = new Button();
            this.bt_Close = new Button();
            this.tb_Info = new TextBox();
            this.SuspendLayout();

            this.lb_File.AutoEllipsis = true;
            this.lb_File.ForeColor = Color.White;
            this.lb_File.Location = new Point(12, 12);
            this.lb_File.Name = "lb_File";
            this.lb_File.Size = new Size(456, 20);

            this.lb_Port.AutoSize = true;
            this.lb_Port.ForeColor = Color.White;
            this.lb_Port.Location = new Point(12, 46);
            this.lb_Port.Name = "lb_Port";
            this.lb_Port.Text = LanHelp.Get("COM port", "串口");

            this.cB_ComPort.BackColor = Color.FromArgb(62, 62, 68);
            this.cB_ComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_ComPort.ForeColor = Color.White;
            this.cB_ComPort.Location = new Point(93, 43);
            this.cB_ComPort.Name = "cB_ComPort";
            this.cB_ComPort.Size = new Size(145, 21);
            this.cB_ComPort.TabIndex = 0;

            this.bt_Upload.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Upload.FlatStyle = FlatStyle.Flat;
            this.bt_Upload.ForeColor = Color.White;
            this.bt_Upload.Location = new Point(268, 40);
            this.bt_Upload.Name = "bt_Upload";
            this.bt_Upload.Size = new Size(95, 28);
            this.bt_Upload.TabIndex = 1;
            this.bt_Upload.Text = LanHelp.Get("Upload", "上传");
            this.bt_Upload.UseVisualStyleBackColor = false;
            this.bt_Upload.Click += new EventHandler(this.bt_Upload_Click);

            this.bt_Close.BackColor = Color.FromArgb(99, 99, 99);
            this.bt_Close.FlatStyle = FlatStyle.Flat;
            this.bt_Close.ForeColor = Color.White;
            this.bt_Close.Location = new Point(373, 40);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(95, 28);
            this.bt_Close.TabIndex = 2;
            this.bt_Close.Text = LanHelp.Get("Close", "关闭");
            this.bt_Close.UseVisualStyleBackColor = false;
            this.bt_Close.Click += new EventHandler(this.bt_Close_Click);

            this.tb_Info.BackColor = Color.FromArgb(46, 46, 52);
            this.tb_Info.ForeColor = Color.White;
            this.tb_Info.Location = new Point(12, 80);
            this.tb_Info.Multiline = true;
            this.tb_Info.Name = "tb_Info";
            this.tb_Info.ReadOnly = true;
            this.tb_Info.ScrollBars = ScrollBars.Vertical;
            this.tb_Info.Size = new Size(456, 160);
            this.tb_Info.TabIndex = 3;

            this.CancelButton = this.bt_Close;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(480, 252);
            this.Controls.Add(this.lb_File);
            this.Controls.Add(this.lb_Port);
            this.Controls.Add(this.cB_ComPort);
            this.Controls.Add(this.bt_Upload);
            this.Controls.Add(this.bt_Close);
            this.Controls.Add(this.tb_Info);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArduinoUploaderFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanHelp.Get("Upload to Robot", "上传到机器人");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
