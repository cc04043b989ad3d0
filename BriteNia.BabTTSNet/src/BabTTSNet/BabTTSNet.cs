/*
 * Wraps a native engine instance that the class reaches through a raw pointer. The BabTTS partial
 * class declares delegate types, events and properties on top of that pointer, and the enums below
 * mirror native status codes, formats and flags. Each event keeps its subscribers in a private
 * delegate field. Its add and remove accessors lock on the instance while combining or removing. A
 * protected raise_ method reads that field once and invokes it. Synthesis raisers return the
 * handler's int, or 0 when nobody listens. Dictionary-import raisers return a
 * BabTtsDictProcActions, defaulting to CONTINUEANDOVW. Properties such as DictDefList forward to
 * native helpers and store the resulting BabTtsError in m_lasterror instead of throwing, and both
 * Dispose paths end in ReleaseNative.
 */
namespace BriteNia.BabTTSNet
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Description("BabTTS Object")]
    public partial class BabTTS : IDisposable
    {
        /// <summary>
        /// Sentinel of -1 shared by every instance. Being internal, only code in this assembly can
        /// read it. It is a static field rather than a const, so its value is read at run time
        /// instead of being copied into callers when they compile.
        /// </summary>
        internal static int BABTTS_USEDEFAULT = -1;
        /// <summary>
        /// A single object shared by all instances, created once when the type is initialized.
        /// </summary>
        private static object g_initializer = new object();
        /// <summary>
        /// Backing fields for the events below. Each holds a possibly multicast delegate, or null
        /// when no handler is attached. Add and remove store a new delegate in the field rather
        /// than changing the old one. So a raise_ method that has already copied the field keeps
        /// invoking the list it saw.
        /// </summary>
        private BabTTS.SpeakHandler m_onSpeak;
        private BabTTS.EndHandler m_onEnd;
        private BabTTS.PauseHandler m_onPause;
        private BabTTS.ResumeHandler m_onResume;
        private BabTTS.TextEndHandler m_onTextEnd;
        private BabTTS.PhoneHandler m_onPhone;
        private BabTTS.UserMrkHandler m_onUserMrk;
        private BabTTS.WordHandler m_onWord;
        private BabTTS.SentenceHandler m_onSentence;
        private BabTTS.TextBeginHandler m_onTextBegin;
        /// <summary>
        /// Dictionary-import handler fields. Whenever one of them is null, its raise_ method
        /// answers CONTINUEANDOVW on the handler's behalf.
        /// </summary>
        private BabTTS.DictImportEmptyWordHandler m_onDictImportEmptyWord;
        private BabTTS.DictImportEmptyNatureHandler m_onDictImportEmptyNature;
        private BabTTS.DictImportEmptyTranscriptionHandler m_onDictImportEmptyTranscription;
        private BabTTS.DictImportBadLineFormatHandler m_onDictImportBadLineFormat;
        private BabTTS.DictImportInvalidNatureHandler m_onDictImportInvalidNature;
        private BabTTS.DictImportDuplicateWordHandler m_onDictImportDuplicateWord;
        private BabTTS.DictImportOverWriteWordHandler m_onDictImportOverWriteWord;
        private BabTTS.DictImportInvalidPhonemeHandler m_onDictImportInvalidPhoneme;
        private BabTTS.DictImportInvalidNatureNameHandler m_onDictImportInvalidNatureName;
        private BabTTS.DictImportProgressHandler m_onDictImportProgress;
        private BabTTS.DictImportOverWriteWordInfoHandler m_onDictImportOverWriteWordInfo;
        /// <summary>
        /// Result code of the latest call that stores its status here; the DictDefList getter and
        /// setter both do. Errors are kept as a code rather than thrown, so callers read LastError
        /// after such a call.
        /// </summary>
        private BabTtsError m_lasterror;
        /// <summary>
        /// Raw pointer to the native instance. The GC neither tracks nor frees what it points at.
        /// Declaring it requires the assembly to be compiled with unsafe code enabled.
        /// </summary>
        private unsafe TTSWrap* m_tts;
        /// <summary>
        /// Static, so every instance shares one voice list. VoiceList hands out this same array
        /// reference without copying it.
        /// </summary>
        private static string[] m_voices;
        /// <summary>
        /// Delegate references held as instance fields stay reachable as long as this BabTTS object
        /// does.
        /// </summary>
        private delCallback m_cb_del;
        private delImportCallback m_cb_del_import;
        private bool m_bUseDictEx;

        /// <summary>
        /// Dictionary-import callbacks receive the dictionary being imported, a line number, and
        /// either the raw line text or a uint value. The matching raise_ method passes the
        /// BabTtsDictProcActions they return back to its caller.
        /// </summary>
        public delegate BabTtsDictProcActions DictImportBadLineFormatHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportDuplicateWordHandler(BabDictionary dic, uint lineNumber, uint value);

        public delegate BabTtsDictProcActions DictImportEmptyNatureHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportEmptyTranscriptionHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportEmptyWordHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportInvalidNatureHandler(BabDictionary dic, uint lineNumber, uint value);

        public delegate BabTtsDictProcActions DictImportInvalidNatureNameHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportInvalidPhonemeHandler(BabDictionary dic, uint lineNumber, string lineText);

        public delegate BabTtsDictProcActions DictImportOverWriteWordHandler(BabDictionary dic, uint lineNumber, uint value);

        /// <summary>
        /// Unlike the other import callbacks, this one identifies the entry by its word string and
        /// an OverwriteInfo instead of by line number.
        /// </summary>
        public delegate BabTtsDictProcActions DictImportOverWriteWordInfoHandler(BabDictionary dic, string word, OverwriteInfo info);

        /// <summary>
        /// Reports progress as a current and total pair. Like the other import callbacks it returns
        /// an action, so a progress handler can also answer STOP.
        /// </summary>
        public delegate BabTtsDictProcActions DictImportProgressHandler(BabDictionary dic, uint current, uint total);

        /// <summary>
        /// Synthesis notifications return int. With no subscriber the raise_ method supplies 0;
        /// with several subscribers only the last one's return value survives.
        /// </summary>
        public delegate int EndHandler();

        public delegate int PauseHandler();

        /// <summary>
        /// The phone handler takes a BABTTSPHONEINFO, while the word, sentence and text-begin
        /// handlers share BABTTSUNITINFO.
        /// </summary>
        public delegate int PhoneHandler(BABTTSPHONEINFO info);

        public delegate int ResumeHandler();

        public delegate int SentenceHandler(BABTTSUNITINFO info);

        public delegate int SpeakHandler();

        public delegate int TextBeginHandler(BABTTSUNITINFO info);

        public delegate int TextEndHandler();

        /// <summary>
        /// Receives the marker as a bare uint, which raise_OnUserMrk forwards unchanged.
        /// </summary>
        public delegate int UserMrkHandler(uint marker);

        public delegate int WordHandler(BABTTSUNITINFO info);

        /// <summary>
        /// Native teardown is shared by both Dispose paths through ReleaseNative(), so disposal and
        /// finalization end up in the same release routine.
        /// </summary>
        private void FinalizeNative()
        {
            this.ReleaseNative();
        }

        /// <summary>
        /// Re-queries the whole info structure on every call just to read the code page, then
        /// narrows dwCodePage with a cast to int. A failed query does not reach m_lasterror here.
        /// </summary>
        internal int GetCodePage()
        {
            BABTTSINFO ttsinfo;
            this.GetInstanceInfo(out ttsinfo);
            return (int) ttsinfo.dwCodePage;
        }

        /// <summary>
        /// Builds a fresh BabDictionaries bound to this instance on every read. Two reads therefore
        /// never return the same object, and reference comparisons between them are false.
        /// </summary>
        public BabDictionaries Dictionaries
        {
            get
            {
                return new BabDictionaries(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as Dictionaries: each access constructs a new BabPhonemes tied
        /// to this instance, so keep it in a local when it is used repeatedly.
        /// </summary>
        public BabPhonemes Phonemes
        {
            get
            {
                return new BabPhonemes(this);
            }
        }

        /// <summary>
        /// Only reads the stored code and makes no native call. It keeps its value until a member
        /// overwrites m_lasterror. So after a call that never assigns it, such as InstanceInfo, an
        /// older error can still show.
        /// </summary>
        public BabTtsError LastError
        {
            get
            {
                return this.m_lasterror;
            }
        }

        /// <summary>
        /// Returns the shared static array itself, so changing an element through one instance
        /// changes what every instance sees.
        /// </summary>
        public string[] VoiceList
        {
            get
            {
                return m_voices;
            }
        }

        public string DictDefList
        {
            get
            {
                // Starts as null and is passed by ref. If DictGetDefList leaves it unassigned, the
                // getter returns null, and the status is recorded in LastError rather than thrown.
                string list = null;
                this.m_lasterror = this.DictGetDefList(ref list);
                return list;
            }
            set
            {
                // Failures are not thrown. The setter only records the result code in m_lasterror,
                // so check LastError after assigning.
                this.m_lasterror = this.DictSetDefList(value);
            }
        }

        public BABTTSINFO InstanceInfo
        {
            get
            {
                // Unlike DictDefList, this getter leaves m_lasterror untouched, so LastError says
                // nothing about whether this query worked.
                BABTTSINFO ttsinfo;
                this.GetInstanceInfo(out ttsinfo);
                return ttsinfo;
            }
        }

        public bool UseDictExFunctions
        {
            // MarshalAs U1 on both accessors marks the bool as a one-byte value for interop.
            // Managed callers see an ordinary bool property.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bUseDictEx;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bUseDictEx = value;
            }
        }

        public event BabTTS.SpeakHandler OnSpeak
        {
            // Synchronized on an instance accessor locks on this BabTTS object. That serializes
            // add and remove calls across all these events, and also against any other code that
            // locks the same instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine appends value to the invocation list, and combining with a null
                // field yields value alone. Adding the same handler twice puts it in the list
                // twice, so it then runs twice per raise.
                this.m_onSpeak = (BabTTS.SpeakHandler) Delegate.Combine(this.m_onSpeak, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove takes out the last occurrence of value. Removing a handler that
                // was never added leaves the field unchanged, and removing the only one sets the
                // field back to null.
                this.m_onSpeak = (BabTTS.SpeakHandler) Delegate.Remove(this.m_onSpeak, value);
            }
        }

        /// <summary>
        /// Takes no lock. The field is copied into a local first, so a remove on another thread
        /// between the null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        [SpecialName]
        protected int raise_OnSpeak()
        {
            BabTTS.SpeakHandler handler = this.m_onSpeak;
            if (handler != null)
            {
                // With two subscribers returning 5 and 7, both run in order and the call yields 7,
                // because a multicast delegate returns only its last result.
                return handler();
            }
            return 0;
        }

        public event BabTTS.EndHandler OnEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onEnd = (BabTTS.EndHandler) Delegate.Combine(this.m_onEnd, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onEnd = (BabTTS.EndHandler) Delegate.Remove(this.m_onEnd, value);
            }
        }

        [SpecialName]
        protected int raise_OnEnd()
        {
            BabTTS.EndHandler handler = this.m_onEnd;
            if (handler != null)
            {
                return handler();
            }
            return 0;
        }

        public event BabTTS.PauseHandler OnPause
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onPause = (BabTTS.PauseHandler) Delegate.Combine(this.m_onPause, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onPause = (BabTTS.PauseHandler) Delegate.Remove(this.m_onPause, value);
            }
        }

        [SpecialName]
        protected int raise_OnPause()
        {
            BabTTS.PauseHandler handler = this.m_onPause;
            if (handler != null)
            {
                return handler();
            }
            return 0;
        }

        public event BabTTS.ResumeHandler OnResume
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onResume = (BabTTS.ResumeHandler) Delegate.Combine(this.m_onResume, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onResume = (BabTTS.ResumeHandler) Delegate.Remove(this.m_onResume, value);
            }
        }

        [SpecialName]
        protected int raise_OnResume()
        {
            BabTTS.ResumeHandler handler = this.m_onResume;
            if (handler != null)
            {
                return handler();
            }
            return 0;
        }

        public event BabTTS.TextEndHandler OnTextEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onTextEnd = (BabTTS.TextEndHandler) Delegate.Combine(this.m_onTextEnd, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onTextEnd = (BabTTS.TextEndHandler) Delegate.Remove(this.m_onTextEnd, value);
            }
        }

        [SpecialName]
        protected int raise_OnTextEnd()
        {
            BabTTS.TextEndHandler handler = this.m_onTextEnd;
            if (handler != null)
            {
                return handler();
            }
            return 0;
        }

        public event BabTTS.PhoneHandler OnPhone
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onPhone = (BabTTS.PhoneHandler) Delegate.Combine(this.m_onPhone, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onPhone = (BabTTS.PhoneHandler) Delegate.Remove(this.m_onPhone, value);
            }
        }

        /// <summary>
        /// The same BABTTSPHONEINFO argument is handed to every subscriber in the list, in
        /// subscription order.
        /// </summary>
        [SpecialName]
        protected int raise_OnPhone(BABTTSPHONEINFO info)
        {
            BabTTS.PhoneHandler handler = this.m_onPhone;
            if (handler != null)
            {
                return handler(info);
            }
            return 0;
        }

        public event BabTTS.UserMrkHandler OnUserMrk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onUserMrk = (BabTTS.UserMrkHandler) Delegate.Combine(this.m_onUserMrk, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onUserMrk = (BabTTS.UserMrkHandler) Delegate.Remove(this.m_onUserMrk, value);
            }
        }

        [SpecialName]
        protected int raise_OnUserMrk(uint marker)
        {
            BabTTS.UserMrkHandler handler = this.m_onUserMrk;
            if (handler != null)
            {
                return handler(marker);
            }
            return 0;
        }

        public event BabTTS.WordHandler OnWord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onWord = (BabTTS.WordHandler) Delegate.Combine(this.m_onWord, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onWord = (BabTTS.WordHandler) Delegate.Remove(this.m_onWord, value);
            }
        }

        [SpecialName]
        protected int raise_OnWord(BABTTSUNITINFO info)
        {
            BabTTS.WordHandler handler = this.m_onWord;
            if (handler != null)
            {
                return handler(info);
            }
            return 0;
        }

        public event BabTTS.SentenceHandler OnSentence
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onSentence = (BabTTS.SentenceHandler) Delegate.Combine(this.m_onSentence, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onSentence = (BabTTS.SentenceHandler) Delegate.Remove(this.m_onSentence, value);
            }
        }

        [SpecialName]
        protected int raise_OnSentence(BABTTSUNITINFO info)
        {
            BabTTS.SentenceHandler handler = this.m_onSentence;
            if (handler != null)
            {
                return handler(info);
            }
            return 0;
        }

        public event BabTTS.TextBeginHandler OnTextBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onTextBegin = (BabTTS.TextBeginHandler) Delegate.Combine(this.m_onTextBegin, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onTextBegin = (BabTTS.TextBeginHandler) Delegate.Remove(this.m_onTextBegin, value);
            }
        }

        [SpecialName]
        protected int raise_OnTextBegin(BABTTSUNITINFO info)
        {
            BabTTS.TextBeginHandler handler = this.m_onTextBegin;
            if (handler != null)
            {
                return handler(info);
            }
            return 0;
        }

        /// <summary>
        /// Import events use the same Synchronized add and remove pattern as the synthesis events.
        /// The difference is that their handlers answer with a BabTtsDictProcActions instead of an
        /// int.
        /// </summary>
        public event BabTTS.DictImportEmptyWordHandler OnDictImportEmptyWord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportEmptyWord = (BabTTS.DictImportEmptyWordHandler) Delegate.Combine(this.m_onDictImportEmptyWord, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportEmptyWord = (BabTTS.DictImportEmptyWordHandler) Delegate.Remove(this.m_onDictImportEmptyWord, value);
            }
        }

        /// <summary>
        /// Called with the dictionary, line number and line text. With no subscriber it answers
        /// CONTINUEANDOVW, whose value 0 is also default(BabTtsDictProcActions) and equal to
        /// CONTINUEANDSKIP, so the two cannot be told apart by value.
        /// </summary>
        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyWord(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportEmptyWordHandler handler = this.m_onDictImportEmptyWord;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportEmptyNatureHandler OnDictImportEmptyNature
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportEmptyNature = (BabTTS.DictImportEmptyNatureHandler) Delegate.Combine(this.m_onDictImportEmptyNature, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportEmptyNature = (BabTTS.DictImportEmptyNatureHandler) Delegate.Remove(this.m_onDictImportEmptyNature, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyNature(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportEmptyNatureHandler handler = this.m_onDictImportEmptyNature;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportEmptyTranscriptionHandler OnDictImportEmptyTranscription
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportEmptyTranscription = (BabTTS.DictImportEmptyTranscriptionHandler) Delegate.Combine(this.m_onDictImportEmptyTranscription, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportEmptyTranscription = (BabTTS.DictImportEmptyTranscriptionHandler) Delegate.Remove(this.m_onDictImportEmptyTranscription, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportEmptyTranscription(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportEmptyTranscriptionHandler handler = this.m_onDictImportEmptyTranscription;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportBadLineFormatHandler OnDictImportBadLineFormat
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportBadLineFormat = (BabTTS.DictImportBadLineFormatHandler) Delegate.Combine(this.m_onDictImportBadLineFormat, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportBadLineFormat = (BabTTS.DictImportBadLineFormatHandler) Delegate.Remove(this.m_onDictImportBadLineFormat, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportBadLineFormat(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportBadLineFormatHandler handler = this.m_onDictImportBadLineFormat;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportInvalidNatureHandler OnDictImportInvalidNature
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportInvalidNature = (BabTTS.DictImportInvalidNatureHandler) Delegate.Combine(this.m_onDictImportInvalidNature, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportInvalidNature = (BabTTS.DictImportInvalidNatureHandler) Delegate.Remove(this.m_onDictImportInvalidNature, value);
            }
        }

        /// <summary>
        /// Passes a uint value in place of line text, as the duplicate-word and overwrite-word
        /// raisers do.
        /// </summary>
        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidNature(BabDictionary dic, uint lineNumber, uint value)
        {
            BabTTS.DictImportInvalidNatureHandler handler = this.m_onDictImportInvalidNature;
            if (handler != null)
            {
                return handler(dic, lineNumber, value);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportDuplicateWordHandler OnDictImportDuplicateWord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportDuplicateWord = (BabTTS.DictImportDuplicateWordHandler) Delegate.Combine(this.m_onDictImportDuplicateWord, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportDuplicateWord = (BabTTS.DictImportDuplicateWordHandler) Delegate.Remove(this.m_onDictImportDuplicateWord, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportDuplicateWord(BabDictionary dic, uint lineNumber, uint value)
        {
            BabTTS.DictImportDuplicateWordHandler handler = this.m_onDictImportDuplicateWord;
            if (handler != null)
            {
                return handler(dic, lineNumber, value);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportOverWriteWordHandler OnDictImportOverWriteWord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportOverWriteWord = (BabTTS.DictImportOverWriteWordHandler) Delegate.Combine(this.m_onDictImportOverWriteWord, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportOverWriteWord = (BabTTS.DictImportOverWriteWordHandler) Delegate.Remove(this.m_onDictImportOverWriteWord, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportOverWriteWord(BabDictionary dic, uint lineNumber, uint value)
        {
            BabTTS.DictImportOverWriteWordHandler handler = this.m_onDictImportOverWriteWord;
            if (handler != null)
            {
                return handler(dic, lineNumber, value);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportInvalidPhonemeHandler OnDictImportInvalidPhoneme
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportInvalidPhoneme = (BabTTS.DictImportInvalidPhonemeHandler) Delegate.Combine(this.m_onDictImportInvalidPhoneme, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportInvalidPhoneme = (BabTTS.DictImportInvalidPhonemeHandler) Delegate.Remove(this.m_onDictImportInvalidPhoneme, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidPhoneme(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportInvalidPhonemeHandler handler = this.m_onDictImportInvalidPhoneme;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportInvalidNatureNameHandler OnDictImportInvalidNatureName
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportInvalidNatureName = (BabTTS.DictImportInvalidNatureNameHandler) Delegate.Combine(this.m_onDictImportInvalidNatureName, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportInvalidNatureName = (BabTTS.DictImportInvalidNatureNameHandler) Delegate.Remove(this.m_onDictImportInvalidNatureName, value);
            }
        }

        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportInvalidNatureName(BabDictionary dic, uint lineNumber, string lineText)
        {
            BabTTS.DictImportInvalidNatureNameHandler handler = this.m_onDictImportInvalidNatureName;
            if (handler != null)
            {
                return handler(dic, lineNumber, lineText);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportProgressHandler OnDictImportProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportProgress = (BabTTS.DictImportProgressHandler) Delegate.Combine(this.m_onDictImportProgress, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportProgress = (BabTTS.DictImportProgressHandler) Delegate.Remove(this.m_onDictImportProgress, value);
            }
        }

        /// <summary>
        /// Suppose two subscribers answer STOP and then CONTINUEANDOVW. The result is
        /// CONTINUEANDOVW, because only the last handler's answer comes back, so the earlier STOP
        /// is lost.
        /// </summary>
        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportProgress(BabDictionary dic, uint current, uint total)
        {
            BabTTS.DictImportProgressHandler handler = this.m_onDictImportProgress;
            if (handler != null)
            {
                return handler(dic, current, total);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        public event BabTTS.DictImportOverWriteWordInfoHandler OnDictImportOverWriteWordInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_onDictImportOverWriteWordInfo = (BabTTS.DictImportOverWriteWordInfoHandler) Delegate.Combine(this.m_onDictImportOverWriteWordInfo, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onDictImportOverWriteWordInfo = (BabTTS.DictImportOverWriteWordInfoHandler) Delegate.Remove(this.m_onDictImportOverWriteWordInfo, value);
            }
        }

        /// <summary>
        /// The only import raiser keyed by word rather than line number. Both word and info reach
        /// the handler untouched.
        /// </summary>
        [SpecialName]
        protected BabTtsDictProcActions raise_OnDictImportOverWriteWordInfo(BabDictionary dic, string word, OverwriteInfo info)
        {
            BabTTS.DictImportOverWriteWordInfoHandler handler = this.m_onDictImportOverWriteWordInfo;
            if (handler != null)
            {
                return handler(dic, word, info);
            }
            return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
        }

        /// <summary>
        /// Both branches call ReleaseNative(), so native cleanup runs whether this comes from Dispose or from
        /// a finalizer path; managed and unmanaged teardown are not separated.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        /// <summary>
        /// Public entry point that releases native resources and then tells the GC not to run a
        /// finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs before SuppressFinalize. If the release throws, the object is
            // therefore still registered for finalization.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Named levels with explicit values. CHILD8 and CHILD carry the same Child description, so a
    /// list built from descriptions shows two identical labels, told apart only by their values 8
    /// and 6.
    /// </summary>
    public enum BabTtsAge
    {
        [Description("Elderly")]
        BABTTS_ELDERLY = 70,
        [Description("Adult")]
        BABTTS_ADULT = 30,
        [Description("Adolescent")]
        BABTTS_ADOLESCENT = 14,
        [Description("Child")]
        BABTTS_CHILD8 = 8,
        [Description("Child")]
        BABTTS_CHILD = 6,
        [Description("Toddler")]
        BABTTS_TODDLER = 3,
        [Description("Baby")]
        BABTTS_BABY = 1
    }

    /// <summary>
    /// Two names share each of the values 0 and 1: CONTINUEANDOVW and CONTINUEANDSKIP are both 0,
    /// while CONTINUEANDKEEP and CONTINUEANDSTOP are both 1. A switch can list only one name per
    /// value, and ToString may print either name.
    /// </summary>
    public enum BabTtsDictProcActions
    {
        [Description("Keep existing")]
        BABTTSDICTPROC_ACTION_CONTINUEANDKEEP = 1,
        [Description("Overwrite existing")]
        BABTTSDICTPROC_ACTION_CONTINUEANDOVW = 0,
        [Description("Stop immeditely")]
        BABTTSDICTPROC_ACTION_STOP = 2,
        [Description("Keep existing")]
        BABTTSDICTPROC_ACTION_CONTINUEANDSTOP = 1,
        [Description("Overwrite existing")]
        BABTTSDICTPROC_ACTION_CONTINUEANDSKIP = 0
    }

    /// <summary>
    /// Bit flags that combine with the bitwise OR operator. ENABLED, READ and WRITE together give 1
    /// + 2 + 4 = 7, and (props &amp; BABTTS_DICT_SYSTEM) != 0 tests the 8 bit. Each member owns one
    /// bit, from 1 up to 0x20.
    /// </summary>
    [Flags]
    public enum BabTtsDictProperties
    {
        BABTTS_DICT_MODIFIED = 0x20,
        BABTTS_DICT_PASSWORD = 0x10,
        BABTTS_DICT_SYSTEM = 8,
        BABTTS_DICT_WRITE = 4,
        BABTTS_DICT_READ = 2,
        BABTTS_DICT_ENABLED = 1
    }

    /// <summary>
    /// Not marked Flags. VOICEMANAGER and ALL_LEXICON set the 0x10000000 bit on top of 3 and 2, the
    /// values of PROPERTIES and LEXICON. Masking either with 0x0FFFFFFF therefore yields 3 or 2.
    /// </summary>
    public enum BabTtsDlg
    {
        [Description("Voice Manager")]
        BABTTS_DLG_VOICEMANAGER = 0x10000003,
        [Description("Lexicon Manager")]
        BABTTS_DLG_ALL_LEXICON = 0x10000002,
        [Description("Properties")]
        BABTTS_DLG_PROPERTIES = 3,
        [Description("Lexicon")]
        BABTTS_DLG_LEXICON = 2
    }

    /// <summary>
    /// Codes split by sign: the three W_ members are positive, NOERROR is 0, and every other E_
    /// member is negative. So value &lt; 0 selects exactly the errors and value &gt; 0 the
    /// warnings, and the values run without gaps from -26 to 3.
    /// </summary>
    public enum BabTtsError
    {
        W_BABTTS_NOMOREDATA = 3,
        W_BABTTS_NOTFULLYPROCESSED = 2,
        W_BABTTS_NOTPROCESSED = 1,
        E_BABTTS_NOERROR = 0,
        E_BABTTS_NOMEM = -1,
        E_BABTTS_MEMFREE = -2,
        E_BABTTS_ISPLAYING = -3,
        E_BABTTS_SPEAKERROR = -4,
        E_BABTTS_WAVEOUTWRITE = -5,
        E_BABTTS_WAVEOUTNOTFREE = -6,
        E_BABTTS_PROCESSERROR = -7,
        E_BABTTS_REGISTRYERROR = -8,
        E_BABTTS_NOREGISTRY = -9,
        E_BABTTS_NOTVALIDPARAMETER = -10,
        E_BABTTS_THREADERROR = -11,
        E_BABTTS_NONLP = -12,
        E_BABTTS_INVALIDTAG = -13,
        E_BABTTS_FILEWRITE = -14,
        E_BABTTS_FILEOPEN = -15,
        E_BABTTS_BADPHO = -16,
        E_BABTTS_DICT_OPEN = -17,
        E_BABTTS_DICT_WRITE = -18,
        E_BABTTS_DICT_READ = -19,
        E_BABTTS_DICT_NOENTRY = -20,
        E_BABTTS_NOTIMPLEMENTED = -21,
        E_BABTTS_NODBA = -22,
        E_BABTTS_NODICT = -23,
        E_BABTTS_NOTVALIDLICENSE = -24,
        E_BABTTS_LIBNOTINITIALIZED = -25,
        E_BABTTS_DICT_BADVERSION = -26
    }

    /// <summary>
    /// Flags enum with a single member at 0x10000 (65536), whose bit sits above the low 16 bits of
    /// the flag word.
    /// </summary>
    [Flags]
    public enum BabTtsExportFlags
    {
        [Description("DICTMANUTF8 Format")]
        BABTTSDICT_TEXTFORMAT_DICTMANUTF8 = 0x10000
    }

    /// <summary>
    /// Values are sparse (0, 1, 6, 7, 10), so looping over a numeric range would hit unnamed
    /// values. For example, casting 2 to BabTtsFormat gives a value that matches no member and that
    /// Enum.IsDefined rejects.
    /// </summary>
    public enum BabTtsFormat
    {
        [Description("OKIADPCM")]
        BABTTS_FORMAT_OKI_ADPCM = 10,
        [Description("µ-law")]
        BABTTS_FORMAT_MULAW = 7,
        [Description("A-law")]
        BABTTS_FORMAT_ALAW = 6,
        [Description("PCM16")]
        BABTTS_FORMAT_PCM = 1,
        [Description("PCM8")]
        BABTTS_FORMAT_PCM8 = 0
    }

    /// <summary>
    /// NEUTRAL is 0 and so equals default(BabTtsGender). An unset field of this type therefore
    /// reads as neutral, not as male or female.
    /// </summary>
    public enum BabTtsGender
    {
        [Description("Male")]
        BABTTS_GENDER_MALE = 2,
        [Description("Female")]
        BABTTS_GENDER_FEMALE = 1,
        [Description("Neutral")]
        BABTTS_GENDER_NEUTRAL = 0
    }
}
