using System;

namespace BriteNia.BabTTSNet
{
    public partial class BabTTS : IDisposable
    {
        public delegate BabTtsDictProcActions DictImportBadLineFormatHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportDuplicateWordHandler(BabDictionary dic, uint arg2, uint arg3);
        public delegate BabTtsDictProcActions DictImportEmptyNatureHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportEmptyTranscriptionHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportEmptyWordHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportInvalidNatureHandler(BabDictionary dic, uint arg2, uint arg3);
        public delegate BabTtsDictProcActions DictImportInvalidNatureNameHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportInvalidPhonemeHandler(BabDictionary dic, uint arg2, String arg3);
        public delegate BabTtsDictProcActions DictImportOverWriteWordHandler(BabDictionary dic, uint arg2, uint arg3);
        public delegate BabTtsDictProcActions DictImportOverWriteWordInfoHandler(BabDictionary dic, String arg2, OverwriteInfo arg3);
        public delegate BabTtsDictProcActions DictImportProgressHandler(BabDictionary dic, uint arg2, uint arg3);
        public delegate int EndHandler();
        public delegate int PauseHandler();
        public delegate int PhoneHandler(BABTTSPHONEINFO value);
        public delegate int ResumeHandler();
        public delegate int SentenceHandler(BABTTSUNITINFO value);
        public delegate int SpeakHandler();
        public delegate int TextBeginHandler(BABTTSUNITINFO value);
        public delegate int TextEndHandler();
        public delegate int UserMrkHandler(uint value);
        public delegate int WordHandler(BABTTSUNITINFO value);

        public event SpeakHandler OnSpeak;

        /// <summary>
        /// Explicit raise method for the event, callable from the native callback bridge. It
        /// returns 0 when nobody is subscribed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnSpeak()
        {
            SpeakHandler evt;
            // Copying the delegate to a local first keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            evt = OnSpeak;
            // With several subscribers, only the last handler's return value is passed back to the
            // engine.
            return ((evt == null) ? ((Int32)0) : ((Int32)evt()));
        }

        public event EndHandler OnEnd;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnEnd()
        {
            EndHandler evt;
            evt = OnEnd;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt()));
        }

        public event PauseHandler OnPause;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnPause()
        {
            PauseHandler evt;
            evt = OnPause;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt()));
        }

        public event ResumeHandler OnResume;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnResume()
        {
            ResumeHandler evt;
            evt = OnResume;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt()));
        }

        public event TextEndHandler OnTextEnd;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnTextEnd()
        {
            TextEndHandler evt;
            evt = OnTextEnd;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt()));
        }

        public event PhoneHandler OnPhone;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnPhone(BABTTSPHONEINFO value0)
        {
            PhoneHandler evt;
            evt = OnPhone;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt(value0)));
        }

        public event UserMrkHandler OnUserMrk;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnUserMrk(uint value0)
        {
            UserMrkHandler evt;
            evt = OnUserMrk;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt(value0)));
        }

        public event WordHandler OnWord;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnWord(BABTTSUNITINFO value0)
        {
            WordHandler evt;
            evt = OnWord;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt(value0)));
        }

        public event SentenceHandler OnSentence;

        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnSentence(BABTTSUNITINFO value0)
        {
            SentenceHandler evt;
            evt = OnSentence;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt(value0)));
        }

        public event TextBeginHandler OnTextBegin;
        [System.Runtime.CompilerServices.SpecialName]
        protected Int32 raise_OnTextBegin(BABTTSUNITINFO value0)
        {
            TextBeginHandler evt;
            evt = OnTextBegin;
            return ((evt == null) ? ((Int32)0) : ((Int32)evt(value0)));
        }

         // DictImportEmptyWord

        public event DictImportEmptyWordHandler OnDictImportEmptyWord;
        /// <summary>
        /// When no handler is attached, import skips the offending entry and continues rather than
        /// aborting.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyWord(BabDictionary value0, uint value1, String value2)
        {
            DictImportEmptyWordHandler evt;
            evt = OnDictImportEmptyWord;
            // With multicast handlers, only the last subscriber's action decides what the import
            // does.
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        
        // DictImportEmptyNature

        public event DictImportEmptyNatureHandler OnDictImportEmptyNature;
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyNature(BabDictionary value0, uint value1, String value2)
        {
            DictImportEmptyNatureHandler evt;
            evt = OnDictImportEmptyNature;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

       
        // DictImportEmptyTranscription
        public event DictImportEmptyTranscriptionHandler OnDictImportEmptyTranscription;
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyTranscription(BabDictionary value0, uint value1, String value2)
        {
            DictImportEmptyTranscriptionHandler evt;
            evt = OnDictImportEmptyTranscription;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        // DictImportBadLineFormat
        public event DictImportBadLineFormatHandler OnDictImportBadLineFormat;

        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportBadLineFormat(BabDictionary value0, uint value1, String value2)
        {
            DictImportBadLineFormatHandler evt;
            evt = OnDictImportBadLineFormat;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }


        // DictImportInvalidNature

        public event DictImportInvalidNatureHandler OnDictImportInvalidNature;
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidNature(BabDictionary value0, uint value1, uint value2)
        {
            DictImportInvalidNatureHandler evt;
            evt = OnDictImportInvalidNature;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        // DictImportDuplicateWord

        public event DictImportDuplicateWordHandler OnDictImportDuplicateWord;
        /// <summary>
        /// The two numbers are handed through as given by the import; this layer does not interpret
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportDuplicateWord(BabDictionary value0, uint value1, uint value2)
        {
            DictImportDuplicateWordHandler evt;
            evt = OnDictImportDuplicateWord;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        // DictImportOverWriteWord

        public event DictImportOverWriteWordHandler OnDictImportOverWriteWord;
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportOverWriteWord(BabDictionary value0, uint value1, uint value2)
        {
            DictImportOverWriteWordHandler evt;
            evt = OnDictImportOverWriteWord;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        public event DictImportInvalidPhonemeHandler OnDictImportInvalidPhoneme;
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidPhoneme(BabDictionary value0, uint value1, String value2)
        {
            DictImportInvalidPhonemeHandler evt;
            evt = OnDictImportInvalidPhoneme;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        // DictImportInvalidNatureName
        public event DictImportInvalidNatureNameHandler OnDictImportInvalidNatureName;
        
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidNatureName(BabDictionary value0, uint value1, String value2)
        {
            DictImportInvalidNatureNameHandler evt;
            evt = OnDictImportInvalidNatureName;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        
        // DictImportProgress
        public event DictImportProgressHandler OnDictImportProgress;
        /// <summary>
        /// Progress reports use the same action type, so a handler can end the import by returning
        /// a non-continue action.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportProgress(BabDictionary value0, uint value1, uint value2)
        {
            DictImportProgressHandler evt;
            evt = OnDictImportProgress;
            // Unsubscribed progress also yields continue-and-skip, so a missing handler never
            // stops the import.
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }

        // DictImportOverWriteWordInfo
        public event DictImportOverWriteWordInfoHandler OnDictImportOverWriteWordInfo;
        
        /// <summary>
        /// Unlike the other import events, the second argument here is the word as a string and the
        /// third is overwrite details.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportOverWriteWordInfo(BabDictionary value0, String value1, OverwriteInfo value2)
        {
            DictImportOverWriteWordInfoHandler evt;
            evt = OnDictImportOverWriteWordInfo;
            return ((evt == null) ? (BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP) : evt(value0, value1, value2));
        }
    }
}
