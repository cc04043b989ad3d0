#region Using

using System;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using BriteNia.Shared;
using BriteNia.Util;
using BriteNia.BabTTSNet;
#endregion // Using

namespace BriteNia.BabTTS4Net
{
	#region Declarations

	/// <summary>
	/// Supported Sample rates
	/// </summary>
	public enum BabTtsSamplingRate : uint
	{
		/// <summary>
		/// 6KHz
		/// </summary>
		[Description("6KHz")]
		BABTTS_SAMP_6KHZ=           6,

		/// <summary>
		/// 8KHz
		/// </summary>
		[Description("8KHz")]
		BABTTS_SAMP_8KHZ=           8,

		/// <summary>
		/// 11KHz
		/// </summary>
		[Description("11KHz")]
		BABTTS_SAMP_11KHZ=          11,

		/// <summary>
		/// 16KHz
		/// </summary>
		[Description("16KHz")]
		BABTTS_SAMP_16KHZ=          16,

		/// <summary>
		/// 22KHz
		/// </summary>
		[Description("22KHz")]
		BABTTS_SAMP_22KHZ=          22,

		/// <summary>
		/// 32KHz
		/// </summary>
		[Description("32KHz")]
		BABTTS_SAMP_32KHZ=          32,

		/// <summary>
		/// 44KHz
		/// </summary>
		[Description("44KHz")]
		BABTTS_SAMP_44KHZ=          44,

		/// <summary>
		/// Unknown sample rate
		/// </summary>
		BABTTS_SAMP_UNKNOWN=        0xFFFFFFFF
	}

	/// <summary>
	/// BabTTS TTS engines
	/// </summary>
	public enum BabTtsSynth : uint	// BABTTSSYNTH
	{
		/// <summary>
		/// BabilTTS engine
		/// </summary>
		[Description("Babil")]
		BABTTS_SYNTH_BABIL=				0,

		/// <summary>
		/// BrightSpeech engine
		/// </summary>
		[Description("BrightSpeech")]
		BABTTS_SYNTH_BRIGHTSPEECH=		1,

		/// <summary>
		/// Selector engine
		/// </summary>
		[Description("Selector")]
		BABTTS_SYNTH_SELECTOR=			2,

		/// <summary>
		/// Colibri engine
		/// </summary>
		[Description("Colibri")]
		BABTTS_SYNTH_COLIBRI=			3,

		/// <summary>
		/// Unknown engine
		/// </summary>
		BABTTS_SYNTH_UNKNOWN=			0xFFFFFFFF
	}

	/// <summary>
	/// Text reading modes
	/// </summary>
	[Description("Text reading modes")]
	public enum BabTtsReadingMode
	{
		/// <summary>
		/// Default
		/// </summary>
		[Description("Default")]
		[BabEnum("Default reading mode")]
		BABTTS_READ_DEFAULT=				0x000000,

		/// <summary>
		/// Text
		/// </summary>
		[Description("Text")]
		[BabEnum("Text")]
		BABTTS_READ_TEXT=					0x400000,	// As Text

		/// <summary>
		/// Word by word
		/// </summary>
		[Description("Word by word")]
		[BabEnum("Word by word")]
		BABTTS_READ_WORD=					0x800000,	// Word by word

		/// <summary>
		/// Letter by letter
		/// </summary>
		[Description("Letter by letter")]
		[BabEnum("Spelling")]
		BABTTS_READ_LETTER=					0x1000000	// Letter by letter
	}

	/// <summary>
	/// Supported kinds of pauses
	/// </summary>
	[Description("The supported kinds of Pauses")]
	public enum BabTtsPauseType
	{
		/// <summary>
		/// Punctuation like . ! ?
		/// </summary>
		[Description("Punctuation like . ! ?")]
		PAUSEPUNCT=			(int)BabTtsParam.BABTTS_PARAM_PAUSEPUNCT,

		/// <summary>
		/// Punctuation like ;
		/// </summary>
		[Description("Punctuation like ;")]
		PAUSESEMICOLON=		(int)BabTtsParam.BABTTS_PARAM_PAUSESEMICOLON,

		/// <summary>
		/// Punctuation like , :
		/// </summary>
		[Description("Punctuation like , :")]
		PAUSECOMMA=			(int)BabTtsParam.BABTTS_PARAM_PAUSECOMMA,

		/// <summary>
		/// Punctuation like [] {} ()
		/// </summary>
		[Description("Punctuation like [] {} ()")]
		PAUSEBRACKET=		(int)BabTtsParam.BABTTS_PARAM_PAUSEBRACKET,

		/// <summary>
		/// Pause between letters in spelling mode
		/// </summary>
		[Description("Pause between letters in spelling mode")]
		PAUSESPELL=			(int)BabTtsParam.BABTTS_PARAM_PAUSESPELL
	}

	/// <summary>
	/// Commands
	/// </summary>
	public enum BabTtsType
	{
		/// <summary>
		/// Command for lexicon functions
		/// </summary>
		BABTTS_TYPE_GLOBAL=			0x0000,

		/// <summary>
		/// Command for User Lexicon functions
		/// </summary>
		BABTTS_TYPE_USER=			0x0001
	}

	/// <summary>
	/// Supported word types
	/// </summary>
	public enum BabTtsWordType 
	{
		/// <summary>
		/// Unknown word type
		/// </summary>
		[Description("Unknown")]
		BABTTS_WORDTYPE_UNKNOWN=			0x0000,

		/// <summary>
		/// Noun
		/// </summary>
		[Description("Noun")]
		BABTTS_WORDTYPE_NOUN=				0x0001,

		/// <summary>
		/// Verb
		/// </summary>
		[Description("Verb")]
		BABTTS_WORDTYPE_VERB=				0x0002,

		/// <summary>
		/// Adverb
		/// </summary>
		[Description("Adverb")]
		BABTTS_WORDTYPE_ADVERB=				0x0004,

		/// <summary>
		/// Adjective
		/// </summary>
		[Description("Adjective")]
		BABTTS_WORDTYPE_ADJECTIVE=			0x0008,

		/// <summary>
		/// Propernoun
		/// </summary>
		[Description("Propernoun")]
		BABTTS_WORDTYPE_PROPERNOUN=			0x0010,

		/// <summary>
		/// Pronoun
		/// </summary>
		[Description("Pronoun")]
		BABTTS_WORDTYPE_PRONOUN=			0x0020,

		/// <summary>
		/// Conjunction
		/// </summary>
		[Description("Conjunction")]
		BABTTS_WORDTYPE_CONJUNCTION=		0x0040,

		/// <summary>
		/// Cardinal
		/// </summary>
		[Description("Cardinal")]
		BABTTS_WORDTYPE_CARDINAL=			0x0080,

		/// <summary>
		/// Ordinal
		/// </summary>
		[Description("Ordinal")]
		BABTTS_WORDTYPE_ORDINAL=			0x0100,

