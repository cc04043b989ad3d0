using System;
using System.Runtime.InteropServices;

namespace BriteNia.BabTTS4Net
{
    internal partial class CBabDictionary : IBabDictionary, IDisposable
    {
        unsafe void** m_dicohandle;
        CBabTTSNet m_babtts;
        unsafe void* m_tts;
        BabTtsError m_lasterror;
        private unsafe void FreeHandle()
        {
            Marshal.FreeHGlobal((IntPtr)m_dicohandle);
        }
        public unsafe BabTtsError Unload()
        {
            void* ptDictPtr = *m_dicohandle;
            return m_babtts.DictUnload(ptDictPtr);
        }
        public unsafe BabTtsError Import(string buffer, BabTtsImportFlags flags)
        {
            void* ptDictPtr = *m_dicohandle;
            return m_babtts.DictImport(ptDictPtr, buffer, flags, this);
        }
        public unsafe BabTtsError Export(string filename, BabTtsExportFlags flags)
        {
            void* ptDictPtr = *m_dicohandle;
            return m_babtts.DictExport(ptDictPtr, filename, flags);
        }
        public unsafe int NumEntries
        {
            get
            {
                void* ptDictPtr = *m_dicohandle;
                return m_babtts.DictGetNumEntries(ptDictPtr);
            }
        }
        /// <summary>
        /// Only the Enabled setter updates this after construction. Other members return their
        /// status directly.
        /// </summary>
        public BabTtsError LastError
        {
            get
            {
                return m_lasterror;
            }
        }
        public unsafe int IsModified
        {
            get
            {
                void* ptDictPtr = *m_dicohandle;
                return m_babtts.DictIsModified(ptDictPtr);
            }
        }
        public unsafe bool Enabled
        {
            set
            {
                // A setter cannot return a result, so the enable or disable status is stored
                // instead and read through LastError.
                if (value == true)
                {
                    void* ptDictPtr = *m_dicohandle;
                    this.m_lasterror = m_babtts.DictEnable(ptDictPtr);
                }
                else
                {
                    void* ptDictPtr2 = *m_dicohandle;
                    this.m_lasterror = m_babtts.DictDisable(ptDictPtr2);
                }
            }
        }
        public BABTTSDICTINFO Info
        {
            get
            {
                BABTTSDICTINFO info = null;
                this.GetInfo(ref info);
                return info;
            }
            set
            {
                SetInfo(value);
            }
        }
        public IBabDictionaryEntries Entries
        {
            get
            {
                // Each read creates a new entries view over this dictionary. Nothing is cached.
                return new CBabDictionaryEntries(this);
            }
        }
        internal unsafe CBabDictionary(CBabTTSNet pBabTTS, void* pbabtts, void* dicohandle)
        {
            this.m_tts = pbabtts;
            this.m_babtts = pBabTTS;
            // One pointer-sized block of unmanaged memory holds the native dictionary handle.
            // Every member reads the handle through it, so the block must stay allocated until
            // Dispose.
            void** eldemPt = (void**)Marshal.AllocHGlobal(sizeof(void*));
            *eldemPt = null;
            m_dicohandle = eldemPt;
            *m_dicohandle = dicohandle;
            this.m_lasterror = BabTtsError.Ok;
        }
        protected virtual unsafe void Dispose(bool fDisposing)
        {
            if (fDisposing)
            {
                // The null check and the reset to null make a second Dispose call do nothing, so
                // the block is never freed twice.
                if (this.m_dicohandle != null)
                {
                    Marshal.FreeHGlobal((IntPtr)this.m_dicohandle);
                    this.m_dicohandle = null;
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
