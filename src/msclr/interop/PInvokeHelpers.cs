/*
 * Helpers for passing managed data to native code. marshal_context disposes each IDisposable it
 * tracks when it is disposed, and each handle class owns one native allocation: a buffer or a
 * Unicode copy of a string. Both handle classes free their memory in Dispose(bool) whatever the
 * flag, so the finalizer also frees it. The public Dispose suppresses finalization so the memory
 * is not freed a second time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    /// <summary>
    /// Base class for the marshalling context nodes.
    /// </summary>
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// Static, so one value is shared by all context nodes.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    /// <summary>
    /// Disposes every tracked object when the context is disposed.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void DisposeTrackedObjects()
        {
            // Disposes entries in insertion order and skips those that are not IDisposable.
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Tracked objects are disposed only on the explicit path; this class has no finalizer.
            if (disposing)
            {
                DisposeTrackedObjects();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Frees a native buffer when disposed or finalized.
    /// </summary>
    internal class NativeBufferHandle : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void ReleaseBuffer()
        {
            NativeMethods.Free((void*)_ptr);
        }

        ~NativeBufferHandle()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Runs for both explicit disposal and finalization, since the buffer is native memory
            // the garbage collector does not free.
            ReleaseBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Holds a Unicode copy of a managed string in global memory and frees it when disposed or finalized.
    /// </summary>
    internal class UnicodeStringHandle : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe UnicodeStringHandle(char** _to_object, string _from_object)
        {
            // The pointer is written through _to_object, so the caller's char pointer stays valid
            // only until this handle is disposed or finalized.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void ReleaseString()
        {
            // StringToHGlobalUni returns a zero pointer for a null string, so in that case there
            // is nothing to free.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        ~UnicodeStringHandle()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