		/// <summary>
		/// Determiner
		/// </summary>
		[Description("Determiner")]
		BABTTS_WORDTYPE_DETERMINER=			0x0200,

		/// <summary>
		/// Qualifier
		/// </summary>
		[Description("Qualifier")]
		BABTTS_WORDTYPE_QUANTIFIER=			0x0400,

		/// <summary>
		/// Punctuation
		/// </summary>
		[Description("Punctuation")]
		BABTTS_WORDTYPE_PUNCTUATION=		0x0800,

		/// <summary>
		/// Contraction
		/// </summary>
		[Description("Contraction")]
		BABTTS_WORDTYPE_CONTRACTION=		0x1000,

		/// <summary>
		/// Interjection
		/// </summary>
		[Description("Interjection")]
		BABTTS_WORDTYPE_INTERJECTION=		0x2000,

		/// <summary>
		/// Abbreviation
		/// </summary>
		[Description("Abbreviation")]
		BABTTS_WORDTYPE_ABBREVIATION=		0x4000,

		/// <summary>
		/// Preposition
		/// </summary>
		[Description("Preposition")]
		BABTTS_WORDTYPE_PREPOSITION=		0x8000
	}

	/// <summary>
	/// Indicates the supported word encodings.
	/// </summary>
	public enum BabTtsWordEncoding
	{
		/// <summary>
		/// Current word encoding is UTF8.
		/// </summary>
		[Description("UTF8 encoding")]
		BABTTS_WORDENCODING_UTF8=			0x0000
	}

	/// <summary>
	/// Possible settings of BabTTS engine
	/// </summary>
	public enum BabTtsParam
	{
		/// <summary>
		/// Voice sampling rate
		/// </summary>
		[Description("Actual sampling rate of the voice, like 4000, 8000, 11025, 22050, 44100 Hz")]
		[BabParam( "Sampling rate", typeof( uint) , BabAttributeAccess.AccessRead)]
		BABTTS_PARAM_VOICE=	    0x0001,

		/// <summary>
		/// Voice baseline pitch
		/// </summary>
		[Description("Sets the baseline pitch (in Hz) of the voice, range 30-500 Hz. Not supported for HQ voices" )]
		[BabParam( "Voice Pitch", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=30, Max=500)]
		BABTTS_PARAM_PITCH=	    0x0002,

		/// <summary>
		/// Voice reading speed
		/// </summary>
		[Description("Reading speed in % of the default value, range 30-300%" )]
		[BabParam( "Voice Speed", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=30, Max=300)]
		BABTTS_PARAM_SPEED=	    0x0003,

		/// <summary>
		/// Output format
		/// </summary>
		[Description("Coding scheme applied to the output")]
		[BabParam( "Output Format", typeof( BabTtsFormat), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite)]
		BABTTS_PARAM_WAVEFORMAT= 0x0004,
		
		/// <summary>
		/// Voice volume
		/// </summary>
		[Description("Volume")]
		[BabParam( "Voice Volume", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite|BabAttributeAccess.NotUI, Min=0, Max=65535)]
		BABTTS_PARAM_VOLUME=    0x0005,

		/// <summary>
		/// Voice maximum pitch
		/// </summary>
		[Description(">Maximum allowed pitch in Hz - Not supported for HQ voices" )]
		[BabParam( "Max Pitch", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite)]
		BABTTS_PARAM_MAXPITCH=  0x0009,

		/// <summary>
		/// Voice minimum pitch
		/// </summary>
		[Description("Minimum allowed pitch in Hz - Not supported for HQ voices" )]
		[BabParam( "Min Pitch", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite)]
		BABTTS_PARAM_MINPITCH=  0x000a,

		/// <summary>
		/// Voice volume ratio in %
		/// Range: 0-150%. 
		/// </summary>
		[Description(">Applies a ratio (in %) to the output of the TTS in order to change the volume. Range: 0-150%")]
		[BabParam( "Volume Ratio", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=150)]
		BABTTS_PARAM_VOLUMERATIO=  0x000b,

		/// <summary>
		/// Callback instance handle (user specific)
		/// </summary>
		[Description("Callback instance value (user-specific)" )]
		[BabParam( "Callback instance", typeof( object), BabAttributeAccess.NotUI)]
		BABTTS_PARAM_CBINSTANCE= 0x000c,

		/// <summary>
		/// Pause in ms at the beginning of a sentence
		/// </summary>
		[Description("Length of pause at the beginning of a sentence - Range: 20 ms - 10 sec, default: 50 ms")]
		[BabParam( "Leading Silence", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=20, Max=10000)]
		BABTTS_PARAM_LEADINGSILENCE= 0x000D,

		/// <summary>
		/// Pause in ms at the end of a sentence
		/// </summary>
		[Description("Length of pause at the end of a sentence - Range: 20 ms - 10 sec, default: 50 ms")]
		[BabParam( "Trailing Silence", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=20, Max=10000)]
		BABTTS_PARAM_TRAILINGSILENCE=	0x000F,

		/// <summary>
		/// Audio device number on which to play
		/// </summary>
		[Description(">Device identifier for audio output")]
		[BabParam( "Output Device", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite|BabAttributeAccess.NotUI)]
		BABTTS_PARAM_DEVICE=    0x0010,

		/// <summary>
		/// Event message mask
		/// </summary>
		[Description("Event message mask" )]
		[BabParam( "Event Mask", typeof( BabTtsMsgMask) ,  BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite)]
		BABTTS_PARAM_MSGMASK=	0x0011,

		/// <summary>
		/// Text reading mode
		/// Text, word by word or letter by letter
		/// </summary>
		[Description("Reading mode of the text: Text, word by word or letter by letter" )]
		[BabParam( "Reading Mode", typeof( BabTtsReadingMode) ,  BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite)]
		BABTTS_PARAM_READINGMODE= 0x0012,

		/// <summary>
		/// Duration of pause for Punctuations
		/// from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG
		/// </summary>
		[Description("Duration of pause for Punctuations, range from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG" )]
		[BabParam( "Punctuations duration", typeof( BabTtsPause),  BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=(int) BabTtsPause.BABTTS_PAUSE_VERYLONG)]
		BABTTS_PARAM_PAUSEPUNCT= 0x0013,

		/// <summary>
		/// Duration of pause for SemiColons
		/// from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG
		/// </summary>
		[Description("Duration of pause for SemiColons, range from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG" )]
		[BabParam( "Semicolons duration", typeof( BabTtsPause),  BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=(int) BabTtsPause.BABTTS_PAUSE_VERYLONG)]
		BABTTS_PARAM_PAUSESEMICOLON= 0x14,

		/// <summary>
		/// Duration of pause for commas
		/// from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG
		/// </summary>
		[Description("Duration of pause for Comma, range from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG" )]
		[BabParam( "Coma duration", typeof( BabTtsPause), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=(int) BabTtsPause.BABTTS_PAUSE_VERYLONG)]
		BABTTS_PARAM_PAUSECOMMA= 0x15,

