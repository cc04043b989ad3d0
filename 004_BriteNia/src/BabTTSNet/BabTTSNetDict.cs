using System;
using System.Collections;


namespace BriteNia.BabTTSNet
{
    public partial class BabDictionary : IDisposable
    {
        /// <summary>
        /// A native handle owned by the engine; Dispose does not free it, only Unload does.
        /// </summary>
        System.IntPtr dicohandle;
        private BabTTS m_babtts;
        /// <summary>
        /// Kept only as given, with no use in the shown members; every call goes through m_babtts.
        /// </summary>
        private unsafe void* m_tts;
        private BabTtsError m_lasterror;

        public unsafe BabDictionary(BabTTS pBabTTS, void* pbabtts, void* dicohandle)
        {
            m_tts = pbabtts;
            m_babtts = pBabTTS;
            this.dicohandle = new IntPtr(dicohandle);
            // LastError starts as no-error and changes only on calls that record their result.
            m_lasterror = BabTtsError.E_BABTTS_NOERROR;
        }

        /// <summary>
        /// Does not record its result in LastError, so LastError still shows the previous call.
        /// </summary>
        public BabTtsError Unload()
        {
            System.IntPtr handle = dicohandle;
            return m_babtts.DictUnload(handle);
        }

        public BabTtsError Save(String filename)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictSave(handle, filename);
            m_lasterror = val;
            return val;
        }

