using TapeLabels.Forms;
using TapeLabelStudio.UIComponents.SettingsBox;

namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Border style listbox
	/// </summary>
	public sealed class TLSBorderStyleListBox : SettingsListBox<TLSXMLBorderStyle>
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		public TLSBorderStyleListBox()
		{
		}
	}
}
