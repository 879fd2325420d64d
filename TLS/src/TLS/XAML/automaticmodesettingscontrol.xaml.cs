using System.Windows.Controls;

namespace TLS.XAML
{
	/// <summary>
	/// Interaction logic for AutomaticModeSettingsControl.xaml
	/// </summary>
	public partial class AutomaticModeSettingsControl
	{
		/// <summary>
		/// Holds only the generated layout.
		/// </summary>
		public AutomaticModeSettingsControl()
		{
			InitializeComponent();
		}
	}
}
