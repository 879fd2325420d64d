using System.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.ColorStyles
{
    /// <summary>
    /// Provides helper methods for working with <see cref="ColorStyleTriple"/> instances,
    /// resolving color references between the foreground, background, and border slots.
    /// </summary>
    public static class ColorStyleColorExtensions
    {
        /// <summary>
        /// Converts a color string into a <see cref="Color"/>, resolving
        /// special operator-based references ("InverseBackground", "InverseBorder", or
        /// "InverseText") against the provided <paramref name="colorStyleTriple"/>'s
        /// background, border, and foreground colors respectively. Any other string is
        /// parsed as a color literal.
        /// </summary>
        /// <param name="s">The color string to parse - a normal color literal or one of the
        /// <see cref="ColorStyleColorOperator"/> enum values (InverseBackground, InverseBorder, InverseText).</param>
        /// <param name="colorStyleTriple">The triple used to resolve an operator into a concrete color.</param>
        /// <returns>The parsed or resolved <see cref="Color"/>.</returns>
        public static Color? ColorStyleColorStringToColor(string s, ColorStyleTriple colorStyleTriple)
        {
            // Enum.TryParse also accepts numeric strings such as "1" and comma-separated names, so
            // those resolve as operators rather than literals. A null string fails the parse and
            // falls through to the literal parse below.
            if (Enum.TryParse<ColorStyleColorOperator>(s, out var triOp))
                return triOp switch
                {
                    ColorStyleColorOperator.InverseBackground => colorStyleTriple.BackgroundColor.Inverse(),
                    ColorStyleColorOperator.InverseBorder => colorStyleTriple.BorderColor.Inverse(),
                    ColorStyleColorOperator.InverseText => colorStyleTriple.ForegroundColor.Inverse(),
                    _ => s.StringToColor(),
                };

            // Reached for any string that is not an operator name, including hex codes and named
            // colors.
            return s.StringToColor();
        }
    }
}
