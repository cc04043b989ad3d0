/*
 * Plain enum where zero, NONE, is the default and values 4–5 are skipped.
 */
namespace BriteNia.BabTTS4Net
{
    public enum LicType
    {
        LIC_TYPE_NONE = 0,
        LIC_TYPE_SOFT = 1,
        LIC_TYPE_DONGLE = 2,
        LIC_TYPE_BUNDLING = 3,
        LIC_TYPE_USB = 6
    }
}
