/*
 * Feature bits that combine with bitwise OR. With [Flags], ToString lists each set name, and no
 * member uses bit 16.
 */
using System;

namespace BriteNia.BabTTS4Net
{
    [Flags]
    public enum LicFeatures
    {
        LIC_FEAT_SAPI4 = 1,
        LIC_FEAT_SAPI5 = 2,
        LIC_FEAT_REALTIME = 4,
        LIC_FEAT_BUFFER = 8,
        LIC_FEAT_PHONETIC = 32,
        LIC_FEAT_NETWORK = 64
    }
}
