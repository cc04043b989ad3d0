/*
 * Native callback delegate signatures, differing only in whether the instance is a pointer.
 */
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
    internal unsafe delegate int delImportCallback(void* inst, uint msg,
        uint w, int l);
    internal delegate int delCallback(uint inst, uint msg, uint w, int l);
}
