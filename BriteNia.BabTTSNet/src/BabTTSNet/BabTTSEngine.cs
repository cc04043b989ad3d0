/*
 * Wraps the native speech engine for BabTTS and forwards BabDictionary's calls to it by handle.
 * The constructor prepares the library and the shared voice list, creates the native instance and
 * stores it in an unmanaged TTSWrap, which Self reads for every later call. ReleaseNative frees
 * that instance and its wrapper, while Close only asks the engine to close and leaves both in
 * place. Most instance calls and the setting helpers store the engine's result in m_lasterror, and
 * events come back through Callback during speech and through ImportCallback while DictImport
 * runs. Dictionary text goes out either as NUL-terminated code-page bytes or, when m_bUseDictEx is
 * set, as strings through the Ex entry points, and it is read back in the matching encoding.
 */
namespace BriteNia.BabTTSNet
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The engine calls of BabTTS: every member goes to NativeMethods with the native instance kept
    /// in m_tts->m_self; dictionaries are addressed by their engine handle.
    /// </summary>
    public partial class BabTTS
    {
        /// <summary>
        /// Byte size of every stack buffer used for transcriptions, entries and the default list;
        /// each native call receives it as the limit.
        /// </summary>
        const int BUFSIZE = 4096;
        /// <summary>
        /// Set only while DictImport runs, so that ImportCallback can name the dictionary in its
        /// events.
        /// </summary>
        private BabDictionary m_importDict;

        /// <summary>
        /// Initialises the engine once per process, reads its voice list, then creates the instance.
        /// </summary>
        public unsafe BabTTS()
        {
            IntPtr inst;
            try
            {
                // BabTtsInitDll is called on every construction under the lock; the voice list is
                // read only while m_voices is null, and the lock keeps two constructors from
                // filling it at once.
                lock (g_initializer)
                {
                    NativeMethods.BabTtsInitDll();
                    if (m_voices == null)
                    {
                        // A negative count gives an empty array: -2 becomes 0 and no voice is
                        // read.
                        string[] voices = new string[Math.Max(0, NativeMethods.BabTtsGetNumVoices())];
                        sbyte* name = stackalloc sbyte[256];
                        for (uint i = 0; i < voices.Length; i++)
                        {
                            // The same 256-byte buffer is reused for each name, and the result of
                            // each enumeration call is not checked.
                            NativeMethods.BabTtsEnumVoices(i, name, 256);
                            voices[i] = UTF8ToString(name);
                        }
                        m_voices = voices;
                    }
                }
                // The delegates are kept in fields so they stay reachable while the native engine
                // may call through them, during Speak and during DictImport.
                m_cb_del = new delCallback(this.Callback);
                m_cb_del_import = new delImportCallback(this.ImportCallback);
                // Both a negative result and a zero instance pointer count as failure, so the
                // wrapper below is allocated only around a real instance.
                if (NativeMethods.BabTtsCreate(out inst, m_cb_del, 0) < 0 || inst == IntPtr.Zero)
                    throw new TTSCantCreateException();
            }
            catch (DllNotFoundException)
            {
                throw new TTSCantCreateException();
            }
            // The wrapper is allocated after the try, only once creation has succeeded;
            // ReleaseNative frees it.
            m_tts = (TTSWrap*)Marshal.AllocHGlobal(sizeof(TTSWrap));
            m_tts->m_self = (void*)inst;
        }

        ~BabTTS()
        {
            // Native cleanup on collection happens only when Helpers.ReleaseOnFinalize is set.
            if (Helpers.ReleaseOnFinalize)
                this.FinalizeNative();
        }

        /// <summary>
        /// Frees the native instance and its wrapper; later calls are no-ops.
        /// </summary>
        internal unsafe void ReleaseNative()
        {
            // Once m_tts is null this does nothing, so repeated calls never release the engine
            // twice; the engine is released before the wrapper is freed, because Self reads the
            // instance through the wrapper.
            if (m_tts != null)
            {
                NativeMethods.BabTtsRelease(Self);
                Marshal.FreeHGlobal((IntPtr)m_tts);
                m_tts = null;
            }
        }

        /// <summary>
        /// Needs a live wrapper: after ReleaseNative, m_tts is null and no member that uses Self
        /// can reach the engine.
        /// </summary>
        private unsafe IntPtr Self
        {
            get { return (IntPtr)m_tts->m_self; }
        }

        /// <summary>
        /// Converts a NUL-terminated native string in the given code page.
        /// </summary>
        internal unsafe static String CPToString(sbyte* str, uint codePage)
        {
            if (str == null)
                return null;
            int len = 0;
            while (str[len] != 0)
                len++;
            // Counts the bytes up to the terminator and decodes exactly that many: 'o', 'k', 0
            // gives "ok", of length 2.
            return Encoding.GetEncoding((int)codePage).GetString((byte*)str, len);
        }

        internal unsafe static String UTF8ToString(sbyte* utf8)
        {
            // 65001 is the UTF-8 code page, so this is CPToString for UTF-8 text.
            return CPToString(utf8, 65001u);
        }

        private byte[] ToCodePage(string str)
        {
            // The appended terminator makes the byte array NUL-terminated for the native side, in
            // the code page that GetCodePage reports.
            return Encoding.GetEncoding(GetCodePage()).GetBytes(str + "\0");
        }

        private int Callback(UInt32 inst, UInt32 msg, UInt32 w, Int32 l)
        {
            // Each engine event becomes one event here and that event's result is handed back;
            // unlisted messages return 0.
            switch ((BabTtsMsgMask)msg)
            {
                case BabTtsMsgMask.BABTTS_EVENT_WORD:
                    // w is the position and l the length; a negative l becomes a large unsigned
                    // number.
                    return raise_OnWord(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
                case BabTtsMsgMask.BABTTS_EVENT_SENTENCE:
                    return raise_OnSentence(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
                case BabTtsMsgMask.BABTTS_EVENT_TEXTBEGIN:
                    return raise_OnTextBegin(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
                case BabTtsMsgMask.BABTTS_EVENT_USERMRK:
                    return raise_OnUserMrk(w);
                case BabTtsMsgMask.BABTTS_EVENT_PHONE:
                    // For phone events w is the phoneme id and l its duration.
                    return raise_OnPhone(new BABTTSPHONEINFO { dwPhoneme = w, dwDuration = (uint)l });
                case BabTtsMsgMask.BABTTS_EVENT_TEXTEND:
                    // the text's end is the end of the speech started by Speak
                    raise_OnTextEnd();
                    // The result of OnTextEnd is dropped, and the result of OnEnd is returned.
                    return raise_OnEnd();
            }
            return 0;
        }

        private unsafe int ImportCallback(void* inst, UInt32 msg, UInt32 w, Int32 l)
        {
            BabDictionary dic = m_importDict;
            // Every report except OVERWRITEINFO carries one UTF-8 string in inst, and a null inst
            // stays null; OVERWRITEINFO carries three string pointers, which are decoded below.
            string text = (msg == NativeMethods.IMPORT_OVERWRITEINFO || inst == null) ? null : UTF8ToString((sbyte*)inst);
            switch (msg)
            {
                case NativeMethods.IMPORT_EMPTYWORD: return (int)raise_OnDictImportEmptyWord(dic, w, text);
                case NativeMethods.IMPORT_EMPTYNATURE: return (int)raise_OnDictImportEmptyNature(dic, w, text);
                case NativeMethods.IMPORT_EMPTYTRANSCRIPTION: return (int)raise_OnDictImportEmptyTranscription(dic, w, text);
                case NativeMethods.IMPORT_BADLINEFORMAT: return (int)raise_OnDictImportBadLineFormat(dic, w, text);
                // These four reports pass l as a number instead of text.
                case NativeMethods.IMPORT_INVALIDNATURE: return (int)raise_OnDictImportInvalidNature(dic, w, (uint)l);
                case NativeMethods.IMPORT_DUPLICATEWORD: return (int)raise_OnDictImportDuplicateWord(dic, w, (uint)l);
                case NativeMethods.IMPORT_OVERWRITEWORD: return (int)raise_OnDictImportOverWriteWord(dic, w, (uint)l);
                case NativeMethods.IMPORT_INVALIDPHONEME: return (int)raise_OnDictImportInvalidPhoneme(dic, w, text);
                case NativeMethods.IMPORT_INVALIDNATURENAME: return (int)raise_OnDictImportInvalidNatureName(dic, w, text);
                case NativeMethods.IMPORT_PROGRESS: return (int)raise_OnDictImportProgress(dic, w, (uint)l);
                case NativeMethods.IMPORT_OVERWRITEINFO:
                    // Index 0 is the word, 1 the existing entry and 2 the replacement.
                    sbyte** strs = (sbyte**)inst;
                    OverwriteInfo info = new OverwriteInfo();
                    info.existing = UTF8ToString(strs[1]);
                    info.replace = UTF8ToString(strs[2]);
                    return (int)raise_OnDictImportOverWriteWordInfo(dic, UTF8ToString(strs[0]), info);
            }
            // Unknown import messages answer 0.
            return 0;
        }

        /// <summary>
        /// These static voice queries take no instance and do not touch m_lasterror, so their
        /// result appears only in the return value.
        /// </summary>
        public static BabTtsError GetVoiceInfoEx(string voice, out BABTTSINFO2 info)
        {
            info = new BABTTSINFO2();
            return (BabTtsError)NativeMethods.BabTtsGetVoiceInfoEx(voice, info);
        }

        public static BabTtsError GetVoiceLicense(string voice, out BABTTSLICINFO licinfo)
        {
            licinfo = new BABTTSLICINFO();
            return (BabTtsError)NativeMethods.BabTtsGetVoiceLicense(voice, licinfo);
        }

        public BabTtsError GetInstanceInfo(out BABTTSINFO info)
        {
            info = new BABTTSINFO();
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetInstanceInfo(Self, info);
        }

        public BabTtsError GetInstanceInfoEx(out BABTTSINFO2 info)
        {
            info = new BABTTSINFO2();
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetInstanceInfoEx(Self, info);
        }

        public BabTtsError Open(string voice, BabTtsOpenModes mode)
        {
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsOpen(Self, voice, (int)mode);
        }

        public BabTtsError Close()
        {
            // This calls the engine's close on the instance; the instance and the wrapper stay,
            // and only ReleaseNative frees them.
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsClose(Self);
        }

        public BabTtsError Reset()
        {
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsReset(Self);
        }

        public BabTtsError Pause()
        {
            m_lasterror = (BabTtsError)NativeMethods.BabTtsPause(Self);
            if (m_lasterror >= 0)
                raise_OnPause();
            return m_lasterror;
        }

        public BabTtsError Resume()
        {
            m_lasterror = (BabTtsError)NativeMethods.BabTtsResume(Self);
            if (m_lasterror >= 0)
                raise_OnResume();
            return m_lasterror;
        }

        /// <summary>
        /// Speaks asynchronously; the engine's events arrive on its own thread.
        /// </summary>
        public BabTtsError Speak(string text, BabTtsSpeakFlags flags)
        {
            // OnSpeak fires only when the engine accepts the text with a result of zero or more.
            m_lasterror = (BabTtsError)NativeMethods.BabTtsSpeak(Self, text, (int)flags);
            if (m_lasterror >= 0)
                raise_OnSpeak();
            return m_lasterror;
        }

        public BabTtsError Write(string text, string file, BabTtsWriteFlags flags)
        {
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsWrite(Self, text, file, (int)flags);
        }

        /// <summary>
        /// Settings are read through this helper, which records the error; the value returned is
        /// whatever the engine wrote, and a failed read shows only in m_lasterror.
        /// </summary>
        private uint GetSetting(BabTtsParam param)
        {
            uint value;
            m_lasterror = (BabTtsError)NativeMethods.BabTtsGetSettings(Self, (int)param, out value);
            return value;
        }

        private void SetSetting(BabTtsParam param, uint value)
        {
            m_lasterror = (BabTtsError)NativeMethods.BabTtsSetSettings(Self, (int)param, value);
        }

        public BabTtsMsgMask MsgMask
        {
            get { return (BabTtsMsgMask)GetSetting(BabTtsParam.BABTTS_PARAM_MSGMASK); }
            set { SetSetting(BabTtsParam.BABTTS_PARAM_MSGMASK, (uint)value); }
        }

        public ushort Speed
        {
            // The cast keeps the low 16 bits, so a value of 65537 reads as 1.
            get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_SPEED); }
            set { SetSetting(BabTtsParam.BABTTS_PARAM_SPEED, value); }
        }

        public unsafe BabTtsError PhonetizeWordInExtSampaSet(string word, ref string transcription, ref uint index, int flags)
        {
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            buf[0] = 0;
            // The caller's index is overwritten by the engine's out value, and a call that writes
            // nothing decodes the cleared buffer as "".
            m_lasterror = (BabTtsError)NativeMethods.BabTtsPhonetizeWordInExtSampaSet(Self, word, buf, BUFSIZE, out index, flags);
            transcription = UTF8ToString(buf);
            return m_lasterror;
        }

        /// <summary>
        /// Loads (or creates) a dictionary; never null: a failure shows in the result's LastError.
        /// </summary>
        public unsafe BabDictionary DictionaryLoad(string filename)
        {
            // A BabDictionary is returned even on failure, built on whatever handle DictLoad
            // produced; the error goes into its last error.
            uint handle;
            BabTtsError err = DictLoad(out handle, filename);
            BabDictionary dict = new BabDictionary(this, m_tts->m_self, (void*)handle);
            dict.LoadError = err;
            return dict;
        }

        public unsafe BabTtsError DictGetDefList(ref string list)
        {
            // The buffer is decoded only on success; on failure list keeps the caller's value.
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetDefList(buf, BUFSIZE);
            if (err >= 0)
                list = UTF8ToString(buf);
            return err;
        }

        public BabTtsError DictSetDefList(string list)
        {
            // This call takes no instance, and its result is not stored in m_lasterror.
            return (BabTtsError)NativeMethods.BabTtsDictSetDefList(list);
        }

        public int DictGetNumLoaded
        {
            get { return NativeMethods.BabTtsDictGetNumLoaded(Self); }
        }

        public int DictGetMax
        {
            get { return NativeMethods.BabTtsDictGetMax(Self); }
        }

        /// <summary>
        /// Loaded dictionary by its 1-based index, null when there is none.
        /// </summary>
        public unsafe BabDictionary this[uint index]
        {
            get
            {
                uint handle;
                // A negative result gives null; otherwise each access wraps the handle in a new
                // BabDictionary.
                if (NativeMethods.BabTtsDictGetHandle(Self, index, out handle) < 0)
                    return null;
                return new BabDictionary(this, m_tts->m_self, (void*)handle);
            }
        }

        public BabTtsError DictLoad(out uint handle, string filename)
        {
            return m_lasterror = (BabTtsError)NativeMethods.BabTtsDictLoad(Self, filename, out handle);
        }

        /// <summary>
        /// These dictionary calls return the engine's result without storing it in m_lasterror;
        /// BabDictionary keeps its own copy.
        /// </summary>
        public BabTtsError DictSaveAll()
        {
            return (BabTtsError)NativeMethods.BabTtsDictSaveAll(Self);
        }

        public BabTtsError DictUnloadAll()
        {
            return (BabTtsError)NativeMethods.BabTtsDictUnloadAll(Self);
        }

        internal BabTtsError DictUnload(uint dict)
        {
            return (BabTtsError)NativeMethods.BabTtsDictUnload(Self, dict);
        }

        internal BabTtsError DictSave(uint dict, string filename)
        {
            return (BabTtsError)NativeMethods.BabTtsDictSave(Self, dict, filename);
        }

        internal BabTtsError DictSave(uint dict)
        {
            return DictSave(dict, null);
        }

        internal BabTtsError DictSetPassword(uint dict, string oldPassword, string newPassword)
        {
            return (BabTtsError)NativeMethods.BabTtsDictSetPassword(Self, dict, oldPassword, newPassword);
        }

        internal BabTtsError DictAddWord(uint dict, string word, string transcription, BabTtsWordType type)
        {
            // The word and the transcription go out as NUL-terminated bytes in the current code
            // page.
            return (BabTtsError)NativeMethods.BabTtsDictSetWord(Self, dict, ToCodePage(word), ToCodePage(transcription), (int)type);
        }

        internal BabTtsError DictAddWordEx(uint dict, string word, string transcription, BabTtsWordType type)
        {
            // Without m_bUseDictEx the Ex variant falls back to the code-page call; with it, the
            // strings go to the Ex entry point as they are.
            if (!m_bUseDictEx)
                return DictAddWord(dict, word, transcription, type);
            return (BabTtsError)NativeMethods.BabTtsDictSetWordEx(Self, dict, word, transcription, (int)type);
        }

        internal BabTtsError DictRemoveWord(uint dict, string word)
        {
            return (BabTtsError)NativeMethods.BabTtsDictRemoveWord(Self, dict, ToCodePage(word));
        }

        internal BabTtsError DictRemoveWordEx(uint dict, string word)
        {
            if (!m_bUseDictEx)
                return DictRemoveWord(dict, word);
            return (BabTtsError)NativeMethods.BabTtsDictRemoveWordEx(Self, dict, word);
        }

        internal unsafe BabTtsError DictGetWordTrans(uint dict, string word, out string transcription, out BabTtsWordType type)
        {
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            buf[0] = 0;
            int wordType;
            BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetWord(Self, dict, ToCodePage(word), buf, BUFSIZE, out wordType);
            // The text is decoded in the same code page the word was encoded in; if nothing is
            // written, the cleared buffer gives "".
            transcription = CPToString(buf, (uint)GetCodePage());
            type = (BabTtsWordType)wordType;
            return err;
        }

        internal unsafe BabTtsError DictGetWordTransEx(uint dict, string word, out string transcription, out BabTtsWordType type)
        {
            if (!m_bUseDictEx)
                return DictGetWordTrans(dict, word, out transcription, out type);
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            buf[0] = 0;
            int wordType;
            BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetWordEx(Self, dict, word, buf, BUFSIZE, out wordType);
            // The Ex path reads the text back as UTF-8.
            transcription = UTF8ToString(buf);
            type = (BabTtsWordType)wordType;
            return err;
        }

        /// <summary>
        /// The import events of this call are raised with dic as their dictionary.
        /// </summary>
        internal BabTtsError DictImport(uint dict, string source, BabTtsImportFlags flags, BabDictionary dic)
        {
            // There is one field per instance, so one import runs at a time; the finally block
            // resets it to null even if the native call throws.
            m_importDict = dic;
            try
            {
                return (BabTtsError)NativeMethods.BabTtsDictImport(Self, dict, source, (int)flags, m_cb_del_import);
            }
            finally
            {
                m_importDict = null;
            }
        }

        internal BabTtsError DictExport(uint dict, string filename, BabTtsExportFlags flags)
        {
            return (BabTtsError)NativeMethods.BabTtsDictExport(Self, dict, filename, (int)flags);
        }

        internal int DictGetNumEntries(uint dict)
        {
            return NativeMethods.BabTtsDictGetNumEntries(Self, dict);
        }

        internal int DictIsModified(uint dict)
        {
            return NativeMethods.BabTtsDictIsModified(Self, dict);
        }

        internal BabTtsError DictEnable(uint dict)
        {
            return (BabTtsError)NativeMethods.BabTtsDictEnable(Self, dict);
        }

        internal BabTtsError DictDisable(uint dict)
        {
            return (BabTtsError)NativeMethods.BabTtsDictDisable(Self, dict);
        }

        internal unsafe BabTtsError DictGetEntry(uint dict, uint index, out string word)
        {
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            buf[0] = 0;
            BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetEntry(Self, dict, index, buf, BUFSIZE);
            word = CPToString(buf, (uint)GetCodePage());
            return err;
        }

        internal unsafe BabTtsError DictGetEntryEx(uint dict, uint index, out string word)
        {
            sbyte* buf = stackalloc sbyte[BUFSIZE];
            buf[0] = 0;
            // There is no m_bUseDictEx check here: the Ex entry point is always used and its text
            // is read as UTF-8.
            BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetEntryEx(Self, dict, index, buf, BUFSIZE);
            word = UTF8ToString(buf);
            return err;
        }

        internal BabTtsError DictGetInfo(uint dict, BABTTSDICTINFO info)
        {
            return (BabTtsError)NativeMethods.BabTtsDictGetInfo(Self, dict, info);
        }

        internal BabTtsError DictSetInfo(uint dict, BABTTSDICTINFO info)
        {
            return (BabTtsError)NativeMethods.BabTtsDictSetInfo(Self, dict, info);
        }
    }

    public partial class BabDictionary
    {
        internal BabTtsError LoadError
        {
            // Write-only: DictionaryLoad puts the load result into the dictionary's last error
            // through it.
            set { m_lasterror = value; }
        }

        /// <summary>
        /// Fills info from the engine; on an error it leaves info as it was.
        /// </summary>
        public unsafe BabTtsError GetInfo(ref BABTTSDICTINFO info)
        {
            BABTTSDICTINFO got = new BABTTSDICTINFO();
            // The handle kept in m_dicohandle->m_self is narrowed back to 32 bits for the engine,
            // and the engine fills a separate object that is copied to info only on success.
            m_lasterror = m_babtts.DictGetInfo((uint)m_dicohandle->m_self, got);
            if (m_lasterror >= 0)
                info = got;
            return m_lasterror;
        }

        public unsafe BabTtsError SetInfo(BABTTSDICTINFO info)
        {
            return m_lasterror = m_babtts.DictSetInfo((uint)m_dicohandle->m_self, info);
        }
    }

    public partial class Helpers
    {
        /// <summary>
        /// Path of the engine library beside this assembly, with '\' separators; "" when absent.
        /// </summary>
        public static string FindAcaTTS()
        {
            // The library is looked up in the directory of this assembly's file.
            string lib = Path.Combine(Path.GetDirectoryName(typeof(Helpers).Assembly.Location), "libAcaTts.so");
            // Forward slashes become backslashes in the result, so /opt/app/libAcaTts.so gives
            // \opt\app\libAcaTts.so; a missing file gives an empty string.
            return File.Exists(lib) ? lib.Replace('/', '\\') : "";
        }

        private static void BabTTSNet_Release()
        {
            // This engine-wide call takes no instance.
            NativeMethods.BabTtsUninitDll();
        }
    }
}
