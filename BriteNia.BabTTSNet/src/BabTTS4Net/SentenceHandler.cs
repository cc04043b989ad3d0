/*
 * Declares a delegate type that takes a BABTTSUNITINFO value and returns an int.
 */
using BriteNia.BabTTSNet;
namespace BriteNia.BabTTS4Net
{
    public delegate int SentenceHandler(BABTTSUNITINFO unit);
}
