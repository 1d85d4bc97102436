/*
 * Copies a managed string into unmanaged memory as UTF-16 and writes its address through the
 * caller's pointer. That memory is freed on Dispose or on finalization, whichever comes first.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class WideStringNode : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe WideStringNode(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni returns IntPtr.Zero for a null string. In that case the caller
            // receives a null pointer and FreeString skips the free.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
            GC.KeepAlive(this);
        }

        ~WideStringNode()
        {
            Dispose(false);
        }

        private void FreeString()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
            GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeString();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the explicit free stops the finalizer from freeing
            // the same memory a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