		/// <summary>
		/// Duration of pause for brackets on a single line
		/// from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG
		/// </summary>
		[Description("Duration of pause for Brackets, range from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG" )]
		[BabParam( "Brackets duration", typeof( BabTtsPause),  BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=(int) BabTtsPause.BABTTS_PAUSE_VERYLONG)]
		BABTTS_PARAM_PAUSEBRACKET= 0x16,

		/// <summary>
		/// Duration of pause for spelling mode
		/// from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG
		/// </summary>
		[Description("Duration of pause in spelling mode, range from BABTTS_PAUSE_VERYSHORT to BABTTS_PAUSE_VERYLONG" )]
		[BabParam( "Spelling duration", typeof( BabTtsPause), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=(int) BabTtsPause.BABTTS_PAUSE_VERYLONG)]
		BABTTS_PARAM_PAUSESPELL= 0x17,

		/// <summary>
		/// Turns use of the equalizer on/off. 0: Off, 1: On
		/// </summary>
		[Description("Use of the equalizer, range: 0-1" )]
		[BabParam( "Equalizer", typeof( bool) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=1)]
		BABTTS_PARAM_USEFILTER= 0x18,

		/// <summary>
		/// Attenuation/amplification in band 1.
		/// Possible values are 0-200: 0-10dB, -100-100dB correspond to respectve attenuation, 100-200dB correspond to amplification.
		/// </summary>
		[Description("Attenuation/amplification in band 1 - upto 10dB. 0 means -10dB, 100 means 0dB, 200 means +10dB" )]
		[BabParam( "Filter 1 Value", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=200)]
		BABTTS_PARAM_FILTERVALUE1= 0x19,

		/// <summary>
		/// Attenuation/amplification in band 2.
		/// Possible values are 0-200: 0-10dB, -100-100dB correspond to respectve attenuation, 100-200dB correspond to amplification.
		/// </summary>
		[Description("Attenuation/amplification in band 2 - upto 10dB. 0 means -10dB, 100 means 0dB, 200 means +10dB" )]
		[BabParam( "Filter 2 Value", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=200)]
		BABTTS_PARAM_FILTERVALUE2=	0x1A,

		/// <summary>
		/// Attenuation/amplification in band 3.
		/// Possible values are 0-200: 0-10dB, -100-100dB correspond to respectve attenuation, 100-200dB correspond to amplification.
		/// </summary>
		[Description("Attenuation/amplification in band 3 - upto 10dB. 0 means -10dB, 100 means 0dB, 200 means +10dB" )]
		[BabParam( "Filter 3 Value", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=200)]
		BABTTS_PARAM_FILTERVALUE3=	0x1B,

		/// <summary>
		/// Attenuation/amplification in band 4.
		/// Possible values are 0-200: 0-10dB, -100-100dB correspond to respectve attenuation, 100-200dB correspond to amplification.
		/// </summary>
		[Description("Attenuation/amplification in band 4 - upto 10dB. 0 means -10dB, 100 means 0dB, 200 means +10dB" )]
		[BabParam( "Filter 4 Value", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=200)]
		BABTTS_PARAM_FILTERVALUE4= 0x1C,

		/// <summary>
		/// Turns vocal tract on/off. 50-200
		/// </summary>
		[Description("VocalTract" )]
		[BabParam( "Volcaltract", typeof( uint), BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=50, Max=200)]
		BABTTS_PARAM_VOCALTRACT= 0x1D,

		/// <summary>
		/// Prompt manager file
		/// </summary>
		BABTTS_PARAM_PROMPTMANFILE= 0x1E,

		/// <summary>
		/// Colibri Warping
		/// </summary>
		[Description("Colibri Warping" )]
		BABTTS_PARAM_WARPING=	0x1F,

		/// <summary>
		/// Colibri Cutoff frequency
		/// </summary>
		[Description("Colibri Cutoff frequency" )]
		BABTTS_PARAM_CUTOFF_FREQUENCY= 0x20,

		/// <summary>
		/// Colibri HFNoise
		/// </summary>
		[Description("Colibri High-frequency noise" )]
		BABTTS_PARAM_HFNOISE=  0x21,

		/// <summary>
		/// Audio boost level
		/// </summary>
		[Description("AudioBoost (off=0 max=90)")]
		[BabParam( "AudioBoost", typeof( uint) , BabAttributeAccess.AccessRead|BabAttributeAccess.AccessWrite, Min=0, Max=90)]
		BABTTS_PARAM_AUDIOBOOST_PREEMPH= 35,
	}

	/// <summary>
	/// Value between 10 and 5000
	/// </summary>
	[Description("The supported lengths of Pauses")]
	public enum BabTtsPause	// min = 10/(engine's default value) and max = 5000/(engine's default value)
	{
		/// <summary>
		/// Default
		/// </summary>
		[Description("Default")]
		BABTTS_PAUSE_DEFAULT=				0x0000,

		/// <summary>
		/// Very short
		/// </summary>
		[Description("Very short")]
		BABTTS_PAUSE_VERYSHORT=				0x0001,
		
		/// <summary>
		/// Short
		/// </summary>
		[Description("Short")]
		BABTTS_PAUSE_SHORT=					0x0002,

		/// <summary>
		/// Medium
		/// </summary>
		[Description("Medium")]
		BABTTS_PAUSE_MEDIUM=				0x0003,
		
		/// <summary>
		/// Long
		/// </summary>
		[Description("Long")]
		BABTTS_PAUSE_LONG=					0x0004,

		/// <summary>
		/// Very Long
		/// </summary>
		[Description("Very long")]
		BABTTS_PAUSE_VERYLONG=				0x0005
	}

	/// <summary>
	/// Flags for speak functions
	/// </summary>
	[Description("Flags for Speak function")]
	[Flags]
	public enum BabTtsSpeakFlags 
	{
		/// <summary>
		/// Speak function is synchronous
		/// </summary>
		[Description("Speak function is synchronous (blocking)")]
		BABTTS_SYNC=			0x00000000,

		/// <summary>
		/// Speak function is asynchronous
		/// </summary>
		[Description("Speak function is asynchronous (non blocking)")]
		BABTTS_ASYNC=			0x40000000,

		/// <summary>
		/// Argument is text
		/// </summary>
		[Description("The argument is the text")]
		BABTTS_TEXT=			0x00000000,

		/// <summary>
		/// Argument is a file
		/// </summary>
		[Description("The argument is a filename containing the text")]
		BABTTS_FILE=			0x00000001,

		/// <summary>
		/// argument is an ansi string
		/// </summary>
		[Description("Text is using ANSI encoding")]
		BABTTS_TXT_ANSI=		0x00000000,

		/// <summary>
		/// Argument is an OEM string
		/// </summary>
		[Description("Text is using OEM encoding")]
		BABTTS_TXT_OEM=			0x00000002,

		/// <summary>
		/// Argument is a UC2 ( Unicode 16 ) string
		/// </summary>
		[Description("Text is using Unicode16 encoding")]
		BABTTS_TXT_UC2=			0x00000004,

