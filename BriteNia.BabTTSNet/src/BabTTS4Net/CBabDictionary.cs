using System;
using System.Runtime.InteropServices;
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
    internal partial class CBabDictionary : IBabDictionary, IDisposable
    {
        unsafe void** m_dicohandle;
        CBabTTSNet m_babtts;
        unsafe void* m_tts;
        BabTtsError m_lasterror;
        // releases the storage of the native dictionary handle
        private unsafe void FreeHandle()
        {
            // After this, any member that dereferences m_dicohandle faults, so Dispose must be the
            // last call made on this object.
            Marshal.FreeHGlobal((IntPtr)m_dicohandle);
            m_dicohandle = null;
        }
        // unload
        public unsafe BabTtsError Unload()
        {
            // Unload does not free the handle storage; Dispose still has to be called afterwards.
            return m_babtts.DictUnload(*m_dicohandle);
        }
        // import file in dictionnary
        public unsafe BabTtsError Import(string buffer, BabTtsImportFlags flags)
        {
            // Passing this lets import callbacks report which dictionary raised them.
            return m_babtts.DictImport(*m_dicohandle, buffer, flags, this);
        }
        // export dictionary to file
        public unsafe BabTtsError Export(string filename, BabTtsExportFlags flags)
        {
            return m_babtts.DictExport(*m_dicohandle, filename, flags);
        }
        // total number of entries in dictionary
        public unsafe int NumEntries
        {
            get
            {
                return m_babtts.DictGetNumEntries(*m_dicohandle);
            }
        }
        /// <summary>
        /// Unload, Import, Export and the counts return their status directly and do not update
        /// this.
        /// </summary>
        public BabTtsError LastError
        {
            get
            {
                return m_lasterror;
            }
        }
        // dictionary has been modified and needs to be saved
        public unsafe int IsModified
        {
            get
            {
                return m_babtts.DictIsModified(*m_dicohandle);
            }
        }
        public unsafe bool Enabled
        {
            get
            {
                BABTTSDICTINFO info = this.Info;
                return info != null && (info.dwProperties & BabTtsDictProperties.BABTTS_DICT_ENABLED) != 0;
            }
            // Is the dictionary to used or not? write mode
            set
            {
                // A setter cannot return a result, so the enable or disable status is stored
                // instead and read through LastError.
                if (value)
                {
                    this.m_lasterror = m_babtts.DictEnable(*m_dicohandle);
                }
                else
                {
                    this.m_lasterror = m_babtts.DictDisable(*m_dicohandle);
                }
            }
        }
        public BABTTSDICTINFO Info
        {
            get
            {
                BABTTSDICTINFO info = null;
                // Info stays null if GetInfo leaves it unset, so callers must check for null.
                this.GetInfo(ref info);
                return info;
            }
            set
            {
                SetInfo(value);
            }
        }
        // returns data structure that allows to enumerate dictionary entries
        public IBabDictionaryEntries Entries
        {
            get
            {
                // Each read creates a new entries view over this dictionary. Nothing is cached.
                return new CBabDictionaryEntries(this);
            }
        }
        // CTOR : should not be used. User needs to call BabTTSNet.Dictionaries.Load()
        internal unsafe CBabDictionary(CBabTTSNet babtts, void* tts, void* dicohandle)
        {
            this.m_tts = tts;
            this.m_babtts = babtts;
            // One pointer-sized block of unmanaged memory holds the native dictionary handle.
            // Every member reads the handle through it, so the block must stay allocated until
            // Dispose.
            m_dicohandle = (void**)Marshal.AllocHGlobal(sizeof(void*));
            *m_dicohandle = dicohandle;
            this.m_lasterror = BabTtsError.E_BABTTS_NOERROR;
        }
        // destructor helper method
        protected virtual unsafe void Dispose(bool fDisposing)
        {
            // There is no finalizer, so the handle storage is released only by an explicit Dispose.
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
