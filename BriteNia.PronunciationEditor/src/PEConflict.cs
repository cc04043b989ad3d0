/*
 * Holds one word found in both the current and the imported lexicon, with both transcriptions
 * fixed at construction and a changeable choice of which one to keep, which the conflict dialog
 * sets.
 */
namespace BriteNia.PronunciationEditor
{
    class PEConflict
    {
        string m_word;
        string m_existingTranscription;
        string m_importedTranscription;
        PEConflictAction m_whatToDo;

        public string Word
        {
            get { return this.m_word; }
        }
        public string ExistingTranscription
        {
            get { return this.m_existingTranscription; }
        }
        public string ImportedTranscription
        {
            get { return this.m_importedTranscription; }
        }

        public PEConflictAction WhatToDo
        {
            get { return this.m_whatToDo; }
            set { this.m_whatToDo = value; }
        }

        public PEConflict(string word, string existingTranscription, string importedTranscription)
        {
            this.m_word = word;
            this.m_existingTranscription = existingTranscription;
            this.m_importedTranscription = importedTranscription;
            // Every new conflict defaults to keeping the existing transcription until the user
            // picks otherwise.
            this.m_whatToDo = PEConflictAction.KEEPEXISTING;
        }
    }
}
