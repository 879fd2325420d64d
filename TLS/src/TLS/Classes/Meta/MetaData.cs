/*
 * Holds a set's descriptive metadata (language, author, name, version, supported labels) as
 * change-notifying properties that Newtonsoft.Json serializes. Each setter returns early on an
 * equal value, so OnPropertyChanged fires only on real changes. Culture is not stored; it is
 * computed from Language.
 */
using System.Linq;
using Newtonsoft.Json;
using TLS.Classes.Localization;

namespace TLS.Classes.Meta;

public class MetaData : NotifyPropertyChanged
{
    private string _author;
    private string _language;
    private string _name;
    private string _supportedLabels;
    private string _version;

    [JsonIgnore]
    public System.Globalization.CultureInfo Culture
    {
        // Returns the first culture in MetaDataCultures whose lowercased two-letter name equals
        // Language, or null if none matches. A Language value containing uppercase letters
        // therefore never matches.
        get => LanguageStatics.MetaDataCultures.FirstOrDefault(item => item.TwoLetterISOLanguageName.ToLower() == Language);
        // Stores only the lowercased two-letter code, so assigning the en-US culture sets Language
        // to "en" and the region is lost.
        set => Language = value.TwoLetterISOLanguageName.ToLower();
    }

    public string Language
    {
        get => _language;
        set
        {
            if (_language == value)
            {
                return;
            }

            _language = value;
            OnPropertyChanged();
        }
    }

    public string Author
    {
        get => _author;
        set
        {
            if (_author == value)
            {
                return;
            }

            _author = value;
            OnPropertyChanged();
        }
    }

    public string Name
    {
        get => _name;
        set
        {
            if (_name == value)
            {
                return;
            }

            _name = value;
            OnPropertyChanged();
        }
    }

    public string Version
    {
        get => _version;
        set
        {
            if (_version == value)
            {
                return;
            }

            _version = value;
            OnPropertyChanged();
        }
    }

    public string SupportedLabels
    {
        get => _supportedLabels;
        set
        {
            if (_supportedLabels == value)
            {
                return;
            }

            _supportedLabels = value;
            OnPropertyChanged();
        }
    }
}
