/*
 * User control whose constructor only loads its XAML; it adds no code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TLS.Classes;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace TLS.XAML
{
	public partial class AdvancedModeAddLabelsControl : UserControl
	{
		public AdvancedModeAddLabelsControl()
		{
			InitializeComponent();
		}
	}
}
