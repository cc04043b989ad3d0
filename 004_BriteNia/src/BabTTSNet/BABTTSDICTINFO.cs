using System;
using System.ComponentModel;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Pairs an existing transcription with the one that would replace it.
    /// </summary>
    public class OverwriteInfo
    {
        public String existing;
        public String replace;
    }

    public class BABTTSDICTINFO
    {
        public String Filename;       // Basename
        public String Language;       // Language
        public String Version;        // Version
        public UInt32 dwNumEntries;   // Number of entries loaded in dictionary
        public UInt32 dwRevision;     // Revision number
        /// <summary>
        /// Signed 32-bit seconds since 1970, so a value of 0 is 1 January 1970 UTC.
        /// </summary>
        public Int32 tCreated;        // Creation time (Unix timestamp)
        public Int32 tModified;       // Last modified time (Unix timestamp)
        /// <summary>
        /// Possibe values combined by OR :
        /// - PROP_ENABLED (File) - dictionary is enabled
        /// - PROP_READONLY (File)- dictionary is readonly
        /// - PROP_LOADED (Stream) - dictionary is loaded in memory
        /// - PROP_NPW	  (Stream) - Dico has no password set (Case insensitive) 
        /// - PROP_NPWCS  (Stream) - Dico not stored with Password Case sensitive option
        /// </summary>
        public BabTtsDictProperties dwProperties;
        public String Description;
        public String Diconame;
    }
}
