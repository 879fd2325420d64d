/*
 * Code-behind for the color styles editor; its constructor only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using TLS.Classes.ViewModels;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for ColorStylesEditorControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class ColorStylesEditorControl
{
	public ColorStylesEditorControl()
	{
		InitializeComponent();
	}
}
