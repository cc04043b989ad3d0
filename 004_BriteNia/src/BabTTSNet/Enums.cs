using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BriteNia.BabTTSNet
{
	/// <summary>
	/// Zero-valued members (SYNC, TEXT, TXT_ANSI, TAG_NO, READ_DEFAULT) are defaults, not bits;
	/// testing them with HasFlag is always true, so check for the absence of the other bits
	/// instead.
	/// </summary>
	[Flags]
	public enum BabTtsSpeakFlags : int
	{
		BABTTS_SYNC           = 0,             //SYNCHRONOUS MODE (default)
		BABTTS_ASYNC          = (1<<30),	   //ASYNCHRONOUS Mode
		/// <summary>
		/// Input source, text encoding, tag mode, file format and reading mode occupy separate bit
		/// ranges, so one value from each group can be OR-ed together.
		/// </summary>
		BABTTS_TEXT			  = (0 << 0),      //INPUT SOURCE IS TEXT (default)
		BABTTS_FILE	          = (1 << 0),      //INPUT SOURCE IS FILE
		BABTTS_TXT_ANSI	      = (0 << 1),      //text is inANSI code (default)
		BABTTS_TXT_OEM	      = (1 << 1),      //text is inOEM  code
		BABTTS_TXT_UC2	      = (1 << 2),      //text is in UNICODE
		BABTTS_TXT_UTF8	      = (1 << 3),      //text is in UTF8	
		BABTTS_TXT_MACROMAN	  = (1 << 4),      //text is in MACROMAN	
		BABTTS_TAG_NO	      = 0, 
		BABTTS_TAG_SAPI	      = (1 << 6),      //ssml tag is set
		/// <summary>
		/// File formats use bits 15 to 19 and read modes bits 22 to 24; ASYNC at bit 30 stays clear
		/// of both.
		/// </summary>
		BABTTS_FILE_RAW	      = (1 << 15),     //write raw data in file
		BABTTS_FILE_WAV	      = (1 << 16),     //write wave data in file
		BABTTS_FILE_AU	      = (1 << 17),     //write AU data in file
		BABTTS_FILE_VOX	      = (1 << 18),     //write VOX data in file
		BABTTS_FILE_AIFF      = (1 << 19),     //write AIFF (Macintosh) data in file
		BABTTS_READ_DEFAULT	  = (0 << 22),
		BABTTS_READ_TEXT	  = (1 << 22),
		BABTTS_READ_WORD	  = (1 << 23),
		BABTTS_READ_LETTER	  = (1 << 24)	   //Useful for spelling
	}
	
	/// <summary>
	/// Same bit values as BabTtsSpeakFlags minus the async and file-format bits, so shared members
	/// convert by value.
	/// </summary>
	[Flags]
	public enum BabTtsInsertTextFlags : int
	{
		BABTTS_TEXT             = (0 << 0),     // The input source is text
		BABTTS_FILE	            = (1 << 0),     // The input source is a file
		BABTTS_TXT_ANSI	        = (0 << 1),     // text is inANSI code (default)
		BABTTS_TXT_OEM	        = (1 << 1),     // text is inOEM  code
		BABTTS_TXT_UC2	        = (1 << 2),     // text in UNICODE
		BABTTS_TXT_UTF8	        = (1 << 3),     // text in UTF8	
		BABTTS_TXT_MACROMAN	    = (1 << 4),     // text in MACROMAN	
		BABTTS_TAG_NO	        = 0,
		BABTTS_TAG_SAPI	        = (1 << 6),     // ssml tag is set
		BABTTS_READ_DEFAULT	    = (0 << 22),
		BABTTS_READ_TEXT	    = (1 << 22),
		BABTTS_READ_WORD	    = (1 << 23),
		BABTTS_READ_LETTER	    = (1 << 24)	    //Useful for spelling
	}

	/// <summary>
	/// Same bit values as BabTtsSpeakFlags without ASYNC; the file-format bits pick the output
	/// container.
	/// </summary>
	[Flags]
	public enum BabTtsWriteFlags : int
	{
		BABTTS_TEXT				= (0 << 0),     // The input source is text
		BABTTS_FILE			    = (1 << 0),     // The input source is a file
		BABTTS_TXT_ANSI		    = (0 << 1),     // text is inANSI code (default)
		BABTTS_TXT_OEM			= (1 << 1),     // text is inOEM  code
		BABTTS_TXT_UC2			= (1 << 2),     // text in UNICODE
		BABTTS_TXT_UTF8			= (1 << 3),     // text in UTF8	
		BABTTS_TXT_MACROMAN	    = (1 << 4),     // text in MACROMAN	
		BABTTS_TAG_NO			= 0,
		BABTTS_TAG_SAPI		    = (1 << 6),     // ssml tag is set
		BABTTS_FILE_RAW		    = (1 << 15),    // write raw data in file
		BABTTS_FILE_WAV		    = (1 << 16),    // write wave data in file
		BABTTS_FILE_AU			= (1 << 17),    // write AU data in file
		BABTTS_FILE_VOX		    = (1 << 18),    // write VOX data in file	
		BABTTS_FILE_AIFF	    = (1 << 19),    // write AIFF (Macintosh) data in file
		BABTTS_READ_DEFAULT	    = (0 << 22),
		BABTTS_READ_TEXT		= (1 << 22),
		BABTTS_READ_WORD		= (1 << 23),
		BABTTS_READ_LETTER	    = (1 << 24)	    //Useful for spelling
	}

	/// <summary>
	/// Numbers are passed straight to the engine, so gaps (6 to 8, 14, 34) are not free to fill and
	/// existing values must not change.
	/// </summary>
	public enum BabTtsParam
	{
		[Description("Voice")]
		BABTTS_PARAM_VOICE = 1,              //!< Current voice
		[Description("Pitch")]
		BABTTS_PARAM_PITCH	= 2,             //!< Current pitch for many synthesizer
		[Description("Speed")]
		BABTTS_PARAM_SPEED	= 3,             //!< Current speed for many synthesizer
		[Description("WaveFormat")]
		BABTTS_PARAM_WAVEFORMAT	= 4,         //!< Current waveFormat for many synthesizer
		[Description("Volume")]
		BABTTS_PARAM_VOLUME	= 5,         //!< Current volume for many synthesizer
		[Description("MaxPitch")]
		BABTTS_PARAM_MAXPITCH	= 9,     //!< Maximum pitch for variable pitch voice
		[Description("MinPitch")]
		BABTTS_PARAM_MINPITCH	= 10,    //!< Minimum pitch for variable pitch voice	
		[Description("VolumeRatio")]
		BABTTS_PARAM_VOLUMERATIO = 11,   //!< Get in fact absolute volume (0...48)	(ratio value:1=speech; 6 = very loud; 24=max)
		[Description("CBInstance")]
		BABTTS_PARAM_CBINSTANCE = 12,    //!< Instance parameter for callback, Ptrsize specific
		[Description("LeadingSilence")]
		BABTTS_PARAM_LEADINGSILENCE = 13,//!< For many TTS server !!! NOT AVAILABLE AS IN BAB_OPENSPEAK  !!!
		[Description("TrailingSilence")]
		BABTTS_PARAM_TRAILINGSILENCE = 15, //!< For many TTS server !!! NOT AVAILABLE AS IN BAB_OPENSPEAK  !!!
		[Description("Device")]
		BABTTS_PARAM_DEVICE	= 16,    //!< For many TTS server (sound device*/
		[Description("MsgMask")]
		BABTTS_PARAM_MSGMASK = 17,       //!< For many TTS server. See BabTts_MsgMASK *
		[Description("ReadingMode")]
		BABTTS_PARAM_READINGMODE = 18,   //!< For many TTS server  see BabTtsReadingMode **
		[Description("PausePunct")]
		BABTTS_PARAM_PAUSEPUNCT	= 19,    //!< For some synthesizer see BabTtsPause 
		[Description("PauseSemicolon")]
		BABTTS_PARAM_PAUSESEMICOLON	= 20,//!< For some synthesizer see BabTtsPause
		[Description("PauseComma")]
		BABTTS_PARAM_PAUSECOMMA	= 21,    //!< For some synthesizer see BabTtsPause
		[Description("PauseBracket")]
		BABTTS_PARAM_PAUSEBRACKET = 22,  //!< For some synthesizer
		[Description("PauseSpell")]
		BABTTS_PARAM_PAUSESPELL = 23,    //!< For some synthesizer
		[Description("UseFilter")]
		BABTTS_PARAM_USEFILTER = 24,     //For filter
		[Description("FilterValue1")]
		BABTTS_PARAM_FILTERVALUE1 = 25,  //For filter
		[Description("FilterValue2")]
		BABTTS_PARAM_FILTERVALUE2 = 26,  //For filter
		[Description("FilterValue3")]
		BABTTS_PARAM_FILTERVALUE3 = 27,  //For filter
		[Description("FilterValue4")]
		BABTTS_PARAM_FILTERVALUE4 = 28,  //For filter
		[Description("VocalTract")]
		BABTTS_PARAM_VOCALTRACT = 29,  //For vocaltrarct. Value computed according to choosen gender
		BABTTS_PARAM_PROMPTMANFILE = 30,
		[Description("Colibri Warping")]
		BABTTS_PARAM_WARPING = 31,  //Colibri Warping
		[Description("Colibri Cutoff frequency")]
		BABTTS_PARAM_CUTOFF_FREQUENCY = 32,		// cutoff frequency
		[Description("Colibri High-frequency noise")]
		BABTTS_PARAM_HFNOISE = 33,				// high-frequency noise
		[Description("AudioBoost (off=0 max=90)")]
		BABTTS_PARAM_AUDIOBOOST_PREEMPH = 35,
		//  More params may be available with each synthesizer.
		//  In this case refer to the BabTts_setParam description in thefiledoc
		//  section of  BabTtspro.h.
	}

	/// <summary>
	/// Each pause kind is the matching BabTtsParam number, so a cast to BabTtsParam selects the
	/// parameter to set; values are then taken from BabTtsPause.
	/// </summary>
	public enum BabTtsPauseType
	{
		PAUSEPUNCT	    = BabTtsParam.BABTTS_PARAM_PAUSEPUNCT,
		PAUSESEMICOLON	= BabTtsParam.BABTTS_PARAM_PAUSESEMICOLON,
		PAUSECOMMA	    = BabTtsParam.BABTTS_PARAM_PAUSECOMMA,
		PAUSEBRACKET    = BabTtsParam.BABTTS_PARAM_PAUSEBRACKET,
		PAUSESPELL	    = BabTtsParam.BABTTS_PARAM_PAUSESPELL
	}

	[Flags]
	public enum BabTtsMsgMask : uint
	{
		[Description("Word")]
		BABTTS_EVENT_WORD      = (1 << 0),    //Generate for every word
		[Description("Sentence")]
		BABTTS_EVENT_SENTENCE  = (1 << 1),    //Generate for every sentence
		[Description("Usermark")]
		BABTTS_EVENT_USERMRK   = (1 << 2),    //Generate for every mark (of type UM)	
		[Description("TextBegin")]
		BABTTS_EVENT_TEXTBEGIN = (1 << 3),    //Generate for text beginning
		[Description("Volume")]
		BABTTS_EVENT_VOLUME    = (1 << 4),    //Generate for every volume data segment	
		[Description("TextEnd")]
		BABTTS_EVENT_TEXTEND   = (1 << 6),    //Generate for text end
		BABTTS_EVENT_RESERVED1 = (1 << 24),
		[Description("Phone")]
		BABTTS_EVENT_PHONE = (1u << 31)       //Generate for every phone
	}  

	public enum BabTtsOpenModes
	{
		[Description("Default")]
		BABTTS_DEFAULT    = 0,
		[Description("UseDefDict")]
		BABTTS_USEDEFDICT = 4
	}

	public enum BabTtsAge
	{
		[Description("Baby")]
		BABTTS_BABY     = 1,
		[Description("Toddler")]
		BABTTS_TODDLER  = 3,
		[Description("Child")]
		BABTTS_CHILD    = 6,
		[Description("Child")]
		BABTTS_CHILD8   = 8,
		[Description("Adolescent")]
		BABTTS_ADOLESCENT = 14,
		[Description("Adult")]
		BABTTS_ADULT    = 30,
		[Description("Elderly")]
		BABTTS_ELDERLY  = 70
	}    

	public enum BabTtsPause
	{
		[Description("Default")]
		BABTTS_PAUSE_DEFAULT  = 0,
		[Description("Very short")]
		BABTTS_PAUSE_VERYSHORT = 1,
		[Description("Short")]
		BABTTS_PAUSE_SHORT = 2,
		[Description("Medium")]
		BABTTS_PAUSE_MEDIUM = 3,
		[Description("Long")]
		BABTTS_PAUSE_LONG = 4,
		[Description("Very long")]
		BABTTS_PAUSE_VERYLONG = 5
	}

	/// <summary>
	/// Same bits as the READ_* speak flags, so a mode can be OR-ed into speak or write flags
	/// unchanged.
	/// </summary>
	public enum BabTtsReadingMode
	{
		[Description("Default")]
		BABTTS_READ_DEFAULT	    = (0 << 22),
		[Description("Text")]
		BABTTS_READ_TEXT		= (1 << 22),
		[Description("Word")]
		BABTTS_READ_WORD		= (1 << 23),
		[Description("Letter")]
		BABTTS_READ_LETTER	    = (1 << 24)	    //Useful for spelling
	}

	public enum BabTtsSynth : uint
	{
		[Description("Babil")]
		BABTTS_SYNTH_BABIL			= 0,
		[Description("BrightSpeech")]
		BABTTS_SYNTH_BRIGHTSPEECH	= 1,
		[Description("Selector")]
		BABTTS_SYNTH_SELECTOR	= 2,
		[Description("Colibri")]
		BABTTS_SYNTH_COLIBRI = 3,
		/// <summary>
		/// uint.MaxValue marks an unrecognised synthesizer, apart from the real values 0 to 3.
		/// </summary>
		BABTTS_SYNTH_UNKNOWN		= uint.MaxValue
	}

	/// <summary>
	/// Values are nominal kHz, not hertz; for example 22 stands for the 22 kHz rate and 44 for 44
	/// kHz.
	/// </summary>
	public enum BabTtsSamplingRate : uint
	{
		[Description("6KHz")]
		BABTTS_SAMP_6KHZ	= 6,
		[Description("8KHz")]
		BABTTS_SAMP_8KHZ	= 8,
		[Description("11KHz")]
		BABTTS_SAMP_11KHZ	= 11,
		[Description("16KHz")]
		BABTTS_SAMP_16KHZ	= 16,
		[Description("22KHz")]
		BABTTS_SAMP_22KHZ	= 22,
		[Description("32KHz")]
		BABTTS_SAMP_32KHZ	= 32,
		[Description("44KHz")]
		BABTTS_SAMP_44KHZ	= 44,
		BABTTS_SAMP_UNKNOWN	= uint.MaxValue
	}

	public enum BabTtsFormat
	{
		[Description("PCM8")]
		BABTTS_FORMAT_PCM8	            = 0,
		[Description("PCM16")]
		BABTTS_FORMAT_PCM               = 1,
		[Description("A-law")]
		BABTTS_FORMAT_ALAW	            = 6,
		[Description("µ-law")]
		BABTTS_FORMAT_MULAW	            = 7,
		[Description("OKIADPCM")]
		BABTTS_FORMAT_OKI_ADPCM         = 10
	}

	/// <summary>
	/// Properties are bits, so one dictionary can be e.g. ENABLED|READ|WRITE = 7.
	/// </summary>
	[Flags]
	public enum BabTtsDictProperties
	{
		BABTTS_DICT_ENABLED        = (1 << 0),
		BABTTS_DICT_READ           = (1 << 1),
		BABTTS_DICT_WRITE          = (1 << 2),
		BABTTS_DICT_SYSTEM         = (1 << 3),
		BABTTS_DICT_PASSWORD       = (1 << 4),
		BABTTS_DICT_MODIFIED       = (1 << 5)
	}

	public enum BabTtsType
	{
		BABTTS_TYPE_GLOBAL          = 0,
		BABTTS_TYPE_USER            = 1
	}

	/// <summary>
	/// The OVW and KEEP names are aliases of SKIP and STOP with equal values, so Enum.GetName or
	/// ToString may return either name for 0 or 1.
	/// </summary>
	public enum BabTtsDictProcActions
	{
		[Description("Overwrite existing")]
		BABTTSDICTPROC_ACTION_CONTINUEANDSKIP = 0,
		[Description("Keep existing")]
		BABTTSDICTPROC_ACTION_CONTINUEANDSTOP = 1,
		[Description("Stop immeditely")]
		BABTTSDICTPROC_ACTION_STOP            = 2,
		[Description("Overwrite existing")]
		BABTTSDICTPROC_ACTION_CONTINUEANDOVW  =  BABTTSDICTPROC_ACTION_CONTINUEANDSKIP,
		[Description("Keep existing")]
		BABTTSDICTPROC_ACTION_CONTINUEANDKEEP =  BABTTSDICTPROC_ACTION_CONTINUEANDSTOP
	}

	/// <summary>
	/// Bits are not in declaration order: 1, 11 to 14, 16 and 17; separator and format bits can be
	/// combined in one import call.
	/// </summary>
	[Flags]
	public enum BabTtsImportFlags 
	{
		[Description("File")]
		BABTTSDICT_DICTIMPORT_FILE = (1 << 1),
		[Description("DICTMAN Format")]
		BABTTSDICT_TEXTFORMAT_DICTMAN = (1 << 13),
		[Description("DICTMANUTF8 Format")]
		BABTTSDICT_TEXTFORMAT_DICTMANUTF8 = (1 << 16),
		[Description("Check only")]
		BABTTSDICT_IMPORTDICT_CHECKONLY = (1 << 17),
		[Description("Separator Coma")]
		BABTTSDICT_TEXTFORMAT_COMA = (1 << 11),
		[Description("Separator Semicolon")]
		BABTTSDICT_TEXTFORMAT_SEMICOLON = (1 << 12),
		[Description("# means transcription not phonetic")]
		BABTTSDICT_TEXTFORMAT_LEADING_TRANS_SHARP = ( 1 << 14 )
	}

	[Flags]
	public enum BabTtsExportFlags 
	{
		[Description("DICTMANUTF8 Format")]
		BABTTSDICT_TEXTFORMAT_DICTMANUTF8 = (1 << 16),
	}

	public enum BabTtsDlg
	{
		[Description("Lexicon")]
		BABTTS_DLG_LEXICON = 2,
		[Description("Properties")]
		BABTTS_DLG_PROPERTIES = 3,
		/// <summary>
		/// Bit 28 marks the manager dialogs, so 1+(1&lt;&lt;28) = 268435457 and 2+(1&lt;&lt;28) =
		/// 268435458; the low part alone overlaps LEXICON (2).
		/// </summary>
		[Description("Lexicon Manager")]
		BABTTS_DLG_ALL_LEXICON = 1+(1 << 28),
		[Description("Voice Manager")]
		BABTTS_DLG_VOICEMANAGER = 2+(1 << 28)
	}

	/// <summary>
	/// Word types are bits, so a word can carry several, e.g. NOUN|VERB = 3; UNKNOWN is 0 and means
	/// no bit set.
	/// </summary>
	public enum BabTtsWordType
	{
		[Description("Unknown")]
		BABTTS_WORDTYPE_UNKNOWN = (0),
		[Description("Noun")]
		BABTTS_WORDTYPE_NOUN = (1 << 0),
		[Description("Verb")]
		BABTTS_WORDTYPE_VERB = (1 << 1),
		[Description("Adverb")]
		BABTTS_WORDTYPE_ADVERB = (1 << 2),
		[Description("Adjective")]
		BABTTS_WORDTYPE_ADJECTIVE = (1 << 3),
		[Description("Propernoun")]
		BABTTS_WORDTYPE_PROPERNOUN = (1 << 4),
		[Description("Pronoun")]
		BABTTS_WORDTYPE_PRONOUN = (1 << 5),
		[Description("Conjunction")]
		BABTTS_WORDTYPE_CONJUNCTION = (1 << 6),
		[Description("Cardinal")]
		BABTTS_WORDTYPE_CARDINAL = (1 << 7),
		[Description("Ordinal")]
		BABTTS_WORDTYPE_ORDINAL = (1 << 8),
		[Description("Determiner")]
		BABTTS_WORDTYPE_DETERMINER = (1 << 9),
		[Description("Qualifier")]
		BABTTS_WORDTYPE_QUANTIFIER = (1 << 10),
		[Description("Punctuation")]
		BABTTS_WORDTYPE_PUNCTUATION = (1 << 11),
		[Description("Contraction")]
		BABTTS_WORDTYPE_CONTRACTION = (1 << 12),
		[Description("Interjection")]
		BABTTS_WORDTYPE_INTERJECTION = (1 << 13),
		[Description("Abbreviation")]
		BABTTS_WORDTYPE_ABBREVIATION = (1 << 14),
		[Description("Preposition")]
		BABTTS_WORDTYPE_PREPOSITION = (1 << 15),
	}

	public enum BabTtsWordEncoding
	{
		[Description("UTF8")]
		BABTTS_WORDENCODING_UTF8 = 0
	}

	public enum BabTtsGender
	{
		[Description("Neutral")]
		BABTTS_GENDER_NEUTRAL = 0,
		[Description("Female")]
		BABTTS_GENDER_FEMALE  = 1,
		[Description("Male")]
		BABTTS_GENDER_MALE = 2
	}

	/// <summary>
	/// Negative values are errors, 0 is success, and positive values are warnings where the call
	/// still returned.
	/// </summary>
	public enum BabTtsError
	{
		E_BABTTS_DICT_BADVERSION = -26,
		E_BABTTS_LIBNOTINITIALIZED = -25,
		E_BABTTS_NOTVALIDLICENSE = -24,
		E_BABTTS_NODICT = -23,
		E_BABTTS_NODBA = -22,
		E_BABTTS_NOTIMPLEMENTED = -21,
		E_BABTTS_DICT_NOENTRY = -20,
		E_BABTTS_DICT_READ = -19,
		E_BABTTS_DICT_WRITE = -18,
		E_BABTTS_DICT_OPEN = -17,
		E_BABTTS_BADPHO = -16,
		E_BABTTS_FILEOPEN = -15,
		E_BABTTS_FILEWRITE = -14,
		E_BABTTS_INVALIDTAG		= -13,
		E_BABTTS_NONLP			= -12,
		E_BABTTS_THREADERROR	= -11,
		E_BABTTS_NOTVALIDPARAMETER= -10,
		E_BABTTS_NOREGISTRY		= -9,
		E_BABTTS_REGISTRYERROR	= -8,
		E_BABTTS_PROCESSERROR	= -7,
		E_BABTTS_WAVEOUTNOTFREE	= -6,
		E_BABTTS_WAVEOUTWRITE	= -5,
		E_BABTTS_SPEAKERROR		= -4,
		E_BABTTS_ISPLAYING		= -3,
		E_BABTTS_MEMFREE		= -2,
		E_BABTTS_NOMEM			= -1,
		E_BABTTS_NOERROR		=  0,
		W_BABTTS_NOTPROCESSED	=  1,
		W_BABTTS_NOTFULLYPROCESSED = 2,
		W_BABTTS_NOMOREDATA = 3
	}

	//  Define thelicenserightvalues for setLicense method
	public enum LicRight
	{
		LIC_RIGHT_NOLIC	        = 0x0001,	  //License Rigth is : No right
		LIC_RIGHT_COM	        = 0x0002,	  //License Rigth is : Commercial
		LIC_RIGHT_EVAL	        = 0x0004,	  //License Rigth is : Evaluation
		LIC_RIGHT_UNAVAILABLE	= 0x0040	  //License is Unavailable due to the machine na
	}

	//  Define thelicensetypevalues for setLicense and getLicense methods
	public enum LicType
	{
		LIC_TYPE_NONE	    = 0,	  //License Type is : None
		LIC_TYPE_SOFT	    = 1,	  //License Type is : Soft
		LIC_TYPE_DONGLE		= 2,      //License Type is : Dongle
		LIC_TYPE_BUNDLING	= 3,      //License Type is : Bundling
		LIC_TYPE_USB		= 6
	}

	//  Define thelicensefeatures values	
	[Flags]
	public enum LicFeatures
	{
		LIC_FEAT_SAPI4	        = (1 << 0),   //Sapi 4 support is licensed
		LIC_FEAT_SAPI5	        = (1 << 1),   //Sapi 5 support is licensed
		LIC_FEAT_REALTIME	    = (1 << 2),   //Realtime feature is licensed
		LIC_FEAT_BUFFER		    = (1 << 3),   //Buffer feature is licensed
		LIC_FEAT_PHONETIC	    = (1 << 5),   //Phonetic language editing is licensed
		LIC_FEAT_NETWORK	    = (1 << 6),   //BabTTSS Network feature is licensed
	}

}
