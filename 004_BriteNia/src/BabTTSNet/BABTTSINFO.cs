using System;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Each field is public and unvalidated, and may stay null or zero when the engine gives no
    /// value.
    /// </summary>
    public class BABTTSINFO
    {
        public String Name;           // Basename
        public String Speaker;        // Speaker Name
        public String Language;       // Language
        public String Version;        // Version
        /// <summary>
        /// Enum fields hold whatever the engine returns, which need not match a named member of the
        /// enum.
        /// </summary>
        public BabTtsSamplingRate Freq;
        public BabTtsType Type;
        public BabTtsSynth Synth;
        public BabTtsGender Gender;
        public BabTtsAge Age;
        public String Dialect;
        public String Style;          // NextGen
        public UInt32 dwCodePage;
        public UInt32 dwCharset;      // soon to be obsolete
        public UInt32 dwSpeed;        // Recommended speed
        public UInt16 wLangID;
    }

    /// <summary>
    /// Superset of BABTTSINFO; the size and version fields tell which members the engine filled.
    /// </summary>
    public class BABTTSINFO2
    {
        /// <summary>
        /// Set to the structure's size so that a longer structure can still be recognised later.
        /// </summary>
        public UInt32 dwStructSize;     // To allow for future expansion
        public UInt32 dwStructVersion;  // Structure version number

        public String Name;           // Basename
        public String Speaker;        // Speaker Name
        public String Base;
        public String NlpEngine;      // Engine Name
        public String Language;       // Language
        public String LanguageDisplay;
        public String DataVersion;    // Version
        public String NlpEngineVersion;
        public BabTtsSamplingRate Freq;
        public BabTtsType Type;
        public BabTtsSynth Synth;
        public BabTtsGender Gender;
        public BabTtsAge Age;
        public String LanguageCode;	    // Language Language Code as defined in the ISO-639 standard (ex : "en", "fr")
        public String LanguageISOCode;	// Language ISO-639-3 3-character language code. (ex : "eng", "fra")
        public String Dialect;
        public UInt16 wLangID;
        public UInt32 dwCodePage;
        public String Style;          // Only for Next Gen
        public UInt32 dwSpeed;        // Recommended speed
        public String Path;
        public String LanguagePath;
    }

    /// <summary>
    /// Each byte runs from 0 to 255 along one facial axis, so 128 is about halfway between the two
    /// extremes.
    /// </summary>
    public class BABTTSMOUTH
    {
        public byte bMouthHeight;      // 0 closed - 255 wide open
        public byte bMouthWidth;       // 0 pursed - 255 wide
        public byte bMouthUpturn;      // 0 - no upturn (neutral) - 255 ultra-pleased
        public byte bJawOpen;          // 0 - closed - 255 - wide open
        public byte bTeethUpperVisible;// 0 - cannot see top teeth - 255 - top teeth clearly visible
        public byte bTeethLowerVisible;// 0 - cannot see bottom teeth within mouth - 255 bottom teeth clearly visible
        public byte bTonguePosn;       // 0 - tip of tongue not contacting any teeth - 255 tip of tongue between teeth
        public byte bLipTension;       // 0 - lips loose and relaxed - 255 - lips pursed
    }

    // Overall TTS data structures

    public class BABTTSPHONEINFO
    {
        /// <summary>
        /// Phoneme and viseme use the same code form, built from a character.
        /// </summary>
        public UInt32 dwPhoneme;    // Ex: BabTts.MAKEPHONEME('w')
        public UInt32 dwDuration;   // Duration in ms
        public UInt32 dwViseme;	    // Ex: BabTts.MAKEPHONEME('w')
        /// <summary>
        /// Stays null when no mouth shape was supplied.
        /// </summary>
        public BABTTSMOUTH mouth;
    }
}
