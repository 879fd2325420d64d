/*
 * Code-behind for the border styles editor; it only loads its XAML.
 */
using System.Windows.Controls;

namespace TLS.XAML
{
	public partial class BorderStylesEditorControl
	{
		public BorderStylesEditorControl()
		{
			InitializeComponent();
		}
	}
}
