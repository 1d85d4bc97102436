/*
 * Owns a list of marshaling nodes and disposes each one that implements IDisposable when the
 * context itself is disposed.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            // Nodes are disposed in list order, and entries that are not IDisposable are skipped.
            // The list itself is left unchanged.
            foreach (object node in _clean_up_list)
            {
                IDisposable disposable = node as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Cleanup runs only when disposing is true, and only the public Dispose passes true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public class EmptyNode
        {
            public EmptyNode()
            {
            }
        }
    }
}