        /// <summary>
        /// Saves to the file name the engine already holds for this handle.
        /// </summary>
        public BabTtsError Save()
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictSave(handle);
            m_lasterror = val;
            return val;

        }

        /// <summary>
        /// The two strings go to the engine in the order given; their meaning is set by the engine.
        /// </summary>
        public BabTtsError SetPassword(String Str1, String Str2)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictSetPassword(handle, Str1, Str2);
            m_lasterror = val;
            return val;
        }

        public BabTtsError AddWord(String word, String transcription, BabTtsWordType wordtype)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictAddWord(handle, word, transcription, wordtype);
            m_lasterror = val;
            return val;
        }

        public BabTtsError RemoveWord(String word)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictRemoveWord(handle, word);
            m_lasterror = val;
            return val;
        }

        public BabTtsError GetWordTrans(String word, out String transcription, out BabTtsWordType wordtype)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictGetWordTrans(handle, word, out transcription, out wordtype);
            m_lasterror = val;
            return val;
        }

        /// <summary>
        /// The Ex calls sit beside the plain ones; the entries indexer falls back from GetEntryEx
        /// to GetEntry.
        /// </summary>
        public BabTtsError AddWordEx(String word, String transcription, BabTtsWordType wordtype)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictAddWordEx(handle, word, transcription, wordtype);
            m_lasterror = val;
            return val;

        }

        public BabTtsError RemoveWordEx(String word)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictRemoveWordEx(handle, word);
            m_lasterror = val;
            return val;

        }

        public BabTtsError GetWordTransEx(String word, out String transcription, out BabTtsWordType wordtype)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError val = m_babtts.DictGetWordTransEx(handle, word, out transcription, out wordtype);
            m_lasterror = val;
            return val;

        }

        /// <summary>
        /// Passes this object too, so the engine side can refer back to this dictionary. Like
        /// Export, it does not record its result in LastError.
        /// </summary>
        public BabTtsError Import(String buffer, BabTtsImportFlags flags)
        {
            System.IntPtr handle = dicohandle;
            return m_babtts.DictImport(handle, buffer, flags, this);
        }

        public BabTtsError Export(String filename, BabTtsExportFlags flags)
        {
            System.IntPtr handle = dicohandle;
            return m_babtts.DictExport(handle, filename, flags);
        }

        /// <summary>
        /// Asks the engine on every read; the count is not cached.
        /// </summary>
        public int NumEntries
        {
            get
            {
                System.IntPtr handle = dicohandle;
                int num = m_babtts.DictGetNumEntries(handle);
                return num;
            }
        }

        public BabTtsError LastError
        {
            get
            {
                return m_lasterror;
            }
        }

        /// <summary>
        /// An int, not a bool, as the engine gives it; treat nonzero as modified.
        /// </summary>
        public int IsModified
        {
            get
            {
                System.IntPtr handle = dicohandle;
                int num = m_babtts.DictIsModified(handle);
                return num;
            }
        }

        /// <summary>
        /// Write-only; the outcome is seen only through LastError.
        /// </summary>
        public bool Enabled
        {
            set
            {
                if (value == true)
                {
                    System.IntPtr handle = dicohandle;
                    m_lasterror = m_babtts.DictEnable(handle);
                }
                else
                {
                    System.IntPtr handle = dicohandle;
                    m_lasterror = m_babtts.DictDisable(handle);
                }
            }
        }

        public BABTTSDICTINFO Info
        {
            get
            {
                BABTTSDICTINFO BabDictInfo = null;
                // Stays null if GetInfo does not fill it.
                this.GetInfo(ref BabDictInfo);
                return BabDictInfo;
            }
            set
            {
                this.SetInfo(value);
            }

        }

        public BabDictionaryEntries Entries
        {
            get
            {
                // A new wrapper on each read; it reflects the entry count at the moment it is
                // used.
                return new BabDictionaryEntries(this);
            }

        }

        public BabTtsError GetEntry(UInt32 dwIndex, ref String word)
        {
            System.IntPtr handle = dicohandle;
            // The ref word is handed on as an out parameter, so any value passed in is overwritten
            // and never read.
            BabTtsError valError = m_babtts.DictGetEntry(handle, dwIndex, out word);
            m_lasterror = valError;
            return valError;

        }

        public BabTtsError GetEntryEx(UInt32 dwIndex, ref String word)
        {
            System.IntPtr handle = dicohandle;
            BabTtsError valError = m_babtts.DictGetEntryEx(handle, dwIndex, out word);
            m_lasterror = valError;
            return valError;

        }
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Items are indexed from 0, unlike BabDictionaries, which starts at 1.
    /// </summary>
    public class BabDictionaryEntries : IEnumerable, IDisposable
    {
        private int nItems;
        private BabDictionary m_dico;

        public BabDictionaryEntries(BabDictionary dico)
        {
            m_dico = dico;
            // nItems is a snapshot taken at construction; Count rereads the engine each time.
            nItems = dico.NumEntries;
        }

        public string this[int idx]
        {
            get
            {
                BabTtsError ret;
                String word = null;
                // Tries the Ex call first; if the engine reports the call as unsupported or the
                // parameter as invalid, it falls back to GetEntry.
                ret = m_dico.GetEntryEx((uint)idx, ref word);
                if (BabTtsError.E_BABTTS_NOTVALIDPARAMETER == ret ||
                      BabTtsError.E_BABTTS_NOTIMPLEMENTED == ret)
                {
                    // The fallback's error is ignored; word may come back null.
                    m_dico.GetEntry((uint)idx, ref word);
                }
                return word;
            }
        }

        public int Count
        {
            get
            {
                return m_dico.NumEntries;
            }
        }
        public virtual IEnumerator GetEnumerator()
        {
            return new MyEnumerator(this);
        }

        public class MyEnumerator : IEnumerator
        {
            private int nIndex;
            private BabDictionaryEntries collection;
            public MyEnumerator(BabDictionaryEntries coll)
            {
                collection = coll;
                nIndex = -1;
            }

            public virtual void Reset()
            {
                nIndex = -1;
            }
            public virtual bool MoveNext()
            {
                nIndex++;
                // Count is read from the engine on each step, so entries added or removed while
                // enumerating shift where the loop ends.
                return (nIndex < collection.Count);
            }
            public virtual object Current
            {
                get
                {
                    if (nIndex >= 0)
                    {
                        int idx = nIndex;
                        int count = collection.Count;
                        if (idx < count)
                        {
                            return collection[idx];
                        }
                    }
                    throw new System.InvalidOperationException();
                }
            }

        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
