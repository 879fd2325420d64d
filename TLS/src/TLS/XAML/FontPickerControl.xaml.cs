/*
 * Code-behind for a resizable font picker control; its constructor only loads the XAML.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for FontPickerControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class FontPickerControl : ResizableUserControl
{
	public FontPickerControl()
	{
		InitializeComponent();
	}
}
