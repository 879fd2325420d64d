using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Texts of the about dialog: program, version, edition and the website link.
/// </summary>
public class AboutWindowViewModel : BaseViewModel
{
    public string ProgramName => Statics.ProgramName;

    public string Version => Statics.Version;

    public string YearVersion => Statics.YearVersion;

    public Edition Edition => Statics.MaxEdition;

    public ICommand OpenWebsiteCommand => new DelegateCommand(() => ProcessHelper.OpenInDefaultBrowser(Flavor.Website));
}
