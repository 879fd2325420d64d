using System.Drawing;
using System.Windows.Forms;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Colour picking for the editors, on the system colour dialog with custom colours open.
	/// </summary>
	public static class ExtendedColorDialog
	{
		/// <summary>
		/// Returns the chosen colour, or null when the dialog was cancelled.
		/// </summary>
		public static Color? GetColor(Color? initial, MainForm owner)
		{
			using ColorDialog dialog = new ColorDialog { Color = initial ?? Color.Black, FullOpen = true, AnyColor = true };
			return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.Color : null;
		}
	}
}
