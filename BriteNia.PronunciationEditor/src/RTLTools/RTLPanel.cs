using System.Windows.Forms;

namespace RTLTools
{
    /// <summary>
    /// Panel that support RightToLeft
    /// </summary>
    public class RTLPanel : Panel
    {
        /// <summary>
        /// Control the draw orientation
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                return Control_RTF(base.CreateParams, base.RightToLeft);
            }
        }

        /// <summary>
        /// Function for returning CreateParams
        /// </summary>
        /// <param name="CP">The parameter description for CreateParams == CP </param>
        /// <param name="rightToLeft">The parametrer description for rtl_right_to_left == RightToLeft</param>
        /// <returns></returns>
        CreateParams Control_RTF(CreateParams CP, RightToLeft rightToLeft)
        {
            // Only an explicit Yes mirrors the layout; Inherit and No leave the create parameters
            // unchanged.
            if (rightToLeft == RightToLeft.Yes)
            {
                // These are the Win32 styles WS_EX_LAYOUTRTL and WS_EX_NOINHERITLAYOUT, so the
                // panel is mirrored but its child windows do not inherit the mirroring.
                CP.ExStyle |= 0x400000 | 0x00100000;
            }
            return CP;
        }

    }
}
