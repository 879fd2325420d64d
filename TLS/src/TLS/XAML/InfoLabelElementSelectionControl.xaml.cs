/*
 * Code-behind for a resizable info label element selection control; its constructor only loads the
 * XAML.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelElementSelectionControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelElementSelectionControl : ResizableUserControl
{
	public InfoLabelElementSelectionControl()
	{
		this.InitializeComponent();
	}
}
