using System.Collections.ObjectModel;
using System.Globalization;
using TLS.Classes.Json;

namespace TLS.Classes.Localization;

/// <summary>
/// The loaded languages and the choice between them. A null language id means "detect": the
/// language whose Iso6391Code matches the Windows UI language, else English, else the first one.
/// </summary>
public static class LanguageStatics
{
    /// <summary>
    /// Filled at start by InitService from the languages folders.
    /// </summary>
    public static ObservableCollection<SignableJsonFile<Translation>> LanguagesCollection { get; set; } = [];

    /// <summary>
    /// Raised after Language.Instance.CurrenTranslation was replaced; view models refresh all their texts.
    /// </summary>
    public static event EventHandler? LanguageChanged;

    /// <summary>
    /// One neutral culture per two-letter code, sorted by display name; the choices for a file's
    /// metadata language.
    /// </summary>
    public static List<CultureInfo> MetaDataCultures { get; } = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
        .Where(culture => culture.TwoLetterISOLanguageName.Length == 2 && !culture.Equals(CultureInfo.InvariantCulture))
        .GroupBy(culture => culture.TwoLetterISOLanguageName.ToLowerInvariant())
        .Select(group => group.First())
        .OrderBy(culture => culture.DisplayName, StringComparer.CurrentCultureIgnoreCase)
        .ToList();

    /// <summary>
    /// The language with this id; for null or an unknown id the detected one. Null only when no
    /// language was loaded.
    /// </summary>
    public static SignableJsonFile<Translation>? LanguageFromId(Guid? id)
    {
        return LanguagesCollection.FirstOrDefault(item => id != null && item.Data?.Guid == id)
               ?? LanguageFromIsoCode(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
               ?? LanguageFromIsoCode("en")
               ?? LanguagesCollection.FirstOrDefault();
    }

    private static SignableJsonFile<Translation>? LanguageFromIsoCode(string isoCode)
    {
        return LanguagesCollection.FirstOrDefault(item => string.Equals(item.Data?.Iso6391Code, isoCode, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Stores the choice in the user settings (null = detect) and switches the texts to it. Without
    /// any language file the built-in English texts stay.
    /// </summary>
    public static void SetDesiredLanguage(Guid? id)
    {
        Statics.UserSettings.LanguageId = id;
        Language.Instance.CurrenTranslation = LanguageFromId(id)?.Data ?? new Translation();
        LanguageChanged?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>
    /// Two-letter code of the language shown, e.g. "en"; picks localized template names.
    /// </summary>
    public static string GetLocalizationIsoCode()
    {
        return Language.Instance.CurrenTranslation.Iso6391Code ?? "en";
    }
}