		/// <summary>
		/// string is encoded in utf8
		/// </summary>
		[Description("Text is using UTF8 encoding")]
		BABTTS_TXT_UTF8=		0x00000008,

		/// <summary>
		/// string is encoded in MacRoman
		/// </summary>
		[Description("Text is using MACROMAN encoding")]
		BABTTS_TXT_MACROMAN=	0x00000010,

		/// <summary>
		/// All of BABTTS_TAG_NO, BABTTS_SYNC, BABTTS_TEXT, BABTTS_TXT_ANSI and BABTTS_READ_DEFAULT
		/// are 0, so they are the defaults you get when no bit is set. Testing them with HasFlag or
		/// a bitwise AND tells you nothing, because HasFlag(0) is always true.
		/// </summary>
		[Description("Don't process SAPI tags")]
		BABTTS_TAG_NO=			0x00000000,

		/// <summary>
		/// To activate XML tags interpretation
		/// </summary>
		[Description("Process SAPI tags")]
		BABTTS_TAG_SAPI=		0x00000040,

		/// <summary>
		/// raw audio file type
		/// </summary>
		[Description("Audio file type: RAW headerless")]
		BABTTS_FILE_RAW=		0x00008000,

		/// <summary>
		/// wav audio file type
		/// </summary>
		[Description("WAV audio file type")]
		BABTTS_FILE_WAV=		0x00010000,

		/// <summary>
		/// AU sun format
		/// </summary>
		[Description("Sun AU audio file type")]
		BABTTS_FILE_AU=			0x00020000,

		/// <summary>
		/// VOX format
		/// </summary>
		[Description("VOX audio file type")]
		BABTTS_FILE_VOX=		0x00040000,

		/// <summary>
		/// AIFF format
		/// </summary>
		[Description("AIFF audio file type")]
		BABTTS_FILE_AIFF=		0x00080000,

		/// <summary>
		/// Text read mode : default
		/// </summary>
		[Description("Text read mode: default")]
		BABTTS_READ_DEFAULT=	0x000000,

		/// <summary>
		/// Text read mode : as text
		/// </summary>
		[Description("Text read mode: as text")]
		BABTTS_READ_TEXT=		0x400000,	// As Text

		/// <summary>
		/// Text read mode : word by word
		/// </summary>
		[Description("Text read mode: word by wor")]
		BABTTS_READ_WORD=		0x800000,	// Word by word

		/// <summary>
		/// Text read mode : letter by letter
		/// </summary>
		[Description("Text read mode: letter by letter")]
		BABTTS_READ_LETTER=		0x1000000	// Letter by letter
	}

	/// <summary>
	/// Flags for Write function
	/// </summary>
	[Description("Flags for the Write function")]
	[Flags]
	public enum BabTtsWriteFlags 
	{
		/// <summary>
		/// Argument is text
		/// </summary>
		[Description("The argument is the text")]
		BABTTS_TEXT=			0x00000000,

		/// <summary>
		/// Argument is a file
		/// </summary>
		[Description("The argument is a filename containing the text")]
		BABTTS_FILE=			0x00000001,

		/// <summary>
		/// argument is an ansi string
		/// </summary>
		[Description("Text is using ANSI encoding")]
		BABTTS_TXT_ANSI=		0x00000000,

		/// <summary>
		/// Argument is an OEM string
		/// </summary>
		[Description("Text is using OEM encoding")]
		BABTTS_TXT_OEM=			0x00000002,

		/// <summary>
		/// Argument is a UC2 ( Unicode 16 ) string
		/// </summary>
		[Description("Text is using Unicode16 encoding")]
		BABTTS_TXT_UC2=			0x00000004,

		/// <summary>
		/// string is encoded in utf8
		/// </summary>
		[Description("Text is using UTF8 encoding")]
		BABTTS_TXT_UTF8=		0x00000008,

		/// <summary>
		/// string is encoded in MacRoman
		/// </summary>
		[Description("Text is using MACROMAN encoding")]
		BABTTS_TXT_MACROMAN=	0x00000010,

		/// <summary>
		/// These flags use the same bit layout as BabTtsSpeakFlags, without the SYNC/ASYNC pair.
		/// The zero members (TEXT, TXT_ANSI, TAG_NO, READ_DEFAULT) are defaults that cannot be
		/// detected by a mask test.
		/// </summary>
		[Description("Don't process SAPI tags")]
		BABTTS_TAG_NO=			0x00000000,

		/// <summary>
		/// To activate XML tags interpretation
		/// </summary>
		[Description("Process SAPI tags")]
		BABTTS_TAG_SAPI=		0x00000040,

		/// <summary>
		/// raw audio file type
		/// </summary>
		[Description("Audio file type: RAW headerless")]
		BABTTS_FILE_RAW=		0x00008000,

		/// <summary>
		/// wav audio file type
		/// </summary>
		[Description("WAV audio file type")]
		BABTTS_FILE_WAV=		0x00010000,

		/// <summary>
		/// AU sun format
		/// </summary>
		[Description("Sun AU audio file type")]
		BABTTS_FILE_AU=			0x00020000,

		/// <summary>
		/// VOX format
		/// </summary>
		[Description("VOX audio file type")]
		BABTTS_FILE_VOX=		0x00040000,

		/// <summary>
		/// AIFF format
		/// </summary>
		[Description("AIFF audio file type")]
		BABTTS_FILE_AIFF=		0x00080000,

		/// <summary>
		/// Text read mode : default
		/// </summary>
		[Description("Text read mode: default")]
		BABTTS_READ_DEFAULT=	0x000000,

		/// <summary>
		/// Text read mode : as text
		/// </summary>
		[Description("Text read mode: as text")]
		BABTTS_READ_TEXT=		0x400000,	// As Text

		/// <summary>
		/// Text read mode : word by word
		/// </summary>
		[Description("Text read mode: word by wor")]
		BABTTS_READ_WORD=		0x800000,	// Word by word

		/// <summary>
		/// Text read mode : letter by letter
		/// </summary>
		[Description("Text read mode: letter by letter")]
		BABTTS_READ_LETTER=		0x1000000	// Letter by letter
	}
	#endregion

	/// <summary>
	/// BabTTS TTS4Net interface
	/// </summary>
	[Description("BabTTS4Net Interface")]
	public interface IBabTTSNet : IDictionaryProp, IFilterValueProp, IEnumerable, IPausesProp
	{
		/// <summary>
		/// Get voice information
		/// </summary>
		/// <param name="sVoice">Voice name</param>
		/// <param name="info">Gets the voice information</param>
		[Description("Get the information about a voice")]
		BabTtsError GetVoiceInfo(string sVoice, out BABTTSINFO info);

		/// <summary>
		/// Get voice information
		/// </summary>
		/// <param name="sVoice">Voice name</param>
		/// <param name="info">Gets the voice information</param>
		[Description("Get the extended information about a voice")]
		BabTtsError GetVoiceInfoEx(string sVoice, out BABTTSINFO2 info);

