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
	}
}
