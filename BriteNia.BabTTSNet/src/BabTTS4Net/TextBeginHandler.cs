/*
 * Declares a delegate with SentenceHandler's signature; instances still don't convert between the
 * two types.
 */
using BriteNia.BabTTSNet;
namespace BriteNia.BabTTS4Net
{
    public delegate int TextBeginHandler(BABTTSUNITINFO unit);
}
