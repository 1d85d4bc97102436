using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRANEBEX.AI;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Writes one if/elif branch for a node and gives the node the next action number. index must
    /// start at the same value and nodes must be filled in the same order, so node.Index lines up
    /// with the generated CurAction values. level must be 0 to 5, because level + 1 indexes the
    /// 7-entry indent table.
    /// </summary>
    internal static unsafe string anw(AI_Fun* b, List<SM_Node> nodes, ref int index, [MarshalAs(UnmanagedType.U1)] bool first, SM_Node node, int level)
    {
        string result;
        int indentLevel;
        string[] array;
        SM_Action action;
        string text = "";
        result = text;
        array = new string[7] { text, "    ", "        ", "            ", "                ", "                    ", "                        " };
        // The first node of a group opens the chain with "if" and every later node continues it
        // with "elif".
        if (first)
        {
            result = result + array[level] + "if";
        }
        else
        {
            result = result + array[level] + "elif";
        }
        result = result + node.State.Py_GenerateStateString() + "  #" + node.Name + "\r\n";
        action = node.Action;
        switch (action.type)
        {
            case ACTION_TYPE.Non_Interrupt:
                indentLevel = level + 1;
                // Non-interrupt actions always get 128, whatever action.Duration holds.
                result = result + array[indentLevel] + "Duration = 128\r\n";
                break;
            case ACTION_TYPE.Super:
                switch (action.KeyAction)
                {
                    case TribotKeyAction.FindObject:
                        {
                            // The per-action padding is added to the stored duration. For example,
                            // FindObject with Duration 10 writes "SuperDuration = 15".
                            int duration = action.Duration + 5;
                            result = result + array[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit:
                        {
                            int duration = action.Duration + 15;
                            result = result + array[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit2:
                        {
                            int duration = action.Duration + 11;
                            result = result + array[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    default:
                        {
                            // Every other action writes one less than its stored value, so
                            // Duration 10 gives 9. DeliveryA and DeliveryB get no padding on this
                            // path and fall here.
                            int duration = action.Duration - 1;
                            result = result + array[level + 1] + "SuperDuration = " + duration.ToString() + "\r\n";
                            break;
                        }
                }
                indentLevel = level + 1;
                // Super actions put their time in SuperDuration and leave Duration at 0.
                result = result + array[indentLevel] + "Duration = 0\r\n";
                break;
            default:
                switch (action.KeyAction)
                {
                    case TribotKeyAction.FindObject:
                        {
                            int duration = action.Duration + 5;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit:
                        {
                            int duration = action.Duration + 15;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.Deposit2:
                        {
                            int duration = action.Duration + 11;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryA:
                        {
                            int duration = action.Duration + 51;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    case TribotKeyAction.DeliveryB:
                        {
                            int duration = action.Duration + 15;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                    default:
                        {
                            int duration = action.Duration - 1;
                            result = result + array[level + 1] + "Duration = " + duration.ToString() + "\r\n";
                            break;
                        }
                }
                // indentLevel has to be set on every path because the CurAction line below uses
                // it.
                indentLevel = level + 1;
                break;
        }
        // No space follows the "=" here, so the output reads e.g. "CurAction =3".
        result = result + array[indentLevel] + "CurAction =" + index + "\r\n";
        node.Index = index;
        index++;
        nodes.Add(node);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool anx(AI_Fun* b, ref string error_info)
    {
        // The code is generated with the first flag set and no file or tree, then run as a Python
        // test together with the shared test code.
        string code = ant(b, true, "", null);
        return aoh(b, code + AI_Manager.GetPyTestCode(), ref error_info, 2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool any(AI_Fun* b, ref string code, List<VariableDesp> vars, int deep, string bs)
    {
        if (vars == null)
        {
            return false;
        }
        string[] array = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        // The indent table stops at six levels. Deeper nesting fails before anything is appended.
        if (deep > 6)
        {
            return false;
        }
        foreach (VariableDesp item in vars)
        {
            string text = array[deep] + bs + aok(b, item);
            if (text == null)
            {
                return false;
            }
            code = code + text + "\r\n";
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool anz(AI_Fun* b, ref string code, List<ParameterDesp> paras, int deep)
    {
        string[] array = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        if (deep > 6)
        {
            return false;
        }
        // Only in/out parameters are written. Each is set to its Min value with a C cast.
        foreach (ParameterDesp para in paras)
        {
            if (!para.bInOut)
            {
                continue;
            }
            switch (para.VarType)
            {
                case VariableType.Byte:
                    code = code + array[deep] + para.Name + " = " + "(byte)" + para.Min + ";\r\n";
                    break;
                case VariableType.Int16:
                    code = code + array[deep] + para.Name + " = " + "(short)" + para.Min + ";\r\n";
                    break;
                case VariableType.Bool:
                    code = code + array[deep] + para.Name + " = false;\r\n";
                    break;
                // An unsupported type stops with false. Lines for earlier parameters stay appended
                // to code.
                default:
                    return false;
            }
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aoa(AI_Fun* b, ref string code, List<ParameterDesp> paras, int deep)
    {
        string[] array = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        if (deep > 6)
        {
            return false;
        }
        // Resets every in/out parameter. Unsupported types stop with false as in anz.
        foreach (ParameterDesp para in paras)
        {
            if (!para.bInOut)
            {
                continue;
            }
            switch (para.VarType)
            {
                case VariableType.Byte:
                    code = code + array[deep] + para.Name + " = " + "false;\r\n";
                    break;
                case VariableType.Int16:
                    code = code + array[deep] + para.Name + " = " + "(short)0" + ";\r\n";
                    break;
                case VariableType.Bool:
                    code = code + array[deep] + para.Name + " = false;\r\n";
                    break;
                default:
                    return false;
            }
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aob(AI_Fun* b, string CFile, string DLLFile, TreeNode tree, string RobotID, string AI_Head, string AI_Func)
    {
        bool flag = default(bool);
        try
        {
            uint uncoded_Length = *(uint*)((nint)b + 16);
            string robot_RunLogPath = adz(ail((std.fu*)b), uncoded_Length);
            // The fixed test files under the run-log path are overwritten on every build.
            string text2 = robot_RunLogPath + "test\\ait.c";
            string item = robot_RunLogPath + "test\\ait.dll";
            anm(b, false, text2, tree, RobotID);
            // The compile uses paths relative to the run-log folder, which aoi receives as the
            // working directory.
            if (!aog(b, "test\\ait.c", "test\\ait.dll"))
            {
                return false;
            }
            // Copying is skipped when the target is literally the same string. A different
            // spelling of the same path is still copied.
            if (!CFile.Equals(text2))
            {
                File.Copy(text2, CFile, overwrite: true);
            }
            if (!DLLFile.Equals(item))
            {
                File.Copy(item, DLLFile, overwrite: true);
            }
            // Two characters are assumed for the extension, so "out.c" becomes "out_real.c".
            string path = CFile.Insert(CFile.Length - 2, "_real");
            ann(b, path, tree, RobotID);
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.ToString());
            Console.WriteLine(ex.ToString());
            flag = false;
        }
        return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aoc(AI_Fun* b, string PyFile, TreeNode tree, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            // The error text is dropped here. On a Python failure aoh has already shown it in a
            // message box.
            string code = ant(b, false, PyFile, tree);
            string error_info = "";
            if (!aoh(b, code + AI_Manager.GetPyTestCode(), ref error_info, 2))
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
    internal static unsafe bool aod(AI_Fun* b, string PyFile, int GameID, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            List<VariableDesp> vars2 = null;
            string text = "";
            // GameID 0 to 6 selects which node list is written.
            if (GameID == 0)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes0;
                // Order of the script: header, then variable declarations, then the state branches
                // from level 0, then a blank line, then the function text.
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 1)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes1;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 2)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes2;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 3)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes3;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 4)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes4;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 5)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes5;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            else if (GameID == 6)
            {
                List<SM_Node> nodes = AI_Manager.AI.Nodes6;
                text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            }
            StreamWriter streamWriter = null;
            streamWriter = File.CreateText(PyFile);
            streamWriter.Write(text);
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
    internal static unsafe bool aoe(AI_Fun* b, string PyFile, string AI_Head, string AI_Func)
    {
        bool result = default(bool);
        try
        {
            List<VariableDesp> vars2 = null;
            List<SM_Node> nodes = AI_Manager.AI.Nodes0;
            string text = AI_Head + ans(b, out vars2) + anv(b, 0, nodes) + "\r\n" + AI_Func;
            StreamWriter streamWriter = null;
            streamWriter = File.CreateText(PyFile);
            streamWriter.Write(text);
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
    internal static unsafe bool aog(AI_Fun* b, string code_file, string dll_file)
    {
        bool result = default(bool);
        try
        {
            uint uncoded_Length = *(uint*)((nint)b + 16);
            string robot_RunLogPath = adz(ail((std.fu*)b), uncoded_Length);
            // Any compiler output longer than one character counts as failure and is shown to the
            // user.
            string text = aoi(b, robot_RunLogPath + "tcc.exe", " -shared \"" + code_file + "\" -o \"" + dll_file + "\"", robot_RunLogPath);
            if (text.Length <= 1)
            {
                return true;
            }
            MessageBox.Show(text);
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
    internal static unsafe bool aog(AI_Fun* b, string code_file, string dll_file, ref string error_info)
    {
        bool result = default(bool);
        try
        {
            uint uncoded_Length = *(uint*)((nint)b + 16);
            string robot_RunLogPath = adz(ail((std.fu*)b), uncoded_Length);
            string text = aoi(b, robot_RunLogPath + "tcc.exe", " -shared \"" + code_file + "\" -o \"" + dll_file + "\"", robot_RunLogPath);
            // The output is returned even on success, so the caller can see warnings.
            error_info = text;
            if (text.Length <= 1)
            {
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            error_info = ex.Message;
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aoh(AI_Fun* b, string source_code, ref string error_info, int CodeLanID)
    {
        uint uncoded_Length = *(uint*)((nint)b + 16);
        string robot_RunLogPath = adz(ail((std.fu*)b), uncoded_Length);
        // 1 compiles C. Any other value runs the source as Python in the folder taken from the
        // second path field, writing to BRASAREL_PyTest.py there.
        if (CodeLanID == 1)
        {
            File.WriteAllText(robot_RunLogPath + "test\\ait.c", source_code);
            string text = aoi(b, robot_RunLogPath + "tcc.exe", " -shared test\\ait.c -o test\\ait.dll", robot_RunLogPath);
            if (text.Length > 1)
            {
                error_info = text;
                return false;
            }
            return true;
        }
        std.bz* object_Python_RunLog_Path = (std.bz*)((nint)b + 24);
        uint uncoded_Length2 = *(uint*)((nint)object_Python_RunLog_Path + 16);
        string robot_RunLogPath2 = adz(ail((std.fu*)object_Python_RunLog_Path), uncoded_Length2);
        File.WriteAllText(robot_RunLogPath2 + "BRASAREL_PyTest.py", source_code);
        string text2 = aoi(b, robot_RunLogPath2 + "pythonw.exe", " BRASAREL_PyTest.py", robot_RunLogPath2);
        if (text2.Length > 1)
        {
            error_info = text2;
            // Only the Python path shows a message box. The C path leaves reporting to the caller.
            MessageBox.Show(text2);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps a type code to a C type name with its trailing space. Unknown codes return null.
    /// </summary>
    internal static unsafe string aol(AI_Fun* b, int type)
    {
        switch (type)
        {
            case 3:
                return "int ";
            case 2:
                return "int ";
            case 1:
                return "unsigned char ";
            case 5:
                return "char ";
            case 4:
                return "float ";
            case 0:
                return "void ";
            case 7:
                return "int ";
            case 6:
                return "unsigned char ";
            default:
                return null;
        }
    }

    internal static unsafe string aon(AI_Fun* b, [MarshalAs(UnmanagedType.U1)] bool bDance)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        std.bz* object_AI_Path = (std.bz*)((nint)b + 48);
        uint uncoded_Length = *(uint*)((nint)object_AI_Path + 16);
        string robot_RunLogPath = adz(ail((std.fu*)object_AI_Path), uncoded_Length);
        openFileDialog.InitialDirectory = robot_RunLogPath;
        // bDance starts the dialog in the SMP folder instead of the AI folder.
        if (bDance)
        {
            std.bz* object_SMP_Path = (std.bz*)((nint)b + 72);
            uint uncoded_Length2 = *(uint*)((nint)object_SMP_Path + 16);
            string robot_RunLogPath2 = adz(ail((std.fu*)object_SMP_Path), uncoded_Length2);
            openFileDialog.InitialDirectory = robot_RunLogPath2;
        }
        // Puts the process's current directory back after the dialog closes.
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Filter = "SMP File(*.smp)|*.smp|All File(*.*)|*.*";
        openFileDialog.Title = "Open";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            return openFileDialog.FileName;
        }
        // Returns null when the dialog is cancelled.
        return null;
    }

    internal static unsafe void* @new(uint size, void* _Where, j.__brasarel_placement_new_t placement)
    {
        // Placement form: size is ignored and the given address is returned, so nothing is
        // allocated.
        return _Where;
    }

    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        // Returns nonzero on success and zero on failure, as the Win32 call does.
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    internal static unsafe sbyte Udecrypt_byte(uint* keys)
    {
        uint temp = (*(keys + 2) & 65533u) | 2u;
        return (sbyte)(((temp ^ 1) * temp) >> 8);
    }

    internal static unsafe sbyte zdecode(uint* keys, sbyte c)
    {
        uint temp = (*(keys + 2) & 65533u) | 2u;
        c = (sbyte)((((temp ^ 1) * temp) >> 8) ^ (byte)c);
        Uupdate_keys(keys, c);
        return c;
    }

    internal static unsafe uint adler32(uint adler, byte* buf, uint len)
    {
        uint sum1 = adler & 0xFFFF;
        uint sum2 = adler >> 16;
        // A null buffer returns 1, the Adler-32 starting value, whatever adler was passed in.
        if (buf == null)
        {
            return 1u;
        }
        while (len > 0)
        {
            int blockLength = ((len >= 5552) ? 5552 : ((int)len));
            int remaining = blockLength;
            len -= (uint)blockLength;
            if (remaining >= 16)
            {
                uint blocks = (uint)remaining >> 4;
                remaining -= (int)(blocks * 16);
                do
                {
                    sum1 += *buf;
                    sum2 += sum1;
                    sum1 += *(buf + 1);
                    sum2 += sum1;
                    sum1 += *(buf + 2);
                    sum2 += sum1;
                    sum1 += *(buf + 3);
                    sum2 += sum1;
                    sum1 += *(buf + 4);
                    sum2 += sum1;
                    sum1 += *(buf + 5);
                    sum2 += sum1;
                    sum1 += *(buf + 6);
                    sum2 += sum1;
                    sum1 += *(buf + 7);
                    sum2 += sum1;
                    sum1 += *(buf + 8);
                    sum2 += sum1;
                    sum1 += *(buf + 9);
                    sum2 += sum1;
                    sum1 += *(buf + 10);
                    sum2 += sum1;
                    sum1 += *(buf + 11);
                    sum2 += sum1;
                    sum1 += *(buf + 12);
                    sum2 += sum1;
                    sum1 += *(buf + 13);
                    sum2 += sum1;
                    sum1 += *(buf + 14);
                    sum2 += sum1;
                    sum1 += *(buf + 15);
                    sum2 += sum1;
                    buf += 16;
                    blocks--;
                }
                while (blocks > 0);
            }
            if (remaining != 0)
            {
                do
                {
                    sum1 += *(buf++);
                    sum2 += sum1;
                }
                while (--remaining != 0);
            }
            // 65521 is the largest prime below 65536. Reducing here keeps both halves within 16
            // bits for the final combine.
            sum1 %= 65521;
            sum2 %= 65521;
        }
        return sum2 * 65536 + sum1;
    }

    /// <summary>
    /// opaque is unused. Memory from here must be released with zcfree, which uses free to match
    /// calloc.
    /// </summary>
    internal static unsafe void* zcalloc(void* opaque, uint items, uint size)
    {
        return calloc(items, size);
    }

    internal static unsafe void zcfree(void* opaque, void* ptr)
    {
        free(ptr);
    }

    internal static unsafe LUFILE* lufopen(void* z, uint len, uint flags, uint* err)
    {
        switch (flags)
        {
            case 1u:
            case 2u:
                {
                    void* handle = z;
                    bool mustCloseHandle = false;
                    if (flags == 2u)
                    {
                        // Flag 2 means z is a wide path string. It is opened read-only, shared for
                        // reading, and only if it already exists. Flag 1 uses z as a handle the
                        // caller already owns.
                        handle = CreateFileW((char*)z, 2147483648u, 1u, null, 3u, 128u, null);
                        if (handle == (void*)(-1))
                        {
                            *err = 512;
                            return null;
                        }
                        // Only a handle opened here is closed by lufclose or unzClose. A
                        // caller-supplied handle stays open.
                        mustCloseHandle = true;
                    }
                    // A current-position query that fails marks the handle unseekable, for example
                    // a pipe. Seeks on it are then refused and tell reports 0.
                    bool canSeek = SetFilePointer(handle, 0, null, 1u) != uint.MaxValue;
                    byte* stream = (byte*)@new(32u);
                    *stream = 1;
                    *(bool*)(stream + 16) = mustCloseHandle;
                    *(bool*)(stream + 1) = canSeek;
                    *(void**)(stream + 4) = handle;
                    *(stream + 8) = 0;
                    *(uint*)(stream + 12) = 0;
                    if (canSeek)
                    {
                        *(uint*)(stream + 12) = SetFilePointer(handle, 0, null, 1u);
                    }
                    *err = 0;
                    return (LUFILE*)stream;
                }
            case 3u:
                {
                    byte* stream = (byte*)@new(32u);
                    *stream = 0;
                    *(stream + 1) = 1;
                    *(stream + 16) = 0;
                    *(void**)(stream + 20) = z;
                    *(uint*)(stream + 24) = len;
                    *(uint*)(stream + 28) = 0;
                    *(uint*)(stream + 12) = 0;
                    *err = 0;
                    return (LUFILE*)stream;
                }
            default:
                *err = 65536;
                return null;
        }
    }

    internal static unsafe int lufclose(LUFILE* stream)
    {
        if (stream == null)
        {
            return -1;
        }
        if (*(sbyte*)((nint)stream + 16) != 0)
        {
            CloseHandle(*(void**)((nint)stream + 4));
        }
        delete((void*)stream);
        return 0;
    }

    internal static unsafe int luferror(LUFILE* stream)
    {
        // Only handle streams can report an error. Memory streams always return 0.
        if (*(sbyte*)stream != 0 && *(sbyte*)((nint)stream + 8) != 0)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe int luftell(LUFILE* stream)
    {
        if (*(sbyte*)stream != 0)
        {
            sbyte canSeek = *(sbyte*)((nint)stream + 1);
            if (canSeek != 0)
            {
                uint initialOffset = *(uint*)((nint)stream + 12);
                uint position = SetFilePointer(*(void**)((nint)stream + 4), 0, null, 1u);
                // The result is relative to the open-time position, not to the start of the file.
                return (int)(position - initialOffset);
            }
            return 0;
        }
        return *(int*)((nint)stream + 28);
    }

    internal static unsafe int lufseek(LUFILE* stream, int offset, int whence)
    {
        if (*(sbyte*)stream != 0)
        {
            if (*(sbyte*)((nint)stream + 1) != 0)
            {
                if (whence == 0)
                {
                    // whence 0, 1 and 2 are from start, current and end. Only the from-start case
                    // adds the recorded start offset.
                    uint bytesToMove = (uint)(*(int*)((nint)stream + 12) + offset);
                    SetFilePointer(*(void**)((nint)stream + 4), (int)bytesToMove, null, 0u);
                    return 0;
                }
                if (whence == 1)
                {
                    uint bytesToMove = (uint)offset;
                    SetFilePointer(*(void**)((nint)stream + 4), (int)bytesToMove, null, 1u);
                    return 0;
                }
                if (whence == 2)
                {
                    uint bytesToMove = (uint)offset;
                    SetFilePointer(*(void**)((nint)stream + 4), (int)bytesToMove, null, 2u);
                    return 0;
                }
                // 19 is returned for an unknown whence on a seekable handle, and 29 for any seek
                // on an unseekable one.
                return 19;
            }
            return 29;
        }
        // A memory stream only moves its position field here. No read happens until later.
        if (whence == 0)
        {
            *(int*)((nint)stream + 28) = offset;
        }
        else if (whence == 1)
        {
            *(int*)((nint)stream + 28) += offset;
        }
        else if (whence == 2)
        {
            *(int*)((nint)stream + 28) = *(int*)((nint)stream + 24) + offset;
        }
        return 0;
    }

    internal static unsafe int strcmpcasenosensitive_internal(sbyte* fileName1, sbyte* fileName2)
    {
        while (true)
        {
            // Both pointers advance before the checks, so the loop stops at the first terminator
            // or difference. Only ASCII a-z are folded to upper case. Chars are compared as
            // signed, so bytes of 0x80 and above sort before ASCII.
            sbyte c1 = *fileName1;
            sbyte c2 = *fileName2;
            fileName1++;
            fileName2++;
            if (c1 >= 'a' && c1 <= 'z')
            {
                c1 -= 32;
            }
            if (c2 >= 'a' && c2 <= 'z')
            {
                c2 -= 32;
            }
            if (c1 == 0)
            {
                return (c2 != 0) ? -1 : 0;
            }
            if (c2 == 0)
            {
                return 1;
            }
            if (c1 < c2)
            {
                return -1;
            }
            if (c1 > c2)
            {
                return 1;
            }
        }
    }

    internal static unsafe int unzStringFileNameCompare(sbyte* fileName1, sbyte* fileName2, int iCaseSensitivity)
    {
        // Only 1 selects the byte-exact comparison, which compares as unsigned bytes. Any other
        // value compares case-insensitively.
        if (iCaseSensitivity == 1)
        {
            while (true)
            {
                byte c1 = *(byte*)fileName1;
                byte c2 = *(byte*)fileName2;
                if (c1 < c2)
                {
                    return -1;
                }
                if (c1 > c2)
                {
                    return 1;
                }
                if (c1 == 0)
                {
                    return 0;
                }
                fileName1++;
                fileName2++;
            }
        }
        return strcmpcasenosensitive_internal(fileName1, fileName2);
    }

    internal static unsafe int unzClose(unz_s* file)
    {
        if (file == null)
        {
            // Passing null returns -102 and touches nothing.
            return -102;
        }
        // A file still open inside the archive is closed before the archive stream is released.
        if (*(int*)((nint)file + 124) != 0)
        {
            unzCloseCurrentFile(file);
        }
        LUFILE* ptr = *(LUFILE**)file;
        if (ptr != null)
        {
            // This follows the same rule as lufclose: the handle is closed only when this code
            // opened it.
            if (*(sbyte*)((nint)ptr + 16) != 0)
            {
                CloseHandle(*(void**)((nint)ptr + 4));
            }
            delete((void*)ptr);
        }
        free((void*)file);
        return 0;
    }

}
