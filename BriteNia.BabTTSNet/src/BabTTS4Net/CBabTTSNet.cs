/*
 * Holds the event plumbing and simple accessors of the engine wrapper. Each event has a private
 * delegate field, add and remove accessors that lock this instance while combining or removing
 * handlers, and a protected virtual raise method that copies the field and calls it. Speaking
 * notifications return an int and fall back to 0 when nobody subscribes. Dictionary import
 * notifications return a BabTtsDictProcActions value with a fixed fallback. Status from
 * DictDefList goes into m_lasterror, and Dictionaries and Phonemes build new collection objects on
 * each read.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
	public partial class CBabTTSNet : IBabTTSNet
	{
		// all event handlers used by this class
		SpeakHandler speakHandler;
		/// <summary>
		/// Each field is null until a handler is added, and goes back to null once the last handler
		/// is removed; every raise method checks for null before calling.
		/// </summary>
		EndHandler endHandler;
		PauseHandler pauseHandler;
		ResumeHandler resumeHandler;
		TextEndHandler textEndHandler;
		PhoneHandler phoneHandler;
		UserMrkHandler userMrkHandler;
		WordHandler wordHandler;
		SentenceHandler sentenceHandler;
		TextBeginHandler textBeginHandler;
		/// <summary>
		/// From here on the handlers belong to dictionary import. Their raise methods return the
		/// handler's BabTtsDictProcActions value, not an int.
		/// </summary>
		DictImportEmptyWordHandler dictImportEmptyWordHandler;
		DictImportEmptyNatureHandler dictImportEmptyNatureHandler;
		DictImportEmptyTranscriptionHandler dictImportEmptyTranscriptionHandler;
		DictImportBadLineFormatHandler dictImportBadLineFormatHandler;
		DictImportInvalidNatureHandler dictImportInvalidNatureHandler;
		DictImportDuplicateWordHandler dictImportDuplicateWordHandler;
		DictImportOverWriteWordHandler dictImportOverWriteWordHandler;
		DictImportInvalidPhonemeHandler dictImportInvalidPhonemeHandler;
		DictImportInvalidNatureNameHandler dictImportInvalidNatureNameHandler;
		DictImportProgressHandler dictImportProgressHandler;
		DictImportOverWriteWordInfoHandler dictImportOverWriteWordInfoHandler;

		/// <summary>
		/// Shared by all instances; VoiceList returns this same array, so callers can see changes
		/// made by any of them.
		/// </summary>
		static string[] m_voices = null;																				// list of installed voices
		static object g_initializer = new object();
		// members
		BabTtsError m_lasterror;
		/// <summary>
		/// Starts null and points into unmanaged memory, so the garbage collector neither tracks
		/// nor frees what it points to.
		/// </summary>
		unsafe TTSWrap* m_tts = null;
		/// <summary>
		/// Keeping the callback delegates in instance fields ties their lifetime to this object. A
		/// delegate handed to native code as a function pointer has to stay reachable this way, or
		/// it can be collected while native code still calls it.
		/// </summary>
		delCallback m_cb_del;
		delImportCallback m_cb_del_import;
		/// <summary>
		/// Defaults to true; CBabDictionaryEntries tries the Ex entry reader regardless of this
		/// flag.
		/// </summary>
		bool m_bUseDictEx = true;


		// returns codepage from BABTTS instance info
		public virtual int GetCodePage()
		{
			BABTTSINFO info;
			GetInstanceInfo(out info);
			// The unsigned code page field is cast to int for the result, so a value such as 65001
			// comes back unchanged. The status from GetInstanceInfo is not stored or returned
			// here.
			return (int)info.dwCodePage;
		}

		// returns result of previous operation
		public virtual BabTtsError LastError
		{
			get
			{
				// In this code only the DictDefList getter and setter write m_lasterror. Other
				// members leave whatever value was there before.
				return m_lasterror;
			}
		}

		// dictDefList is used to have all dictionaries defined at BabTTS Initialization
		public virtual string DictDefList
		{
			get
			{
				// If DictGetDefList does not fill strlist, the getter returns null, and the status
				// says why.
				string strlist = null;
				// Both getter and setter overwrite m_lasterror, so read LastError right after the
				// property access.
				m_lasterror = DictGetDefList(ref strlist);
				return strlist;
			}
			set
			{
				// The value is forwarded as given, null included. The setter cannot return
				// anything, so its status is reached only through LastError.
				m_lasterror = DictSetDefList(value);
			}
		}

		// BabTTS SDK / IBM engine information as a SBABTTSINFO structure
		public virtual BABTTSINFO InstanceInfo
		{
			get
			{
				BABTTSINFO info;
				GetInstanceInfo(out info);
				// Callers get only the filled structure. Any failure status from GetInstanceInfo
				// is not surfaced through this property.
				return info;
			}
		}

		// Returns BabTTS/IBM engine dictionaries object
		public virtual IBabDictionaries Dictionaries
		{
			get
			{
				// A new collection is built on each access; hold on to it to avoid re-querying the
				// engine.
				return new CBabDictionaries(this);
			}
		}

		// Returns BabTTS/IBM engine phonemes object
		public virtual IBabPhonemes Phonemes
		{
			get
			{
				// Each access returns a new phoneme object whose list starts empty.
				return new CBabPhonemes(this);
			}
		}

		// Retrieves the list of currently available voices
		public virtual string[] VoiceList
		{
			get
			{
				// m_voices starts null, so this returns null until something assigns the static
				// array. Callers should check before indexing.
				return m_voices;
			}
		}

		// is this BabTTS object, used for C# definition
		public virtual IDictionaryProp Dictionary
		{
			get
			{
				// Dictionary, FilterValue and Pauses all return this instance viewed through a
				// narrower interface.
				return this;
			}
		}

		// is this BabTTS object, used for C# definition
		public virtual IFilterValueProp FilterValue
		{
			get
			{
				return this;
			}
		}

		// is this BabTTS object, used for C# definition
		public virtual IPausesProp Pauses
		{
			get
			{
				return this;
			}
		}


		// enumerator of the object
		public virtual IEnumerator GetEnumerator()
		{
			// The enumerator is built over this instance itself, so iterating the wrapper goes
			// through FilterValueEnumerator rather than the Dictionaries or Phonemes collections.
			return new FilterValueEnumerator(this);
		}

		public virtual bool UseDictExFunctions
		{
			get
			{
				// A plain field read and write with no engine call. The value matters only to code
				// that reads it when choosing which dictionary function to call.
				return m_bUseDictEx;
			}
			set
			{
				m_bUseDictEx = value;
			}
		}	// use BabDictionary#Ex functions

		// events processing
		public virtual event SpeakHandler OnSpeak
		{
			// Synchronized locks on this instance, so adding and removing handlers are serialized
			// across threads.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Combine appends to the invocation list, and it returns value alone when the
				// field is still null. Subscribing A and then B makes one raise call A and then B.
				speakHandler = (SpeakHandler)System.Delegate.Combine(speakHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Remove drops the last matching occurrence of value. When no handler is left the
				// result is null, which the raise method treats as no subscribers.
				speakHandler = (SpeakHandler)System.Delegate.Remove(speakHandler, value);
			}
		}

		protected virtual int raise_OnSpeak()
		{
			// The handler is copied first so that a concurrent remove cannot make it null between
			// the check and the call.
			SpeakHandler handlers = speakHandler;
			if (handlers != null)
				return handlers();
			// With no subscriber the speaking callbacks return 0.
			return 0;
		}

		public virtual event EndHandler OnEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				endHandler = (EndHandler)System.Delegate.Combine(endHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				endHandler = (EndHandler)System.Delegate.Remove(endHandler, value);
			}
		}

		protected virtual int raise_OnEnd()
		{
			// Same copy, check and call pattern as raise_OnSpeak, with the same 0 fallback.
			EndHandler handlers = endHandler;
			if (handlers != null)
				return handlers();
			return 0;
		}

		public virtual event PauseHandler OnPause
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				pauseHandler = (PauseHandler)System.Delegate.Combine(pauseHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				pauseHandler = (PauseHandler)System.Delegate.Remove(pauseHandler, value);
			}
		}

		protected virtual int raise_OnPause()
		{
			// Pause, resume and text-end notifications carry no arguments, so the handler result
			// is the only data exchanged.
			PauseHandler handlers = pauseHandler;
			if (handlers != null)
				return handlers();
			return 0;
		}

		public virtual event ResumeHandler OnResume
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				resumeHandler = (ResumeHandler)System.Delegate.Combine(resumeHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				resumeHandler = (ResumeHandler)System.Delegate.Remove(resumeHandler, value);
			}
		}

		protected virtual int raise_OnResume()
		{
			ResumeHandler handlers = resumeHandler;
			if (handlers != null)
				return handlers();
			return 0;
		}

		public virtual event TextEndHandler OnTextEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				textEndHandler = (TextEndHandler)System.Delegate.Combine(textEndHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				textEndHandler = (TextEndHandler)System.Delegate.Remove(textEndHandler, value);
			}
		}

		protected virtual int raise_OnTextEnd()
		{
			TextEndHandler handlers = textEndHandler;
			if (handlers != null)
				return handlers();
			return 0;
		}

		public virtual event PhoneHandler OnPhone
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				phoneHandler = (PhoneHandler)System.Delegate.Combine(phoneHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				phoneHandler = (PhoneHandler)System.Delegate.Remove(phoneHandler, value);
			}
		}

		/// <summary>
		/// The engine's phone information is handed to the subscribers unchanged.
		/// </summary>
		protected virtual int raise_OnPhone(BABTTSPHONEINFO phone)
		{
			PhoneHandler handlers = phoneHandler;
			// When several handlers subscribe, each receives the same phone object, so a change
			// made by one is visible to the handlers after it.
			if (handlers != null)
				return handlers(phone);
			return 0;
		}

		public virtual event UserMrkHandler OnUserMrk
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				userMrkHandler = (UserMrkHandler)System.Delegate.Combine(userMrkHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				userMrkHandler = (UserMrkHandler)System.Delegate.Remove(userMrkHandler, value);
			}
		}

		protected virtual int raise_OnUserMrk(ulong mrk)
		{
			UserMrkHandler handlers = userMrkHandler;
			// The mark value arrives as a 64-bit unsigned number and is passed through without
			// conversion.
			if (handlers != null)
				return handlers(mrk);
			return 0;
		}

		public virtual event WordHandler OnWord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				wordHandler = (WordHandler)System.Delegate.Combine(wordHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				wordHandler = (WordHandler)System.Delegate.Remove(wordHandler, value);
			}
		}

		protected virtual int raise_OnWord(BABTTSUNITINFO unit)
		{
			WordHandler handlers = wordHandler;
			// Word, sentence and text-begin events all carry a BABTTSUNITINFO. Only the event
			// raised tells subscribers which kind of unit it describes.
			if (handlers != null)
				return handlers(unit);
			return 0;
		}

		public virtual event SentenceHandler OnSentence
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sentenceHandler = (SentenceHandler)System.Delegate.Combine(sentenceHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sentenceHandler = (SentenceHandler)System.Delegate.Remove(sentenceHandler, value);
			}
		}

		protected virtual int raise_OnSentence(BABTTSUNITINFO unit)
		{
			SentenceHandler handlers = sentenceHandler;
			if (handlers != null)
				return handlers(unit);
			return 0;
		}

		public virtual event TextBeginHandler OnTextBegin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				textBeginHandler = (TextBeginHandler)System.Delegate.Combine(textBeginHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				textBeginHandler = (TextBeginHandler)System.Delegate.Remove(textBeginHandler, value);
			}
		}

		protected virtual int raise_OnTextBegin(BABTTSUNITINFO unit)
		{
			TextBeginHandler handlers = textBeginHandler;
			if (handlers != null)
				return handlers(unit);
			return 0;
		}

		public virtual event DictImportEmptyWordHandler OnDictImportEmptyWord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportEmptyWordHandler = (DictImportEmptyWordHandler)System.Delegate.Combine(dictImportEmptyWordHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportEmptyWordHandler = (DictImportEmptyWordHandler)System.Delegate.Remove(dictImportEmptyWordHandler, value);
			}
		}

		/// <summary>
		/// With multiple subscribers only the last handler's action is returned; with none, the
		/// action is 0.
		/// </summary>
		protected virtual BabTtsDictProcActions raise_OnDictImportEmptyWord(IBabDictionary dic, uint line, string word)
		{
			DictImportEmptyWordHandler handlers = dictImportEmptyWordHandler;
			if (handlers != null)
				return handlers(dic, line, word);
			// Every import raise method in this class falls back to the same
			// BABTTSDICTPROC_ACTION_CONTINUEANDOVW constant. An import with no subscribers
			// therefore gets that action for each notification.
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportEmptyNatureHandler OnDictImportEmptyNature
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportEmptyNatureHandler = (DictImportEmptyNatureHandler)System.Delegate.Combine(dictImportEmptyNatureHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportEmptyNatureHandler = (DictImportEmptyNatureHandler)System.Delegate.Remove(dictImportEmptyNatureHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportEmptyNature(IBabDictionary dic, uint line, string word)
		{
			DictImportEmptyNatureHandler handlers = dictImportEmptyNatureHandler;
			// Same shape as the empty-word event: the dictionary, the line number and the word are
			// forwarded unchanged.
			if (handlers != null)
				return handlers(dic, line, word);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportEmptyTranscriptionHandler OnDictImportEmptyTranscription
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportEmptyTranscriptionHandler = (DictImportEmptyTranscriptionHandler)System.Delegate.Combine(dictImportEmptyTranscriptionHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportEmptyTranscriptionHandler = (DictImportEmptyTranscriptionHandler)System.Delegate.Remove(dictImportEmptyTranscriptionHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportEmptyTranscription(IBabDictionary dic, uint line, string word)
		{
			DictImportEmptyTranscriptionHandler handlers = dictImportEmptyTranscriptionHandler;
			// The dictionary argument lets one handler serve several dictionaries and still tell
			// which import raised the notification.
			if (handlers != null)
				return handlers(dic, line, word);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportBadLineFormatHandler OnDictImportBadLineFormat
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportBadLineFormatHandler = (DictImportBadLineFormatHandler)System.Delegate.Combine(dictImportBadLineFormatHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportBadLineFormatHandler = (DictImportBadLineFormatHandler)System.Delegate.Remove(dictImportBadLineFormatHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportBadLineFormat(IBabDictionary dic, uint line, string word)
		{
			DictImportBadLineFormatHandler handlers = dictImportBadLineFormatHandler;
			// Because an exception from a handler is not caught here, it propagates out of the
			// raise method to whatever called it during the import.
			if (handlers != null)
				return handlers(dic, line, word);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportInvalidNatureHandler OnDictImportInvalidNature
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportInvalidNatureHandler = (DictImportInvalidNatureHandler)System.Delegate.Combine(dictImportInvalidNatureHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportInvalidNatureHandler = (DictImportInvalidNatureHandler)System.Delegate.Remove(dictImportInvalidNatureHandler, value);
			}
		}

		/// <summary>
		/// Unlike the empty-field events, this one passes a number rather than a string as its last
		/// argument.
		/// </summary>
		protected virtual BabTtsDictProcActions raise_OnDictImportInvalidNature(IBabDictionary dic, uint line, uint nature)
		{
			DictImportInvalidNatureHandler handlers = dictImportInvalidNatureHandler;
			// The nature arrives as a number, so a handler that wants a name must map it itself.
			if (handlers != null)
				return handlers(dic, line, nature);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportDuplicateWordHandler OnDictImportDuplicateWord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportDuplicateWordHandler = (DictImportDuplicateWordHandler)System.Delegate.Combine(dictImportDuplicateWordHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportDuplicateWordHandler = (DictImportDuplicateWordHandler)System.Delegate.Remove(dictImportDuplicateWordHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportDuplicateWord(IBabDictionary dic, uint line, uint line2)
		{
			DictImportDuplicateWordHandler handlers = dictImportDuplicateWordHandler;
			// Both line numbers are forwarded as received. The handler's action decides how the
			// import treats the duplicate.
			if (handlers != null)
				return handlers(dic, line, line2);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportOverWriteWordHandler OnDictImportOverWriteWord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportOverWriteWordHandler = (DictImportOverWriteWordHandler)System.Delegate.Combine(dictImportOverWriteWordHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportOverWriteWordHandler = (DictImportOverWriteWordHandler)System.Delegate.Remove(dictImportOverWriteWordHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportOverWriteWord(IBabDictionary dic, uint line, uint line2)
		{
			DictImportOverWriteWordHandler handlers = dictImportOverWriteWordHandler;
			// Takes the same two line numbers as the duplicate event, but goes to a separate
			// handler list, so the two can be answered differently.
			if (handlers != null)
				return handlers(dic, line, line2);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportInvalidPhonemeHandler OnDictImportInvalidPhoneme
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportInvalidPhonemeHandler = (DictImportInvalidPhonemeHandler)System.Delegate.Combine(dictImportInvalidPhonemeHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportInvalidPhonemeHandler = (DictImportInvalidPhonemeHandler)System.Delegate.Remove(dictImportInvalidPhonemeHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportInvalidPhoneme(IBabDictionary dic, uint line, string phoneme)
		{
			DictImportInvalidPhonemeHandler handlers = dictImportInvalidPhonemeHandler;
			// The offending phoneme comes as a string. With multiple subscribers only the last
			// handler's action is used.
			if (handlers != null)
				return handlers(dic, line, phoneme);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportInvalidNatureNameHandler OnDictImportInvalidNatureName
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportInvalidNatureNameHandler = (DictImportInvalidNatureNameHandler)System.Delegate.Combine(dictImportInvalidNatureNameHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportInvalidNatureNameHandler = (DictImportInvalidNatureNameHandler)System.Delegate.Remove(dictImportInvalidNatureNameHandler, value);
			}
		}

		protected virtual BabTtsDictProcActions raise_OnDictImportInvalidNatureName(IBabDictionary dic, uint line, string naturename)
		{
			DictImportInvalidNatureNameHandler handlers = dictImportInvalidNatureNameHandler;
			// Unlike the numeric invalid-nature event, this passes the nature name as text.
			if (handlers != null)
				return handlers(dic, line, naturename);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportProgressHandler OnDictImportProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportProgressHandler = (DictImportProgressHandler)System.Delegate.Combine(dictImportProgressHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportProgressHandler = (DictImportProgressHandler)System.Delegate.Remove(dictImportProgressHandler, value);
			}
		}

		/// <summary>
		/// Progress is reported as two numbers, and the handler's returned action goes back to the
		/// import.
		/// </summary>
		protected virtual BabTtsDictProcActions raise_OnDictImportProgress(IBabDictionary dic, uint line, uint total)
		{
			DictImportProgressHandler handlers = dictImportProgressHandler;
			if (handlers != null)
				return handlers(dic, line, total);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		public virtual event DictImportOverWriteWordInfoHandler OnDictImportOverWriteWordInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dictImportOverWriteWordInfoHandler = (DictImportOverWriteWordInfoHandler)System.Delegate.Combine(dictImportOverWriteWordInfoHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dictImportOverWriteWordInfoHandler = (DictImportOverWriteWordInfoHandler)System.Delegate.Remove(dictImportOverWriteWordInfoHandler, value);
			}
		}

		/// <summary>
		/// This event identifies the word by its text and describes the overwrite with an
		/// OverwriteInfo rather than indices.
		/// </summary>
		protected virtual BabTtsDictProcActions raise_OnDictImportOverWriteWordInfo(IBabDictionary dic, string word, OverwriteInfo overwriteinfo)
		{
			DictImportOverWriteWordInfoHandler handlers = dictImportOverWriteWordInfoHandler;
			// A handler added to OnDictImportOverWriteWord is not called through this method,
			// since this event keeps its own handler list.
			if (handlers != null)
				return handlers(dic, word, overwriteinfo);
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		private static unsafe string UTF8ToString(sbyte* utf8)
		{
			// 65001 is the Windows code page identifier for UTF-8.
			return CPToString(utf8, 65001u);	// UTF-8 code page
		}
	}
}
