/*
 * Code-behind for the image info label element editor; its constructor only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelElementImageEditorControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelElementImageEditorControl
{
	public InfoLabelElementImageEditorControl()
	{
		this.InitializeComponent();
	}
}
