/*
 * Collects the English defaults for the options window: its title, a language group and a proxy
 * group. The language group has an automatic-detection button and a signature-status label. The
 * proxy group offers three modes, each with a short radio caption and a longer explanatory label.
 * Every text is a UiTranslationItem held in a private field and exposed by a property. The setter
 * returns early on a value equal under ==, and otherwise stores the item and calls
 * OnPropertyChanged with the property name as a string. Only the language-detection item also
 * carries a ToolTip.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// OnPropertyChanged, used by each setter, is not declared in this class, so it comes from
/// BaseLocalization or an ancestor.
/// </summary>
public class SettingsLocalization : BaseLocalization
{

    /// <summary>
    /// The three proxy modes come in radio/label pairs: NoProxy, AutoDetectProxy and ManualProxy
    /// each have a short caption and a sentence explaining it. Translating one half without the
    /// other leaves the pair mismatched.
    /// </summary>
    private UiTranslationItem _autoDetectProxyLabel = new()
    {
        Text = "Use the operating system's proxy settings when connecting to the internet.",
    };

    private UiTranslationItem _autoDetectProxyRadio = new()
    {
        Text = "Auto Detect",
    };

    /// <summary>
    /// Text is the button caption and ToolTip the hover help. The tooltip says English is used when
    /// the system language is not available.
    /// </summary>
    private UiTranslationItem _detectLanguageButton = new()
    {
        Text = "Detect Language Automatically",
        ToolTip = "Use the language configured in your operating system. If not available, English will be used.",
    };

    private UiTranslationItem _languageGroup = new()
    {
        Text = "Language",
    };

    private UiTranslationItem _manualProxyLabel = new()
    {
        Text = "Define your own proxy settings. If you don't know the correct settings, contact your administrator or ISP.",
    };

    private UiTranslationItem _manualProxyRadio = new()
    {
        Text = "Custom Proxy Settings",
    };

    private UiTranslationItem _noProxyLabel = new()
    {
        Text = "Connect directly to the internet and ignore operating system proxy settings.",
    };

    private UiTranslationItem _noProxyRadio = new()
    {
        Text = "No Proxy",
    };

    private UiTranslationItem _proxyGroup = new()
    {
        Text = "Proxy",
    };

    private UiTranslationItem _title = new()
    {
        Text = "Options",
    };

    /// <summary>
    /// Refers to a standard language pack. TemplatesEditorLocalization keeps its own item with
    /// near-identical wording about templates, so the two are translated independently.
    /// </summary>
    private UiTranslationItem _validSignatureLabel = new()
    {
        Text = "This standard language pack has a valid signature",
    };

    public UiTranslationItem Title
    {
        get => _title;
        set
        {
            // Returning on equality keeps repeated assignments of the same item from calling
            // OnPropertyChanged.
            if (_title == value)
            {
                return;
            }

            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public UiTranslationItem ProxyGroup
    {
        get => _proxyGroup;
        set
        {
            if (_proxyGroup == value)
            {
                return;
            }

            _proxyGroup = value;
            OnPropertyChanged("ProxyGroup");
        }
    }

    public UiTranslationItem LanguageGroup
    {
        get => _languageGroup;
        set
        {
            if (_languageGroup == value)
            {
                return;
            }

            _languageGroup = value;
            OnPropertyChanged("LanguageGroup");
        }
    }

    public UiTranslationItem DetectLanguageButton
    {
        get => _detectLanguageButton;
        set
        {
            if (_detectLanguageButton == value)
            {
                return;
            }

            _detectLanguageButton = value;
            OnPropertyChanged("DetectLanguageButton");
        }
    }

    public UiTranslationItem ValidSignatureLabel
    {
        get => _validSignatureLabel;
        set
        {
            if (_validSignatureLabel == value)
            {
                return;
            }

            _validSignatureLabel = value;
            OnPropertyChanged("ValidSignatureLabel");
        }
    }

    public UiTranslationItem NoProxyRadio
    {
        get => _noProxyRadio;
        set
        {
            if (_noProxyRadio == value)
            {
                return;
            }

            _noProxyRadio = value;
            OnPropertyChanged("NoProxyRadio");
        }
    }

    public UiTranslationItem NoProxyLabel
    {
        get => _noProxyLabel;
        set
        {
            if (_noProxyLabel == value)
            {
                return;
            }

            _noProxyLabel = value;
            OnPropertyChanged("NoProxyLabel");
        }
    }

    public UiTranslationItem AutoDetectProxyRadio
    {
        get => _autoDetectProxyRadio;
        set
        {
            if (_autoDetectProxyRadio == value)
            {
                return;
            }

            _autoDetectProxyRadio = value;
            OnPropertyChanged("AutoDetectProxyRadio");
        }
    }

    public UiTranslationItem AutoDetectProxyLabel
    {
        get => _autoDetectProxyLabel;
        set
        {
            if (_autoDetectProxyLabel == value)
            {
                return;
            }

            _autoDetectProxyLabel = value;
            OnPropertyChanged("AutoDetectProxyLabel");
        }
    }

    public UiTranslationItem ManualProxyRadio
    {
        get => _manualProxyRadio;
        set
        {
            if (_manualProxyRadio == value)
            {
                return;
            }

            _manualProxyRadio = value;
            OnPropertyChanged("ManualProxyRadio");
        }
    }

    public UiTranslationItem ManualProxyLabel
    {
        get => _manualProxyLabel;
        set
        {
            if (_manualProxyLabel == value)
            {
                return;
            }

            _manualProxyLabel = value;
            // The string passed must match the property name exactly. The compiler does not check
            // it, so a rename needs it updated too.
            OnPropertyChanged("ManualProxyLabel");
        }
    }
}
