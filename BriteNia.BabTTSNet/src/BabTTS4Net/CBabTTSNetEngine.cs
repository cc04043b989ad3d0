/*
 * Wraps the native speech engine for CBabTTSNet, and forwards CBabDictionary's calls and
 * CBabPhonemes' phoneme list to the same native instance. The constructor prepares the engine
 * library and the shared voice list. Create then makes the native instance and stores it in an
 * unmanaged TTSWrap, which Self reads for every later call; Close frees both, so any call that
 * uses Self needs a live instance in between. Most public calls store the engine's result in
 * m_lasterror, and events come back through Callback during speech and through ImportCallback
 * while DictImport runs. Dictionary text goes out either as NUL-terminated bytes in the instance's
 * code page or, in the Ex variants when m_bUseDictEx is set, as plain strings, and it is read back
 * in the matching encoding.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
	/// <summary>
	/// The engine calls of CBabTTSNet: every member goes to NativeMethods with the native instance
	/// kept in m_tts->m_self, as BabTTS does; dictionaries are addressed by their engine handle.
	/// </summary>
	public partial class CBabTTSNet
	{
		/// <summary>
		/// Size in bytes of the stack buffers that receive transcriptions, entries and the default
		/// dictionary list; each native call is given this size as its limit.
		/// </summary>
		const int BUFSIZE = 4096;
		/// <summary>
		/// The dictionary that ImportCallback reports with; it is set only for the length of one
		/// DictImport call and is null otherwise.
		/// </summary>
		CBabDictionary m_importDict;

		/// <summary>
		/// Initialises the engine once per process, reads its voice list, then creates the instance.
		/// </summary>
		public unsafe CBabTTSNet()
		{
			// Only DllNotFoundException is turned into TTSCantCreateException here; the exception
			// thrown when Create fails passes through the catch unchanged.
			try
			{
				// BabTtsInitDll runs on every construction under the lock, while the voice list is
				// read only as long as m_voices is still null, so two constructors cannot fill it
				// at the same time.
				lock (g_initializer)
				{
					NativeMethods.BabTtsInitDll();
					if (m_voices == null)
					{
						// A negative voice count is clamped to zero: a count of -1 makes a
						// zero-length array, and the loop never runs.
						string[] voices = new string[Math.Max(0, NativeMethods.BabTtsGetNumVoices())];
						// One 256-byte buffer is reused for every voice name and the same size is
						// passed as the limit; the result of each enumeration call is not checked.
						sbyte* name = stackalloc sbyte[256];
						for (uint i = 0; i < voices.Length; i++)
						{
							NativeMethods.BabTtsEnumVoices(i, name, 256);
							voices[i] = UTF8ToString(name);
						}
						m_voices = voices;
					}
				}
				// Both delegates are kept in fields so they stay reachable as long as this object
				// lives; the native side calls through them after the constructor returns, for
				// events during Speak and for reports during DictImport.
				m_cb_del = new delCallback(this.Callback);
				m_cb_del_import = new delImportCallback(this.ImportCallback);
				// A negative result from Create aborts construction, so a constructor that returns
				// has made a native instance.
				if (Create() < 0)
					throw new TTSCantCreateException();
			}
			catch (DllNotFoundException)
			{
				throw new TTSCantCreateException();
			}
		}

		/// <summary>
		/// The native instance is released on collection only when Helpers.ReleaseOnFinalize is
		/// set; otherwise an object that was never closed keeps its engine instance.
		/// </summary>
		~CBabTTSNet()
		{
			if (Helpers.ReleaseOnFinalize)
				Close();
		}

		/// <summary>
		/// Reads the instance through m_tts, so it needs a live wrapper, which exists between a
		/// successful Create and the next Close. Every instance call below goes through it, but the
		/// voice-level and default-list calls do not.
		/// </summary>
		private unsafe IntPtr Self
		{
			get { return (IntPtr)m_tts->m_self; }
		}

		/// <summary>
		/// Converts a NUL-terminated native string in the given code page.
		/// </summary>
		internal static unsafe string CPToString(sbyte* str, uint codePage)
		{
			// A null pointer gives null, not an empty string.
			if (str == null)
				return null;
			// Counts bytes up to the terminating zero: for the bytes 'h', 'i', 0 the length is 2,
			// and the terminator is not decoded.
			int len = 0;
			while (str[len] != 0)
				len++;
			return new string(str, 0, len, Encoding.GetEncoding((int)codePage));
		}

		private byte[] ToCodePage(string str)
		{
			// Appends the terminator before encoding so that the native side receives a
			// NUL-terminated byte string, in the code page that GetCodePage reports at the time of
			// the call; "ab" becomes three bytes in a single-byte code page.
			return Encoding.GetEncoding(GetCodePage()).GetBytes(str + "\0");
		}

		/// <summary>
		/// Runs for each engine event, and its return value goes back to the engine; a message not
		/// listed raises nothing and gives 0.
		/// </summary>
		private int Callback(uint inst, uint msg, uint w, int l)
		{
			switch ((BabTtsMsgMask)msg)
			{
				// For unit events w is the position and l the length in the text; l is
				// reinterpreted as unsigned, so a negative length becomes a large value.
				case BabTtsMsgMask.BABTTS_EVENT_WORD:
					return raise_OnWord(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
				case BabTtsMsgMask.BABTTS_EVENT_SENTENCE:
					return raise_OnSentence(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
				case BabTtsMsgMask.BABTTS_EVENT_TEXTBEGIN:
					return raise_OnTextBegin(new BABTTSUNITINFO { dwPos = w, dwLength = (uint)l });
				case BabTtsMsgMask.BABTTS_EVENT_USERMRK:
					return raise_OnUserMrk(w);
				// For phone events w carries the phoneme id and l its duration.
				case BabTtsMsgMask.BABTTS_EVENT_PHONE:
					return raise_OnPhone(new BABTTSPHONEINFO { dwPhoneme = w, dwDuration = (uint)l });
				case BabTtsMsgMask.BABTTS_EVENT_TEXTEND:
					// the text's end is the end of the speech started by Speak
					raise_OnTextEnd();
					// The result of OnTextEnd is dropped; only the result of OnEnd is returned to
					// the engine.
					return raise_OnEnd();
			}
			return 0;
		}

		/// <summary>
		/// Receives the engine's import reports while DictImport runs and raises the matching event
		/// with the dictionary saved in m_importDict; each event's result, cast to int, is what the
		/// engine gets back.
		/// </summary>
		private unsafe int ImportCallback(void* inst, uint msg, uint w, int l)
		{
			CBabDictionary dic = m_importDict;
			// For every message except OVERWRITEINFO, inst is read as one UTF-8 string, and a null
			// inst gives null text; for OVERWRITEINFO, inst points to an array of strings, which
			// is decoded below.
			string text = (msg == NativeMethods.IMPORT_OVERWRITEINFO || inst == null) ? null : UTF8ToString((sbyte*)inst);
			switch (msg)
			{
				// These reports pass the decoded text along with w; the INVALIDNATURE,
				// DUPLICATEWORD, OVERWRITEWORD and PROGRESS reports pass l as an unsigned number
				// instead.
				case NativeMethods.IMPORT_EMPTYWORD: return (int)raise_OnDictImportEmptyWord(dic, w, text);
				case NativeMethods.IMPORT_EMPTYNATURE: return (int)raise_OnDictImportEmptyNature(dic, w, text);
				case NativeMethods.IMPORT_EMPTYTRANSCRIPTION: return (int)raise_OnDictImportEmptyTranscription(dic, w, text);
				case NativeMethods.IMPORT_BADLINEFORMAT: return (int)raise_OnDictImportBadLineFormat(dic, w, text);
				case NativeMethods.IMPORT_INVALIDNATURE: return (int)raise_OnDictImportInvalidNature(dic, w, (uint)l);
				case NativeMethods.IMPORT_DUPLICATEWORD: return (int)raise_OnDictImportDuplicateWord(dic, w, (uint)l);
				case NativeMethods.IMPORT_OVERWRITEWORD: return (int)raise_OnDictImportOverWriteWord(dic, w, (uint)l);
				case NativeMethods.IMPORT_INVALIDPHONEME: return (int)raise_OnDictImportInvalidPhoneme(dic, w, text);
				case NativeMethods.IMPORT_INVALIDNATURENAME: return (int)raise_OnDictImportInvalidNatureName(dic, w, text);
				case NativeMethods.IMPORT_PROGRESS: return (int)raise_OnDictImportProgress(dic, w, (uint)l);
				case NativeMethods.IMPORT_OVERWRITEINFO:
					// There are three strings: the word at index 0, the existing entry at index 1
					// and the replacement at index 2.
					sbyte** strs = (sbyte**)inst;
					OverwriteInfo info = new OverwriteInfo();
					info.existing = UTF8ToString(strs[1]);
					info.replace = UTF8ToString(strs[2]);
					return (int)raise_OnDictImportOverWriteWordInfo(dic, UTF8ToString(strs[0]), info);
			}
			// Unknown import messages answer 0.
			return 0;
		}

		public virtual BabTtsError GetVoiceInfo(string sVoice, out BABTTSINFO info)
		{
			info = new BABTTSINFO();
			// This voice-level query is made by name without the instance, but its result is still
			// stored in m_lasterror.
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetVoiceInfo(sVoice, info);
		}

		public virtual BabTtsError GetVoiceInfoEx(string sVoice, out BABTTSINFO2 info)
		{
			info = new BABTTSINFO2();
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetVoiceInfoEx(sVoice, info);
		}

		public virtual BabTtsError GetVoiceLicense(string sVoice, out BABTTSLICINFO licinfo)
		{
			licinfo = new BABTTSLICINFO();
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetVoiceLicense(sVoice, licinfo);
		}

		/// <summary>
		/// Makes a new engine instance, which loads the default dictionaries (DictDefList); the
		/// instance made before, if any, is released first.
		/// </summary>
		public virtual unsafe BabTtsError Create()
		{
			// If the engine then refuses to create an instance, m_tts stays null after this Close,
			// and calls through Self cannot reach the engine until a later Create succeeds.
			IntPtr inst;
			Close();
			m_lasterror = (BabTtsError)NativeMethods.BabTtsCreate(out inst, m_cb_del, 0);
			if (m_lasterror >= 0)
			{
				// The wrapper lives in unmanaged memory allocated here and freed only by Close, so
				// each successful Create is paired with one FreeHGlobal.
				m_tts = (TTSWrap*)Marshal.AllocHGlobal(sizeof(TTSWrap));
				m_tts->m_self = (void*)inst;
			}
			return m_lasterror;
		}

		/// <summary>
		/// Releases the engine instance with its voice and dictionaries; only Create may follow.
		/// </summary>
		public virtual unsafe BabTtsError Close()
		{
			// A second Close finds m_tts null and only reports no error, without calling the
			// engine.
			if (m_tts == null)
				return m_lasterror = BabTtsError.E_BABTTS_NOERROR;
			// The engine instance is released before the wrapper is freed, because Self reads the
			// instance from that wrapper.
			m_lasterror = (BabTtsError)NativeMethods.BabTtsRelease(Self);
			Marshal.FreeHGlobal((IntPtr)m_tts);
			m_tts = null;
			return m_lasterror;
		}

		public virtual BabTtsError Open(string sVoice, BabTtsOpenModes dwOpenMode)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsOpen(Self, sVoice, (int)dwOpenMode);
		}

		/// <summary>
		/// With BABTTS_ASYNC the engine's events arrive on its own thread.
		/// </summary>
		public virtual BabTtsError Speak(string sText, BabTtsSpeakFlags SpeakFlags)
		{
			// OnSpeak is raised only when the engine accepts the text with a result of zero or
			// more; on an error the event is skipped and the code is returned.
			m_lasterror = (BabTtsError)NativeMethods.BabTtsSpeak(Self, sText, (int)SpeakFlags);
			if (m_lasterror >= 0)
				raise_OnSpeak();
			return m_lasterror;
		}

		public virtual BabTtsError SetSettings(BabTtsParam param, uint value)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsSetSettings(Self, (int)param, value);
		}

		public virtual BabTtsError GetSettings(BabTtsParam param, out uint value)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetSettings(Self, (int)param, out value);
		}

		/// <summary>
		/// Getter helper for the properties: the engine's error stays in m_lasterror, and the value
		/// returned is whatever the engine wrote to the out parameter.
		/// </summary>
		private uint GetSetting(BabTtsParam param)
		{
			uint value;
			GetSettings(param, out value);
			return value;
		}

		public virtual BabTtsError GetInstanceInfo(out BABTTSINFO info)
		{
			info = new BABTTSINFO();
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetInstanceInfo(Self, info);
		}

		public virtual BabTtsError GetInstanceInfoEx(out BABTTSINFO2 info)
		{
			info = new BABTTSINFO2();
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsGetInstanceInfoEx(Self, info);
		}

		public virtual BabTtsError Dialog(BabTtsDlg dlgtype)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsDialog(Self, (int)dlgtype);
		}

		public virtual BabTtsError Reset()
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsReset(Self);
		}

		public virtual BabTtsError Pause()
		{
			m_lasterror = (BabTtsError)NativeMethods.BabTtsPause(Self);
			if (m_lasterror >= 0)
				raise_OnPause();
			return m_lasterror;
		}

		public virtual BabTtsError Resume()
		{
			m_lasterror = (BabTtsError)NativeMethods.BabTtsResume(Self);
			if (m_lasterror >= 0)
				raise_OnResume();
			return m_lasterror;
		}

		public virtual BabTtsError Write(string Text, string FileName, BabTtsWriteFlags WriteFlag)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsWrite(Self, Text, FileName, (int)WriteFlag);
		}

		public virtual BabTtsError InsertText(string text, BabTtsInsertTextFlags insertTextFlags)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsInsertText(Self, text, (int)insertTextFlags);
		}

		/// <summary>
		/// buffer gets the 16-bit samples read, at most dwWanted bytes of them.
		/// </summary>
		public virtual BabTtsError ReadBuffer(out Array buffer, uint dwWanted)
		{
			// The sample count is half the byte count, rounded down: dwWanted 1001 allows 500
			// samples, and dwWanted 1 gives an empty array.
			short[] samples = new short[dwWanted / 2];
			uint got;
			m_lasterror = (BabTtsError)NativeMethods.BabTtsReadBuffer(Self, samples, (uint)samples.Length, out got);
			// The array is cut to the count the engine reports, so the caller gets only the
			// samples actually read.
			Array.Resize(ref samples, (int)got);
			buffer = samples;
			return m_lasterror;
		}

		public virtual int DictGetMax
		{
			get { return NativeMethods.BabTtsDictGetMax(Self); }
		}

		public virtual int DictGetNumLoaded
		{
			get { return NativeMethods.BabTtsDictGetNumLoaded(Self); }
		}

		/// <summary>
		/// sampaStringSize gets the length of the transcription.
		/// </summary>
		public virtual unsafe BabTtsError PhonetizeWordInExtSampaSet(string word, out string sampaString, out uint sampaStringSize, uint flags)
		{
			// The buffer starts as an empty string, so a call that writes nothing decodes to ""
			// rather than to stack contents.
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			buf[0] = 0;
			uint index;
			// The engine's index output is read here but not passed on to the caller.
			m_lasterror = (BabTtsError)NativeMethods.BabTtsPhonetizeWordInExtSampaSet(Self, word, buf, BUFSIZE, out index, (int)flags);
			sampaString = UTF8ToString(buf);
			// The size is counted in decoded characters, not bytes: a symbol that takes two UTF-8
			// bytes counts as 1.
			sampaStringSize = (uint)sampaString.Length;
			return m_lasterror;
		}

		public virtual BabTtsError VMSaveSettings()
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsVMSaveSettings(Self);
		}

		public virtual BabTtsError PhoGetMouth(uint dwPhoneme, out BABTTSMOUTH mouth)
		{
			mouth = new BABTTSMOUTH();
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsPhoGetMouth(Self, dwPhoneme, mouth);
		}

		public virtual BabTtsError PhoGetDuration(uint dwPhoneme, out uint duration)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsPhoGetDuration(Self, dwPhoneme, out duration);
		}

		public virtual BabTtsError PhoGetViseme(uint dwPhoneme, out uint viseme)
		{
			return m_lasterror = (BabTtsError)NativeMethods.BabTtsPhoGetViseme(Self, dwPhoneme, out viseme);
		}

		/// <summary>
		/// Loads (or creates) a dictionary; never null: a failure shows in the result's LastError.
		/// </summary>
		public virtual unsafe IBabDictionary DictionaryLoad(string filename)
		{
			ulong handle;
			// A CBabDictionary is built even when loading fails, using whatever handle DictLoad
			// left; the error is kept as its last error through LoadError.
			BabTtsError err = DictLoad(out handle, filename);
			CBabDictionary dict = new CBabDictionary(this, m_tts->m_self, (void*)handle);
			dict.LoadError = err;
			return dict;
		}

		public virtual ushort Pitch
		{
			// Settings are 32-bit and the cast keeps the low 16 bits, so 70000 reads as 4464; a
			// failed read shows only in m_lasterror.
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_PITCH); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_PITCH, value); }
		}

		public virtual ushort Speed
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_SPEED); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_SPEED, value); }
		}

		public virtual ushort MinPitch
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_MINPITCH); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_MINPITCH, value); }
		}

		public virtual ushort MaxPitch
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_MAXPITCH); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_MAXPITCH, value); }
		}

		public virtual ushort Voice
		{
			// Only a getter: this class offers no way to write the voice setting.
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_VOICE); }
		}

		public virtual ushort VolumeRatio
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_VOLUMERATIO); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_VOLUMERATIO, value); }
		}

		public virtual ushort LeadingSilence
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_LEADINGSILENCE); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_LEADINGSILENCE, value); }
		}

		public virtual ushort TrailingSilence
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_TRAILINGSILENCE); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_TRAILINGSILENCE, value); }
		}

		public virtual bool UseFilter
		{
			// Any nonzero value reads as true; writing sends 1 or 0.
			get { return GetSetting(BabTtsParam.BABTTS_PARAM_USEFILTER) != 0; }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_USEFILTER, value ? 1u : 0u); }
		}

		public virtual uint Device
		{
			get { return GetSetting(BabTtsParam.BABTTS_PARAM_DEVICE); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_DEVICE, value); }
		}

		public virtual BabTtsFormat WaveFormat
		{
			get { return (BabTtsFormat)GetSetting(BabTtsParam.BABTTS_PARAM_WAVEFORMAT); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_WAVEFORMAT, (uint)value); }
		}

		public virtual BabTtsReadingMode ReadingMode
		{
			get { return (BabTtsReadingMode)GetSetting(BabTtsParam.BABTTS_PARAM_READINGMODE); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_READINGMODE, (uint)value); }
		}

		public virtual BabTtsMsgMask MsgMask
		{
			get { return (BabTtsMsgMask)GetSetting(BabTtsParam.BABTTS_PARAM_MSGMASK); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_MSGMASK, (uint)value); }
		}

		public virtual byte FilterValue1
		{
			// The cast keeps the low 8 bits of the setting, so 300 reads as 44.
			get { return (byte)GetSetting(BabTtsParam.BABTTS_PARAM_FILTERVALUE1); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_FILTERVALUE1, value); }
		}

		public virtual byte FilterValue2
		{
			get { return (byte)GetSetting(BabTtsParam.BABTTS_PARAM_FILTERVALUE2); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_FILTERVALUE2, value); }
		}

		public virtual byte FilterValue3
		{
			get { return (byte)GetSetting(BabTtsParam.BABTTS_PARAM_FILTERVALUE3); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_FILTERVALUE3, value); }
		}

		public virtual byte FilterValue4
		{
			get { return (byte)GetSetting(BabTtsParam.BABTTS_PARAM_FILTERVALUE4); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_FILTERVALUE4, value); }
		}

		public virtual BabTtsPause PausePunct
		{
			// The pause properties all go through the BabTtsPauseType indexer.
			get { return this[BabTtsPauseType.PAUSEPUNCT]; }
			set { this[BabTtsPauseType.PAUSEPUNCT] = value; }
		}

		public virtual BabTtsPause PauseSemicolon
		{
			get { return this[BabTtsPauseType.PAUSESEMICOLON]; }
			set { this[BabTtsPauseType.PAUSESEMICOLON] = value; }
		}

		public virtual BabTtsPause PauseComma
		{
			get { return this[BabTtsPauseType.PAUSECOMMA]; }
			set { this[BabTtsPauseType.PAUSECOMMA] = value; }
		}

		public virtual BabTtsPause PauseBracket
		{
			get { return this[BabTtsPauseType.PAUSEBRACKET]; }
			set { this[BabTtsPauseType.PAUSEBRACKET] = value; }
		}

		public virtual BabTtsPause PauseSpell
		{
			get { return this[BabTtsPauseType.PAUSESPELL]; }
			set { this[BabTtsPauseType.PAUSESPELL] = value; }
		}

		public virtual ushort AudioBoost
		{
			get { return (ushort)GetSetting(BabTtsParam.BABTTS_PARAM_AUDIOBOOST_PREEMPH); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_AUDIOBOOST_PREEMPH, value); }
		}

		/// <summary>
		/// The engine has no parameter for the limiter threshold: it reads as -1 (auto) and a
		/// change is refused with E_BABTTS_NOTIMPLEMENTED.
		/// </summary>
		public virtual ushort LimiterThreshold
		{
			get { return ushort.MaxValue; }
			set { m_lasterror = BabTtsError.E_BABTTS_NOTIMPLEMENTED; }
		}

		/// <summary>
		/// The engine defines no filter presets: the list is empty, no preset is chosen, and
		/// choosing one is refused with E_BABTTS_NOTIMPLEMENTED.
		/// </summary>
		public virtual string FilterPreset
		{
			get { return ""; }
			set { m_lasterror = BabTtsError.E_BABTTS_NOTIMPLEMENTED; }
		}

		public virtual string FilterPresets
		{
			get { return ""; }
		}

		public virtual bool Paused
		{
			// Write-only switch: true calls Pause and false calls Resume, so the matching event
			// fires when the call succeeds.
			set
			{
				if (value)
					Pause();
				else
					Resume();
			}
		}

		/// <summary>
		/// Loaded dictionary by its 1-based index, null when there is none.
		/// </summary>
		public virtual unsafe IBabDictionary this[uint idx]
		{
			get
			{
				uint handle;
				// Any negative result gives null; otherwise each access builds a new
				// CBabDictionary around the handle, so two reads of the same index give two
				// different wrapper objects.
				if (NativeMethods.BabTtsDictGetHandle(Self, idx, out handle) < 0)
					return null;
				return new CBabDictionary(this, m_tts->m_self, (void*)handle);
			}
		}

		/// <summary>
		/// Filters are numbered 1 to 4 (BABTTS_PARAM_FILTERVALUE1 to 4).
		/// </summary>
		public virtual byte this[byte filter]
		{
			// The id is FILTERVALUE1 + filter - 1, so filter 3 gives FILTERVALUE1 + 2; no range
			// check is made, and filter 0 gives the id just before FILTERVALUE1.
			get { return (byte)GetSetting(BabTtsParam.BABTTS_PARAM_FILTERVALUE1 + filter - 1); }
			set { SetSettings(BabTtsParam.BABTTS_PARAM_FILTERVALUE1 + filter - 1, value); }
		}

		/// <summary>
		/// Each BabTtsPauseType member is the id of its BabTtsParam.
		/// </summary>
		public virtual BabTtsPause this[BabTtsPauseType pautyp]
		{
			// The cast turns the pause type straight into a parameter id, so each pause type reads
			// the BabTtsParam member that has the same value.
			get { return (BabTtsPause)GetSetting((BabTtsParam)pautyp); }
			set { SetSettings((BabTtsParam)pautyp, (uint)value); }
		}

		internal unsafe BabTtsError DictGetDefList(ref string list)
		{
			// The buffer is not cleared first; it is decoded only when the engine reports success,
			// and on failure list keeps the caller's value.
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetDefList(buf, BUFSIZE);
			if (err >= 0)
				list = UTF8ToString(buf);
			return err;
		}

		internal BabTtsError DictSetDefList(string list)
		{
			// Like DictGetDefList, this call takes no instance, and its result is not stored in
			// m_lasterror.
			return (BabTtsError)NativeMethods.BabTtsDictSetDefList(list);
		}

		internal BabTtsError DictLoad(out ulong handle, string filename)
		{
			uint dict;
			// The engine's 32-bit handle is widened to ulong here; DictionaryLoad turns it into a
			// pointer, and the dictionary calls narrow it back to uint, so the value survives the
			// round trip.
			m_lasterror = (BabTtsError)NativeMethods.BabTtsDictLoad(Self, filename, out dict);
			handle = dict;
			return m_lasterror;
		}

		internal BabTtsError DictSaveAll()
		{
			// These dictionary-level calls return the engine's result without touching
			// m_lasterror; CBabDictionary stores the result in its own last error.
			return (BabTtsError)NativeMethods.BabTtsDictSaveAll(Self);
		}

		internal BabTtsError DictUnloadAll()
		{
			return (BabTtsError)NativeMethods.BabTtsDictUnloadAll(Self);
		}

		internal unsafe BabTtsError DictUnload(void* dict)
		{
			// The handle began as a 32-bit value stored in a pointer, so the cast back to uint
			// gives the same value.
			return (BabTtsError)NativeMethods.BabTtsDictUnload(Self, (uint)dict);
		}

		internal unsafe BabTtsError DictSave(void* dict, string filename)
		{
			return (BabTtsError)NativeMethods.BabTtsDictSave(Self, (uint)dict, filename);
		}

		internal unsafe BabTtsError DictSetPassword(void* dict, string oldPassword, string newPassword)
		{
			return (BabTtsError)NativeMethods.BabTtsDictSetPassword(Self, (uint)dict, oldPassword, newPassword);
		}

		internal unsafe BabTtsError DictAddWord(void* dict, string word, string transcription, BabTtsWordType type)
		{
			// The word and the transcription are sent as NUL-terminated bytes in the instance's
			// current code page.
			return (BabTtsError)NativeMethods.BabTtsDictSetWord(Self, (uint)dict, ToCodePage(word), ToCodePage(transcription), (int)type);
		}

		internal unsafe BabTtsError DictAddWordEx(void* dict, string word, string transcription, BabTtsWordType type)
		{
			// Without m_bUseDictEx the Ex call falls back to the code-page version; with it, the
			// strings go to the Ex entry point as they are.
			if (!m_bUseDictEx)
				return DictAddWord(dict, word, transcription, type);
			return (BabTtsError)NativeMethods.BabTtsDictSetWordEx(Self, (uint)dict, word, transcription, (int)type);
		}

		internal unsafe BabTtsError DictRemoveWord(void* dict, string word)
		{
			return (BabTtsError)NativeMethods.BabTtsDictRemoveWord(Self, (uint)dict, ToCodePage(word));
		}

		internal unsafe BabTtsError DictRemoveWordEx(void* dict, string word)
		{
			if (!m_bUseDictEx)
				return DictRemoveWord(dict, word);
			return (BabTtsError)NativeMethods.BabTtsDictRemoveWordEx(Self, (uint)dict, word);
		}

		internal unsafe BabTtsError DictGetWordTrans(void* dict, string word, out string transcription, out BabTtsWordType type)
		{
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			buf[0] = 0;
			int wordType;
			BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetWord(Self, (uint)dict, ToCodePage(word), buf, BUFSIZE, out wordType);
			// The transcription is decoded in the current code page, the same one used to encode
			// the word; a call that writes nothing leaves the cleared buffer and gives "".
			transcription = CPToString(buf, (uint)GetCodePage());
			type = (BabTtsWordType)wordType;
			return err;
		}

		internal unsafe BabTtsError DictGetWordTransEx(void* dict, string word, out string transcription, out BabTtsWordType type)
		{
			if (!m_bUseDictEx)
				return DictGetWordTrans(dict, word, out transcription, out type);
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			buf[0] = 0;
			int wordType;
			BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetWordEx(Self, (uint)dict, word, buf, BUFSIZE, out wordType);
			// The Ex path reads the text back as UTF-8, unlike the code-page path above.
			transcription = UTF8ToString(buf);
			type = (BabTtsWordType)wordType;
			return err;
		}

		/// <summary>
		/// The import events of this call are raised with dic as their dictionary.
		/// </summary>
		internal unsafe BabTtsError DictImport(void* dict, string source, BabTtsImportFlags flags, CBabDictionary dic)
		{
			// The field holds one dictionary, so it serves one import at a time on this instance;
			// the finally block clears it even if the native call throws, so any report arriving
			// later sees null.
			m_importDict = dic;
			try
			{
				return (BabTtsError)NativeMethods.BabTtsDictImport(Self, (uint)dict, source, (int)flags, m_cb_del_import);
			}
			finally
			{
				m_importDict = null;
			}
		}

		internal unsafe BabTtsError DictExport(void* dict, string filename, BabTtsExportFlags flags)
		{
			return (BabTtsError)NativeMethods.BabTtsDictExport(Self, (uint)dict, filename, (int)flags);
		}

		internal unsafe int DictGetNumEntries(void* dict)
		{
			return NativeMethods.BabTtsDictGetNumEntries(Self, (uint)dict);
		}

		internal unsafe int DictIsModified(void* dict)
		{
			return NativeMethods.BabTtsDictIsModified(Self, (uint)dict);
		}

		internal unsafe BabTtsError DictEnable(void* dict)
		{
			return (BabTtsError)NativeMethods.BabTtsDictEnable(Self, (uint)dict);
		}

		internal unsafe BabTtsError DictDisable(void* dict)
		{
			return (BabTtsError)NativeMethods.BabTtsDictDisable(Self, (uint)dict);
		}

		internal unsafe BabTtsError DictGetEntry(void* dict, uint index, out string word)
		{
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			buf[0] = 0;
			BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetEntry(Self, (uint)dict, index, buf, BUFSIZE);
			// Entries are decoded in the current code page, and an empty buffer gives "".
			word = CPToString(buf, (uint)GetCodePage());
			return err;
		}

		internal unsafe BabTtsError DictGetEntryEx(void* dict, uint index, out string word)
		{
			sbyte* buf = stackalloc sbyte[BUFSIZE];
			buf[0] = 0;
			// Unlike the other Ex calls, this one does not check m_bUseDictEx: it always uses the
			// Ex entry point and reads the text as UTF-8.
			BabTtsError err = (BabTtsError)NativeMethods.BabTtsDictGetEntryEx(Self, (uint)dict, index, buf, BUFSIZE);
			word = UTF8ToString(buf);
			return err;
		}

		internal unsafe BabTtsError DictGetInfo(void* dict, BABTTSDICTINFO info)
		{
			return (BabTtsError)NativeMethods.BabTtsDictGetInfo(Self, (uint)dict, info);
		}

		internal unsafe BabTtsError DictSetInfo(void* dict, BABTTSDICTINFO info)
		{
			return (BabTtsError)NativeMethods.BabTtsDictSetInfo(Self, (uint)dict, info);
		}
	}

	internal partial class CBabDictionary
	{
		internal BabTtsError LoadError
		{
			// Write-only: DictionaryLoad uses it to put the load result into the dictionary's last
			// error.
			set { m_lasterror = value; }
		}

		public unsafe BabTtsError Save()
		{
			// m_dicohandle points to the stored engine handle and is dereferenced on each call;
			// this overload passes null as the file name.
			return m_lasterror = m_babtts.DictSave(*m_dicohandle, null);
		}

		public unsafe BabTtsError Save(string filename)
		{
			return m_lasterror = m_babtts.DictSave(*m_dicohandle, filename);
		}

		public unsafe BabTtsError SetPassword(string Str1, string Str2)
		{
			return m_lasterror = m_babtts.DictSetPassword(*m_dicohandle, Str1, Str2);
		}

		public unsafe BabTtsError AddWord(string word, string transcription, BabTtsWordType wordtype)
		{
			return m_lasterror = m_babtts.DictAddWord(*m_dicohandle, word, transcription, wordtype);
		}

		public unsafe BabTtsError RemoveWord(string word)
		{
			return m_lasterror = m_babtts.DictRemoveWord(*m_dicohandle, word);
		}

		public unsafe BabTtsError GetWordTrans(string word, out string transcription, out BabTtsWordType wordtype)
		{
			return m_lasterror = m_babtts.DictGetWordTrans(*m_dicohandle, word, out transcription, out wordtype);
		}

		public unsafe BabTtsError AddWordEx(string word, string transcription, BabTtsWordType wordtype)
		{
			return m_lasterror = m_babtts.DictAddWordEx(*m_dicohandle, word, transcription, wordtype);
		}

		public unsafe BabTtsError RemoveWordEx(string word)
		{
			return m_lasterror = m_babtts.DictRemoveWordEx(*m_dicohandle, word);
		}

		public unsafe BabTtsError GetWordTransEx(string word, out string transcription, out BabTtsWordType wordtype)
		{
			return m_lasterror = m_babtts.DictGetWordTransEx(*m_dicohandle, word, out transcription, out wordtype);
		}

		public unsafe BabTtsError GetEntry(UInt32 dwIndex, out string word)
		{
			return m_lasterror = m_babtts.DictGetEntry(*m_dicohandle, dwIndex, out word);
		}

		public unsafe BabTtsError GetEntryEx(UInt32 dwIndex, out string word)
		{
			return m_lasterror = m_babtts.DictGetEntryEx(*m_dicohandle, dwIndex, out word);
		}

		/// <summary>
		/// Fills info from the engine; on an error it leaves info as it was.
		/// </summary>
		public unsafe BabTtsError GetInfo(ref BABTTSDICTINFO info)
		{
			// The engine writes into a separate object, so if the call fails, info still holds the
			// caller's data.
			BABTTSDICTINFO got = new BABTTSDICTINFO();
			m_lasterror = m_babtts.DictGetInfo(*m_dicohandle, got);
			if (m_lasterror >= 0)
				info = got;
			return m_lasterror;
		}

		public unsafe BabTtsError SetInfo(BABTTSDICTINFO info)
		{
			return m_lasterror = m_babtts.DictSetInfo(*m_dicohandle, info);
		}
	}

	internal partial class CBabPhonemes
	{
		/// <summary>
		/// Fills the list with the phonemes of the voice's language.
		/// </summary>
		public virtual unsafe void LoadPhonemes(string voiceName)
		{
			System.Collections.Generic.List<CBabPhoneme> list = new System.Collections.Generic.List<CBabPhoneme>();
			sbyte* symbol = stackalloc sbyte[64];
			sbyte* example = stackalloc sbyte[256];
			int id;
			ushort ipa;
			// Phonemes are fetched by index from 0 upward, with the list's count as the next
			// index; the loop stops at the first result that is not exactly E_BABTTS_NOERROR, so
			// any other code, success or failure, ends the list.
			while (NativeMethods.BabTtsPhoGetInfo(voiceName, (uint)list.Count, out id, symbol, 64, out ipa, example, 256) == (int)BabTtsError.E_BABTTS_NOERROR)
				list.Add(new CBabPhoneme(id, CBabTTSNet.CPToString(symbol, 65001u), (char)ipa, CBabTTSNet.CPToString(example, 65001u)));
			// The new array replaces the previous list and nItems follows its length; if no
			// phoneme is found, the result is an empty array and 0.
			m_phonemesList = list.ToArray();
			nItems = m_phonemesList.Length;
		}
	}
}