		/// <summary>
		/// Get voice license information
		/// </summary>
		/// <param name="sVoice">Voice name</param>
		/// <param name="licinfo">Get voice license information</param>
		[Description("Get the information about the license of a voice")]
		BabTtsError GetVoiceLicense(string sVoice, out BABTTSLICINFO licinfo);

		/// <summary>
		///  Create an instance of the TTS engine by using the previously loaded dictionaries.
		/// </summary>
		[Description("Create an object")]
		BabTtsError Create();

		/// <summary>
		/// Destroy a TTS instance (and unload associated user dictionaries previously
		/// loaded via BabTTSdictAdd).
		/// </summary>
		[Description("Close the object and release resource")]
		BabTtsError Close();

		/// <summary>
		/// Opens a voice
		/// </summary>
		/// <param name="sVoice">Voice to open</param>
		/// <param name="dwOpenMode">Mode to use when opening</param>
		[Description("Open a voice")]
		BabTtsError Open(string sVoice, BabTtsOpenModes dwOpenMode);

		/// <summary>
		/// Speaks a Text.
		/// </summary>
		/// <param name="sText">Text. Depending on the value of the SpeakFlags parameter, it may be a text or a file name.</param>
		/// <param name="SpeakFlags">Speak flags</param>
		[Description("Speak a text")]
		BabTtsError Speak(string sText, BabTtsSpeakFlags SpeakFlags);

		/// <summary>
		/// Set parameters for the current instance
		/// </summary>
		/// <param name="param">Parameter to set</param>
		/// <param name="value">Parameter value</param>
		[Description("Change a setting")]
		BabTtsError SetSettings(BabTtsParam param, uint value);

		/// <summary>
		/// Get parameters for the current instance
		/// </summary>
		/// <param name="param">Parameter to get</param>
		/// <param name="value">Parameter value (out)</param>
		[Description("Get the value of a setting")]
		BabTtsError GetSettings(BabTtsParam param, out uint value);

		/// <summary>
		/// Gets information about the current instance.
		/// </summary>
		/// <param name="info">BabTTS Information structure</param>
		[Description("Get information about the current voice")]
		BabTtsError GetInstanceInfo(out BABTTSINFO info);

		/// <summary>
		/// Gets extended information about the current instance.
		/// </summary>
		/// <param name="info">BabTTS Information structure</param>
		[Description("Get the extended information about the current voice")]
		BabTtsError GetInstanceInfoEx(out BABTTSINFO2 info);

		/// <summary>
		/// Displays a dialog box associated with the instance:
		/// One for the lexicon editing, or a password request, or a voice switching dialog box.
		/// </summary>
		/// <param name="dlgtype">Dialog type</param>
		[Description("Display a dialog (Lexicon, Voice Manager...)")]
		BabTtsError Dialog( BabTtsDlg dlgtype );

		/// <summary>
		/// Resets the current TTS instance and reinit TTS context to default
		/// </summary>
		[Description("Perform a reset of the engine")]
		BabTtsError Reset();

		/// <summary>
		/// Pauses a voice playback. This function works with the BabTTSSpeak and BabTTSInsertText functions;
		/// in both cases the playback will be paused and will continue on a next BabTTSSpeak or call of the
		/// BabTTSReadBuffer function. The function will return an error BABTTSERR_VOICEALREADYPAUSED, if the
		/// playback was paused previously.
		/// </summary>
		[Description("Pause the speech output")]
		BabTtsError Pause();

		/// <summary>
		/// Resumes a paused voice.
		/// This function does the same as a call of the BabTTSSpeak function with the BABTTS_SYNC and BABTTS_TEXT
		/// fllags and with empty string, and the performance of the BabTTSPause function was not stopped ahead of
		/// time. It means that the BabTTSResume function may be called before performance of a Pause function only
		/// in asynchronous mode or inside the end-of-playback user callback function. The BabTTSResume function
		/// returns an error BABTTSERR_CANNOTRESUMEPLAYBACK if the speech playback was not paused previously
		/// </summary>
		[Description("Resume the speech output")]
		BabTtsError Resume();

		/// <summary>
		/// Writes an audio file from a text.
		/// </summary>
		/// <param name="Text">Text. Depending on the value of the WriteFlag parameter, it may be a text or a file name.</param>
		/// <param name="FileName">Target filename</param>
		/// <param name="WriteFlag">Write flags</param>
		[Description("Synthesize a text to a file")]
		BabTtsError Write(string Text,string FileName,BabTtsWriteFlags WriteFlag);

		/// <summary>
		/// Add a text to be synthetized. This function returns immediately
		/// You can read the audio samples by the ReadBuffer function.
		/// </summary>
		/// <param name="text">Text. Depending on the value of the InsertTextFlags parameter, it may be a text or a file name.</param>
		/// <param name="insertTextFlags">Insert text flags</param>
		[Description("Add a text, the audio samples can be read by ReadBuffer")]
		BabTtsError InsertText(string text, BabTtsInsertTextFlags insertTextFlags );

		/// <summary>
		/// Gets the audio buffer. The text should have been submitted to the engine by a previous
		/// call of the InsertText function. Note that can be called only after a Speak/Write/
		/// InsertText function has been processed .The wanted parameter specifies the number of
		/// bytes wich should be returned. You must query the buffer again until BABTTSERR_NOMOREDATATOREAD
		/// </summary>
		/// <param name="buffer">Target buffer array</param>
		/// <param name="dwWanted">Size wanted (in bytes)</param>
		[Description("Pull a number of audio samples from the engine")]
		BabTtsError ReadBuffer(out Array buffer, uint dwWanted);

		/// <summary>
		/// Gets the maximum number of loadable dictionaries.
		/// </summary>
		[Description("Maximum number of loadable dictionaries")]
		int DictGetMax { get; }

		/// <summary>
		/// Gets the number of loaded dictionaries.
		/// </summary>
		[Description("Number of dictionalries loaded in the engine")]
		int DictGetNumLoaded { get; }

		/// <summary>
		/// Converts a word in some string representing its sampa transcription.
		/// </summary>
		/// <param name="word">Word to convert</param>
		/// <param name="sampaString">Transcription</param>
		/// <param name="sampaStringSize">Length of the phonetic transcription</param>
		/// <param name="flags">Phonetizing options - always use zero</param>
		[Description("Get the phonetic transcription of a word")]
		BabTtsError PhonetizeWordInExtSampaSet(string word, out string sampaString, out uint sampaStringSize, uint flags );

		/// <summary>
		/// Saves the settings for a custom voice.
		/// </summary>
		[Description("Same the settings for a custom voice")]
		BabTtsError VMSaveSettings();

		/// <summary>
		/// Return the right CodePage for the current voice
		/// </summary>
		[Description("Return the CodePage for the current voice")]
		int GetCodePage();

