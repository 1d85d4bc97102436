/*
 * Builds and flashes a referee-box program over a USB serial port. On load, the form lists only
 * the serial ports whose CID belongs to a robot known to CsDevManager, and selecting a port fills
 * the CID box. The Upload button unpacks a template source into the Prog build folder and puts the
 * CID and a start or end marker in front of it. It then clears old build output and sets
 * Uploading_State to 1. A 300 ms timer walks that state through announce, compile with
 * arduino-builder, announce and upload with avrdude, one step per tick, and both tools run through
 * ShellRun_A167 with CSC_Folder as the working directory.
 */
using CBase;
using BRASAREL;
using CS.Device;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CS.NorleFen {
    public class RefereeBox_WireUpload_Form : Form {
        // AI_Code
        private static string AI_CPP = "CsBot.cpp";
        /// <summary>
        /// Folder that holds the template archives passed to Archive.UnZipFolder by the
        /// CreateAI_CPP_* methods.
        /// </summary>
        private static string CSC_AICore = CS.Base.Doc.CSF.Get(CS.Base.Doc.CSFolder.Core) + "AICore\\ADC\\";
        /// <summary>
        /// Working directory for both external tools. Tool paths are built from it, and the
        /// relative hardware, libraries and Build paths in the command lines resolve against it.
        /// </summary>
        private static string CSC_Folder = CS.Base.Doc.CSF.Get(CS.Base.Doc.CSFolder.Core) + "A1612\\";
        /// <summary>
        /// Equal to CSC_Folder + "Build\\", the -build-path given to arduino-builder. The compiled
        /// hex therefore lands here, and the generated source sits in its Prog subfolder.
        /// </summary>
        private static string CSC_Build = CS.Base.Doc.CSF.Get(CS.Base.Doc.CSFolder.Core) + "A1612\\Build\\";

        /// <summary>
        /// Upload step: 0 idle, 1 announce compile, 2 compile, 3 announce upload, 4 upload. Only
        /// bt_OK_Click sets it to 1, after the source was generated. RunUploadStep advances it,
        /// ShellRun_A167 resets it to 0 when a tool cannot be started and Compile_A167 when the
        /// build fails.
        /// </summary>
        private int Uploading_State;
        public bool bDance = false;
        /// <summary>
        /// Set only by comboBox_Type_SelectedIndexChanged, so it follows the combo's item order.
        /// The form's Load handler selects index 3.
        /// </summary>
        private int RefboxType = 0;                              //0: Dobot, 1: MBot - 8Ports, 2: MBot - 10Ports, 3: VRBot - Q1

        // common board settings
        private struct BOARD_CONFIG {
            public string name;
            public string mcu;
            public string variant;
            public int baudrate;
            public string corefile;
            public BOARD_CONFIG(string Name, string Mcu, string Variant, int Baudrate, string Corefile) {
                name = Name;
                mcu = Mcu;
                variant = Variant;
                baudrate = Baudrate;
                corefile = Corefile;
            }
            public override string ToString() {
                return name;
            }
        }

        public enum CoreType {
            CSBot_M1,
            VRBot_D1,
            VRBot_Q1,
            CsBot_End
        }
        /// <summary>
        /// Collects status text for one upload attempt. bt_OK_Click clears it, and Upload_A167
        /// appends avrdude's output to it.
        /// </summary>
        private string BoardInfo = "";

        /// <summary>
        /// Library folder passed to arduino-builder as -libraries. bt_OK_Click resets it to
        /// "DRANEBEXLib" on every click and switches it to "Q1_RBLib" only for type 3, so a Q1
        /// choice never carries over into a later run.
        /// </summary>
        private string DRANEBEXLib = "DRANEBEXLib";

        private IContainer components = null;
        private RadioButton radioButton_End;
        private RadioButton radioButton_Start;
        private TextBox tB_CID;
        private ComboBox cB_ComPort;
        private RichTextBox rTB_Info;
        private Button bt_Cancel;
        private Button bt_OK;
        private Timer timer1;
        private ComboBox comboBox_Type;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private GroupBox groupBox1;

        public RefereeBox_WireUpload_Form() {
            InitializeComponent_Inner();
        }

        #region Override
        /// <summary>
        /// Chooses between the two designer layouts by the current UI language. Both create the
        /// same controls and wire the same handlers, differing only in texts and a few positions.
        /// </summary>
        private void InitializeComponent_Inner() {
            if (LanHelp.iLanShow == LanguageID.Chinese)
                InitializeComponent_CN();
            else
                InitializeComponent_EN();
        }
        #endregion

        private void RefereeBox_WireUpload_Form_Load(object sender, EventArgs e) {
            // Keeps a port only if its serial number maps to a CID that CsDevManager.FindRobot
            // accepts. Other USB serial devices never appear in the list.
            foreach (ComPortInfo serial in ComPortInfo.GetUSBComPort()) {
                string cid = CsDevManager.GetCID(serial.SerialNumber);
                bool bFound = CsDevManager.FindRobot(cid);
                if (!bFound) continue;
                cB_ComPort.Items.Add(serial);
            }
            // Selecting index 0 fires cB_ComPort_SelectedIndexChanged, which fills tB_CID. With no
            // matching port the box keeps its designer text and nothing is selected, so
            // bt_OK_Click stops at its port check.
            if (cB_ComPort.Items.Count > 0)
                cB_ComPort.SelectedIndex = 0;
            // Fires comboBox_Type_SelectedIndexChanged, so RefboxType becomes 3 and the Q1
            // template and library are the default.
            comboBox_Type.SelectedIndex = 3;
        }

        private void cB_ComPort_SelectedIndexChanged(object sender, EventArgs e) {
            ComPortInfo port = (ComPortInfo)cB_ComPort.SelectedItem;
            // A null selection leaves the CID box unchanged.
            if (port == null) return;
            string cid = CsDevManager.GetCID(port.SerialNumber);
            tB_CID.Text = cid;
        }

        private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e) {
            RefboxType = comboBox_Type.SelectedIndex;
        }

        /// <summary>
        /// Returns false without copying when the source is missing. An existing target first has
        /// its attributes reset to Archive, which clears read-only, because File.Copy with
        /// overwrite throws on a read-only target.
        /// </summary>
        bool CopyFile(string source, string target) {
            if (!File.Exists(source))
                return false;

            if (File.Exists(target))
                File.SetAttributes(target, FileAttributes.Archive);

            File.Copy(source, target, true);
            return true;
        }

        /// <summary>
        /// Rewrites the first line containing "AI_MyID[6]" with a declaration built from the six
        /// characters of the CID box. Other lines and later matches stay as they are.
        /// </summary>
        bool AddRobotID(string file) {
            try {
                string[] texts = File.ReadAllLines(file);
                string cid = tB_CID.Text;
                // Any CID that is not exactly six characters long returns false before the file is
                // written, so the file stays untouched.
                if (cid.Length != 6)
                    return false;

                for (int i = 0; i < texts.Length; i++) {
                    if (texts[i].Contains("AI_MyID[6]")) {
                        // Example: CID "123456" gives char AI_MyID[6] =
                        // {'1','2','3','4','5','6'};. The text ends in \r\n and WriteAllLines adds
                        // its own line break, so an empty line follows the new one.
                        texts[i] = "char AI_MyID[6] = {'" + cid[0] + "','" + cid[1] + "','" + cid[2] + "','" + cid[3] + "','" + cid[4] + "','" + cid[5] + "'};\r\n";
                        break;
                    }
                }
                File.WriteAllLines(file, texts);
                return true;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// for A1612
        /// </summary>
        bool CreateAI_CPP_Bot(string EC_File = "WIRE_RFB_DB_V1.cz") {
            // Produces Prog\CsBot.cpp from a template archive. It unpacks the archive and then
            // puts two declarations at the top of the file: the CID as a six-character array, and
            // st_end set to 'S' or 'E'. bt_OK_Click uses it for types 0 and 3.
            try {
                string target = CSC_Build + "Prog\\" + AI_CPP;
                string source = CSC_AICore + EC_File;

                // Unpacks into the folder of the target path, which is Prog. The archive must
                // produce a file named CsBot.cpp there, because the next step reads exactly that
                // path.
                if (!Archive.UnZipFolder(source, Path.GetDirectoryName(target.Replace('\\', Path.DirectorySeparatorChar)), Archive.GetMap())) {
                    LanHelp.Show("Error in generating the source file!", "生成下载文件错误");
                    return false;
                }
                string data = File.ReadAllText(target);

                string prefix = "";
                // Indexes the CID characters directly. A CID shorter than six characters throws
                // IndexOutOfRangeException, which the catch turns into a message box and a false
                // result. Characters past the sixth are ignored.
                prefix += "char AI_MyID[6] = {'" + tB_CID.Text[0] + "','" + tB_CID.Text[1] + "','" + tB_CID.Text[2] + "','" + tB_CID.Text[3] + "','" + tB_CID.Text[4] + "','" + tB_CID.Text[5] + "'};\r\n";
                // Start is checked in both designer layouts, so 'S' is written unless End was
                // picked.
                if (radioButton_Start.Checked)
                    prefix += "char st_end = 'S';\r\n";
                else
                    prefix += "char st_end = 'E';\r\n";

                // The declarations go before the template text, so they already exist when the
                // template code that follows is compiled.
                data = prefix + data;
                File.WriteAllText(target, data);
                return true;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// for MBot
        /// </summary>
        bool CreateAI_CPP_MBot(string EC_File = "WIRE_RFB_MB_V1.enc") {
            // Variant of CreateAI_CPP_Bot for the MBot types. Instead of the char array it
            // prepends #define lines for the CID and a start/end code, and then include and static
            // hardware lines chosen by RefboxType.
            try {

                string target = CSC_Build + "Prog\\" + AI_CPP;
                string source = CSC_AICore + EC_File;

                if (!Archive.UnZipFolder(source, Path.GetDirectoryName(target.Replace('\\', Path.DirectorySeparatorChar)), Archive.GetMap())) {
                    LanHelp.Show("Error in generating the source file!", "生成下载文件错误");
                    return false;
                }
                string data = File.ReadAllText(target);

                string prefix = "";
                // Example: CID "123456" with Start checked gives #define ID "123456" and then
                // #define GID "sSt". With End checked the second line is #define GID "sEd".
                prefix += "#define ID \"" + tB_CID.Text + "\"\r\n";
                if (radioButton_Start.Checked)
                    prefix += "#define GID \"sSt\"\r\n";
                else
                    prefix += "#define GID \"sEd\"\r\n";

                // Type 1 gets MeUnoShield with the LED matrix on PORT_2 and the ultrasonic module
                // on PORT_8. Every other type reaching this method, here type 2, gets MeShield
                // with PORT_8 and PORT_4.
                if (RefboxType == 1) {
                    prefix += "#include <MeUnoShield.h>\r\n";
                    prefix += "#include \"HardwareFactory.h\"\r\n";
                    prefix += "#include \"RefereeBoxGate.h\"\r\n";
                    prefix += "static LedMatrix mLedMatrix = LedMatrix(PORT_2);\r\n";
                    prefix += "static UltraSonicModule mUltraSonicModule = UltraSonicModule(PORT_8);\r\n\r\n";
                }
                else {
                    prefix += "#include <MeShield.h>\r\n";
                    prefix += "#include \"HardwareFactory.h\"\r\n";
                    prefix += "#include \"RefereeBoxGate.h\"\r\n";
                    prefix += "static LedMatrix mLedMatrix = LedMatrix(PORT_8);\r\n";
                    prefix += "static UltraSonicModule mUltraSonicModule = UltraSonicModule(PORT_4);\r\n\r\n";
                }
                data = prefix + data;
                File.WriteAllText(target, data);
                return true;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Empties a folder while keeping the folder itself. Top-level files are deleted unless
        /// their name contains "ai.cpp.hex", and every subfolder is deleted with its contents. A
        /// missing folder is a no-op. The first error stops the loop, shows a message box and
        /// leaves the remaining entries in place.
        /// </summary>
        static void DeleteDirAndSubDir(string target_dir) {
            try {
                if (!Directory.Exists(target_dir)) return;

                DirectoryInfo _target_dir = new DirectoryInfo(target_dir);
                foreach (FileInfo file in _target_dir.GetFiles()) {
                    if (file.Name.Contains("ai.cpp.hex")) {
                        continue;
                    }
                    file.Delete();
                }
                foreach (DirectoryInfo dir in _target_dir.GetDirectories()) {
                    dir.Delete(true);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Like DeleteDirAndSubDir but it only deletes top-level files, with the same "ai.cpp.hex"
        /// exception, and leaves all subfolders alone.
        /// </summary>
        static void DeleteDirectory(string target_dir) {
            try {
                if (!Directory.Exists(target_dir)) return;

                DirectoryInfo _target_dir = new DirectoryInfo(target_dir);
                foreach (FileInfo file in _target_dir.GetFiles()) {
                    if (file.Name.Contains("ai.cpp.hex")) {
                        continue;
                    }
                    file.Delete();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs arduino-builder on Prog\CsBot.cpp and reports success only if CsBot.cpp.hex exists
        /// afterwards; the exit code is not checked. Because bt_OK_Click calls UploadClear, which
        /// deletes that hex, before the run starts, a hex found here was produced by this build.
        /// </summary>
        private bool Compile_A167() {
            string board = "-fqbn=arduino:avr:uno";

            // The relative directories hardware, tools-builder and libraries resolve against the
            // working directory CSC_Folder. DRANEBEXLib is DRANEBEXLib or Q1_RBLib as set by bt_OK_Click.
            // The board is always an Uno, whichever type was chosen.
            string cmd = " -compile -logger=machine -hardware \"hardware\" -tools \"tools-builder\" -tools \"hardware\\tools\\avr\" -built-in-libraries \"libraries\" -libraries \"" + DRANEBEXLib + "\" " + board + " -ide-version=10612 -build-path ";
            // The build path CSC_Folder + "Build" is the same folder as CSC_Build, so the hex
            // checked below and the relative Build/CsBot.cpp.hex used by avrdude point to one
            // file.
            cmd += "\"" + CSC_Folder + "Build\"  -warnings=none -prefs=build.warn_data_percentage=75  \"" + CSC_Build + "Prog\\" + AI_CPP + "\"";
            string result = ShellRun_A167("arduino-builder", cmd, CSC_Folder);
            if (!File.Exists(CSC_Build + "CsBot.cpp.hex")) {
                // Idle before the box: the timer ticks on while it is open and would compile again.
                Uploading_State = 0;
                // Shows the combined stdout and stderr of the builder, or the exception text if it
                // could not be started.
                MessageBox.Show(result);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Removes build leftovers. The generated source in Prog is deleted only while
        /// Uploading_State is positive, while the hex and the Build\sketch folder are always
        /// removed. bt_OK_Click calls it at state 0 and so keeps the new source. Upload_A167 calls
        /// it at state 4 and so deletes it. RunUploadStep's compile-failure path sets 0 first, so
        /// the failing source stays in Prog.
        /// </summary>
        private void UploadClear() {
            if (Uploading_State > 0)
                DeleteDirAndSubDir(CSC_Build + "Prog\\");
            string _hex = CSC_Folder + "Build\\CsBot.cpp.hex";
            if (File.Exists(_hex))
                File.Delete(_hex);

            DeleteDirAndSubDir(CSC_Folder + "Build\\sketch\\");
        }

        private void Upload_A167() {
            // BoardInfo is normally already a string, but this makes the += below safe even if it
            // was ever null.
            BoardInfo = BoardInfo ?? "";
            // Tells avrdude the part (-p atmega328p) and the programmer protocol (-c arduino),
            // matching the Uno board used in Compile_A167.
            string con = "-patmega328p" + " -carduino";
            // The port can disappear from the selection between the click and this step, so it is
            // checked again here.
            if (cB_ComPort.SelectedItem == null) {
                BoardInfo += LanHelp.Get("No COM port is selected!\r\n", "串口没有选择!\r\n");
                rTB_Info.Text = BoardInfo;
                return;
            }

            // The port name comes from the item's ToString, the same text the combo shows.
            // -b115200 sets the baud rate, -V skips verification, -D skips chip erase, and
            // -Uflash:w:...:i writes the Intel-hex file relative to CSC_Folder.
            string cmd = " -Chardware/tools/avr/etc/avrdude.conf -v " + con + " -P" + cB_ComPort.SelectedItem.ToString() + " -b115200 -V -D -Uflash:w:Build/CsBot.cpp.hex:i";
            string result = ShellRun_A167("hardware\\tools\\avr\\bin\\avrdude", cmd, CSC_Folder);

            BoardInfo = (BoardInfo) + "\r\n" + result;

            // Runs while Uploading_State is still 4, so the generated source in Prog is removed
            // together with the hex.
            UploadClear();
            // Success is read from avrdude's text output: both phrases must appear. The status
            // line is appended to the box, after the "Uploading..." text from the previous step.
            if (result.Contains("bytes of flash written") && result.Contains("avrdude done")) {
                rTB_Info.Text += LanHelp.Get("\r\nUploaded Successfully", "\r\n程序装载成功");
            }
            else {
                rTB_Info.Text += LanHelp.Get("\r\nFailed to Upload Program, Please check COM PORT.", "\r\n程序装载失败,请检查串口.");
            }
        }

        /// <summary>
        /// Starts CSC_Folder + Application without a window and returns its standard output
        /// followed by its standard error. It blocks the calling thread, which here is the UI
        /// thread, until the tool exits.
        /// </summary>
        private string ShellRun_A167(string Application, string Argument, string WorkingDir) {
            try {
                string data = "";
                // create process info 
                ProcessStartInfo si = new ProcessStartInfo(CSC_Folder + Application) // first argument is the program we want to run
                {
                    Arguments = Argument, // arguments is what we pass to the program
                    UseShellExecute = false, // required for redirecting the output streams
                    WorkingDirectory = WorkingDir.Replace('\\', Path.DirectorySeparatorChar), // be sure to set the directory, if the current directory is not... the current directory
                    CreateNoWindow = true, // if you want to start a background task, fx a commandline program, you can set this to true, 
                    RedirectStandardError = true, // You can set these if you want to control the input, output and error streams of the started program.
                    RedirectStandardOutput = true,
                };
                Process p = new Process();  // create the process
                p.StartInfo = si; // assigned the process start info we assigned earlier
                p.Start(); // starts the process "p"
                // Standard error is read asynchronously while standard output is read to the end.
                // Reading both streams one after the other could let the unread pipe fill up and
                // stall the child process, which would then never exit.
                Task<string> errorRead = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit(); // halts the current thread until the process has exited.
                p.WaitForExit();
                if (p.HasExited) {
                    data = output;
                    if (data == null)
                        data = "";
                    // Appended after all of stdout, so error text appears at the end of the
                    // returned string rather than in its original order.
                    output = errorRead.Result;
                    data += output;
                }
                p.Dispose();

                return data;
            }
            catch (Exception ex) {
                Uploading_State = 0;
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Advances the upload by one step per timer tick. States 1 and 3 only write a message and
        /// move on, and the blocking compile or upload runs on the next tick. Returning in between
        /// lets the form repaint, so the message is visible while the tool runs.
        /// </summary>
        private void RunUploadStep() {
            if (Uploading_State == 1) {
                rTB_Info.Text = LanHelp.Get(
                    "Compiling...\r\n IT MAY TAKE 10s to 1Min!",
                    "编译...\r\n 可能需要10秒到1分钟!");
                Uploading_State = 2;
            }
            else if (Uploading_State == 2) {
                // Compile_A167 has already set the state to 0 when the hex is missing. Setting 3
                // only on success keeps the upload from running after a failed build.
                bool ok = Compile_A167();
                if (ok)
                    Uploading_State = 3;
                else {
                    rTB_Info.Text += LanHelp.Get(
                        "\r\n\r\nSyntax Error!\r\nPlease use Virtual Robot mode for more infomation.",
                        "\r\n\r\n语法错误!\r\n请使用虚拟机器人模式编译获得更多信息.");
                    // Set before UploadClear, so the failing source in Prog is kept and only the
                    // build output is cleared.
                    Uploading_State = 0;
                    UploadClear();
                }
            }
            else if (Uploading_State == 3) {
                rTB_Info.Text += LanHelp.Get(
                    "\r\nUploading...\r\n IT MAY TAKE 10s to 1Min!",
                    "\r\n上传...\r\n 可能需要10秒到1分钟!");
                Uploading_State = 4;
            }
            else if (Uploading_State == 4) {
                Upload_A167();
                // Back to idle whether or not the upload succeeded. A new run needs another click
                // on Upload.
                Uploading_State = 0;
            }
        }

        /// <summary>
        /// Checks the port, generates the source for the chosen type and clears old build output,
        /// then hands over to the timer by setting Uploading_State to 1. Generation must come
        /// before UploadClear, and the state must still be 0 at that point, so that the fresh
        /// source in Prog is not deleted.
        /// </summary>
        private void bt_OK_Click(object sender, EventArgs e) {
            BoardInfo = "";
            if (cB_ComPort.SelectedItem == null) {
                BoardInfo += LanHelp.Get("No COM port is selected!\r\n", "没有选择串口!\r\n");
                rTB_Info.Text = BoardInfo;
                return;
            }
            DRANEBEXLib = "DRANEBEXLib";
            bool bOK = false;
            // Types 1 and 2 share one template and differ only in the hardware lines
            // CreateAI_CPP_MBot adds. Type 3 uses the Bot generator with its own template and the
            // Q1_RBLib library.
            if (RefboxType == 0) bOK = CreateAI_CPP_Bot("WIRE_RFB_DB_V1.cz");
            else if (RefboxType == 1) bOK = CreateAI_CPP_MBot("WIRE_RFB_MB_V1.cz");
            else if (RefboxType == 2) bOK = CreateAI_CPP_MBot("WIRE_RFB_MB_V1.cz");
            else if (RefboxType == 3) { DRANEBEXLib = "Q1_RBLib"; bOK = CreateAI_CPP_Bot("WIRE_RFB_Q1_V1.cz"); }

            UploadClear();
            // The old build output is cleared even when generation failed. In that case the state
            // stays 0 and the timer does nothing.
            if (!bOK) return;

            Uploading_State = 1;
        }

        private void bt_Cancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Fires every 300 ms for the whole life of the form (enabled in the designer). It only
        /// acts while an upload is in progress, that is, while the state is non-zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
           
            if (Uploading_State != 0) {
                RunUploadStep();
            }
        }

        /// <summary>
        /// Shared by both combo boxes. An index of -1, used when the edit area is drawn without a
        /// selection, is drawn as item 0, and an empty list draws an empty string. Text is always
        /// drawn with a light yellow brush.
        /// </summary>
        private void cB_ComPort_DrawItem(object sender, DrawItemEventArgs e) {
            ComboBox cb = (ComboBox)sender;
            if (cb == null) return;
            var idx = (e.Index >= 0) ? e.Index : 0;
            var brush = Brushes.LightYellow;

            // Draw the text with the new colors
            if (cb.Items.Count > 0) e.Graphics.DrawString(cb.Items[idx].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            else e.Graphics.DrawString("", e.Font, brush, e.Bounds, StringFormat.GenericDefault);

            // Draw a focus rectangle here if required.
            e.DrawFocusRectangle();
        }

        private void label2_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// The container owns the timer, so disposing it also stops the timer's ticks.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// English layout. It creates every control, sets the English texts and wires the event
        /// handlers that the logic above depends on: Load, both SelectedIndexChanged handlers,
        /// DrawItem, both button clicks and the timer tick.
        /// </summary>
        private void InitializeComponent_EN() {
            this.components = new Container();
            this.radioButton_End = new RadioButton();
            this.radioButton_Start = new RadioButton();
            this.tB_CID = new TextBox();
            this.cB_ComPort = new ComboBox();
            this.rTB_Info = new RichTextBox();
            this.bt_Cancel = new Button();
            this.bt_OK = new Button();
            // Created on the components container so Dispose releases it with the form.
            this.timer1 = new Timer(this.components);
            this.comboBox_Type = new ComboBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton_End
            // 
            this.radioButton_End.AutoSize = true;
            this.radioButton_End.BackColor = Color.Transparent;
            this.radioButton_End.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_End.ForeColor = Color.FromArgb(240, 240, 230);
            this.radioButton_End.Location = new Point(132, 42);
            this.radioButton_End.Name = "radioButton_End";
            this.radioButton_End.Size = new Size(57, 25);
            this.radioButton_End.TabIndex = 53;
            this.radioButton_End.Text = "End";
            this.radioButton_End.UseVisualStyleBackColor = false;
            // 
            // radioButton_Start
            // 
            this.radioButton_Start.AutoSize = true;
            this.radioButton_Start.BackColor = Color.Transparent;
            // Start is the initial choice, so the generated source uses the start marker unless
            // End is picked.
            this.radioButton_Start.Checked = true;
            this.radioButton_Start.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Start.ForeColor = Color.FromArgb(240, 240, 230);
            this.radioButton_Start.Location = new Point(40, 42);
            this.radioButton_Start.Name = "radioButton_Start";
            this.radioButton_Start.Size = new Size(64, 25);
            this.radioButton_Start.TabIndex = 52;
            this.radioButton_Start.TabStop = true;
            this.radioButton_Start.Text = "Start";
            this.radioButton_Start.UseVisualStyleBackColor = false;
            // 
            // tB_CID
            // 
            this.tB_CID.BackColor = Color.FromArgb(62, 62, 68);
            this.tB_CID.BorderStyle = BorderStyle.FixedSingle;
            this.tB_CID.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tB_CID.ForeColor = Color.FromArgb(240, 240, 230);
            this.tB_CID.Location = new Point(312, 79);
            this.tB_CID.Name = "tB_CID";
            this.tB_CID.ReadOnly = true;
            this.tB_CID.Size = new Size(140, 24);
            this.tB_CID.TabIndex = 51;
            // Placeholder CID shown until a port is selected. It is read-only, so the CID can only
            // come from the selected port.
            this.tB_CID.Text = "123456";
            // 
            // cB_ComPort
            // 
            this.cB_ComPort.BackColor = Color.FromArgb(62, 62, 68);
            // Owner-draw mode makes cB_ComPort_DrawItem responsible for all item text. Without
            // that handler the items would not be drawn.
            this.cB_ComPort.DrawMode = DrawMode.OwnerDrawFixed;
            this.cB_ComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_ComPort.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cB_ComPort.ForeColor = Color.FromArgb(240, 240, 230);
            this.cB_ComPort.FormattingEnabled = true;
            this.cB_ComPort.Location = new Point(93, 78);
            this.cB_ComPort.Name = "cB_ComPort";
            this.cB_ComPort.Size = new Size(145, 25);
            this.cB_ComPort.TabIndex = 50;
            this.cB_ComPort.DrawItem += new DrawItemEventHandler(this.cB_ComPort_DrawItem);
            this.cB_ComPort.SelectedIndexChanged += new EventHandler(this.cB_ComPort_SelectedIndexChanged);
            // 
            // rTB_Info
            // 
            this.rTB_Info.BackColor = Color.FromArgb(36, 36, 36);
            this.rTB_Info.BorderStyle = BorderStyle.None;
            this.rTB_Info.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rTB_Info.ForeColor = Color.FromArgb(240, 240, 230);
            this.rTB_Info.Location = new Point(26, 214);
            this.rTB_Info.Name = "rTB_Info";
            this.rTB_Info.ReadOnly = true;
            this.rTB_Info.Size = new Size(583, 177);
            this.rTB_Info.TabIndex = 54;
            this.rTB_Info.Text = "";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.BackColor = Color.FromArgb(103, 103, 103);
            this.bt_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            // Beyond its Click handler closing the form, the button also sets DialogResult.Cancel
            // when the form is shown as a dialog.
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.FlatAppearance.BorderSize = 0;
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bt_Cancel.ForeColor = Color.FromArgb(240, 240, 230);
            this.bt_Cancel.Location = new Point(522, 148);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(87, 37);
            this.bt_Cancel.TabIndex = 56;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new EventHandler(this.bt_Cancel_Click);
            // 
            // bt_OK
            // 
            this.bt_OK.BackColor = Color.FromArgb(103, 103, 103);
            this.bt_OK.FlatAppearance.BorderSize = 0;
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bt_OK.ForeColor = Color.FromArgb(240, 240, 230);
            this.bt_OK.Location = new Point(522, 93);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(87, 37);
            this.bt_OK.TabIndex = 55;
            this.bt_OK.Text = "Upload";
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.BackColor = Color.FromArgb(62, 62, 68);
            this.comboBox_Type.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Type.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Type.ForeColor = Color.FromArgb(240, 240, 230);
            this.comboBox_Type.FormattingEnabled = true;
            // Item order defines RefboxType: 0 Dobot, 1 MBot 8 ports, 2 MBot 10 ports, 3 VRBot Q1.
            // Reordering these changes which template bt_OK_Click uses.
            this.comboBox_Type.Items.AddRange(new object[] {
            "Dobot ",
            "MBot - 8Ports",
            "MBot - 10Ports",
            "VRBot - Q1"});
            this.comboBox_Type.Location = new Point(313, 43);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.Size = new Size(145, 25);
            this.comboBox_Type.TabIndex = 50;
            // Reuses the port combo's draw handler, so both combos render their items the same
            // way.
            this.comboBox_Type.DrawItem += new DrawItemEventHandler(this.cB_ComPort_DrawItem);
            this.comboBox_Type.SelectedIndexChanged += new EventHandler(this.comboBox_Type_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft YaHei", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(240, 240, 230);
            this.label1.Location = new Point(128, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(414, 36);
            this.label1.TabIndex = 57;
            this.label1.Text = "Upload Referee Box Program";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.FromArgb(240, 240, 230);
            this.label3.Location = new Point(40, 80);
            this.label3.Name = "label3";
            this.label3.Size = new Size(50, 21);
            this.label3.TabIndex = 57;
            this.label3.Text = "COM";
            // Every label's Click is wired to label2_Click.
            this.label3.Click += new EventHandler(this.label2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.FromArgb(240, 240, 230);
            this.label4.Location = new Point(268, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 21);
            this.label4.TabIndex = 57;
            this.label4.Text = "CID";
            this.label4.Click += new EventHandler(this.label2_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.FromArgb(240, 240, 230);
            this.label5.Location = new Point(80, 39);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0, 21);
            this.label5.TabIndex = 57;
            this.label5.Click += new EventHandler(this.label2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(240, 240, 230);
            this.label6.Location = new Point(266, 45);
            this.label6.Name = "label6";
            this.label6.Size = new Size(46, 21);
            this.label6.TabIndex = 57;
            this.label6.Text = "Type";
            this.label6.Click += new EventHandler(this.label2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.FromArgb(64, 64, 70);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cB_ComPort);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox_Type);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tB_CID);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButton_Start);
            this.groupBox1.Controls.Add(this.radioButton_End);
            this.groupBox1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(27, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(480, 124);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "COM Setting";
            // 
            // RefereeBox_WireUpload_Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Properties.Resources.Frame_5_Updated;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(640, 410);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.rTB_Info);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefereeBox_WireUpload_Form";
            this.Text = "Upload-->Referee Box Program";
            // Keeps the form above other windows while the tools run.
            this.TopMost = true;
            this.Load += new EventHandler(this.RefereeBox_WireUpload_Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Chinese layout. It creates the same controls with the same names and handlers as
        /// InitializeComponent_EN, so the logic works the same under either language; only texts
        /// and a few positions and sizes differ.
        /// </summary>
        private void InitializeComponent_CN() {
            this.components = new Container();
            this.radioButton_End = new RadioButton();
            this.radioButton_Start = new RadioButton();
            this.tB_CID = new TextBox();
            this.cB_ComPort = new ComboBox();
            this.rTB_Info = new RichTextBox();
            this.bt_Cancel = new Button();
            this.bt_OK = new Button();
            this.timer1 = new Timer(this.components);
            this.comboBox_Type = new ComboBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton_End
            // 
            this.radioButton_End.AutoSize = true;
            this.radioButton_End.BackColor = Color.Transparent;
            this.radioButton_End.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_End.ForeColor = Color.FromArgb(240, 240, 230);
            this.radioButton_End.Location = new Point(132, 42);
            this.radioButton_End.Name = "radioButton_End";
            this.radioButton_End.Size = new Size(60, 25);
            this.radioButton_End.TabIndex = 53;
            this.radioButton_End.Text = "终点";
            this.radioButton_End.UseVisualStyleBackColor = false;
            // 
            // radioButton_Start
            // 
            this.radioButton_Start.AutoSize = true;
            this.radioButton_Start.BackColor = Color.Transparent;
            this.radioButton_Start.Checked = true;
            this.radioButton_Start.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_Start.ForeColor = Color.FromArgb(240, 240, 230);
            this.radioButton_Start.Location = new Point(40, 42);
            this.radioButton_Start.Name = "radioButton_Start";
            this.radioButton_Start.Size = new Size(60, 25);
            this.radioButton_Start.TabIndex = 52;
            this.radioButton_Start.TabStop = true;
            this.radioButton_Start.Text = "起点";
            this.radioButton_Start.UseVisualStyleBackColor = false;
            // 
            // tB_CID
            // 
            this.tB_CID.BackColor = Color.FromArgb(62, 62, 68);
            this.tB_CID.BorderStyle = BorderStyle.FixedSingle;
            this.tB_CID.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tB_CID.ForeColor = Color.FromArgb(240, 240, 230);
            this.tB_CID.Location = new Point(316, 82);
            this.tB_CID.Name = "tB_CID";
            this.tB_CID.ReadOnly = true;
            this.tB_CID.Size = new Size(140, 24);
            this.tB_CID.TabIndex = 51;
            this.tB_CID.Text = "123456";
            // 
            // cB_ComPort
            // 
            this.cB_ComPort.BackColor = Color.FromArgb(62, 62, 68);
            this.cB_ComPort.DrawMode = DrawMode.OwnerDrawFixed;
            this.cB_ComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_ComPort.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cB_ComPort.ForeColor = Color.FromArgb(240, 240, 230);
            this.cB_ComPort.FormattingEnabled = true;
            this.cB_ComPort.Location = new Point(93, 78);
            this.cB_ComPort.Name = "cB_ComPort";
            this.cB_ComPort.Size = new Size(145, 25);
            this.cB_ComPort.TabIndex = 50;
            this.cB_ComPort.DrawItem += new DrawItemEventHandler(this.cB_ComPort_DrawItem);
            this.cB_ComPort.SelectedIndexChanged += new EventHandler(this.cB_ComPort_SelectedIndexChanged);
            // 
            // rTB_Info
            // 
            this.rTB_Info.BackColor = Color.FromArgb(36, 36, 36);
            this.rTB_Info.BorderStyle = BorderStyle.None;
            this.rTB_Info.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rTB_Info.ForeColor = Color.FromArgb(240, 240, 230);
            this.rTB_Info.Location = new Point(26, 214);
            this.rTB_Info.Name = "rTB_Info";
            this.rTB_Info.ReadOnly = true;
            this.rTB_Info.Size = new Size(583, 177);
            this.rTB_Info.TabIndex = 54;
            this.rTB_Info.Text = "";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.BackColor = Color.FromArgb(103, 103, 103);
            this.bt_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_Cancel.DialogResult = DialogResult.Cancel;
            this.bt_Cancel.FlatAppearance.BorderSize = 0;
            this.bt_Cancel.FlatStyle = FlatStyle.Flat;
            this.bt_Cancel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bt_Cancel.ForeColor = Color.FromArgb(240, 240, 230);
            this.bt_Cancel.Location = new Point(522, 148);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new Size(87, 37);
            this.bt_Cancel.TabIndex = 56;
            this.bt_Cancel.Text = "取消";
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Click += new EventHandler(this.bt_Cancel_Click);
            // 
            // bt_OK
            // 
            this.bt_OK.BackColor = Color.FromArgb(103, 103, 103);
            this.bt_OK.FlatAppearance.BorderSize = 0;
            this.bt_OK.FlatStyle = FlatStyle.Flat;
            this.bt_OK.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bt_OK.ForeColor = Color.FromArgb(240, 240, 230);
            this.bt_OK.Location = new Point(522, 93);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new Size(87, 37);
            this.bt_OK.TabIndex = 55;
            this.bt_OK.Text = "上传";
            this.bt_OK.UseVisualStyleBackColor = false;
            this.bt_OK.Click += new EventHandler(this.bt_OK_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.BackColor = Color.FromArgb(62, 62, 68);
            this.comboBox_Type.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Type.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Type.ForeColor = Color.FromArgb(240, 240, 230);
            this.comboBox_Type.FormattingEnabled = true;
            // Same order as the English list, so RefboxType means the same under either language.
            this.comboBox_Type.Items.AddRange(new object[] {
            "Dobot ",
            "MBot - 8Ports",
            "MBot - 10Ports",
            "VRBot - Q1"});
            this.comboBox_Type.Location = new Point(313, 43);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.Size = new Size(145, 25);
            this.comboBox_Type.TabIndex = 50;
            this.comboBox_Type.DrawItem += new DrawItemEventHandler(this.cB_ComPort_DrawItem);
            this.comboBox_Type.SelectedIndexChanged += new EventHandler(this.comboBox_Type_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft YaHei", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(240, 240, 230);
            this.label1.Location = new Point(209, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(204, 36);
            this.label1.TabIndex = 57;
            this.label1.Text = "上传裁判门程序";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.FromArgb(240, 240, 230);
            this.label3.Location = new Point(40, 80);
            this.label3.Name = "label3";
            this.label3.Size = new Size(42, 21);
            this.label3.TabIndex = 57;
            this.label3.Text = "串口";
            this.label3.Click += new EventHandler(this.label2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.FromArgb(240, 240, 230);
            this.label4.Location = new Point(268, 84);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 21);
            this.label4.TabIndex = 57;
            this.label4.Text = "CID";
            this.label4.Click += new EventHandler(this.label2_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.FromArgb(240, 240, 230);
            this.label5.Location = new Point(80, 39);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0, 21);
            this.label5.TabIndex = 57;
            this.label5.Click += new EventHandler(this.label2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(240, 240, 230);
            this.label6.Location = new Point(266, 45);
            this.label6.Name = "label6";
            this.label6.Size = new Size(42, 21);
            this.label6.TabIndex = 57;
            this.label6.Text = "型号";
            this.label6.Click += new EventHandler(this.label2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.FromArgb(64, 64, 70);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cB_ComPort);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox_Type);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tB_CID);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButton_Start);
            this.groupBox1.Controls.Add(this.radioButton_End);
            this.groupBox1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(27, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(480, 124);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            // The group box title here names the COM setting in Chinese with the English term in
            // brackets, while the other labels are Chinese only.
            this.groupBox1.Text = "串口（COM）设置";
            // 
            // RefereeBox_WireUpload_Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Properties.Resources.Frame_5_Updated;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(640, 410);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.rTB_Info);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefereeBox_WireUpload_Form";
            this.Text = "上传-->裁判门程序";
            this.TopMost = true;
            this.Load += new EventHandler(this.RefereeBox_WireUpload_Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
