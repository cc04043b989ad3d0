using System;
using System.ComponentModel;

namespace BriteNia.BabTTSNet
{
    public class BABTTSLICINFO
    {
        /// <summary>
        /// Right and Type are enums and dwFeatures is a set of flag bits.
        /// </summary>
        public LicRight Right;              // License rights
        public LicType Type;                // Type (PERMANENT, TIMED)
        public Int32 dwMaxChannels;         // Max number of channels
        /// <summary>
        /// Compared with dwMaxChannels; for example, 3 of 4 leaves one free channel.
        /// </summary>
        public Int32 dwCurrentChannels;     // Current number of channels
        public LicFeatures dwFeatures;      // License features
        public UInt32 dwRemainingDays;      // Remaining days
    }
}
