using System.Drawing;

namespace TLS.Classes.Extensions
{
	/// <summary>
	/// General use extensions for colors
	/// </summary>
	public static class ColorExtensions
	{
		/// <summary>
		/// Convert our color to a "string" representation of its red, green and blue components
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public static string ToRgbString(this Color color)
		{
			// Alpha is dropped; for example R=255, G=128, B=0 gives "255,128,0".
			return $"{color.R},{color.G},{color.B}";
		}

		/// <summary>
		/// Reads a colour written as hex ("#RGB", "#RRGGBB", "#AARRGGBB"), as decimal components
		/// ("R,G,B" or "A,R,G,B") or as a known colour name. Null, empty or unreadable text gives null.
		/// </summary>
		public static Color? StringToColor(this string? s)
		{
			if (string.IsNullOrWhiteSpace(s))
				return null;

			s = s.Trim();
			try
			{
				if (s.StartsWith('#'))
				{
					if (s.Length == 9)
						return Color.FromArgb(int.Parse(s.AsSpan(1), System.Globalization.NumberStyles.HexNumber));
					return ColorTranslator.FromHtml(s);
				}

				if (s.Contains(','))
				{
					var parts = s.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
						.Select(item => Math.Clamp(int.Parse(item), 0, 255)).ToArray();
					return parts.Length switch
					{
						3 => Color.FromArgb(parts[0], parts[1], parts[2]),
						4 => Color.FromArgb(parts[0], parts[1], parts[2], parts[3]),
						_ => null
					};
				}

				var named = Color.FromName(s);
				return named.IsKnownColor ? named : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// "#RRGGBB" for an opaque colour, else "#AARRGGBB"; null stays null. StringToColor reads it back.
		/// </summary>
		public static string? ColorToHexString(this Color? color)
		{
			if (color is not { } c)
				return null;

			return c.A == 255 ? $"#{c.R:X2}{c.G:X2}{c.B:X2}" : $"#{c.A:X2}{c.R:X2}{c.G:X2}{c.B:X2}";
		}

		/// <summary>
		/// The complementary colour (each of red, green and blue subtracted from 255), same alpha; null stays null.
		/// </summary>
		public static Color? Inverse(this Color? color)
		{
			return color is { } c ? Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B) : null;
		}
	}
}
