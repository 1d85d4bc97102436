/*
 * Provides low-level helpers for reading zip archives and for building generated code text. anz
 * and aoa append indented assignment lines for in/out parameters to a code string. The LUFILE
 * functions wrap either a Win32 file handle or an in-memory buffer in one 32-byte record: lufopen
 * fills it, luftell, lufseek and luferror read or move it, and lufclose or unzClose release it,
 * closing the handle only when lufopen opened it. adler32, the key-stream decoding helpers and the
 * file-name comparison support the archive reader, and zcalloc and zcfree adapt calloc and free to
 * a two-argument allocator signature.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRANEBEX.AI;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool anz(AI_Fun* b, ref string code, List<ParameterDesp> paras, int deep)
    {
        // Indent strings indexed by depth, four spaces per level; a negative deep throws
        // IndexOutOfRangeException when indexed, and depths above 6 are rejected first.
        string[] array = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        if (deep > 6)
        {
            return false;
        }
        // Only parameters marked bInOut produce a line; any other type among them aborts with
        // false, leaving the lines already appended in code.
        foreach (ParameterDesp para in paras)
        {
            if (!para.bInOut)
            {
                continue;
            }
            switch (para.VarType)
            {
                case VariableType.Byte:
                    // Writes e.g. "    x = (byte)3;" for deep 1 and Min 3, using Min's string form
                    // after the cast.
                    code = code + array[deep] + para.Name + " = " + "(byte)" + para.Min + ";\r\n";
                    break;
                case VariableType.Int16:
                    code = code + array[deep] + para.Name + " = " + "(short)" + para.Min + ";\r\n";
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
    internal static unsafe bool aoa(AI_Fun* b, ref string code, List<ParameterDesp> paras, int deep)
    {
        // Same depth table and limit as anz; this variant resets each in/out parameter to a
        // constant instead of to its Min.
        string[] array = new string[9] { "", "    ", "        ", "            ", "                ", "                    ", "                        ", "", "" };
        if (deep > 6)
        {
            return false;
        }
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

    internal static unsafe void* @new(uint size, void* _Where, j.__brasarel_placement_new_t placement)
    {
        return _Where;
    }

    /// <summary>
    /// Thin forwarder to the Win32 CreateDirectoryW; its nonzero result means success.
    /// </summary>
    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    internal static unsafe sbyte Udecrypt_byte(uint* keys)
    {
        // Derives a key-stream byte from the third key only; e.g. keys[2] = 0 gives temp 2 and
        // (3*2)>>8 = 0.
        uint temp = (*(keys + 2) & 65533u) | 2u;
        return (sbyte)(((temp ^ 1) * temp) >> 8);
    }

    internal static unsafe sbyte zdecode(uint* keys, sbyte c)
    {
        uint temp = (*(keys + 2) & 65533u) | 2u;
        // XORs the key-stream byte into c, then passes the decoded byte to Uupdate_keys, so the
        // keys advance from plaintext and the order of these two steps matters.
        c = (sbyte)((((temp ^ 1) * temp) >> 8) ^ (byte)c);
        Uupdate_keys(keys, c);
        return c;
    }

    internal static unsafe uint adler32(uint adler, byte* buf, uint len)
    {
        // An Adler-32 value packs two 16-bit sums: the low half is the running byte sum, the high
        // half the sum of those sums.
        uint sum1 = adler & 0xFFFF;
        uint sum2 = adler >> 16;
        // A null buffer returns 1, the initial Adler-32 value, regardless of adler.
        if (buf == null)
        {
            return 1u;
        }
        while (len > 0)
        {
            // Works in chunks of at most 5552 bytes, the largest run for which both sums stay
            // within 32 bits before the modulo.
            int blockLength = ((len >= 5552) ? 5552 : ((int)len));
            int remaining = blockLength;
            len -= (uint)blockLength;
            if (remaining >= 16)
            {
                uint blocks = (uint)remaining >> 4;
                remaining -= (int)(blocks * 16);
                do
                {
                    // Unrolled by 16 bytes; sum2 must absorb sum1 after every single byte, not
                    // once per block.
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
            // 65521 is the largest prime below 65536; reducing once per chunk keeps the sums
            // bounded.
            sum1 %= 65521;
            sum2 %= 65521;
        }
        // Example: adler 1 and the single byte 97 give sum1 98, sum2 98, result 98*65536+98.
        return sum2 * 65536 + sum1;
    }

    /// <summary>
    /// opaque is ignored; these match a callback shape that carries a context pointer.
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
        // Flags 1 means z is an existing handle the caller keeps, 2 means z is a wide-char path
        // opened here and owned by the record, 3 means z is a memory buffer of len bytes.
        switch (flags)
        {
            case 1u:
            case 2u:
                {
                    void* handle = z;
                    bool mustCloseHandle = false;
                    if (flags == 2u)
                    {
                        // Opens an existing file for generic read with read sharing; an invalid
                        // handle result sets an error code and returns null.
                        handle = CreateFileW((char*)z, 2147483648u, 1u, null, 3u, 128u, null);
                        if (handle == (void*)(-1))
                        {
                            *err = 512;
                            return null;
                        }
                        mustCloseHandle = true;
                    }
                    // A current-position query that fails with uint.MaxValue marks the handle as
                    // not seekable.
                    bool canSeek = SetFilePointer(handle, 0, null, 1u) != uint.MaxValue;
                    // Record layout: byte 0 handle-or-memory flag, 1 seekable, 4 handle, 8 error
                    // flag, 12 start offset, 16 close-on-release, 20 buffer, 24 length, 28 memory
                    // position.
                    byte* stream = (byte*)@new(32u);
                    *stream = 1;
                    *(bool*)(stream + 16) = mustCloseHandle;
                    *(bool*)(stream + 1) = canSeek;
                    *(void**)(stream + 4) = handle;
                    *(stream + 8) = 0;
                    *(uint*)(stream + 12) = 0;
                    // Stores the handle's current position so later tell and seek are relative to
                    // where the archive begins, not to the start of the file.
                    if (canSeek)
                    {
                        *(uint*)(stream + 12) = SetFilePointer(handle, 0, null, 1u);
                    }
                    *err = 0;
                    return (LUFILE*)stream;
                }
            case 3u:
                {
                    // Memory records are always seekable, never close anything, and start at
                    // position 0.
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
        // Closes the handle only when lufopen opened it from a path.
        if (*(sbyte*)((nint)stream + 16) != 0)
        {
            CloseHandle(*(void**)((nint)stream + 4));
        }
        delete((void*)stream);
        return 0;
    }

    internal static unsafe int luferror(LUFILE* stream)
    {
        // Only handle records can report an error; memory records always return 0.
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
                // Position is reported relative to the start offset recorded at open; non-seekable
                // handles report 0.
                uint initialOffset = *(uint*)((nint)stream + 12);
                uint position = SetFilePointer(*(void**)((nint)stream + 4), 0, null, 1u);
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
                    // From-start seeks add the recorded start offset, so offset 0 means the
                    // archive's first byte; current and end seeks pass offset through.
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
                return 19;
            }
            return 29;
        }
        // Memory seeks only set the position field; the stored value is not checked against the
        // length here.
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
            sbyte c1 = *fileName1;
            sbyte c2 = *fileName2;
            fileName1++;
            fileName2++;
            // Folds ASCII a-z to upper case on signed bytes, so bytes 128 and above compare as
            // negative values.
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
                // A string that ends first sorts lower; e.g. "ab" against "ABC" returns -1, "abc"
                // against "ABD" returns -1 at the third character.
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
        // Case-sensitive mode compares unsigned bytes and stops at the first difference or shared
        // terminator; any other value uses the case-folding comparison.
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
            return -102;
        }
        // A nonzero field at offset 124 means an entry is still open, so it is closed before the
        // underlying stream is released.
        if (*(int*)((nint)file + 124) != 0)
        {
            unzCloseCurrentFile(file);
        }
        // The first field holds the LUFILE pointer; it is released the same way lufclose does,
        // then the record itself goes to free.
        LUFILE* ptr = *(LUFILE**)file;
        if (ptr != null)
        {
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
