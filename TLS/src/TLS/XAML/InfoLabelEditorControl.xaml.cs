using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelEditorControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelEditorControl
{
	/// <summary>
	/// The view model is provided through the DataContext.
	/// </summary>
	public InfoLabelEditorControl()
	{
		InitializeComponent();
	}
}
