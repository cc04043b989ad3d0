using System;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Immutable after construction and holds no unmanaged resources, so Dispose does nothing.
    /// </summary>
    public class BabPhoneme : IDisposable
    {
        private int m_dwID;
        private string m_szEngine;
        /// <summary>
        /// A single UTF-16 char, so a symbol outside the Basic Multilingual Plane cannot be stored
        /// here.
        /// </summary>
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
            get
            {
                return m_dwID;
            }
        }

        public string szEngine
        {
            get
            {
                return m_szEngine;
            }
        }

        public char cIPA
        {
            get
            {
                return m_cIPA;
            }
        }

        public string szExample
        {
            get
            {
                return m_szExample;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Standard dispose pattern, kept so that derived classes can override Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
