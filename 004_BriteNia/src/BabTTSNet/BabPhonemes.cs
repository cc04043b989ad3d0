using System;
using System.ComponentModel;
using System.Collections;


namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Nothing in the shown code fills m_phonemesList or raises nItems, so Count stays 0 and
    /// enumeration yields nothing.
    /// </summary>
    [Description("List of Phonemes")]
    public class BabPhonemes : IEnumerable, IDisposable
    {
        private int nItems;
        private BabPhoneme[] m_phonemesList;
        private BabTTS m_tts;

        public BabPhonemes(BabTTS tts)
        {
            m_tts = tts;
            nItems = 0;
        }

        public int Count
        {
            get
            {
                return nItems;
            }
        }
        public int NumLoaded
        {
            get
            {
                return nItems;
            }
        }

        public BabPhoneme this[int idx]
        {
            get
            {
                // Reading any index while the list is unset throws NullReferenceException.
                return m_phonemesList[idx];
            }
        }

        public virtual IEnumerator GetEnumerator()
        {
            return new MyEnumerator(this);
        }

        public class MyEnumerator : IEnumerator
        {
            private int nIndex;
            private BabPhonemes collection;
            public MyEnumerator(BabPhonemes coll)
            {
                collection = coll;
                nIndex = -1;
            }

            public virtual void Reset()
            {
                nIndex = -1;
            }
            /// <summary>
            /// Rereads NumLoaded on each step, so a change in the count during enumeration changes
            /// where the loop ends.
            /// </summary>
            public virtual bool MoveNext()
            {
                nIndex++;
                int count = collection.NumLoaded;

                return nIndex < count;
            }
            public virtual object Current
            {
                get
                {
                    // Before the first MoveNext, or past the end, Current throws as IEnumerator
                    // requires.
                    if (nIndex >= 0)
                    {
                        int idx = nIndex;
                        int count = collection.NumLoaded;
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
