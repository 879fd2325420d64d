/*
 * Code-behind for a resizable first label selection control; it only loads its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for FirstLabelSelectionControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class FirstLabelSelectionControl : ResizableUserControl
{
	public FirstLabelSelectionControl()
	{
		InitializeComponent();
	}
}
