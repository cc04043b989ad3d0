/*
 * Lightweight managed versions of interop marshalling helpers. A context keeps a list of objects
 * and disposes each disposable one when it is itself disposed. Node types hold unmanaged memory
 * and release it on disposal. The wide-string node copies a .NET string into HGlobal memory,
 * writes that pointer into the caller's slot, and frees the memory in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#region HELPER TO IGNORE NET4 TYPE METADATAS
namespace msclr.interop {
    internal class context_node_base {
        public static bool _Needs_Context = true;

        public context_node_base() {
        }
    }

    internal class marshal_context : IDisposable {

        public class db {
            public db() {
            }
        }

        /// <summary>
        /// InternalDispose disposes the objects registered here in list order and skips any entry
        /// that is not IDisposable.
        /// </summary>
        internal readonly LinkedList
            <object> _clean_up_list = new LinkedList<object>();

        public marshal_context() {
        }

        private void InternalDispose() {
            IEnumerator<object> it;
            // Calling MoveNext before the do-while loop handles an empty list, so nothing is
            // disposed.
            if ((it = this._clean_up_list.GetEnumerator()).MoveNext()) 
            {
                IDisposable disposable;
                do {
                    disposable = it.Current as IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                } while (it.MoveNext());
            }
        }

        /// <summary>
        /// The public Dispose is the only caller shown, and it passes true; a false argument does
        /// nothing.
        /// </summary>
        protected virtual void Dispose([ MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                InternalDispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class context_node_cotaskmem : context_node_base, IDisposable {
        unsafe private sbyte* _ptr;

        unsafe private void FreeCoTaskMem() {
            Marshal.FreeCoTaskMem(new IntPtr(this._ptr));
        }

        unsafe private void InternalDispose() {
            Marshal.FreeCoTaskMem(new IntPtr(this._ptr));
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                Marshal.FreeCoTaskMem(new IntPtr(this._ptr));
            } else {
                this.InternalDispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class context_node_wchar_string : context_node_base, IDisposable {
        private IntPtr _ip;

        unsafe public context_node_wchar_string(char** _to_object, String _from_object) {
            // StringToHGlobalUni allocates a null-terminated UTF-16 copy of the string. The
            // pointer handed to the caller stays valid only until this node is disposed.
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *((sbyte**) _to_object) = (sbyte*) this._ip.ToPointer();
        }

        private void InternalDispose() {
            this.Cleanup();
        }

        private void Cleanup() {
            // A null source string leaves _ip as IntPtr.Zero, so there is nothing to free.
            if (_ip != IntPtr.Zero) {
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.Cleanup();
            } else {
                this.Cleanup();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

#endregion
