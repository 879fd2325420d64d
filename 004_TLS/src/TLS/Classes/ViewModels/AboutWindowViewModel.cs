using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Texts of the about dialog: program, version, edition and the licences that are active.
/// </summary>
public class AboutWindowViewModel : BaseViewModel
{
    public string ProgramName => Statics.ProgramName;

    public string Version => Statics.Version;

    public string YearVersion => Statics.YearVersion;

    public Edition Edition => Statics.MaxEdition;

    public bool Licensed => Statics.Licensed;

    public LicenseStatics LicenseStatics => LicenseStatics.Instance;

    public ICommand ShowComponentsUsedCommand => new DelegateCommand(async () =>
    {
        await DialogHost.Show(new AboutComponentsUsedControl { DataContext = this }, "RootDialog");
    });

    public ICommand OpenWebsiteCommand => new DelegateCommand(() => ProcessHelper.OpenInDefaultBrowser(Statics.DocumentationWesbite));
}
