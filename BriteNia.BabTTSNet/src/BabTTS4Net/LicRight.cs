/*
 * Power-of-two values without [Flags], so a combined value prints as a number.
 */
namespace BriteNia.BabTTS4Net
{
    public enum LicRight
    {
        LIC_RIGHT_NOLIC = 1,
        LIC_RIGHT_COM = 2,
        LIC_RIGHT_EVAL = 4,
        LIC_RIGHT_UNAVAILABLE = 64
    }
}
