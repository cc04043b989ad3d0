using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using msclr.interop;

namespace BriteNia.BabTTSNet
{
    [System.ComponentModel.Description("BabTTS Object")]
    public partial class BabTTS : IDisposable
    {
        /// <summary>
        /// Sentinel passed to the engine to ask for its own default value; keep it negative so it
        /// cannot collide with a real index or size.
        /// </summary>
        internal static int BABTTS_USEDEFAULT = -1;
        
        /// <summary>
        /// Shared by every instance, so all BabTTS objects report the same voice array and a caller
        /// mutating it affects the others.
        /// </summary>
        private static string[] m_voices = null;
        /// <summary>
        /// Static lock object, so one-time setup is serialized across all instances, not per
        /// object.
        /// </summary>
        private static System.Object g_initializer = new System.Object();

        private BabTtsError m_lasterror;
        private unsafe TTSWrap* m_tts;
        private delCallback m_cb_del;
        private delImportCallback m_cb_del_import;
        private bool m_bUseDictEx;

        public BabDictionaries Dictionaries { get { return new BabDictionaries(this); } }
        public BabPhonemes Phonemes { get { return new BabPhonemes(this); } }
        
        
        public BabTtsError LastError { get { return m_lasterror; } }
        public String[] VoiceList { get { return m_voices;} }
        /// <summary>
        /// Every get and set overwrites LastError, so read LastError immediately after touching
        /// this property. A failed get returns null.
        /// </summary>
        public String DictDefList {
            get
            {
                String defs = null;
                m_lasterror = DictGetDefList(ref defs);
                return defs;
            }
            set { m_lasterror = DictSetDefList(value); }
        }
        /// <summary>
        /// Builds a fresh structure on each read; the engine call's status is not stored in
        /// LastError here.
        /// </summary>
        public BABTTSINFO InstanceInfo
        {
            get
            {
                BABTTSINFO info = new BABTTSINFO();
                GetInstanceInfo(out info);
                return info;
            }
        }
        
        /// <summary>
        /// Code page of the running instance, taken from the same info structure the InstanceInfo
        /// property returns.
        /// </summary>
        internal Int32 GetCodePage()
        {
            BABTTSINFO info = new BABTTSINFO();
            this.GetInstanceInfo(out info);
            return (Int32)info.dwCodePage;
        }

        /// <summary>
        /// Fixed to code page 65001, which is UTF-8, whatever code page the engine instance
        /// reports.
        /// </summary>
        internal unsafe static String UTF8ToString(sbyte* utf8)
        {
            return CPToString(utf8, 65001u);
        }

        /// Le paramètre UseDictExFunctions permet
        /// d'activer ou de désactiver l'utilisation des fonctions
        /// BabTtsDictSetWordEx et BabTtsDictGetWordEx.
        public Boolean UseDictExFunctions
        {
            // Marshalled as a one-byte boolean so native callers see 0 or 1 rather than a
            // four-byte BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bUseDictEx; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_bUseDictEx = value; }
        }

        private void InternalDispose()
        {
			Cleanup();
		}

        /// <summary>
        /// Lets a corrupted-state exception raised by native cleanup reach this method instead of
        /// bypassing it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both branches run Cleanup, so native resources are released whether called from
            // Dispose or from a finalizer path.
            if (A_0) {
                Cleanup();
            } else {
                Cleanup();
            }
        }

        public void Dispose()
        {
            // SuppressFinalize comes after cleanup so that, if Cleanup throws, finalization is
            // still possible.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

#region HELPER TO IGNORE NET4 TYPE METADATAS
namespace msclr.interop {
    internal class context_node_base {
        public static bool _Needs_Context = true;

        public context_node_base() {
        }
    }

    /// <summary>
    /// Owns a list of helper objects and disposes each one that implements IDisposable when the
    /// context is disposed.
    /// </summary>
    internal class marshal_context : IDisposable {

        public class db {
            public db() {
            }
        }

        internal readonly LinkedList
            <object> _clean_up_list = new LinkedList<object>();

        public marshal_context() {
        }

        private void InternalDispose() {
            IEnumerator<object> it;
            // An empty list skips the loop entirely. Entries that are not IDisposable are passed
            // over without error.
            if ((it = this._clean_up_list.GetEnumerator()).MoveNext()) 
            {
                IDisposable obj;
                do {
                    obj = it.Current as IDisposable;
                    if (obj != null) {
                        obj.Dispose();
                    }
                } while (it.MoveNext());
            }
        }

        /// <summary>
        /// Only an explicit Dispose releases the listed helpers; the finalizer path does nothing.
        /// </summary>
        protected virtual void Dispose([ MarshalAs(UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                InternalDispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Owns a block allocated with the COM task allocator, so it must be freed with FreeCoTaskMem,
    /// not FreeHGlobal.
    /// </summary>
    internal class cz : context_node_base, IDisposable {
        unsafe private sbyte* _ptr;

        unsafe private void FreeCoTaskMem() {
            Marshal.FreeCoTaskMem(new IntPtr((void*) this._ptr));
        }

        unsafe private void InternalDispose() {
            Marshal.FreeCoTaskMem(new IntPtr((void*) this._ptr));
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                Marshal.FreeCoTaskMem(new IntPtr((void*) this._ptr));
            } else {
                this.InternalDispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Copies a managed string into a UTF-16 HGlobal block and writes its address into the caller's
    /// pointer. The block stays valid only until this object is disposed.
    /// </summary>
    internal class da : context_node_base, IDisposable {
        private IntPtr _ip;

        unsafe public da(char** _to_object, String _from_object) {
            // A null string yields IntPtr.Zero, which makes the caller's pointer null as well.
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *((sbyte**) _to_object) = (sbyte*) this._ip.ToPointer();
        }

        private void InternalDispose() {
            this.Cleanup();
        }

        private void Cleanup() {
            // The zero check skips freeing when no block was allocated, such as for a null source
            // string.
            if (_ip != IntPtr.Zero) {
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            if (A_0) {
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
