/*
 * Code-behind for a resizable color style selection control; it only loads its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for ColorStyleSelectionControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class ColorStyleSelectionControl : ResizableUserControl
{
	public ColorStyleSelectionControl()
	{
		InitializeComponent();
	}
}
