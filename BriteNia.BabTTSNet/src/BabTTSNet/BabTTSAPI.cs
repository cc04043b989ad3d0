namespace BriteNia.BabTTSNet
{
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

	#region BabTTSDLL

	#region AllEnums
	/// <summary>
	/// Values are passed to the native engine as is, so they must match its open-mode constants; 4
	/// is a single bit, not a sequence number.
	/// </summary>
	public enum BabTtsOpenModes {
		/// <summary>
		/// Mode par défaut
		/// </summary>
		[System.ComponentModel.Description("Default")]
		BABTTS_DEFAULT = 0,
		/// <summary>
		/// Ouvert le gestionnaire de dictionnaires par défaut dans BBDictTools. N'a aucun effet dans BabTTS, utilisateur responsable.
		/// </summary>
		[System.ComponentModel.Description("UseDefDict")]
		BABTTS_USEDEFDICT = 4,
		BABTTS_OPENMODE_ALLOW_ENGDICT_UPDATE = 0x00000100,/**< Allows exporting the engine's dictionary format */
		BabTts_MaximalResources = 0x00000200/**< Loads all of the voice's resources when opening */
	}

	/// <summary>
	/// Several members share the value zero, so DEFAULT, NO tag, ANSI and TEXT are what you get by
	/// omitting a bit; testing them with HasFlag is always true.
	/// </summary>
	[Flags]
		public enum BabTtsInsertTextFlags : int {
			/// <summary>
			/// Reading-mode bits share the values of BabTtsReadingMode, so a reading mode can be
			/// cast into these flags without remapping.
			/// </summary>
			BABTTS_READ_DEFAULT=0x00000000,/**< Speak using global reading mode */
			BABTTS_TAG_SAPI=0x00000040,/**< Active SAPI tag processing */
			BABTTS_TAG_NO=0x00000000,/**< No tag processing */
			BABTTS_TXT_MACROMAN=0x00000010,/**< text in current Mac OS encoding */
			/// <summary>
			/// Encoding bits are separate flags but one text can have only one encoding, so at most
			/// one of these should be set; with none set the text is read as ANSI.
			/// </summary>
			BABTTS_TXT_UTF8=0x00000008,/**< Text in UTF-8 encoding */
			BABTTS_TXT_UC2=0x00000004,/**< Text in UC2 (Unicode on 16 bits) encoding */
			BABTTS_TXT_OEM=0x00000002,/**< Text in OEM encoding */
			BABTTS_TXT_ANSI=0x00000000,/**< Text in ANSI encoding */
			/// <summary>
			/// With this bit set the string passed is a path to read from; with it clear the string
			/// itself is spoken.
			/// </summary>
			BABTTS_FILE=0x00000001,/**< Input is filename */
			BABTTS_TEXT=0x00000000,/**< Input is text */
			/// <summary>
			/// Letter, word and text modes are distinct bits; combining them is not given any
			/// meaning here.
			/// </summary>
			BABTTS_READ_LETTER=0x01000000,/**< Speak using Letter mode */
			BABTTS_READ_WORD=0x00800000,/**< Speak using Word mode */
			BABTTS_READ_TEXT=0x00400000/**< Speak using Text mode */
		}

	/// <summary>
	/// Separator and format bits are combined with the file bit, for example FILE | DICTMANUTF8 |
	/// SEMICOLON gives 0x00011002.
	/// </summary>
	[Flags]
	public enum BabTtsImportFlags : int {
	/**
	Sharp before the transcription (###welderia), not phonetics
	*/
	[System.ComponentModel.Description("# means transcription not phonetic")]
		BABTTSDICT_TEXTFORMAT_LEADING_TRANS_SHARP = 0x00004000,
	/**
	Semicolon is a word separator
	*/
	[System.ComponentModel.Description("Separator Semicolon")]
		BABTTSDICT_TEXTFORMAT_SEMICOLON = 0x00001000,
	/**
	Coma is a word separator
	*/
	[System.ComponentModel.Description("Separator Coma")]
		BABTTSDICT_TEXTFORMAT_COMA = 0x00000800,
	/**
	Check only, does not import
	*/
	[System.ComponentModel.Description("Check only")]
		BABTTSDICT_IMPORTDICT_CHECKONLY = 0x00020000,
	/**
	reads and imports file formatted in DICTMANUTF8 format, must be bab_tts_dict_textformat_...
	*/
	[System.ComponentModel.Description("DICTMANUTF8 Format")]
		BABTTSDICT_TEXTFORMAT_DICTMANUTF8 = 0x00010000,
	/**
	reads and imports file formatted in DICTMAN format
	*/
	[System.ComponentModel.Description("DICTMAN Format")]
		BABTTSDICT_TEXTFORMAT_DICTMAN = 0x00002000,
	/**
	the source entry is a file pathname
	*/
	[System.ComponentModel.Description("File")]
		BABTTSDICT_DICTIMPORT_FILE = 0x00000002
	}

	/// <summary>
	/// Held as uint because the phone event uses the top bit 0x80000000, which does not fit a
	/// positive int; masks are OR-ed, for example WORD | SENTENCE | TEXTEND gives 0x43.
	/// </summary>
	[Flags]
	public enum BabTtsMsgMask : uint {/**< set of flags for callback callings */
		/**
		called for each phone
		*/
		[System.ComponentModel.Description("Phone")]
		BABTTS_EVENT_PHONE=0x80000000,
		/// <summary>
		/// Reserved bit with no description attribute; it is kept so its value is not reused for
		/// another event.
		/// </summary>
		BABTTS_EVENT_RESERVED1=0x01000000,
		/**
		called when speak is finished
		*/
		[System.ComponentModel.Description("TextEnd")]
		BABTTS_EVENT_TEXTEND=0x00000040,
		/**
		called each time the volume changes
		*/
		[System.ComponentModel.Description("Volume")]
		BABTTS_EVENT_VOLUME=0x00000010,
		/**
		called when speak begins
		*/
		[System.ComponentModel.Description("TextBegin")]
		BABTTS_EVENT_TEXTBEGIN=0x00000008,
		/**
		called when user mark encountered (&\\mrk=XXX;)
		*/
		[System.ComponentModel.Description("Usermark")]
		BABTTS_EVENT_USERMRK=0x00000004,
		/**
		called when each new sentence is spoken
		*/
		[System.ComponentModel.Description("Sentence")]
		BABTTS_EVENT_SENTENCE=0x00000002,
		/**
		called for each new word spoken
		*/
		[System.ComponentModel.Description("Word")]
		BABTTS_EVENT_WORD=0x00000001
	}

	/// <summary>
	/// Values are parameter identifiers for the native engine and are not contiguous: 6 to 8 and 14
	/// are absent, so do not iterate this enum as a dense range.
	/// </summary>
	public enum BabTtsParam {
		/// <summary>
		/// Italan: Set AudioBoost preemphasis (0-90). Low by default (0).
		/// </summary>
		[System.ComponentModel.Description("AudioBoost (off=0 max=90)")]
		BABTTS_PARAM_AUDIOBOOST_PREEMPH = 35,	// Italan: AudioBoost (0-90). Low by default (0).
		/// <summary>
		/// ColibriHFNoise: Colibri - * Voxygen: High Frequency modifier for voice
		/// </summary>
		[System.ComponentModel.Description("Colibri High-frequency noise")]
		BABTTS_PARAM_HFNOISE = 33,	// ColibriHFNoise
		/// <summary>
		/// Range 0..255 expressed as a percentage, as stated for the Colibri coloration settings.
		/// </summary>
		[System.ComponentModel.Description("Colibri Cutoff frequency")]
		BABTTS_PARAM_CUTOFF_FREQUENCY = 32,	// Colibri - * Voxygen: Coloration settings in %, in range 0..255
		[System.ComponentModel.Description("Colibri Warping")]
		BABTTS_PARAM_WARPING = 31,	// Colibri
		/// <summary>
		/// Has no description attribute, so code that lists parameters by description will not show
		/// it.
		/// </summary>
		BABTTS_PARAM_PROMPTMANFILE = 30,	// Prompt manager configuration file; if not defined reads config from license
		[System.ComponentModel.Description("VocalTract")]
		BABTTS_PARAM_VOCALTRACT = 29,	// Vocal Tract length
		/// <summary>
		/// The four filter values are read only while the frequency filter is off; they may change
		/// only when USEFILTER is non-zero.
		/// </summary>
		[System.ComponentModel.Description("FilterValue4")]
		BABTTS_PARAM_FILTERVALUE4 = 28,	// Filter value 4; read only, let it change if filterusage != 0
		[System.ComponentModel.Description("FilterValue3")]
		BABTTS_PARAM_FILTERVALUE3 = 27,	// see BABTTS_PARAM_FILTERVALUE4
		[System.ComponentModel.Description("FilterValue2")]
		BABTTS_PARAM_FILTERVALUE2 = 26,	// see BABTTS_PARAM_FILTERVALUE4
		[System.ComponentModel.Description("FilterValue1")]
		BABTTS_PARAM_FILTERVALUE1 = 25,	// see BABTTS_PARAM_FILTERVALUE4
		[System.ComponentModel.Description("UseFilter")]
		BABTTS_PARAM_USEFILTER = 24,	// use frequency filter; let decide at first
		/// <summary>
		/// The five pause parameters take a BabTtsPause value and share their identifiers with
		/// BabTtsPauseType.
		/// </summary>
		[System.ComponentModel.Description("PauseSpell")]
		BABTTS_PARAM_PAUSESPELL = 23,	// defines type of pause (enum<BabTtsPause>)
		[System.ComponentModel.Description("PauseBracket")]
		BABTTS_PARAM_PAUSEBRACKET = 22,	// defines type of pause (enum<BabTtsPause>)
		[System.ComponentModel.Description("PauseComma")]
		BABTTS_PARAM_PAUSECOMMA = 21,	// defines type of pause (enum<BabTtsPause>)
		[System.ComponentModel.Description("PauseSemicolon")]
		BABTTS_PARAM_PAUSESEMICOLON = 20,	// defines type of pause (enum<BabTtsPause>)
		[System.ComponentModel.Description("PausePunct")]
		BABTTS_PARAM_PAUSEPUNCT = 19,	// defines type of pause (enum<BabTtsPause>)
		[System.ComponentModel.Description("ReadingMode")]
		BABTTS_PARAM_READINGMODE = 18,	// speak using Global, Text, Word or Letter mode.
		/// <summary>
		/// The value written here is a BabTtsMsgMask combination selecting which events reach the
		/// callback.
		/// </summary>
		[System.ComponentModel.Description("MsgMask")]
		BABTTS_PARAM_MSGMASK = 17,	// Whether an event must be generated or not. Order matter and must start by BABTTS
		[System.ComponentModel.Description("Device")]
		BABTTS_PARAM_DEVICE = 16,	// Default audio device
		[System.ComponentModel.Description("TrailingSilence")]
		BABTTS_PARAM_TRAILINGSILENCE = 15,	// Not implemented.
		[System.ComponentModel.Description("LeadingSilence")]
		BABTTS_PARAM_LEADINGSILENCE = 13,	// Not implemented.
		[System.ComponentModel.Description("CBInstance")]
		BABTTS_PARAM_CBINSTANCE = 12,	// Not implemented.
		[System.ComponentModel.Description("VolumeRatio")]
		BABTTS_PARAM_VOLUMERATIO = 11,	// not_implemented - Volume ratio applied on voice.
		[System.ComponentModel.Description("MinPitch")]
		BABTTS_PARAM_MINPITCH = 10,	// not_implemented - Minimum pitch allowed
		[System.ComponentModel.Description("MaxPitch")]
		BABTTS_PARAM_MAXPITCH = 9,	// not_implemented - Maximum pitch allowed
		[System.ComponentModel.Description("Volume")]
		BABTTS_PARAM_VOLUME = 5,	// Volume of the voice
		[System.ComponentModel.Description("WaveFormat")]
		BABTTS_PARAM_WAVEFORMAT = 4,	// Not implemented.
		[System.ComponentModel.Description("Speed")]
		BABTTS_PARAM_SPEED = 3,	// Speed of the voice
		[System.ComponentModel.Description("Pitch")]
		BABTTS_PARAM_PITCH = 2,	// Pitch of the voice
		[System.ComponentModel.Description("Voice")]
		BABTTS_PARAM_VOICE = 1// Voice number in configuration file.
	}

	/// <summary>
	/// Ordered from 0 (engine default) up to 5, so a larger value means a longer pause.
	/// </summary>
	public enum BabTtsPause {
		[System.ComponentModel.Description("Very long")]
		BABTTS_PAUSE_VERYLONG = 5,
		[System.ComponentModel.Description("Long")]
		BABTTS_PAUSE_LONG = 4,
		[System.ComponentModel.Description("Medium")]
		BABTTS_PAUSE_MEDIUM = 3,
		[System.ComponentModel.Description("Short")]
		BABTTS_PAUSE_SHORT = 2,
		[System.ComponentModel.Description("Very short")]
		BABTTS_PAUSE_VERYSHORT = 1,
		[System.ComponentModel.Description("Default")]
		BABTTS_PAUSE_DEFAULT = 0
	}

	/// <summary>
	/// Each member equals the matching BabTtsParam pause identifier, so a cast to BabTtsParam
	/// selects the parameter to set; keep both enums in step.
	/// </summary>
	public enum BabTtsPauseType {
		PAUSESPELL = 23,
		PAUSEBRACKET = 22,
		PAUSECOMMA = 21,
		PAUSESEMICOLON = 20,
		PAUSEPUNCT = 19
	}

	/// <summary>
	/// Same bit values as the READ flags of the speak, write and insert flags, so a mode can be
	/// OR-ed into those flag sets.
	/// </summary>
	public enum BabTtsReadingMode {
		[System.ComponentModel.Description("Default")]
		BABTTS_READ_DEFAULT = 0x00000000,
		[System.ComponentModel.Description("Letter")]
		BABTTS_READ_LETTER = 0x01000000,
		[System.ComponentModel.Description("Word")]
		BABTTS_READ_WORD = 0x00800000,
		[System.ComponentModel.Description("Text")]
		BABTTS_READ_TEXT = 0x00400000
	}

	/// <summary>
	/// Members hold the rate in whole kilohertz, not hertz: 22 stands for 22 kHz. UNKNOWN uses all
	/// bits set, which is why the type is uint.
	/// </summary>
	public enum BabTtsSamplingRate : uint {
		BABTTS_SAMP_UNKNOWN = 0xffffffff,
		/// <summary>
		/// * Voice rendering at 44 kHz
		/// </summary>
		[System.ComponentModel.Description("44KHz")]
		BABTTS_SAMP_44KHZ = 44,
		/// <summary>
		/// * Voice rendering at 32 kHz
		/// </summary>
		[System.ComponentModel.Description("32KHz")]
		BABTTS_SAMP_32KHZ = 32,
		/// <summary>
		/// * Voice rendering at 22 kHz
		/// </summary>
		[System.ComponentModel.Description("22KHz")]
		BABTTS_SAMP_22KHZ = 22,
		/// <summary>
		/// * Voice rendering at 16 kHz
		/// </summary>
		[System.ComponentModel.Description("16KHz")]
		BABTTS_SAMP_16KHZ = 16,
		/// <summary>
		/// * Voice rendering at 11 kHz
		/// </summary>
		[System.ComponentModel.Description("11KHz")]
		BABTTS_SAMP_11KHZ = 11,
		/// <summary>
		/// * Voice rendering at 8 kHz
		/// </summary>
		[System.ComponentModel.Description("8KHz")]
		BABTTS_SAMP_8KHZ = 8,
		/// <summary>
		/// *Voice rendering at 6 kHz
		/// </summary>
		[System.ComponentModel.Description("6KHz")]
		BABTTS_SAMP_6KHZ = 6
	}

	/// <summary>
	/// Speak flags add output file format and the async bit to the insert flags; bits used in
	/// several enums keep the same values in each.
	/// </summary>
	[Flags]
	public enum BabTtsSpeakFlags : int {
		BABTTS_READ_DEFAULT=0x00000000,/**< Speak using global reading mode */
		/// <summary>
		/// File format bits each have their own bit, so only one should be chosen for a single
		/// output file.
		/// </summary>
		BABTTS_FILE_AIFF=0x00080000,/**< Output to AIFF sound file */
		BABTTS_FILE_VOX=0x00040000,/**< Output to VOX sound file */
		BABTTS_FILE_AU=0x00020000,/**< Output to AU sound file */
		BABTTS_FILE_WAV=0x00010000,/**< Output to WAV sound file */
		BABTTS_FILE_RAW=0x00008000,/**< Output to RAW sound file */
		BABTTS_TAG_SAPI=0x00000040,/**< Active SAPI tag processing */
		BABTTS_TAG_NO=0x00000000,/**< No tag processing */
		BABTTS_TXT_MACROMAN=0x00000010,/**< text in current Mac OS encoding */
		BABTTS_TXT_UTF8=0x00000008,/**< Text in UTF-8 encoding */
		BABTTS_TXT_UC2=0x00000004,/**< Text in UC2 (Unicode on 16 bits) encoding */
		BABTTS_TXT_OEM=0x00000002,/**< Text in OEM encoding */
		BABTTS_TXT_ANSI=0x00000000,/**< Text in ANSI encoding */
		BABTTS_FILE=0x00000001,/**< Input is filename */
		BABTTS_TEXT=0x00000000,/**< Input is text */
		/// <summary>
		/// Async is the only bit in 0x40000000; clearing it gives synchronous speech, as SYNC is
		/// zero.
		/// </summary>
		BABTTS_ASYNC=0x40000000,/**< Speaking is made asynchronously */
		BABTTS_SYNC=0x00000000,/**< Speaking is made synchronously */
		BABTTS_READ_LETTER=0x01000000,/**< Speak using Letter mode */
		BABTTS_READ_WORD=0x00800000,/**< Speak using Word mode */
		BABTTS_READ_TEXT=0x00400000,/**< Speak using Text mode */
		BABTTS_SPEAKFLAG_MODIFY_PRN_TEXT=0x00100000,/**< Text holds \Prn=...\ pronunciation tags */
		BABTTS_SPEAKFLAG_NLP_APPLYPRONLOCUTION=0x00200000,/**< Apply the pronunciation tags */
		BABTTS_ENABLEEVENTS=0x00000080/**< Raise the events of the message mask while speaking */
	}

	/// <summary>
	/// UNKNOWN is all bits set and sits outside the 0..3 range of known engines.
	/// </summary>
	public enum BabTtsSynth  : uint{
		BABTTS_SYNTH_UNKNOWN = 0xffffffff,
		/// <summary>
		/// Colibri TTS engine.
		/// </summary>
		[System.ComponentModel.Description("Colibri")]
		BABTTS_SYNTH_COLIBRI = 3,
		/// <summary>
		/// ACSS "Selector" TTS engine.
		/// </summary>
		[System.ComponentModel.Description("Selector")]
		BABTTS_SYNTH_SELECTOR = 2,
		/// <summary>
		/// TTS Bright speech
		/// </summary>
		[System.ComponentModel.Description("BrightSpeech")]
		BABTTS_SYNTH_BRIGHTSPEECH = 1,
		/// <summary>
		/// ACSS "Babil" TTS engine.
		/// </summary>
		[System.ComponentModel.Description("Babil")]
		BABTTS_SYNTH_BABIL = 0
	}

	/// <summary>
	/// Zero is the global voice, so an uninitialised value of this type reads as GLOBAL.
	/// </summary>
	public enum BabTtsType {
		/// <summary>
		/// User rendered voice
		/// </summary>
		BABTTS_TYPE_USER = 1,
		/// <summary>
		/// Global voice.
		/// </summary>
		BABTTS_TYPE_GLOBAL = 0
	}

	/// <summary>
	/// UTF-8 is the only encoding defined, at value zero.
	/// </summary>
	public enum BabTtsWordEncoding {/**< Write a word with such encoding type */
		/**
		UTF-8 (8 bits) encoding
		*/
		[System.ComponentModel.Description("UTF8")]
		BABTTS_WORDENCODING_UTF8 = 0
	}

	/// <summary>
	/// Word types are single bits with UNKNOWN at zero, but the enum carries no Flags attribute, so
	/// combined values print as numbers.
	/// </summary>
	public enum BabTtsWordType : int {/**< Write a word as such word type */
		/**
		A word is identified as Preposition
		*/
		[System.ComponentModel.Description("Preposition")]
		BABTTS_WORDTYPE_PREPOSITION = 0x00008000,
		/**
		A word is identified as Abbreviation
		*/
		[System.ComponentModel.Description("Abbreviation")]
		BABTTS_WORDTYPE_ABBREVIATION = 0x00004000,
		/**
		A word is identified as Interjection
		*/
		[System.ComponentModel.Description("Interjection")]
		BABTTS_WORDTYPE_INTERJECTION = 0x00002000,
		/**
		A word is identified as Contraction
		*/
		[System.ComponentModel.Description("Contraction")]
		BABTTS_WORDTYPE_CONTRACTION = 0x00001000,
		/**
		A word is identified as Punctuation
		*/
		[System.ComponentModel.Description("Punctuation")]
		BABTTS_WORDTYPE_PUNCTUATION = 0x00000800,
		/**
		A word is identified as Qualifier
		*/
		[System.ComponentModel.Description("Qualifier")]
		BABTTS_WORDTYPE_QUANTIFIER = 0x00000400,
		/**
		A word is identified as Determiner
		*/
		[System.ComponentModel.Description("Determiner")]
		BABTTS_WORDTYPE_DETERMINER = 0x00000200,
		/**
		A word is identified as Ordinal
		*/
		[System.ComponentModel.Description("Ordinal")]
		BABTTS_WORDTYPE_ORDINAL = 0x00000100,
		/**
		A word is identified as Cardinal
		*/
		[System.ComponentModel.Description("Cardinal")]
		BABTTS_WORDTYPE_CARDINAL = 0x00000080,
		/**
		A word is identified as Conjunction
		*/
		[System.ComponentModel.Description("Conjunction")]
		BABTTS_WORDTYPE_CONJUNCTION = 0x00000040,
		/**
		A word is identified as Pronoun
		*/
		[System.ComponentModel.Description("Pronoun")]
		BABTTS_WORDTYPE_PRONOUN = 0x00000020,
		/**
		A word is identified as Proper noun
		*/
		[System.ComponentModel.Description("Propernoun")]
		BABTTS_WORDTYPE_PROPERNOUN = 0x00000010,
		/**
		A word is identified as Adjective
		*/
		[System.ComponentModel.Description("Adjective")]
		BABTTS_WORDTYPE_ADJECTIVE = 0x00000008,
		/**
		A word is identified as Adverb
		*/
		[System.ComponentModel.Description("Adverb")]
		BABTTS_WORDTYPE_ADVERB = 0x00000004,
		/**
		A word is identified as Verb
		*/
		[System.ComponentModel.Description("Verb")]
		BABTTS_WORDTYPE_VERB = 0x00000002,
		/**
		A word is identified as Noun
		*/
		[System.ComponentModel.Description("Noun")]
		BABTTS_WORDTYPE_NOUN = 0x00000001,
		/**
		A word type is unknown 
		*/
		[System.ComponentModel.Description("Unknown")]
		BABTTS_WORDTYPE_UNKNOWN = 0x00000000,
		/**
		A text that is not English text
		*/
		BABTTS_WORDTYPE_NONENG_TEXT = 0x00010000
	}

	/// <summary>
	/// Same bit layout as BabTtsSpeakFlags but without the async bit.
	/// </summary>
	[Flags]
	public enum BabTtsWriteFlags : int {
		BABTTS_READ_DEFAULT=0x00000000,/**< Speak using global reading mode */
		BABTTS_FILE_AIFF=0x00080000,/**< Output to AIFF sound file */
		BABTTS_FILE_VOX=0x00040000,/**< Output to VOX sound file */
		BABTTS_FILE_AU=0x00020000,/**< Output to AU sound file */
		BABTTS_FILE_WAV=0x00010000,/**< Output to WAV sound file */
		BABTTS_FILE_RAW=0x00008000,/**< Output to RAW sound file */
		BABTTS_TAG_SAPI=0x00000040,/**< Active SAPI tag processing */
		BABTTS_TAG_NO=0x00000000,/**< No tag processing */
		BABTTS_TXT_MACROMAN=0x00000010,/**< text in current Mac OS encoding */
		BABTTS_TXT_UTF8=0x00000008,/**< Text in UTF-8 encoding */
		BABTTS_TXT_UC2=0x00000004,/**< Text in UC2 (Unicode on 16 bits) encoding */
		BABTTS_TXT_OEM=0x00000002,/**< Text in OEM encoding */
		BABTTS_TXT_ANSI=0x00000000,/**< Text in ANSI encoding */
		BABTTS_FILE=0x00000001,/**< Input is filename */
		BABTTS_TEXT=0x00000000,/**< Input is text */
		BABTTS_READ_LETTER=0x01000000,/**< Speak using Letter mode */
		BABTTS_READ_WORD=0x00800000,/**< Speak using Word mode */
		BABTTS_READ_TEXT=0x00400000,/**< Speak using Text mode */
		WR_EXTENDED_ERR_REPORTING=0x00000100/**< Report the detailed error */
	}

	#endregion
	
	#region AllStructs
	#pragma warning restore 1591
	/// <summary>
	/// Holds a native handle: the engine instance for BabTTS, the dictionary handle for BabDictionary.
	/// </summary>
	internal unsafe struct TTSWrap {
		public void* m_self;
	}
	#endregion

	#region NativeMethods and Callbacks
	/// <summary>
	/// Signature of the native dictionary import callback; inst is a raw pointer, so the type needs
	/// unsafe code.
	/// </summary>
	internal unsafe delegate Int32 delImportCallback(void* inst, UInt32 msg, UInt32 w, Int32 l);

	/// <summary>
	/// Native event callback; the instance is passed as a 32-bit value, msg holds a BabTtsMsgMask
	/// event bit.
	/// </summary>
	internal delegate Int32 delCallback(UInt32 inst, UInt32 msg, UInt32 w, Int32 l);

	/// <summary>
	/// The engine library (AcaTts). Strings go in as UTF-8 (the non-Ex word calls take bytes in the
	/// voice code page); strings come back in caller buffers, read with BabTTS.CPToString. Positions
	/// in events count UTF-16 characters of the caller's text. Dictionary calls take the instance and
	/// a small dictionary handle. Every call returns a BabTtsError value unless said otherwise.
	/// </summary>
	internal static unsafe class NativeMethods {
		const string DLL = "AcaTts";
		/// <summary>Import events passed as msg to delImportCallback; w is the line number (the current
		/// line for PROGRESS), l the value (the total for PROGRESS). inst points to the UTF-8 line text
		/// (the word for OVERWRITEINFO, then the existing and new transcriptions: three char pointers).</summary>
		internal const UInt32 IMPORT_EMPTYWORD = 1, IMPORT_EMPTYNATURE = 2, IMPORT_EMPTYTRANSCRIPTION = 3,
			IMPORT_BADLINEFORMAT = 4, IMPORT_INVALIDNATURE = 5, IMPORT_DUPLICATEWORD = 6, IMPORT_OVERWRITEWORD = 7,
			IMPORT_INVALIDPHONEME = 8, IMPORT_INVALIDNATURENAME = 9, IMPORT_PROGRESS = 10, IMPORT_OVERWRITEINFO = 11;

		[DllImport(DLL)] internal static extern Int32 BabTtsInitDll();
		[DllImport(DLL)] internal static extern Int32 BabTtsUninitDll();
		[DllImport(DLL)] internal static extern Int32 BabTtsGetNumVoices();
		[DllImport(DLL)] internal static extern Int32 BabTtsEnumVoices(UInt32 index, sbyte* name, UInt32 size);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetVoiceInfo(string voice, [Out] BABTTSINFO info);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetVoiceInfoEx(string voice, [Out] BABTTSINFO2 info);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetVoiceLicense(string voice, [Out] BABTTSLICINFO info);
		/// <summary>cb is called from the engine's thread with cookie as inst.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsCreate(out IntPtr inst, delCallback cb, UInt32 cookie);
		[DllImport(DLL)] internal static extern Int32 BabTtsRelease(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsOpen(IntPtr inst, string voice, Int32 openMode);
		[DllImport(DLL)] internal static extern Int32 BabTtsClose(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetInstanceInfo(IntPtr inst, [Out] BABTTSINFO info);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetInstanceInfoEx(IntPtr inst, [Out] BABTTSINFO2 info);
		[DllImport(DLL)] internal static extern Int32 BabTtsSetSettings(IntPtr inst, Int32 param, UInt32 value);
		[DllImport(DLL)] internal static extern Int32 BabTtsGetSettings(IntPtr inst, Int32 param, out UInt32 value);
		[DllImport(DLL)] internal static extern Int32 BabTtsSpeak(IntPtr inst, string text, Int32 flags);
		[DllImport(DLL)] internal static extern Int32 BabTtsWrite(IntPtr inst, string text, string file, Int32 flags);
		[DllImport(DLL)] internal static extern Int32 BabTtsReset(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsPause(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsResume(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsInsertText(IntPtr inst, string text, Int32 flags);
		[DllImport(DLL)] internal static extern Int32 BabTtsReadBuffer(IntPtr inst, Int16[] samples, UInt32 wanted, out UInt32 got);
		[DllImport(DLL)] internal static extern Int32 BabTtsDialog(IntPtr inst, Int32 dlg);
		[DllImport(DLL)] internal static extern Int32 BabTtsVMSaveSettings(IntPtr inst);
		/// <summary>Writes the word's phonemes, separated by spaces, to buf; index gets the position where
		/// phonetizing stopped.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsPhonetizeWordInExtSampaSet(IntPtr inst, string word, sbyte* buf, UInt32 size, out UInt32 index, Int32 flags);
		/// <summary>Phoneme number index (from 0) of the voice's language; W_BABTTS_NOMOREDATA past the last.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsPhoGetInfo(string voice, UInt32 index, out Int32 id, sbyte* symbol, UInt32 symbolSize, out UInt16 ipa, sbyte* example, UInt32 exampleSize);
		[DllImport(DLL)] internal static extern Int32 BabTtsPhoGetMouth(IntPtr inst, UInt32 phoneme, [Out] BABTTSMOUTH mouth);
		[DllImport(DLL)] internal static extern Int32 BabTtsPhoGetDuration(IntPtr inst, UInt32 phoneme, out UInt32 duration);
		[DllImport(DLL)] internal static extern Int32 BabTtsPhoGetViseme(IntPtr inst, UInt32 phoneme, out UInt32 viseme);
		/// <summary>The default dictionary list: file names separated by ';', loaded by every new instance.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetDefList(sbyte* buf, UInt32 size);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSetDefList(string list);
		/// <summary>Returns the number, not an error.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetNumLoaded(IntPtr inst);
		/// <summary>Returns the number, not an error.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetMax(IntPtr inst);
		/// <summary>index counts loaded dictionaries from 1.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetHandle(IntPtr inst, UInt32 index, out UInt32 dict);
		/// <summary>Loads the file, or creates an empty dictionary when it does not exist.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictLoad(IntPtr inst, string file, out UInt32 dict);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictUnload(IntPtr inst, UInt32 dict);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictUnloadAll(IntPtr inst);
		/// <summary>A null file saves under the dictionary's own name; another name becomes its name.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSave(IntPtr inst, UInt32 dict, string file);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSaveAll(IntPtr inst);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSetPassword(IntPtr inst, UInt32 dict, string oldPassword, string newPassword);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSetWord(IntPtr inst, UInt32 dict, byte[] word, byte[] transcription, Int32 type);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSetWordEx(IntPtr inst, UInt32 dict, string word, string transcription, Int32 type);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictRemoveWord(IntPtr inst, UInt32 dict, byte[] word);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictRemoveWordEx(IntPtr inst, UInt32 dict, string word);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetWord(IntPtr inst, UInt32 dict, byte[] word, sbyte* buf, UInt32 size, out Int32 type);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetWordEx(IntPtr inst, UInt32 dict, string word, sbyte* buf, UInt32 size, out Int32 type);
		/// <summary>index counts entries from 0.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetEntry(IntPtr inst, UInt32 dict, UInt32 index, sbyte* buf, UInt32 size);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetEntryEx(IntPtr inst, UInt32 dict, UInt32 index, sbyte* buf, UInt32 size);
		/// <summary>Returns the number, not an error.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetNumEntries(IntPtr inst, UInt32 dict);
		/// <summary>Returns 1 when modified since the last save, else 0.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictIsModified(IntPtr inst, UInt32 dict);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictEnable(IntPtr inst, UInt32 dict);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictDisable(IntPtr inst, UInt32 dict);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictGetInfo(IntPtr inst, UInt32 dict, [Out] BABTTSDICTINFO info);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictSetInfo(IntPtr inst, UInt32 dict, [In] BABTTSDICTINFO info);
		/// <summary>source is the text, or a file name with BABTTSDICT_DICTIMPORT_FILE; cb returns a BabTtsDictProcActions.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsDictImport(IntPtr inst, UInt32 dict, string source, Int32 flags, delImportCallback cb);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictExport(IntPtr inst, UInt32 dict, string file, Int32 flags);
		/// <summary>The same two entry points for CBabTTSNet, whose callbacks have the BriteNia.BabTTS4Net delegate types.</summary>
		[DllImport(DLL)] internal static extern Int32 BabTtsCreate(out IntPtr inst, BriteNia.BabTTS4Net.delCallback cb, UInt32 cookie);
		[DllImport(DLL)] internal static extern Int32 BabTtsDictImport(IntPtr inst, UInt32 dict, string source, Int32 flags, BriteNia.BabTTS4Net.delImportCallback cb);
	}


	#endregion

	#endregion
}