		/// <summary>
		/// Gets the mouth position for a phoneme
		/// </summary>
		/// <param name="dwPhoneme">Phoneme code</param>
		/// <param name="mouth">Mouth - miliseconds</param>
		[Description("Get the Mouth structure information about a phoneme")]
		BabTtsError PhoGetMouth(uint dwPhoneme, out BABTTSMOUTH mouth);

		/// <summary>
		/// Gets the duration of a phoneme
		/// </summary>
		/// <param name="dwPhoneme">Phoneme code</param>
		/// <param name="duration">Duration (in ms)</param>
		[Description("Get the duration of a phonbeme")]
		BabTtsError PhoGetDuration(uint dwPhoneme, out uint duration);

		/// <summary>
		/// Gets the viseme code of a phoneme
		/// </summary>
		/// <param name="dwPhoneme">Phoneme code</param>
		/// <param name="viseme">Viseme code</param>
		[Description("Get the viseme code for a phoneme")]
		BabTtsError PhoGetViseme(uint dwPhoneme, out uint viseme);

		/// <summary>
		/// Load a dictionary file into the engine
		/// The dictionary must be already imported
		/// </summary>
		/// <param name="filename">File name of the dictionary to load</param>
		[Description("Load a dictionary file into the engine")]
		IBabDictionary DictionaryLoad( string filename );

		//
		// Properties
		//

		/// <summary>
		/// Voice profile pitch. This setting should be the first one to be set
		/// since it initializes a profile described by other settings. Legal values in Hz
		/// depend on the selected voice. Note that modifying the voice does not modify
		/// the pitch which should then be manualluy reset. Note that occasional change
		/// of the pitch could be performed during text playback. 30-500. Not suported
		/// for HQ voices
		/// </summary>
		[Description("Voice Pitch" )]
		ushort Pitch {get;set;}

		/// <summary>
		/// Voice profile speed. Current speed. Speed explicit operand participates to
		/// composing the actual rate. 30-300%
		/// </summary>
		ushort Speed {get;set;}

		/// <summary>
		/// Minimum pitch settings for m_fltivac override.
		/// </summary>
		ushort MinPitch {get;set;}

		/// <summary>
		/// Maximum pitch settings for m_fltivac override.
		/// </summary>
		ushort MaxPitch {get;set;}

		/// <summary>
		/// The Sampling rate (in Hz) of the voice. 4000, 8000, 11025, 22050, 44100 Hz
		/// </summary>
		ushort Voice {get;}

		/// <summary>
		/// Voice volume ratio. This setting overrides the public setting of the old Play API
		/// if it is set to a value different than 'none'. 1-150%
		/// </summary>
		ushort VolumeRatio {get;set;}

		/// <summary>
		/// Duration, in miliseconds, of the silence inserted before speaking
		/// </summary>
		ushort LeadingSilence {get;set;}

		/// <summary>
		/// Duration, in miliseconds, of the silence inserted after speaking
		/// </summary>
		ushort TrailingSilence {get;set;}

		/// <summary>
		/// Turns use of the equalizer on/off. 0: Off, 1: On
		/// </summary>
		bool UseFilter {get;set;}

		/// <summary>
		/// Target audio device identifier
		/// </summary>
		uint Device {get;set;}

		/// <summary>
		/// Target audio format
		/// </summary>
		BabTtsFormat WaveFormat{get;set;}

		/// <summary>
		/// Reading Mode
		/// Text, word by word or letter by letter
		/// </summary>
		BabTtsReadingMode ReadingMode {get;set;}

		/// <summary>
		/// Event mask
		/// </summary>
		BabTtsMsgMask MsgMask {get;set;}

		/// <summary>
		/// Attenuation/amplification in band 1.
		/// Possible values are 0-200: 0-10dB, -100-100dB correspond to respectve attenuation, 100-200dB correspond to amplification.
		/// This setting is valid only if USEFILTER is turned on
		/// </summary>
		byte FilterValue1 {get;set;}

		/// <summary>
		/// Attenuation/amplification in band 2.
		/// This setting is valid only if USEFILTER is turned on
		/// </summary>
		byte FilterValue2 {get;set;}

		/// <summary>
		/// Attenuation/amplification in band 3.
		/// This setting is valid only if USEFILTER is turned on
		/// </summary>
		byte FilterValue3 {get;set;}

		/// <summary>
		/// Attenuation/amplification in band 4.
		/// This setting is valid only if USEFILTER is turned on
		/// </summary>
		byte FilterValue4 {get;set;}

		/// <summary>
		/// Length of pause following punctuation characters. 10-5000 ms
		/// </summary>
		BabTtsPause PausePunct {get;set;}

		/// <summary>
		/// Length of pause following semi-colon character. 10-5000 ms
		/// </summary>
		BabTtsPause PauseSemicolon {get;set;}

		/// <summary>
		/// Length of pause following comma character. 10-5000 ms
		/// </summary>
		BabTtsPause PauseComma {get;set;}

		/// <summary>
		/// Length of pause following the ) character. 10-5000 ms
		/// </summary>
		BabTtsPause PauseBracket {get;set;}

		/// <summary>
		/// Length of pause following each character in spelling mode. 10-5000 ms
		/// </summary>
		BabTtsPause PauseSpell {get;set;}

		/// <summary>
		/// Gets the last error.
		/// </summary>
		BabTtsError  LastError{get;}

		/// <summary>
		/// AudioBoost.  0 == off. -1 == auto. 0 to 90 == level of boost
		/// </summary>
		ushort AudioBoost{get;set;}

		/// <summary>
		/// AudioBoost threshold. Controls the level at which the limiter activates.
		/// -1 == auto. 1-32768 == threshold of limiter activation.
		/// </summary>
		ushort LimiterThreshold{get;set;}

		/// <summary>
		/// Preset
		/// </summary>
		string FilterPreset { get; set; }

		/// <summary>
		/// Presets
		/// </summary>
		string FilterPresets { get; }

		/// <summary>
		/// BabTss dictionaries enumerator
		/// </summary>
		IBabDictionaries Dictionaries {get;}

		/// <summary>
		/// BabTss phonemes enumerator
		/// </summary>
		IBabPhonemes Phonemes { get; }

		/// <summary>
		/// liste des noms de voix sur le système
		/// </summary>
		string [] VoiceList {get;}

		/// <summary>
		/// List of dictionaries. Full path seperated by ';'
		/// </summary>
		string DictDefList {get;set;}

		/// <summary>
		/// Set to 'true' if we want to use new LoadDictionaryEx, FreeDictionaryEx functions
		/// and SetUserDictPasswEx optional function.
		/// </summary>
		bool UseDictExFunctions {get; set;}

		/// <summary>
		/// Pause the speech (outside the dll)
		/// </summary>
		bool Paused{set;}

		/// <summary>
		/// Gets the info structure
		/// </summary>
		BABTTSINFO InstanceInfo { get ; }

		/// <summary>
		/// Returns a IDictionaryProp object
		/// </summary>
		IDictionaryProp Dictionary {get;}

