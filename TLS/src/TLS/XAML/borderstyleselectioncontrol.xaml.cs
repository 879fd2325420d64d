/*
 * Code-behind for the border style selection control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TLS.Classes.Extensions;
using TLS.XAML.Components;

namespace TLS.XAML
{
	public partial class BorderStyleSelectionControl
	{
		public BorderStyleSelectionControl()
		{
			InitializeComponent();
		}
	}
}
