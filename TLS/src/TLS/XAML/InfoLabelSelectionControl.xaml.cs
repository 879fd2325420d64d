/*
 * Code-behind for a resizable info label selection control; its constructor only loads the XAML.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelSelectionControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelSelectionControl : ResizableUserControl
{
	public InfoLabelSelectionControl()
	{
		this.InitializeComponent();
	}
}
