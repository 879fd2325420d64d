/*
 * Holds optional foreground, background and border colors, each left null when it is not set.
 */
using System.Drawing;

namespace TapeLabelStudioLegacySupport.ColorStyle
{
    public class LegacyColorStyleTriple
    {
        public Color? Foreground { get; set; }
        public Color? Background { get; set; }
        public Color? Border { get; set; }
    }
}