		/// <summary>
		/// Returns a IFilterValueProp object
		/// </summary>
		IFilterValueProp FilterValue {get;}

		/// <summary>
		/// Returns a IPausesProp object
		/// </summary>
		IPausesProp Pauses { get; }

		#region Events

		/// <summary>
		/// Called when Speech begins
		/// </summary>
		[Description("Handler when speech starts")]
		event SpeakHandler OnSpeak;

		/// <summary>
		/// Called when text ends
		/// </summary>
		[Description("Handler when speech ends")]
		event EndHandler OnEnd;

		/// <summary>
		/// Called when text is paused
		/// </summary>
		[Description("Handler when speech is paused")]
		event PauseHandler OnPause;
		
		/// <summary>
		/// Called when text is resumed
		/// </summary>
		[Description("Handler when speech is resumed")]
		event ResumeHandler OnResume;
		
		/// <summary>
		/// Called when text is beginning
		/// </summary>
		[Description("Handler when text starts")]
		event TextBeginHandler OnTextBegin;
		
		/// <summary>
		/// Called when text ends
		/// </summary>
		[Description("Handler when text ends")]
		event TextEndHandler OnTextEnd;

		/// <summary>
		/// Called for user marker in the text given
		/// </summary>
		[Description("Handler when a mrk is processed")]
		event UserMrkHandler OnUserMrk;

		/// <summary>
		/// Called for phoneme
		/// </summary>
		[Description("Handler on phoneme event")]
		event PhoneHandler OnPhone;

		/// <summary>
		/// Called for sentence
		/// </summary>
		[Description("Handler on a new sentence")]
		event SentenceHandler OnSentence;

		/// <summary>
		/// Called for word
		/// </summary>
		[Description("Handler on a new word")]
		event WordHandler OnWord;

		//
		// Import events
		//

		/// <summary>
		/// Handler for DictImportEmptyWord events
		/// </summary>
		[Description("An empty word is found while importing")]
		event DictImportEmptyWordHandler OnDictImportEmptyWord;

		/// <summary>
		/// Handler for DictImportEmptyNature events
		/// </summary>
		[Description("An empty nature is found while importing")]
		event DictImportEmptyNatureHandler OnDictImportEmptyNature;

		/// <summary>
		/// Handler for DictImportEmptyTranscription events
		/// </summary>
		[Description("An empty transcription is found while importing")]
		event DictImportEmptyTranscriptionHandler OnDictImportEmptyTranscription;

		/// <summary>
		/// Handler for DictImportBadLineFormat events
		/// </summary>
		[Description("A line with an invalid format is found while importing")]
		event DictImportBadLineFormatHandler OnDictImportBadLineFormat;

		/// <summary>
		/// Handler for DictImportInvalidNature events
		/// </summary>
		[Description("An invalid (numeric) nature is found while importing")]
		event DictImportInvalidNatureHandler OnDictImportInvalidNature;

		/// <summary>
		/// Handler for DictImportDuplicateWord events
		/// </summary>
		[Description("A word was already imported")]
		event DictImportDuplicateWordHandler OnDictImportDuplicateWord;

		/// <summary>
		/// Handler for DictImportOverWriteWord events
		/// </summary>
		[Description("A word would overwrite an extisting one")]
		event DictImportOverWriteWordHandler OnDictImportOverWriteWord;

		/// <summary>
		/// Handler for DictImportInvalidPhoneme events
		/// </summary>
		[Description("An invalid phoneme is found while importing")]
		event DictImportInvalidPhonemeHandler OnDictImportInvalidPhoneme;

		/// <summary>
		/// Handler for DictImportInvalidNatureName events
		/// </summary>
		[Description("An invalid nature was found while importing")]
		event DictImportInvalidNatureNameHandler OnDictImportInvalidNatureName;

		/// <summary>
		/// Handler for DictImportProgress events
		/// </summary>
		[Description("Progress indicator while importing")]
		event DictImportProgressHandler OnDictImportProgress;

		/// <summary>
		/// Handler for delicting information about conflicting nwords
		///
		/// Note that OnDictImportOverWriteWord is fired just before.
		/// </summary>
		[Description("Information about conflicting words (overwrite)")]
		event DictImportOverWriteWordInfoHandler OnDictImportOverWriteWordInfo;

		#endregion
	}

	#region Delegates

	/// <summary>
	/// Function handler for EndHandler, called when text is over
	/// Return value must be ignored
	/// </summary>
	/// <returns>Possible to return a endian test value telling whether the process is in good endiannes or not</returns>
	public delegate int EndHandler();

	/// <summary>
	/// Event Delegate for Dictionary Import Progress
	/// </summary>
	/// <param name="dic">Dictionary object</param>
	/// <param name="line">Line number</param>
	/// <param name="total">Total line count</param>
	/// <returns>Action indicator</returns>
	public delegate BabTtsDictProcActions DictImportProgressHandler(IBabDictionary dic, uint line, uint total);

	/// <summary>
	/// Delegate for OnEmptyWord event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="word">Word imported</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportEmptyWordHandler(IBabDictionary dic, uint line, string word);

	/// <summary>
	/// Delegate for DictImportEmptyNatureHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="word">Word imported</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportEmptyNatureHandler(IBabDictionary dic, uint line, string word);

	/// <summary>
	/// Delegate for DictImportEmptyTranscriptionHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="word">Word imported</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportEmptyTranscriptionHandler(IBabDictionary dic, uint line, string word);

	/// <summary>
	/// Delegate for DictImportBadLineFormatHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="word">Word imported</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportBadLineFormatHandler(IBabDictionary dic, uint line, string word);

	/// <summary>
	/// Delegate for DictImportInvalidNatureHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="nature">Nature number</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportInvalidNatureHandler(IBabDictionary dic, uint line, uint nature);

	/// <summary>
	/// Delegate for DictImportDuplicateWordHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line nb</param>
	/// <param name="line2">Line where was found previously the word</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportDuplicateWordHandler(IBabDictionary dic, uint line, uint line2);

	/// <summary>
	/// Delegate for DictImportOverWriteWordHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line number</param>
	/// <param name="line2">Always 0</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportOverWriteWordHandler(IBabDictionary dic, uint line, uint line2);

	/// <summary>
	/// Delegate for DictImportInvalidPhonemeHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line number</param>
	/// <param name="phoneme">String</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportInvalidPhonemeHandler(IBabDictionary dic, uint line, string phoneme);

	/// <summary>
	/// Delegate for DictImportInvalidNatureNameHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="line">Line number</param>
	/// <param name="naturename">Invalid nature given</param>
	/// <returns>Action performed by the import methode</returns>
	public delegate BabTtsDictProcActions DictImportInvalidNatureNameHandler(IBabDictionary dic, uint line, string naturename);

	/// <summary>
	/// Delegate for DictImportOverWriteWordInfoHandler event
	/// </summary>
	/// <param name="dic">Dictionary</param>
	/// <param name="word">Word or phonetic</param>
	/// <param name="overwriteinfo">Information about the conflict</param>
	/// <returns>Action performed by the import method</returns>
	public delegate BabTtsDictProcActions DictImportOverWriteWordInfoHandler(IBabDictionary dic, string word, OverwriteInfo overwriteinfo);

