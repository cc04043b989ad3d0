/*
 * Holds one word with its transcription and engine word type; the constructor sets all three, and
 * the class offers only getters to read them.
 */
using BriteNia.BabTTSNet;

namespace BriteNia.PronunciationEditor
{
    /// <summary>
    /// A dictionary entry read by an import scan.
    /// </summary>
    class PEEntry
    {
        string m_word;
        string m_transcription;
        BabTtsWordType m_type;

        public string Word
        {
            get { return this.m_word; }
        }
        public string Transcription
        {
            get { return this.m_transcription; }
        }
        public BabTtsWordType Type
        {
            get { return this.m_type; }
        }

        /// <summary>
        /// Stores the arguments as given, null included, without checking them.
        /// </summary>
        public PEEntry(string word, string transcription, BabTtsWordType type)
        {
            this.m_word = word;
            this.m_transcription = transcription;
            this.m_type = type;
        }
    }
}
