using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Field order and sizes must match the native structure exactly, since this class is
    /// marshalled by layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class BABTTSUNITINFO
    {
        public UInt32 dwPos;
        public UInt32 dwLength;
        public UInt32 dwTimeStamp;
        public UInt32 dwDuration;
    }

    /// <summary>
    /// Every ByValTStr SizeConst is a fixed buffer length in UTF-16 characters. Changing one shifts
    /// every later field and breaks marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BABTTSINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Speaker;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Language;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Version;

        public BabTtsSamplingRate Freq;
        public BabTtsType Type;
        public BabTtsSynth Synth;
        public BabTtsGender Gender;
        public BabTtsAge Age;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Dialect;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Style;

        public UInt32 dwCodePage;
        public UInt32 dwCharset;
        public UInt32 dwSpeed; // Default speed for combined voice
        public UInt16 wLangID; // Langage Windows ID
    }

    /// <summary>
    /// New voice information structure (until BabTtsGetVoiceInfo2/BabTtsGetVoicesInfo2)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BABTTSINFO2
    {
        // 
        //   There is no rule on old BABTTSINFO size increase.
        //   User can use this structure as if BABTTSINFO structure.
        // 

        /// <summary>
        /// Structure size
        /// This element is for inside processing, and should not be manager.
        /// </summary>
        public UInt32 dwStructSize;

        /// <summary>
        /// Structure version for inside use.
        /// This element is for inside processing, and should not be manager.
        ///  
        /// 0x00000000 :    Until BABTT85.29
        /// 0x00010000 : New       
        /// </summary>
        public UInt32 dwStructVersion;

        /// <summary>
        /// Voice name. This module name and the name displayed in Control Panel are the same.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Name;

        /// <summary>
        /// Speaker's name in the database (except avatar -- can be "-" or " ")
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Speaker;

        /// <summary>
        /// Name of the voice base (harmonic, VA or Viewpoint...)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Base;

        /// <summary>
        /// Name of the NLP engine used to run the module. possibility of values:
        ///     Welderia          :       Welderia NLP engine
        ///     RealSpeak        :       ScanSoft RealSpeak NLP engine
        ///     Loquendo         :       Loquendo NLP engine
        ///     Nuance           :       Nuance NLP engine
        ///     RSWrapper        :       Welderia RealSpeak Wrapper
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NlpEngine;

        /// <summary>
        /// Voice language in English
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Language;

        ///<summary>
        ///Long language name, human redeable. May be NULL if unknown.
        ///</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string LanguageDisplay;

        /// <summary>
        /// Version including dictionary and map
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DataVersion;

        /// <summary>
        /// Version of NLP engine
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string NlpEngineVersion;

        /// <summary>
        /// Sampling rate (11k, 22k, 44k)
        /// </summary>
        public BabTtsSamplingRate Freq;

        /// <summary>
        /// Voice type (complete -- all words in the database are used,
        /// or restricted -- sound is stored word by word and TTS selects those in the dictionary)
        /// </summary>
        public BabTtsType Type;

        /// <summary>
        /// Synthesis method used (text-to-speech or phonemic synthesis)
        /// </summary>
        public BabTtsSynth Synth;

        /// <summary>
        /// Voice gender
        /// </summary>
        public BabTtsGender Gender;

        /// <summary>
        /// Voice Age
        /// </summary>
        public BabTtsAge Age;

        /// <summary>
        /// Language code in RFC4646 format (iso639-1 ["-" | iso3166]). Example: en-US, it-IT, ...
        /// May be NULL if unknown.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string LanguageCode;

        /// <summary>
        /// Full value string of ISO languae code from SSML 1.01 or SSML=1.1. Language can be country-specific (such as "en-US")
        /// NULL if unknown.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string LanguageISOCode;

        /// <summary>
        /// Dialect (given by the ID used in the database) - only for few voices
        /// Can be "-" or " "
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Dialect;

        /// <summary>
        /// Windows language ID
        /// </summary>
        public UInt16 wLangID;

        /// <summary>
        /// Field order here differs from BABTTSINFO (wLangID comes before dwCodePage), so the two
        /// layouts are not interchangeable despite the note above.
        /// </summary>
        public UInt32 dwCodePage;

        /// <summary>
        /// Can be "-" or " "
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Style;

        /// <summary>
        /// Default speed for combined voice
        /// </summary>
        public UInt32 dwSpeed;

        /// <summary>
        /// The path to the dll the voice is installed to.
        /// May be NULL if unknown
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Path;

        /// <summary>
        /// The path to the language dll (BBD language file) the voice uses.
        /// May be NULL if unknown
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string LanguagePath;
    }

    // Mouth and Phonemes information
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class BABTTSMOUTH
    {
        /* Vertical open of the mouth : can have blow-up value
         * From very close (teeth to teeth) 0x0 to very wide 0xFF*/
        public Byte bMouthHeight;

        /* Eat from large value (from about 0 to 255) 
         * to flat mouth(from about 0 to 255)
         * -127 is the neutral value*/
        public Byte bMouthWidth;

        /* Mouthwidth between open (from about 0 to 255) and small opening (from about 0 to 255) */
        public Byte bMouthUpturn;

        /* not used by 21 */
        public Byte bJawOpen;

        /* Bottom appearance of the tense,  from 0x0 to Maxval */
        public Byte bTeethUpperVisible;

        /* Top appearance of the tense, from 0x0 to Maxval */
        public Byte bTeethLowerVisible;

        /* Appearance of the tongue, from 0x0 to Maxval
         * displayd replace the phoneme Kt */
        public Byte bTonguePosn;

        /* For extreme conditions, 0 = no tension */
        public Byte bLipTension;
    }

    /// <summary>
    /// The mouth class is declared sequential, so its bytes follow the three UInt32 fields in the
    /// native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class BABTTSPHONEINFO
    {
        public UInt32 dwPhoneme;
        public UInt32 dwDuration;	// In units of (1/TTS11K_SAMPLE_RATE) seconds
        public UInt32 dwViseme;		// Matching viseme or INVALID_VISEME. Currently not supported
        public BABTTSMOUTH mouth;
    }

    /// <summary>
    /// Overwrite information for BabTtsOverwriteRules()
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class OverwriteInfo
    {
        /// <summary>
        /// Both strings are marshalled as pointers to wide strings, not as inline buffers.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string existing;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string replace;
    }

    /// <summary>
    /// Dictionary information
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BABTTSDICTINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Filename;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Language;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Version;

        /* Number of entries in the dictionary */
        public UInt32 dwNumEntries;

        /* Internal revision count (incremented at each update) */
        public UInt32 dwRevision;

        /* Time and date of creation (UTC time since 1 Jan 1970, days since 1 Jan 2000 if 0xFFFFFFFF) */
        public Int32 tCreated;

        /* Time and date of last modification (same format) */
        public Int32 tModified;

        public BabTtsDictProperties dwProperties;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Description;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Diconame;
    }

    /// <summary>
    /// Native layout mirror; the enum fields must have the same underlying size as the native
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BABTTSLICINFO
    {
        public LicRight Right;
        public LicType Type;
        public Int32 dwMaxChannels;
        public Int32 dwCurrentChannels;
        public LicFeatures dwFeatures;
        public UInt32 dwRemainingDays;
    }


    #region Exception classes
    public class TTSCantCreateException : System.ApplicationException
    {
        public TTSCantCreateException()
            : base("Can't create instance of TTS")
        {
            this.Source = "BabTTSNet";
        }
    }
    #endregion

    /// <summary>
    /// Describes a Phoneme
    /// </summary>
    public class BabPhoneme : IDisposable
    {
        private int m_dwID;
        private string m_szEngine;
        private char m_cIPA;
        private string m_szExample;

        public BabPhoneme(int ID, string engine, char cIPA, string example) 
        {
            m_dwID = ID;
            m_szEngine = engine;
            m_cIPA = cIPA;
            m_szExample = example;
        }

        public int dwID
        {
            get { return m_dwID; }
        }

        public string szEngine
        {
            get { return m_szEngine; }
        }

        public char cIPA
        {
            get { return m_cIPA; }
        }

        public string szExample
        {
            get { return m_szExample; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Nothing unmanaged is held here, so both Dispose paths only suppress finalization.
            if (!disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposer
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }


    /// <summary>
    /// A collection of all phonemes in the supporyted languages
    /// </summary>
    [Description("List of Phonemes")]
    public class BabPhonemes : System.Collections.IEnumerable, IDisposable
    {
        public class MyEnumerator : System.Collections.IEnumerator
        {
            private BabPhonemes collection;
            private int nIndex;

            /// <summary>
            /// The enumerator starts at -1, one before the first valid index.
            /// </summary>
            public MyEnumerator(BabPhonemes coll) { collection = coll; nIndex = -1; }

            public virtual void Reset() { nIndex = -1; }

            public virtual bool MoveNext()
            {
                nIndex++;
                // Valid positions run from 0 to NumLoaded-1; nIndex starts at -1 so the first
                // MoveNext lands on index 0.
                return nIndex < collection.NumLoaded;
            }

            public virtual object Current
            {
                get
                {
                    if (nIndex >= 0)
                    {
                        if (nIndex < collection.NumLoaded)
                            return collection[nIndex];
                    }
                    // Current throws if it is read before the first MoveNext or after MoveNext has
                    // returned false.
                    throw new System.InvalidOperationException();
                }
            }
        }

        private int nItems;
        private BabPhoneme[] m_phonemesList;
        private BabTTS m_tts;

        public BabPhonemes(BabTTS tts)
        {
            m_tts = tts;
            // nItems stays 0, and enumeration yields nothing, until LoadPhonemes fills the list.
            nItems = 0;
        }

        /// <summary>
        /// Fills the list with the phonemes of the voice's language
        /// </summary>
        public unsafe void LoadPhonemes(string voiceName)
        {
            System.Collections.Generic.List<BabPhoneme> list = new System.Collections.Generic.List<BabPhoneme>();
            sbyte* symbol = stackalloc sbyte[64];
            sbyte* example = stackalloc sbyte[256];
            int id;
            ushort ipa;
            while (NativeMethods.BabTtsPhoGetInfo(voiceName, (uint)list.Count, out id, symbol, 64, out ipa, example, 256) == (int)BabTtsError.E_BABTTS_NOERROR)
                list.Add(new BabPhoneme(id, BabTTS.UTF8ToString(symbol), (char)ipa, BabTTS.UTF8ToString(example)));
            m_phonemesList = list.ToArray();
            nItems = m_phonemesList.Length;
        }

        #region ICollection Members

        /// <summary>
        /// Must return the # of phonemes for all languages
        /// </summary>
        public int Count
        {
            get { return nItems; }
        }

        #endregion

        #region IEnumerable Members

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return (new MyEnumerator(this));
        }

        #endregion

        /// <summary>
        /// Returns # of loaded phonemes
        /// </summary>
        public int NumLoaded
        {
            get { return nItems; }
        }

        /// <summary>
        /// By index
        /// </summary>
        public BabPhoneme this[int idx]
        {
            // Indexing goes straight into the backing array; while it is unset, any index access
            // throws.
            get { return m_phonemesList[idx]; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposer
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

	/// <summary>
	/// Dictionary object
	/// </summary>
	public partial class BabDictionary : IDisposable
	{
        /// <summary>
        /// Constructor
        /// Never instanciate, just used internally by BabDictionaries
        /// </summary>
        unsafe public BabDictionary(BabTTS pBabTTS, void* pbabtts, void* dicohandle)		
		{
			m_tts = pbabtts;
			m_babtts = pBabTTS;

			// The native handle is boxed in unmanaged memory allocated here; it is freed only by
			// Dispose(true), so every BabDictionary must be disposed or this block is never
			// released.
			m_dicohandle = (TTSWrap*)Marshal.AllocHGlobal(sizeof(TTSWrap));
            m_dicohandle->m_self = dicohandle;

            m_lasterror = BabTtsError.E_BABTTS_NOERROR;
		}

        /// <summary>
        /// Unload a dictionary
        /// </summary>
        unsafe public BabTtsError Unload()
		{
			// Handles are narrowed to uint for the BabTTS calls, so each dictionary call depends
			// on the native handle fitting in 32 bits.
			// Unload does not update m_lasterror either, and it does not free the unmanaged handle
			// wrapper; Dispose is still needed afterwards.
			return m_babtts.DictUnload((uint)m_dicohandle->m_self);
		}
		
        /// <summary>
        /// Save dictionary under a new name.
        /// The dict will be already loaded in the tts and reloaded under the new name
        /// </summary>
		unsafe public BabTtsError Save(string filename)
		{
			m_lasterror = m_babtts.DictSave((uint)m_dicohandle->m_self, filename);
			return m_lasterror;
		}

        /// <summary>
        /// Save dictionary.
        /// </summary>
		unsafe public BabTtsError Save()
		{
			m_lasterror = m_babtts.DictSave((uint)m_dicohandle->m_self);
			return m_lasterror;
        }

        /// <summary>
        /// Sets a password for the dictionary.
        /// Save op might invalidate it.
        /// Using an empty string will invalidate any previous password.
        /// </summary>
		unsafe public BabTtsError SetPassword(string Str1, string Str2)
		{
			m_lasterror = m_babtts.DictSetPassword((uint)m_dicohandle->m_self, Str1, Str2);
			return m_lasterror;
        }
	
        /// <summary>
        /// Adds a word to the dictionary.
        /// Overwrites it if already in, full control on overwriting
        /// can be obtained by using WordEx methods.
        /// </summary>
		unsafe public BabTtsError AddWord(string word, string transcription, BabTtsWordType wordtype)
		{
			m_lasterror = m_babtts.DictAddWord((uint)m_dicohandle->m_self, word, transcription, wordtype);
			return m_lasterror;
        }

        /// <summary>
        /// Remove a word from the dictionary
        /// </summary>
		unsafe public BabTtsError RemoveWord(string word) 
		{
			m_lasterror = m_babtts.DictRemoveWord((uint)m_dicohandle->m_self, word);
			return m_lasterror;
        }

        /// <summary>
        /// Get transcription for a given word
        /// </summary>
        unsafe public BabTtsError GetWordTrans(string word, out string transcription, out BabTtsWordType wordtype)
		{
			m_lasterror = m_babtts.DictGetWordTrans((uint)m_dicohandle->m_self, word, out transcription, out wordtype);

			return m_lasterror;
		}

        /// <summary>
        /// Adds a word to the dictionary.
        /// </summary>
        unsafe public BabTtsError AddWordEx(string word, string transcription, BabTtsWordType wordtype)
		{
			m_lasterror = m_babtts.DictAddWordEx((uint)m_dicohandle->m_self, word, transcription, wordtype);
			return m_lasterror;
        }

        /// <summary>
        /// Remove a word from the dictionary
        /// </summary>
        unsafe public BabTtsError RemoveWordEx(string word)
		{
			m_lasterror = m_babtts.DictRemoveWordEx((uint)m_dicohandle->m_self, word);
			return m_lasterror;
        }

        /// <summary>
        /// Get transcription for a given word
        /// </summary>
        unsafe public BabTtsError GetWordTransEx(string word, out string transcription, out BabTtsWordType wordtype)
		{
			m_lasterror = m_babtts.DictGetWordTransEx((uint)m_dicohandle->m_self, word, out transcription, out wordtype);
            return m_lasterror;
        }

        /// <summary>
        /// Import from a string
        /// </summary>
		unsafe public BabTtsError Import(string buffer, BabTtsImportFlags flags)
		{
			// Import and Export return the engine result without storing it in m_lasterror, so
			// LastError does not reflect these calls.
			return m_babtts.DictImport((uint)m_dicohandle->m_self, buffer, flags, this);
        }

        /// <summary>
        /// Export to a file
        /// </summary>
        unsafe public BabTtsError Export(string filename, BabTtsExportFlags flags)
		{
			return m_babtts.DictExport((uint)m_dicohandle->m_self, filename, flags);
		}

        /// <summary>
        /// Returns number of entries
        /// </summary>
        unsafe public int NumEntries
		{
			get 
			{
				return m_babtts.DictGetNumEntries((uint)m_dicohandle->m_self);
			}
		}

        /// <summary>
        /// Get the last error
        /// </summary>
        public BabTtsError LastError
		{
			get { return m_lasterror; }
		}
		
        /// <summary>
        /// Status of the dict
        /// 1 if dict has not been saved since any modification, 0 otherwise
        /// </summary>
        unsafe public int IsModified
		{
			get 
			{
				return m_babtts.DictIsModified((uint)m_dicohandle->m_self);
			}
        }

        /// <summary>
        /// Enable or disable the dictionary
        /// </summary>
        unsafe public bool Enabled
		{
			set
			{
				// True enables the dictionary and false disables it. The property has no getter and
				// the engine result is kept only in LastError.
				if (value)
				{
					m_lasterror = m_babtts.DictEnable((uint)m_dicohandle->m_self);
				}
				else
				{
					m_lasterror = m_babtts.DictDisable((uint)m_dicohandle->m_self);
				}
			}
		}

        /// <summary>
        /// Dict information
        /// </summary>
		public BABTTSDICTINFO Info
		{
            get
            {
                BABTTSDICTINFO info = null;
                // GetInfo fills info through ref; if it leaves it untouched, the getter returns
                // null.
                GetInfo(ref info);
                return info;
            }
            set
            {
                SetInfo(value);
            }
		}

        /// <summary>
        /// Dict entries
        /// </summary>
		public BabDictionaryEntries Entries
		{
			// A new entries view is built on every access, and each one queries the engine for the
			// entry count when it is created.
			get { return new BabDictionaryEntries(this); }
		}

        /// <summary>
        /// Returns a dict entry by index
        /// </summary>
        /// <param name="dwIndex">Entry index</param>
        /// <param name="word">the word returned</param>
        /// <returns></returns>
        unsafe public BabTtsError GetEntry(uint dwIndex, ref string word)
		{
			m_lasterror = m_babtts.DictGetEntry((uint)m_dicohandle->m_self, dwIndex, out word);
			return m_lasterror;
		}

        /// <summary>
        /// Returns a dict entry by index
        /// </summary>
        unsafe public BabTtsError GetEntryEx(uint dwIndex, ref string word)
		{
			m_lasterror = m_babtts.DictGetEntryEx((uint)m_dicohandle->m_self, dwIndex, out word);
			return m_lasterror;
        }


		#region IDisposable Members
		protected unsafe virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Freeing and then nulling the pointer means any later member call dereferences
                // null, so the object cannot be used after Dispose.
                Marshal.FreeHGlobal((IntPtr)m_dicohandle);
                m_dicohandle = null;
            }
            else
                GC.SuppressFinalize(this);
        }
	
		/// <summary>
		/// Disposer
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		private unsafe TTSWrap   *m_dicohandle;
		private BabTTS       m_babtts;
        private unsafe void*       m_tts;
        private BabTtsError m_lasterror;
    }

	public class BabDictionaryEntries : System.Collections.IEnumerable, IDisposable
	{
		public class MyEnumerator : System.Collections.IEnumerator
		{
			private BabDictionaryEntries collection;
			private int nIndex;

			public MyEnumerator(BabDictionaryEntries coll) { collection = coll; nIndex = -1; }

			public virtual void Reset() { nIndex = -1; }

			public virtual bool MoveNext()
			{ 
				nIndex++; 
				// Count re-queries the engine on each step, so adding or removing words while
				// enumerating changes where the loop stops.
				return nIndex < collection.Count;
			}	

			public virtual object Current
			{
				get 
				{ 
					if (nIndex >= 0)
					{
						if (nIndex < collection.Count)
						{
							return collection[nIndex]; 
						}
					}
					throw new System.InvalidOperationException(); 
				}
			}
		}

		private int			nItems;
		private BabDictionary	m_dico;

		/// <summary>
		/// Constructor
		/// </summary>
		public BabDictionaryEntries(BabDictionary dico)
		{
			m_dico = dico;
            // nItems holds the entry count as it was at construction; Count does not use it.
            nItems = dico.NumEntries;
		}

        public string this[int idx]
        {
            get
            {
                string str = null;
                BabTtsError err = m_dico.GetEntryEx((UInt32)idx, ref str);
                // Entries are read with the Ex call first; only a not-valid-parameter or
                // not-implemented result switches to the older call, and any other error returns
                // whatever str holds, which may be null.
                if ((BabTtsError.E_BABTTS_NOTVALIDPARAMETER == err) ||
                    (BabTtsError.E_BABTTS_NOTIMPLEMENTED == err))
                    err = m_dico.GetEntry((UInt32)idx, ref str);
                return str;
            }
        }

        public int Count
		{ 
			get { return m_dico.NumEntries; } 
		}
		
        public virtual System.Collections.IEnumerator GetEnumerator()
		{ 
			return (new MyEnumerator(this)); 
        }
        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposer
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

	[Description("List of Dictionaries")]
	public class BabDictionaries : System.Collections.IEnumerable, IDisposable
	{
		public class MyEnumerator : System.Collections.IEnumerator
		{
			private BabDictionaries collection;
			private int nIndex;

			/// <summary>
			/// This enumerator is 1-based, unlike the phoneme and entry enumerators: it starts at 0
			/// so the first MoveNext lands on 1, matching the indexing BabTTS uses for loaded
			/// dictionaries.
			/// </summary>
			public MyEnumerator(BabDictionaries coll) { collection = coll; nIndex = 0; }

			public virtual void Reset() { nIndex = 0; }

			public virtual bool MoveNext()
			{ 
				nIndex++; 
				// Positions run from 1 to NumLoaded inclusive, so the last MoveNext that returns
				// true leaves nIndex equal to NumLoaded; an exclusive bound here would drop the
				// last dictionary.
				return nIndex <= collection.NumLoaded;
			}	

			public virtual object Current
			{
				get 
				{
					// Index 0 is the state before the first MoveNext, so Current is rejected until
					// at least one move has been made.
					if (nIndex >= 1)
					{
						if (nIndex <= collection.NumLoaded)
						{
							return collection[nIndex]; 
						}
					}
					throw new System.InvalidOperationException(); 
				}
			}
		}
			
		private int			nItems;
        private BabTTS m_tts;

        /// <summary>
        ///  Constructor
        /// </summary>
        public BabDictionaries(BabTTS tts)
        {
            m_tts = tts;
            nItems = tts.DictGetNumLoaded;
        }


        /// <summary>
        /// Loads a dictionary
        /// </summary>
        [Description("Load a new dictionary")]
		public BabDictionary Load(string filename)
		{
            uint dicohandle;
            BabTtsError err = m_tts.DictLoad(out dicohandle, filename);

            if (err == BabTtsError.E_BABTTS_NOERROR)
            {
                // The new dictionary is taken to be the last one loaded, at the 1-based index
                // equal to the loaded count; for example, with two already loaded, a successful
                // load gives count 3 and returns the entry at index 3. The handle returned by
                // DictLoad is not used for the lookup.
                int idx = m_tts.DictGetNumLoaded;
                nItems = idx;
                return m_tts[(uint)idx];
            }
            // A failed load returns null rather than throwing; the error code from DictLoad is not
            // kept anywhere.
            return null;
        }

        /// <summary>
        /// Save all
        /// </summary>
		[Description("Save all dictionaries")]
		public BabTtsError SaveAll()
		{
			return m_tts.DictSaveAll();
        }

        [Description("Unloads all dictionaries")]
		public BabTtsError UnloadAll()
		{
            BabTtsError err = m_tts.DictUnloadAll();
            // The cached count is refreshed from the engine even when unloading fails, because
            // some dictionaries may still be loaded.
            nItems = m_tts.DictGetNumLoaded;
			return err;
        }

		public int Count
		{
			// Count and NumLoaded ask the engine each time instead of returning nItems, so they
			// stay current after loads or unloads done outside this collection.
			get { return m_tts.DictGetNumLoaded; }
		}
		
		public int NumLoaded
		{
			get { return m_tts.DictGetNumLoaded; }
        }

        /// <summary>
        /// Returns the maximum possible number of dictionaries that can be loaded
        /// </summary>
		public int Max
		{
			get { return m_tts.DictGetMax; }
        }

		public BabDictionary this[int idx]
		{
			get { return m_tts[(uint)idx]; }
		}	

		public virtual System.Collections.IEnumerator GetEnumerator()
		{ 
			return (new MyEnumerator(this)); 
        }
        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposer
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