	#endregion // Delegates

	/// <summary>
	/// Represent a TTS phoneme
	/// </summary>
	[Description("Represent a phoneme")]
	public interface IBabPhoneme
	{
		/// <summary>
		/// Phoneme ID
		/// </summary>
		[Description("ID of the phoneme")]
		int ID {get;}

		/// <summary>
		/// Engine phoneme
		/// </summary>
		string EnginePhoneme {get;}

		/// <summary>
		/// IPA Symbol
		/// </summary>
		char IPASymbol {get;}

		/// <summary>
		/// Example word
		/// </summary>
		string ExampleWord {get;}
	}

	/// <summary>
	/// Represents a dictionnary object
	/// </summary>
	public interface IBabDictionary
	{
		/// <summary>
		/// Unloads this dictionary from the engine. Results are reported as a BabTtsError code
		/// rather than thrown, so callers must check the return value.
		/// </summary>
		BabTtsError Unload();
		/// <summary>
		/// Saves the dictionary back to the file it was loaded from.
		/// </summary>
		BabTtsError Save();
		/// <summary>
		/// Saves the dictionary under the given file name.
		/// </summary>
		BabTtsError Save(string filename);
		/// <summary>
		/// Sets the dictionary password from the two strings. Their meaning is not defined by this
		/// interface, so pass them exactly as the engine expects.
		/// </summary>
		BabTtsError SetPassword(string Str1, string Str2);
		/// <summary>
		/// Adds a word with its transcription. The BabTtsWordType values are distinct single bits
		/// (0 is unknown), so each value names one word type.
		/// </summary>
		BabTtsError AddWord(string word, string transcription, BabTtsWordType wordtype);
		/// <summary>
		/// Removes a word from the dictionary. The outcome, including a missing word, comes back as
		/// a BabTtsError.
		/// </summary>
		BabTtsError RemoveWord(string word);
		/// <summary>
		/// Returns the transcription and word type of a word through out parameters. Read them only
		/// when the returned BabTtsError reports success.
		/// </summary>
		BabTtsError GetWordTrans(string word, out string transcription, out BabTtsWordType wordtype);
		/// <summary>
		/// Same signature as AddWord. The Ex members form a parallel set alongside the members
		/// without the suffix.
		/// </summary>
		BabTtsError AddWordEx(string word, string transcription, BabTtsWordType wordtype);
		/// <summary>
		/// Same signature as RemoveWord, in the Ex set.
		/// </summary>
		BabTtsError RemoveWordEx(string word);
		/// <summary>
		/// Gets the transcription and word type of a word
		/// </summary>
		BabTtsError GetWordTransEx(string word, out string transcription, out BabTtsWordType wordtype);

		/// <summary>
		/// Import a dictionary using a defined format.
		/// </summary>
		BabTtsError Import( string buffer, BabTtsImportFlags flags );

		/// <summary>
		/// Writes the dictionary to a file in the form chosen by the export flags.
		/// </summary>
		BabTtsError Export( string filename, BabTtsExportFlags flags );

		/// <summary>
		/// Number of entries in the dictionary. It is an int, the same type as Entries.Count.
		/// </summary>
		int NumEntries { get; }
		/// <summary>
		/// Error code of the last operation on this dictionary, kept separately from the engine's
		/// own LastError.
		/// </summary>
		BabTtsError LastError { get; }
		/// <summary>
		/// Modified state, exposed as an int rather than a bool. Compare it against zero instead of
		/// a fixed value.
		/// </summary>
		int IsModified {get;}

		/// <summary>
		/// Lets the dictionary be switched on or off while it stays loaded.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Dictionary information structure, which can be both read and written.
		/// </summary>
		BABTTSDICTINFO Info { get; set; }
		/// <summary>
		/// Indexed view of the entries, using int indexes.
		/// </summary>
		IBabDictionaryEntries Entries { get; }

		/// <summary>
		/// Gets the word at a position. The index is UInt32 here but int in Entries, so convert it
		/// when moving between the two.
		/// </summary>
		BabTtsError GetEntry(UInt32 dwIndex, out string word);
		/// <summary>
		/// Counterpart of GetEntry in the Ex set, with the same index type and out parameter.
		/// </summary>
		BabTtsError GetEntryEx(UInt32 dwIndex, out string word);
	}

	/// <summary>
	/// Represents a phoneme collection
	/// </summary>
	[Description("Collection of phonemes")]
	public interface IBabPhonemes : IEnumerable
	{
		/// <summary>
		/// Loads the phonemes for a voice
		/// </summary>
		/// <param name="voiceName">Voice name to get phonemes</param>
		[Description("Load the phonemes for a specific voice")]
		void LoadPhonemes( string voiceName );

		/// <summary>
		/// Total number of phonemes. It is a uint while the indexer takes an int, so cast it when
		/// looping.
		/// </summary>
		uint Count { get; }
		/// <summary>
		/// Number of phonemes loaded, which is filled by LoadPhonemes for one voice.
		/// </summary>
		uint NumLoaded { get; }
		/// <summary>
		/// Phoneme at a position, using an int index against the uint Count.
		/// </summary>
		IBabPhoneme this[int index] {get;}
	}

	/// <summary>
	/// Represents a dictionary entries collection
	/// </summary>
	public interface IBabDictionaryEntries : IEnumerable
	{
		/// <summary>
		/// Number of entries. It should agree with IBabDictionary.NumEntries for the same
		/// dictionary.
		/// </summary>
		int Count { get; }
		/// <summary>
		/// Entry word at a position. It is read-only; change entries through AddWord or RemoveWord.
		/// </summary>
		string this [int index] { get ; }
	}

	/// <summary>
	/// Represents a dictionaries collection
	/// </summary>
	public interface IBabDictionaries : IEnumerable
	{
		/// <summary>
		/// Load a dictionary
		/// </summary>
		/// <param name="filename">File to load</param>
		/// <returns>Dictionary object</returns>
		[Description("Load a new dictionary")]
		IBabDictionary Load(string filename);

		/// <summary>
		/// Save all dictionaries
		/// </summary>
		[Description("Save all dictionaries")]
		BabTtsError SaveAll();

		/// <summary>
		/// Unloads all dictionaries
		/// </summary>
		[Description("Unloads all dictionaries")]
		BabTtsError UnloadAll();

		//
		// Properties
		//

		/// <summary>
		/// Number of loadable dictionary
		/// </summary>
		int Count{get;}

		/// <summary>
		/// Number of loaded dictionary
		/// </summary>
		int NumLoaded{get;}

		/// <summary>
		/// Engine max dictionaries
		/// </summary>
		int Max{get;}

		/// <summary>
		/// Access a dictionary by index
		/// </summary>
		IBabDictionary this [int index] {get ;}
	}
}
