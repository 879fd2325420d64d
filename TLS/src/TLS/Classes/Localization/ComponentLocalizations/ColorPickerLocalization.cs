/*
 * Holds one replaceable title item, defaulting to "Pick a Color".
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// Localization strings for <see cref="Controls.ComponentWindows.ColorPickerWindow"/>
/// </summary>
public class ColorPickerLocalization : BaseLocalization
{
    UiTranslationItem _title = new() { Text = "Pick a Color" };

    public UiTranslationItem Title
    {
        get => _title;

        set
        {
            // Only a different instance gets stored and triggers OnPropertyChanged.
            if (ReferenceEquals(_title, value))
                return;

            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }
}
