/*
 * Wraps the C runtime and Windows calls used with raw pointers into native memory laid out as the
 * MSVC library lays it out. Byte input and output go through fgetc, fputc and ungetc on a native
 * FILE stream, and each wrapper returns false when the call returns -1. Multibyte text becomes
 * wide text in two steps: GetWideCharBufferSize asks for the length, then ConvertToWideChar fills
 * a buffer of that size and terminates it. Several helpers read or write fields at fixed byte
 * offsets, so they depend on the native layout of the structures passed in.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRASAREL;
using DRANEBEX.AI;
using std;

internal partial class Module1
{
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ungetc(int character, _iobuf* stream);

    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fputc(int character, _iobuf* stream);

    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fgetc(_iobuf* stream);

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MultiByteToWideChar(uint codePage, uint flags, sbyte* multiByteStr, int multiByteCount, char* wideCharStr, int wideCharCount);

    [DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* dest, void* source);

    [DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* ptr);

    /// <summary>
    /// Nothing is allocated here. The given address is handed back so an object can be built in
    /// place.
    /// </summary>
    internal unsafe static void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    internal unsafe static void DestroyExceptionPtr(exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Both 4-byte halves of the destination are cleared first, so the native copy starts from an
    /// empty pointer instead of whatever the memory held.
    /// </summary>
    internal unsafe static exception_ptr* CopyExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    internal unsafe static void* Allocate(uint _Bytes)
    {
        return @new(_Bytes);
    }

    internal unsafe static void OrphanAll(_Container_base0* self)
    {
    }

    internal unsafe static void SwapAll(_Container_base0* self, _Container_base0* other)
    {
    }

    internal unsafe static void AllocProxy(_Container_base0* self, _Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Only the first 4 bytes come from _Right. The second 4 bytes of self are set to zero instead
    /// of copied.
    /// </summary>
    internal unsafe static _Iterator_base12* CopyIteratorBase(_Iterator_base12* self, _Iterator_base12* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        return self;
    }

    internal unsafe static _Iterator_base12* AssignIteratorBase(_Iterator_base12* self, _Iterator_base12* _Right)
    {
        *(int*)self = *(int*)_Right;
        return self;
    }

    internal unsafe static _Fake_proxy_ptr_impl* CreateFakeProxy(_Fake_proxy_ptr_impl* self, _Fake_allocator* allocator, _Container_base0* container)
    {
        return self;
    }

    internal unsafe static void ReleaseFakeProxy(_Fake_proxy_ptr_impl* self)
    {
    }

    internal unsafe static uint GetWideCharBufferSize(sbyte* _str, uint _count)
    {
        if (_count > 2147483647U)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        // Code page 3 is the thread's ANSI code page. With a null buffer and size 0, the call only
        // returns the needed character count. One is added for the terminator, so "abc" gives 4
        // and an empty input gives 1.
        uint num = (uint)Module1.MultiByteToWideChar(3U, 0U, _str, (int)_count, null, 0);
        if (num == 0U && _count != 0U)
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        return num + 1U;
    }

    internal unsafe static void ConvertToWideChar(char* _dest, uint _size, sbyte* _src, uint _count)
    {
        if (_size <= 2147483647U && _count <= 2147483647U)
        {
            uint num = (uint)Module1.MultiByteToWideChar(3U, 0U, _src, (int)_count, _dest, (int)_size);
            // num must stay below _size so the terminator fits. A zero result counts as success
            // only when the buffer holds just the terminator, as for empty input. With _size 4 and
            // "abc", num is 3 and _dest[3] gets the terminator.
            if (num < _size && (num != 0U || _size == 1U))
            {
                _dest[num] = '\0';
                return;
            }
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        else
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
    }

    internal unsafe static string ToManagedString(bz* _from_obj)
    {
        // The length comes from the 4-byte field at offset 16 of the native object.
        uint num = (uint)(*(int*)((byte*)_from_obj + 16));
        return adz(ail((fu*)_from_obj), num);
    }

    internal unsafe static void AppendKeySuffix(SL* self, ref string Str)
    {
        string str = Str + "<KEY_SUFFIX_1>";
        Str = str;
        Str = str + "<KEY_SUFFIX_2>";
    }

    internal unsafe static void SetFunType(AI_Fun* self, int type)
    {
        *(int*)((byte*)self + 96) = type;
    }

    internal unsafe static bool GetByte(sbyte* _Byte, _iobuf* _File)
    {
        int num = Module1.fgetc(_File);
        bool result;
        // -1 is the C runtime's EOF. On end of file or error, *_Byte is left unchanged.
        if (num == -1)
        {
            result = false;
        }
        else
        {
            *_Byte = (sbyte)num;
            result = true;
        }
        return result;
    }

    internal unsafe static bool PutByte(sbyte _Byte, _iobuf* _File)
    {
        return Module1.fputc((int)_Byte, _File) != -1;
    }

    internal unsafe static bool UngetByte(sbyte* _Byte, _iobuf* _File)
    {
        // Casting to byte first stops a negative value from reaching ungetc as -1, which ungetc
        // would reject as EOF. For example, sbyte -1 is passed as 255.
        return Module1.ungetc((byte)(*_Byte), _File) != -1;
    }
}
