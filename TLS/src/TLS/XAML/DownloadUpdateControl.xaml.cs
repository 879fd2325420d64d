using System.Diagnostics.CodeAnalysis;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for DownloadUpdateControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class DownloadUpdateControl
{
	/// <summary>
	/// The view model is assigned externally through the DataContext.
	/// </summary>
	public DownloadUpdateControl()
	{
		this.InitializeComponent();
	}
}
