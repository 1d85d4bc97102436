/*
 * Supports exception filtering, array construction and destruction, a reference-counted Monitor
 * lock and growable lists of exit callbacks. _initatexit_m and _initatexit_app_domain take a lock
 * reference through InitializeLock and allocate a 32-entry list. The list's begin and end pointers
 * are stored encoded. _atexit_helper later decodes them while holding the lock, grows the buffer
 * when it is full, appends a callback and stores both pointers encoded again. The lock object is
 * reached through arv(), and acf counts references so that the last RemoveLockReference calls
 * arw().
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Compared against the first 32-bit field of an exception record; unchecked lets the uint
    /// literal with its high bit set be cast to int.
    /// </summary>
    private const int EhMagicNumber = unchecked((int)0xE06D7363);

    /// <summary>
    /// Reads the record pointer from the first slot of the exception-pointers structure and the
    /// context from the second. A record whose leading int is not EhMagicNumber gets 0, which for a
    /// Windows exception filter means keep searching. On a match, both pointers are published
    /// through __current_exception and __current_exception_context before terminate() is called.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    internal static unsafe int ExceptionFilter(_EXCEPTION_POINTERS* pExPtrs)
    {
        // This is the EH "EXCEPTION_RECORD"
        EHExceptionRecord* record = *(EHExceptionRecord**)pExPtrs;

        // Check whether this is an EH exception, or something else.
        if (*(int*)record != EhMagicNumber)
        {
            return 0;
        }

        *__current_exception() = record;
        *__current_exception_context() = ((void**)pExPtrs)[1];

        terminate();

        return 0;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        // Forwards to the overload taking an unsigned count; the cast reinterprets the int's bits.
        __ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, uint size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        __ehvec_ctor(ptr, size, (uint)count, constructor, destructor);
    }

    /// <summary>
    /// Wraps the non-null ace pointer in a GCHandle and returns it boxed as a ValueType; returns
    /// null while ace is null.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetLockHandle()
    {
        if (ace != null)
        {
            IntPtr handle = new IntPtr(ace);
            return GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        // ace is cleared before aru runs, so GetLockHandle returns null until ace is set again.
        ace = null;
        aru(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool IsLockInitialized()
    {
        return arv() != null;
    }

    /// <summary>
    /// Creates the lock object on first use and resets acf to 0 before the increment, so the first
    /// call leaves acf at 1 and each later call adds one. Calls must be balanced by
    /// RemoveLockReference.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            acf = 0;
        }
        ++acf;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        --acf;
        // arw() runs only when the count drops to exactly 0.
        if (acf == 0)
        {
            arw();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        Monitor.Enter(arv());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(arv());
    }

    /// <summary>
    /// Enters only when a lock object exists and returns whether it did, so a false result must not
    /// be paired with an exit.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (IsLockInitialized())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Adds a reference, creating the lock if needed, then reports whether a lock object now
    /// exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return IsLockInitialized();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to an exit list. The list's begin and end pointers are stored encoded, and its
    /// capacity in entries is *__pexit_list_size. Returns 0 when func was stored and -1 when func
    /// is null, no lock exists or memory runs out.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int _atexit_helper(
        delegate*<void> func,
        uint* __pexit_list_size,
        delegate*<void>** __ponexitend_e,
        delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }

        // lock while modifying the atexit list
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // The stored pointers are encoded, so both are decoded before any arithmetic;
                    // their byte distance is the used size.
                    delegate*<void>* __donexitbegin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    delegate*<void>* __donexitend = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    int __curr_size = (int)((byte*)__donexitend - (byte*)__donexitbegin);

                    // Entries are 4 bytes, so __curr_size / 4 is the entry count, and the test
                    // holds once the count reaches capacity. Example: capacity 32 with 128 bytes
                    // used gives 31 < 32, so the buffer grows.
                    if (*__pexit_list_size - 1 < (uint)__curr_size / 4)
                    {
                        // now we need to grow the buffer
                        try
                        {
                            // The block grows by its own size, capped at 2048 extra bytes.
                            // Capacity 32 (128 bytes) grows to 256 bytes and capacity 64; capacity
                            // 1024 (4096 bytes) grows to 6144 bytes and capacity 1536, matching
                            // the min(size, 512) entry increase below.
                            uint __block_size = *__pexit_list_size * 4;

                            // compute how much we can expand
                            uint __expand_size = __block_size >= 2048u ? 2048u : __block_size;
                            IntPtr __computed_pointer = new IntPtr((int)(__block_size + __expand_size));
                            IntPtr __block_pointer = new IntPtr(__donexitbegin);

                            // reallocate a memory block
                            IntPtr __res_pointer = Marshal.ReAllocHGlobal(__block_pointer, __computed_pointer);

                            // The end is rebuilt from the new base plus the saved byte offset,
                            // because the reallocated block may have moved.
                            __donexitend = (delegate*<void>*)((byte*)__res_pointer.ToPointer() + __curr_size);
                            __donexitbegin = (delegate*<void>*)__res_pointer.ToPointer();

                            uint __list_size = *__pexit_list_size;
                            *__pexit_list_size = __list_size + (__list_size <= 512u ? __list_size : 512u);
                        }
                        catch (OutOfMemoryException)
                        {
                            // not enough memory for the full expansion, grow by a few entries only
                            IntPtr __small_size = new IntPtr((int)(*__pexit_list_size * 4 + 16));
                            // A failed large reallocation leaves the old pointers valid, so a
                            // 16-byte (4-entry) extension is tried from them. If that also fails,
                            // the outer handler catches it and the stored list is unchanged.
                            IntPtr __res_pointer = Marshal.ReAllocHGlobal(new IntPtr(__donexitbegin), __small_size);

                            __donexitend = (delegate*<void>*)((byte*)__res_pointer.ToPointer() + ((byte*)__donexitend - (byte*)__donexitbegin));
                            __donexitbegin = (delegate*<void>*)__res_pointer.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4;
                        }
                    }

                    *__donexitend = func;
                    __donexitend++;
                    // registered is set only after the store, so it alone decides the 0 or -1
                    // result.
                    registered = func;

                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(__donexitbegin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(__donexitend);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // Runs on every exit path so the Monitor entered by TryEnterLock is released.
                TryExitLock();
            }
        }

        return registered != null ? 0 : -1;
    }

    /// <summary>
    /// Allocates 128 bytes, room for 32 four-byte entries, and stores the same encoded pointer in
    /// acc and acg so the list starts empty, with acd holding the capacity 32. Returns 1 only when
    /// InitializeLock reports a lock; otherwise nothing is allocated and 0 is returned.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            acc = (delegate*<void>*)EncodePointer(block.ToPointer());
            acg = acc;
            acd = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain list, but it returns 1 even when no lock exists and nothing
    /// was allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Tokens resolve against the module that defines g.ThisModule.
        return typeof(g.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The incoming pointer is never called: its value is narrowed to an int, used as a metadata
    /// token in this module, and the resolved method's native entry point is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
