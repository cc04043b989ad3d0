/*
 * Declares a delegate type that takes a BABTTSPHONEINFO value and returns an int.
 */
using BriteNia.BabTTSNet;
namespace BriteNia.BabTTS4Net
{
    public delegate int PhoneHandler(BABTTSPHONEINFO phone);
}
