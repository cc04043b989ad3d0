using System;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Plain fields with no marshalling layout; the engine's values are copied into them member by
    /// member.
    /// </summary>
    public class BABTTSUNITINFO
    {
        public UInt32 dwPos;
        public UInt32 dwLength;
        public UInt32 dwTimeStamp;
        public UInt32 dwDuration;
    }
}
