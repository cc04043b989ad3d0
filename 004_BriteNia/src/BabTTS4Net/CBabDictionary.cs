using System;
using System.Runtime.InteropServices;

namespace BriteNia.BabTTS4Net
{
	internal partial class CBabDictionary : IBabDictionary, IDisposable
	{
		// members
		CBabTTSNet m_babtts;
		unsafe void* m_tts;
		unsafe TTSWrap* m_dicohandle = null;
		BabTtsError m_lasterror;
	
		// CTOR : should not be used. User needs to call BabTTSNet.Dictionaries.Load()
		internal unsafe CBabDictionary(CBabTTSNet pBabTTS, void* pbabtts, void* dicohandle)
		{
			m_tts = pbabtts;
			m_babtts = pBabTTS;
			// The handle is kept in unmanaged memory sized for an int, so only its low 32 bits
			// survive; every member reads it back through the same int cast.
			m_dicohandle = (TTSWrap*)Marshal.AllocHGlobal(sizeof(int));
			*(int*)m_dicohandle = (int)dicohandle;
			m_lasterror = BabTtsError.BabErrorSuccess;
		}

		// releases the storage of the native dictionary handle
		private unsafe void FreeHandle()
		{
			// After this, any member that dereferences m_dicohandle faults, so Dispose must be the
			// last call made on this object.
			Marshal.FreeHGlobal((IntPtr)m_dicohandle);
			m_dicohandle = null;
		}

		// unload
		public virtual unsafe BabTtsError Unload()
		{
			// Unload does not free the handle storage; Dispose still has to be called afterwards.
			return m_babtts.DictUnload((ulong)*(int*)m_dicohandle);
		}

		// import file in dictionnary
		public virtual unsafe BabTtsError Import(string buffer, BabTtsImportFlags flags)
		{
			// Passing this lets import callbacks report which dictionary raised them.
			return m_babtts.DictImport((ulong)*(int*)m_dicohandle, buffer, flags, this);
		}

		// export dictionary to file
		public virtual unsafe BabTtsError Export(string filename, BabTtsExportFlags flags)
		{
			return m_babtts.DictExport((ulong)*(int*)m_dicohandle, filename, flags);
		}

		// total number of entries in dictionary
		public virtual unsafe int NumEntries
		{
			get
			{
				return m_babtts.DictGetNumEntries((ulong)*(int*)m_dicohandle);
			}
		}

		// returns result of previous operation
		public virtual BabTtsError LastError
		{
			get
			{
				return m_lasterror;
			}
		}

		// dictionary has been modified and needs to be saved
		public virtual unsafe int IsModified
		{
			get
			{
				return m_babtts.DictIsModified((ulong)*(int*)m_dicohandle);
			}
		}

		// Is the dictionary to used or not? write mode
		public virtual unsafe bool Enabled
		{
			set
			{
				// Each change records its result in m_lasterror, so LastError reflects only the
				// most recent enable or disable.
				if (value == true)
					m_lasterror = m_babtts.DictEnable((ulong)*(int*)m_dicohandle);
				else
					m_lasterror = m_babtts.DictDisable((ulong)*(int*)m_dicohandle);
			}
		}

		public virtual BABTTSDICTINFO Info
		{ // get
			get
			{
				BABTTSDICTINFO info = null;
				// Info stays null if GetInfo leaves it unset, so callers must check for null.
				this.GetInfo(ref info);
				return info;
			}  // set
			set
			{
				SetInfo(value);
			}

		}

		// returns data structure that allows to enumerate dictionary entries
		public virtual IBabDictionaryEntries Entries
		{
			get
			{
				// Each access builds a new collection that takes the entry count when it is
				// created.
				return new CBabDictionaryEntries(this);
			}
		}

		// destructor helper method
		protected virtual unsafe void Dispose(bool disposing)
		{
			// With no finalizer shown, the handle storage is released only by an explicit Dispose.
			if (disposing)
			{
				FreeHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}
}
