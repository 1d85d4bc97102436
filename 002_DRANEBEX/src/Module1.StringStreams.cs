/*
 * Small helpers that work on native structures through raw pointers and fixed byte offsets. They
 * cover holders of a single byte or wide-character buffer that allocate through atn and free
 * through atp, and a length-tracked character buffer whose length sits at offset 16 and whose text
 * is reached through aup or ail. They also cover a file-backed stream buffer that keeps a file
 * handle at offset 76, a converter pointer at offset 56, a one-byte put-back slot at offset 60 and
 * a saved read window at offsets 80 and 84. Many members just return their argument or do nothing.
 * Callers must pass blocks large enough for every offset read here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using std;

#pragma warning disable CS0649
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
#pragma warning disable CS8894 // Collides with another method presumably due to different calling convention.

internal unsafe partial class Module1
{
    internal static void agd(ee* b)
    {
        ee* member = (ee*)((byte*)b + 112);
        ahb(member);
        aso((fk*)member);
    }

    /// <summary>
    /// Hands the held pointer to the caller and nulls the holder's slot, so a later ago on the same
    /// holder passes null to atp instead of the taken buffer.
    /// </summary>
    internal static sbyte* agm(msclr.interop.details.ev* _Obj)
    {
        sbyte* _Object = *(sbyte**)_Obj;
        *(sbyte**)_Obj = null;
        return _Object;
    }

    internal static sbyte* agn(msclr.interop.details.ev* _Obj)
    {
        return *(sbyte**)_Obj;
    }

    /// <summary>
    /// Frees whatever pointer the holder stores, but leaves the slot holding it.
    /// </summary>
    internal static void ago(msclr.interop.details.ev* _Obj)
    {
        atp(*(sbyte**)_Obj);
    }

    /// <summary>
    /// Stores a fresh atn allocation of _size bytes in the holder and returns the holder, so
    /// construction can be chained.
    /// </summary>
    internal static msclr.interop.details.ev* agp(msclr.interop.details.ev* __this, uint _size)
    {
        *(sbyte**)__this = (sbyte*)atn(_size);
        return __this;
    }

    internal static char* agq(msclr.interop.details.ew* _Obj)
    {
        return *(char**)_Obj;
    }

    internal static void agr(msclr.interop.details.ew* _Obj)
    {
        atp(*(char**)_Obj);
    }

    /// <summary>
    /// Allocates two bytes per wide character. Sizes up to int.MaxValue double without overflow,
    /// and larger ones are clamped to uint.MaxValue bytes; e.g. _size 10 asks atn for 20 bytes.
    /// </summary>
    internal static msclr.interop.details.ew* ags(msclr.interop.details.ew* __this, uint _size)
    {
        uint num = (_size <= int.MaxValue) ? (_size << 1) : uint.MaxValue;
        *(char**)__this = (char*)atn(num);
        return __this;
    }

    /// <summary>
    /// When _New_size is at most the current length, the length is just stored and a zero is
    /// written at that index. Otherwise the shortfall, _New_size minus size, goes to agx along with
    /// _Ch; e.g. length 5 to 8 passes 3.
    /// </summary>
    internal static void agt(bz* _Ptr, uint _New_size, sbyte _Ch)
    {
        uint size = *(uint*)((byte*)_Ptr + 16);
        if (_New_size <= size)
        {
            *(uint*)((byte*)_Ptr + 16) = _New_size;
            *((sbyte*)aup((fu*)_Ptr) + (int)_New_size) = 0;
        }
        else
        {
            agx(_Ptr, _New_size - size, _Ch);
        }
    }

    internal static uint agu(bz* _Ptr)
    {
        return *(uint*)((byte*)_Ptr + 16);
    }

    internal static sbyte* agv(bz* _Ptr)
    {
        return ail((fu*)_Ptr);
    }

    /// <summary>
    /// Returns the address _Off characters into the text, with no check against the length.
    /// </summary>
    internal static sbyte* agw(bz* _Ptr, uint _Off)
    {
        return (sbyte*)aup((fu*)_Ptr) + (int)_Off;
    }

    /// <summary>
    /// Counts bytes up to the first zero, e.g. "abc" gives 3 and an empty string gives 0. That
    /// count is then passed to the three-argument agx.
    /// </summary>
    internal static bz* agx(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return agx(_This, _Ptr, (uint)_Count);
    }

    /// <summary>
    /// Takes the count from _Right's stored length at offset 16 rather than scanning for a zero,
    /// and passes it with _Right's text from ail.
    /// </summary>
    internal static bz* agx(bz* _This, bz* _Right)
    {
        uint _Count = *(uint*)((byte*)_Right + 16);
        return agx(_This, ail((fu*)_Right), _Count);
    }

    internal static bz* agy(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return aiy(_This, _Ptr, (uint)_Count);
    }

    /// <summary>
    /// Self-assignment returns at once. Without that check, aio would act on _Right itself before
    /// ajb copies from it.
    /// </summary>
    internal static bz* agy(bz* _This, bz* _Right)
    {
        if (_This == _Right)
        {
            return _This;
        }
        aio(_This);
        ajb(_This, _Right);
        return _This;
    }

    /// <summary>
    /// A converter that asi accepts leaves the slot at offset 56 null, which ahn reads as leave to
    /// push characters straight back with ungetc. Any other converter is stored there and ati is
    /// called.
    /// </summary>
    internal static void ahd(ff* _This, locale* _Loc)
    {
        eq* _Pcvt = aih(_Loc);
        if (asi((codecvt_base*)_Pcvt))
        {
            *(eq**)((byte*)_This + 56) = null;
        }
        else
        {
            *(eq**)((byte*)_This + 56) = _Pcvt;
            ati((fg*)_This);
        }
    }

    internal static fg* ahf(ff* _This, sbyte* _Buffer, long _Count)
    {
        // Mode 4 is used only for a null buffer with a zero count; every other pair uses mode 0.
        int _Mode = (_Buffer == null && _Count == 0L) ? 4 : 0;
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        // A zero file handle or a nonzero setvbuf result returns null. On success, ajo
        // re-initialises the buffer for the same file.
        if (_Myfile2 != 0 && setvbuf(_Myfile2, _Buffer, _Mode, (uint)_Count) == 0)
        {
            ajo(_This, *(uint*)((byte*)_This + 76), ff._Initfl._Openfl);
            return (fg*)_This;
        }
        return null;
    }

    internal static uint* ahk(uint* _Left, uint* _Right)
    => (*_Right >= *_Left) ? _Left : _Right;

    /// <summary>
    /// Tries three ways in turn to put _Meta back. If the byte just read equals _Meta, or _Meta is
    /// -1, the read pointer steps back, and -1 then returns 0. With no converter, ungetc pushes
    /// _Meta to the file. Otherwise _Meta goes into the one-byte slot at offset 60, which ajk makes
    /// the read window. The result is -1 when there is no file, or when reading is already in that
    /// slot.
    /// </summary>
    internal static int ahn(ff* _This, int _Meta)
    {
        if (atc((fg*)_This) != null && (byte*)atd((fg*)_This) < (byte*)atc((fg*)_This))
        {
            if (_Meta == -1 || (byte)*((sbyte*)atc((fg*)_This) - 1) == _Meta)
            {
                asx((fg*)_This);
                return (_Meta == -1) ? 0 : _Meta;
            }
        }
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0 && _Meta != -1)
        {
            if (*(void**)((byte*)_This + 56) == null)
            {
                if (ungetc((byte)_Meta, (_iobuf*)_Myfile2) != -1)
                {
                    return _Meta;
                }
            }
            ff* _Mychar = (ff*)((byte*)_This + 60);
            if ((byte*)atc((fg*)_This) != (byte*)_Mychar)
            {
                *(sbyte*)_Mychar = (sbyte)_Meta;
                ajk(_This);
                return _Meta;
            }
            return -1;
        }
        return -1;
    }

    /// <summary>
    /// Unlocks only when a file handle is set; ahq below locks under the same condition, so the two
    /// stay paired.
    /// </summary>
    internal static void ahp(ff* _This)
    {
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0)
        {
            _unlock_file(_Myfile2);
        }
    }

    internal static void ahq(ff* _This)
    {
        uint _Myfile2 = *(uint*)((byte*)_This + 76);
        if (_Myfile2 != 0)
        {
            _lock_file(_Myfile2);
        }
    }

    internal static void ahs(fp* _This)
    {
    }

    internal static void ahv(fu* _This)
    {
    }

    internal static fx* ahx(fx* __this, _Facet_base* _Ptr)
    {
        *(_Facet_base**)__this = _Ptr;
        return __this;
    }

    internal static bz* ahy(bz* _Arg)
    {
        return _Arg;
    }

    internal static uint ahz(uint _Len)
    {
        return _Len;
    }

    internal static bz* aia(bz* _Val)
    {
        return _Val;
    }

    internal static void aib(fv* _Left, fv* _Right)
    {
    }

    internal static fv* aic(fv* _Arg)
    {
        return _Arg;
    }

    internal static ff* aig(ff* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns the stored facet pointer and leaves null behind, so the holder no longer refers to
    /// it.
    /// </summary>
    internal static _Facet_base* aii(fx* _This)
    {
        _Facet_base* _Ptr = *(_Facet_base**)_This;
        *(_Facet_base**)_This = null;
        return _Ptr;
    }

    internal static void aik(fu._Bxty* _This)
    {
    }

    internal static fv* aim(fv* _This, fv* _Al)
    {
        return _This;
    }

    internal static fv* ain(bz* _This)
    {
        return (fv*)_This;
    }

    internal static fv* auq(bz* str)
    {
        return (fv*)str;
    }

    /// <summary>
    /// Stores the new length without any capacity check and writes the terminating zero right after
    /// the new last character.
    /// </summary>
    internal static void aip(bz* _This, uint _New_size)
    {
        *(uint*)((byte*)_This + 16) = _New_size;
        *((sbyte*)aup((fu*)_This) + (int)_New_size) = 0;
    }

    internal static uint aiq(bz* _This)
    {
        // Returns the fixed value 2147483647 whatever _This holds.
        return 2147483647u;
    }

    internal static uint* air(uint* _Left, uint* _Right)
    => (*_Left >= *_Right) ? _Left : _Right;

    internal static uint ais(bz* _This)
    => *(uint*)((byte*)_This + 16);

    internal static sbyte* ait(bz* _This)
    => ail((fu*)_This);

    internal static sbyte* aiu(bz* _This)
    => aup((fu*)_This);

    /// <summary>
    /// An offset past the current length calls alj before akv runs; an offset equal to the length
    /// passes the check.
    /// </summary>
    internal static bz* aix(bz* _This, uint _Off, uint _Count)
    {
        if (*(uint*)((byte*)_This + 16) < _Off)
        {
            alj();
        }
        return akv(_This, _Off, _Count);
    }

    internal static bz* aiy(bz* _This, sbyte* _Ptr)
    {
        sbyte* _End = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        int _Count = (int)(_End - _Ptr);
        return aiy(_This, _Ptr, (uint)_Count);
    }

    /// <summary>
    /// Leaves an empty zero-terminated text with length 0.
    /// </summary>
    internal static void ajc(bz* _This)
    {
        *(uint*)((byte*)_This + 16) = 0;
        *(uint*)((byte*)_This + 20) = 15;
        *(sbyte*)_This = 0;
    }

    internal static int aje()
    => -1;

    /// <summary>
    /// Maps -1 to 0 and passes every other value through, as ahn does when it puts back -1.
    /// </summary>
    internal static int ajf(int _Meta)
    => (_Meta == -1) ? 0 : _Meta;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ajg(int _Left, int _Right)
    => _Left == _Right;

    /// <summary>
    /// Widens through byte, so bytes above 127 come out as 128 to 255; e.g. (sbyte)-1 gives 255,
    /// which stays distinct from -1.
    /// </summary>
    internal static int ajh(sbyte _Ch)
    => (byte)_Ch;

    internal static sbyte aji(int _Meta)
    => (sbyte)_Meta;

    internal static uint ajj(sbyte* _First)
    {
        sbyte* _End = _First;
        if (*_First != 0)
        {
            do
            {
                _End++;
            }
            while (*_End != 0);
        }
        return (uint)(int)(_End - _First);
    }

    /// <summary>
    /// Unless reading is already in the put-back slot, saves the current window from atd and ata at
    /// offsets 80 and 84. It then points the window at the single byte at offset 60, with its end
    /// at 61.
    /// </summary>
    internal static void ajk(ff* _This)
    {
        sbyte* _Mychar = (sbyte*)((byte*)_This + 60);
        if ((sbyte*)atd((fg*)_This) != _Mychar)
        {
            *(sbyte**)((byte*)_This + 80) = (sbyte*)atd((fg*)_This);
            *(sbyte**)((byte*)_This + 84) = (sbyte*)ata((fg*)_This);
        }
        atj((fg*)_This, _Mychar, _Mychar, (sbyte*)((byte*)_This + 61));
    }

    /// <summary>
    /// Undoes ajk only while reading is in the slot, restoring the window from the saved values
    /// with the read position at the saved start.
    /// </summary>
    internal static void ajl(ff* _This)
    {
        if ((byte*)atd((fg*)_This) == (byte*)_This + 60)
        {
            sbyte* _Set_eback = *(sbyte**)((byte*)_This + 80);
            atj((fg*)_This, _Set_eback, _Set_eback, *(sbyte**)((byte*)_This + 84));
        }
    }

    internal static void ajm(ff* _This, eq* _Newcvt)
    {
        if (asi((codecvt_base*)_Newcvt))
        {
            *(eq**)((byte*)_This + 56) = null;
            return;
        }
        *(eq**)((byte*)_This + 56) = _Newcvt;
        ati((fg*)_This);
    }

    internal static fv* ajs(fv* _This)
    => _This;

    /// <summary>
    /// Sums the two 64-bit values at offsets 0 and 8.
    /// </summary>
    internal static long ajt(fh* _This)
    {
        return *(long*)((byte*)_This + 8) + *(long*)_This;
    }

    internal static fw* ajw(fw* _This, fw* _Other)
    {
        return _This;
    }

    internal static fv* ajs(fv* _This, fv* _Al)
    => _This;

    internal static gg* ajx(gg* _This, _Zero_then_variadic_args_t _Unnamed, _Facet_base** _PFacet)
    {
        *(_Facet_base**)_This = *_PFacet;
        return _This;
    }

    internal static fv* ajy(fv* _Arg)
    => _Arg;

    /// <summary>
    /// Allocates one element more than *_Capacity through alm, e.g. 15 allocates 16. *_Capacity is
    /// put back to its starting value before returning.
    /// </summary>
    internal static sbyte* ajz(fv* _Al, uint* _Capacity)
    {
        *(int*)_Capacity = (*(int*)_Capacity + 1);
        uint _Newsize = (uint)((*(int*)_Capacity));
        sbyte* _Result = alm(_Al, _Newsize);
        *(int*)_Capacity = (*(int*)_Capacity + -1);
        return _Result;
    }

    internal static void aka(sbyte** _Obj, sbyte** _New_obj)
    {
        *_Obj = *_New_obj;
    }

    internal static sbyte* akb(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Swaps the new pointer in and returns the previous one.
    /// </summary>
    internal static _Facet_base* akc(_Facet_base** _Val, void** _New_val)
    {
        _Facet_base* _Result = *_Val;
        *_Val = (_Facet_base*)*_New_val;
        return _Result;
    }

    internal static int akd()
    => 2147483647;

    internal static fu* akh(fu* _Val)
    {
        return _Val;
    }

    internal static void aki(sbyte** _Obj, sbyte** _New_obj)
    {
        *_Obj = *_New_obj;
    }

    internal static eq* akj(eq* _Val)
    => _Val;

    internal static gm* akk(gg* _This)
    {
        return (gm*)_This;
    }

    internal static fv* akm(fp* _Val)
    => (fv*)_Val;

    internal static fv* aur(fp* _Val)
    => (fv*)_Val;

    internal static void akn(fu._Bxty* _This)
    {
    }
}
