using TLS.Classes.Licensing;

namespace TLS.Classes;

/// <summary>
/// The licence state for bindings (licence card, main window). The values are those the last
/// LicensingService.CheckLicense wrote to Statics; it calls Refresh when it is done.
/// </summary>
public class LicenseStatics : NotifyPropertyChanged
{
    public static LicenseStatics Instance { get; } = new();

    public bool Licensed => Statics.Licensed;

    public Edition MaxEdition => Statics.MaxEdition;

    public bool IsTrial => Statics.MaxEdition == Edition.Trial;

    public List<JsonLicense> ActiveLicenses => Statics.ActiveLicenses;

    public void Refresh()
    {
        OnPropertyChanged(null);
    }
}
