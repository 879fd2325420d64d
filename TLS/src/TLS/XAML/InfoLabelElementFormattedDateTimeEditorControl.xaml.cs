/*
 * Code-behind for the formatted date-time info label element editor; its constructor only loads
 * the XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelElementFormattedDateTimeEditorControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelElementFormattedDateTimeEditorControl
{
	public InfoLabelElementFormattedDateTimeEditorControl()
	{
		this.InitializeComponent();
	}
}
