/*
 * Holds a native char buffer pointer and passes it to Module1.atp when the node is disposed or
 * finalized.
 */
using System;

namespace msclr.interop
{
    internal class CharBufferNode : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        ~CharBufferNode()
        {
            Dispose(false);
        }

        private unsafe void FreeBuffer()
        {
            Module1.atp((void*)_ptr);
            // GC.KeepAlive keeps this object reachable until the native call returns, so the
            // finalizer cannot run partway through the call.
            GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
