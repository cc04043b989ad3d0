using System;
using System.Collections;
using System.ComponentModel;


namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Dictionaries are numbered from 1 here: index n reaches get_Dictionary(n), so valid indexes
    /// run from 1 to NumLoaded.
    /// </summary>
    [Description("List of Dictionaries")]
    public class BabDictionaries : IEnumerable, IDisposable
    {
        private int nItems;
        private BabTTS m_tts;

        public BabDictionaries(BabTTS tts)
        {
            m_tts = tts;
            // A snapshot taken here; Count and NumLoaded always query the engine instead.
            nItems = tts.DictGetNumLoaded;
        }

        [Description("Load a new dictionary")]
        public BabDictionary Load(String filename)
        {
            int num;
            System.IntPtr hDictoHandle = new System.IntPtr();
            // Assumes the new dictionary becomes the highest-numbered one, so it is fetched at
            // index NumLoaded.
            if (BabTtsError.E_BABTTS_NOERROR == m_tts.DictLoad(out hDictoHandle, filename))
            {
                num = m_tts.DictGetNumLoaded;
                nItems = num;
                return m_tts.get_Dictionary((uint)num);
            }
            else
                return null;
        }

        [Description("Save all dictionaries")]
        public BabTtsError SaveAll()
        {
            return m_tts.DictSaveAll();
        }

        [Description("Unloads all dictionaries")]
        public BabTtsError UnloadAll()
        {
            BabTtsError val = m_tts.DictUnloadAll();
            nItems = m_tts.DictGetNumLoaded;
            return val;
        }

        public int Count
        {
            get
            {
                return m_tts.DictGetNumLoaded;
            }
        }
        public int NumLoaded
        {
            get
            {
                return m_tts.DictGetNumLoaded;
            }
        }
        public int Max
        {
            get
            {
                return m_tts.DictGetMax;
            }
        }
        public BabDictionary this[int idx]
        {
            get
            {
                return m_tts.get_Dictionary((uint)idx);
            }
        }

        public virtual IEnumerator GetEnumerator()
        {
            return new MyEnumerator(this);
        }

        public class MyEnumerator : IEnumerator
        {
            private int nIndex;
            private BabDictionaries collection;
            public MyEnumerator(BabDictionaries coll)
            {
                collection = coll;
                // Starts at 0, so the first MoveNext moves to index 1, the first dictionary.
                nIndex = 0;
            }

            public virtual void Reset()
            {
                nIndex = 0;
            }
            public virtual bool MoveNext()
            {
                nIndex++;
                int num = collection.NumLoaded;
                // With 3 loaded, the loop visits 1, 2 and 3, and returns false when the index
                // reaches 4.
                if (nIndex > num)
                {
                    return false;
                }
                return true;
            }
            public virtual object Current
            {
                get
                {
                    // The index is passed through unchanged, matching the 1-based indexer.
                    if (nIndex >= 1)
                    {
                        int idx = nIndex;
                        int count = collection.NumLoaded;
                        if (idx <= count)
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
