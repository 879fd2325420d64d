/*
 * Code-behind for the text info label element editor; its constructor only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelElementTextEditorControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelElementTextEditorControl
{
	public InfoLabelElementTextEditorControl()
	{
		this.InitializeComponent();
	}
}
