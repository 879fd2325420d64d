using System.Drawing;

namespace TapeLabelStudio.Resources
{
	/// <summary>
	/// The program's icon and images: blank placeholders.
	/// </summary>
	public static class Images
	{
		public static Icon tapelabelstudio => Icon.FromHandle(new Bitmap(32, 32).GetHicon());

		public static Image _readonly => new Bitmap(16, 16);
	}
}
