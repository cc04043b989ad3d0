/*
 * Delegate for a callback that receives a 64-bit unsigned mrk value and returns an int.
 */
namespace BriteNia.BabTTS4Net
{
    public delegate int UserMrkHandler(ulong mrk);
}
