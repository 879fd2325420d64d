/*
 * Code-behind for the color styles editor settings; its constructor only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for ColorStylesEditorSettingsControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class ColorStylesEditorSettingsControl
{
	public ColorStylesEditorSettingsControl()
	{
		InitializeComponent();
	}
}
