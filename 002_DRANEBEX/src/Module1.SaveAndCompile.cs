/*
 * Turns the AI state-machine node lists into program source, then writes, compiles or test-runs
 * it. GenerateNodeBranchPy emits one if/elif branch per node and numbers the actions. The Save
 * methods assemble the whole program. The C build writes test\ait.c, compiles it with tcc into
 * test\ait.dll, copies both to the requested paths and then writes a _real companion file. The
 * Python saves either run the generated code plus AI_Manager's test code through CheckSourceCode
 * or write the file directly. Any tool output longer than one character counts as failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRANEBEX.AI;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Emits one branch for node at the given nesting level. index is the running action counter
    /// shared across calls: its value is written as CurAction and into node.Index, then
    /// incremented, and nodes gets the node appended in emit order. Example: level 1, first true,
    /// index 3 gives a line of four spaces plus "if" and the state string, the body lines at eight
    /// spaces, "CurAction =3", and leaves index at 4.
    /// </summary>
    internal static unsafe string GenerateNodeBranchPy(AI_Fun* b, List<SM_Node> nodes, ref int index, [MarshalAs(UnmanagedType.U1)] bool first, SM_Node node, int level)
    {
        string result;
        int indentLevel;
        string[] indents;
        SM_Action action;
        result = "";
        // Levels 0 to 6 map to 0 to 24 spaces, and body lines use level + 1, so level must stay at
        // 5 or below or the lookup throws IndexOutOfRangeException.
        indents = new string[7] { "", "    ", "        ", "            ", "                ", "                    ", "                        " };
        if (first)
        {
            result = result + indents[level] + "if";
        }
        else
        {
            result = result + indents[level] + "elif";
        }
        // Nothing is inserted between the keyword and the state string, so any separator and the
        // closing colon have to come from Py_GenerateStateString; the node name follows as a
        // Python comment.
        result = result + node.State.Py_GenerateStateString() + "  #" + node.Name + "\r\n";
        action = node.Action;
        switch (action.type)
        {
            // Non_Interrupt ignores KeyAction and the stored Duration and always writes Duration =
            // 128.
            case ACTION_TYPE.Non_Interrupt:
                indentLevel = level + 1;
                result = result + indents[indentLevel] + "Duration = 128\r\n";
                break;
            // Super writes the adjusted time to SuperDuration and then forces Duration = 0.
            // Example: FindObject with stored Duration 20 gives SuperDuration = 25.
            case ACTION_TYPE.Super:
                switch (action.KeyAction)
                {
                    case TribotKeyAction.FindObject:
                        {
                            int duration = action.Duration + 5;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit:
                        {
                            int duration = action.Duration + 15;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit2:
                        {
                            int duration = action.Duration + 11;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryA:
                        {
                            int duration = action.Duration + 51;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryB:
                        {
                            int duration = action.Duration + 15;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    default:
                        {
                            // Every other action writes one less than its stored value, so
                            // Duration 10 gives 9.
                            int duration = action.Duration - 1;
                            result = result + indents[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                }
                indentLevel = level + 1;
                result = result + indents[indentLevel] + "Duration = 0\r\n";
                break;
            // Every other action type uses the same per-action offsets but writes them to
            // Duration. Example: DeliveryA with 10 gives Duration = 61, Deposit2 with 10 gives 21.
            default:
                switch (action.KeyAction)
                {
                    case TribotKeyAction.FindObject:
                        {
                            int duration = action.Duration + 5;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit:
                        {
                            int duration = action.Duration + 15;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit2:
                        {
                            int duration = action.Duration + 11;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryA:
                        {
                            int duration = action.Duration + 51;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryB:
                        {
                            int duration = action.Duration + 15;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    default:
                        {
                            int duration = action.Duration - 1;
                            result = result + indents[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                }
                // Every branch of the outer switch sets indentLevel, so the CurAction line below
                // always sits at level + 1.
                indentLevel = level + 1;
                break;
        }
        result = result + indents[indentLevel] + "CurAction =" + index + "\r\n";
        // The number stored in the node is the one emitted as CurAction, which lets the generated
        // code and the node be matched.
        node.Index = index;
        index++;
        nodes.Add(node);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckStatementPy(AI_Fun* b, ref string error_info)
    {
        // Generates in check mode with no output file and no tree, appends the test code and runs
        // it as Python, since CodeLanID 2 is not 1.
        string code = GenerateSimulatorCodePy(b, true, "", null);
        return CheckSourceCode(b, code + AI_Manager.GetPyTestCode(), ref error_info, 2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AppendVariableDeclarations(AI_Fun* b, ref string code, List<VariableDesp> vars, int deep, string bs)
    {
        // A null list or a depth beyond 6 fails before anything is appended; indents 7 and 8 are
        // never reached because of the depth check.
        if (vars == null)
        {
            return false;
        }
        string[] indents = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        if (deep > 6)
        {
            return false;
        }
        foreach (VariableDesp item in vars)
        {
            // bs goes between the indentation and the declaration text.
            string declaration = indents[deep] + bs + VariableDeclaration(b, item);
            if (declaration == null)
            {
                return false;
            }
            // Each declaration is appended on its own CRLF line to the caller's code. When a later
            // one fails, the lines added before it stay in code.
            code = code + declaration + "\r\n";
        }
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SaveAI_DRANEBEX(AI_Fun* b, string CFile, string DLLFile, TreeNode tree, string RobotID, string AI_Head, string AI_Func)
    {
        // Any exception is logged to the archive and the console and turns into false.
        bool result = default(bool);
        try
        {
            string runPath = AI_Fun.GetRunPath(b);
            // The fixed test files under the run path are overwritten on every build.
            string testCFile = runPath + "test\\ait.c";
            string testDLLFile = runPath + "test\\ait.dll";
            GenerateSimulatorCode(b, false, testCFile, tree, RobotID);
            // The compile uses paths relative to the run folder, which RunProcess receives as the
            // working directory.
            if (!CompileC(b, "test\\ait.c", "test\\ait.dll"))
            {
                return false;
            }
            // The copy is skipped when the target is the test file itself, because File.Copy onto
            // the same file throws.
            if (!CFile.Equals(testCFile))
            {
                File.Copy(testCFile, CFile, overwrite: true);
            }
            if (!DLLFile.Equals(testDLLFile))
            {
                File.Copy(testDLLFile, DLLFile, overwrite: true);
            }
            // Inserts "_real" before the last two characters, which fits a ".c" extension: "bot.c"
            // becomes "bot_real.c". For "a.cpp" it would give "a.c_realpp".
            string path = CFile.Insert(CFile.Length - 2, "_real");
            GenerateRobotCode(b, path, tree, RobotID);
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.ToString());
            Console.WriteLine(ex.ToString());
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SaveAI_DRANEBEXPy(AI_Fun* b, string PyFile, TreeNode tree, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            // The error text is dropped here. On a Python failure CheckSourceCode has already shown it in a
            // message box.
            string code = GenerateSimulatorCodePy(b, false, PyFile, tree);
            string error_info = "";
            // Returns true only when running the generated code plus the test code printed at most
            // one character.
            if (!CheckSourceCode(b, code + AI_Manager.GetPyTestCode(), ref error_info, 2))
            {
                return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.ToString());
            Console.WriteLine(ex.ToString());
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SaveAI_C6_Task(AI_Fun* b, string PyFile, int GameID, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            List<VariableDesp> globals = null;
            string code = "";
            // GameID 0 to 6 picks Nodes0 to Nodes6. Each is assembled the same way: head, global
            // declarations, game function generated with 0, a CRLF, then AI_Func. Any other GameID
            // leaves code empty, and an empty file is still written and true returned.
            if (GameID == 0)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes0;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 1)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes1;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 2)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes2;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 3)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes3;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 4)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes4;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 5)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes5;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 6)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes6;
                code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            }
            // File.CreateText replaces any existing file at PyFile.
            StreamWriter streamWriter = File.CreateText(PyFile);
            streamWriter.Write(code);
            streamWriter.Close();
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.ToString());
            Console.WriteLine(ex.ToString());
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SaveAI_C6(AI_Fun* b, string PyFile, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            List<VariableDesp> globals = null;
            // The single-game save, identical to GameID 0 in SaveAI_C6_Task.
            List<SM_Node> nodes = AI_Manager.AI.Nodes0;
            string code = AI_Head + BuildGlobalVariablesPy(b, out globals) + GenerateGameFunctionPy(b, 0, nodes) + "\r\n" + AI_Func;
            StreamWriter streamWriter = File.CreateText(PyFile);
            streamWriter.Write(code);
            streamWriter.Close();
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.ToString());
            Console.WriteLine(ex.ToString());
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompileC(AI_Fun* b, string code_file, string dll_file)
    {
        bool result = default(bool);
        try
        {
            string runPath = AI_Fun.GetRunPath(b);
            // Runs tcc with -shared from the run folder, so relative code and DLL paths resolve
            // there; both paths are quoted, which keeps names with spaces intact. Output of at
            // most one character, such as none or a lone newline, counts as success.
            string output = RunProcess(b, runPath + "tcc.exe", " -shared \"" + code_file + "\" -o \"" + dll_file + "\"", runPath);
            if (output.Length <= 1)
            {
                return true;
            }
            // Compiler messages are shown to the user instead of being returned.
            MessageBox.Show(output);
            return false;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompileC(AI_Fun* b, string code_file, string dll_file, ref string error_info)
    {
        bool result = default(bool);
        try
        {
            string runPath = AI_Fun.GetRunPath(b);
            string output = RunProcess(b, runPath + "tcc.exe", " -shared \"" + code_file + "\" -o \"" + dll_file + "\"", runPath);
            // error_info receives the tool output even on success, so it may hold a stray
            // character.
            error_info = output;
            if (output.Length <= 1)
            {
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            // On an exception only the exception message comes back, without a message box.
            error_info = ex.Message;
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckSourceCode(AI_Fun* b, string source_code, ref string error_info, int CodeLanID)
    {
        string runPath = AI_Fun.GetRunPath(b);
        // 1 compiles C. Any other value runs the source as Python in the folder taken from the
        // second path field, writing to BRASAREL_PyTest.py there.
        if (CodeLanID == 1)
        {
            // Overwrites the same test\ait.c and test\ait.dll that SaveAI_DRANEBEX builds, so a
            // check and a save must not run at the same time.
            File.WriteAllText(runPath + "test\\ait.c", source_code);
            string output = RunProcess(b, runPath + "tcc.exe", " -shared test\\ait.c -o test\\ait.dll", runPath);
            if (output.Length > 1)
            {
                error_info = output;
                return false;
            }
            return true;
        }
        // The script is written into the Python folder and run there with pythonw as the working
        // directory. Any output of more than one character, such as an error message, fails the
        // check and is both returned and shown.
        string pyPath = AI_Fun.GetPyPath(b);
        File.WriteAllText(pyPath + "BRASAREL_PyTest.py", source_code);
        string pyOutput = RunProcess(b, pyPath + "pythonw.exe", " BRASAREL_PyTest.py", pyPath);
        if (pyOutput.Length > 1)
        {
            error_info = pyOutput;
            MessageBox.Show(pyOutput);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps a VariableType to a C type prefix with a trailing space for direct concatenation. Bool
    /// and Int16 both become int, String becomes char, and the array types give only their element
    /// type. Unknown values return null.
    /// </summary>
    internal static unsafe string CTypeName(AI_Fun* b, int type)
    {
        switch (type)
        {
            case (int)VariableType.Bool:
                return "int ";
            case (int)VariableType.Int16:
                return "int ";
            case (int)VariableType.Byte:
                return "unsigned char ";
            case (int)VariableType.String:
                return "char ";
            case (int)VariableType.Float:
                return "float ";
            case (int)VariableType.Void:
                return "void ";
            case (int)VariableType.Int16Array:
                return "int ";
            case (int)VariableType.ByteArray:
                return "unsigned char ";
            default:
                return null;
        }
    }

    /// <summary>
    /// Starts in the AI folder, or in the SMP folder when bDance is set. RestoreDirectory puts the
    /// process's current directory back after the dialog. Returns the chosen path, or null when the
    /// user does not press OK.
    /// </summary>
    internal static unsafe string GetAIFileName(AI_Fun* b, [MarshalAs(UnmanagedType.U1)] bool bDance)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.InitialDirectory = AI_Fun.GetAIPath(b);
        if (bDance)
        {
            openFileDialog.InitialDirectory = AI_Fun.GetSMPPath(b);
        }
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Filter = "SMP File(*.smp)|*.smp|All File(*.*)|*.*";
        openFileDialog.Title = "Open";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            return openFileDialog.FileName;
        }
        return null;
    }

}
