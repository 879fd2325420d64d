/*
 * Holds everything needed to show one label preview: an identifier, a media type, the color style,
 * border style and label description files, the label document and the advanced options. Every
 * property setter returns early when the new value equals the stored one, and otherwise stores it
 * and raises a change notification.
 */
namespace TLS.Classes.ViewModels;

using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.ViewModels.Shared;

/// <summary>
/// The primary constructor takes no parameters, so every field starts at its default value.
/// </summary>
public class AlignmentPreviewViewModel() : BaseViewModel
{
    /// <summary>
    /// Non-nullable reference fields without initializers are null until their properties are set,
    /// and _advancedOptions starts at the enum's zero value.
    /// </summary>
    private AdvancedOptions _advancedOptions;
    private SignableJsonFile<BorderStyle> _borderStyle;
    private SignableJsonFile<ColorStyle> _colorStyle;
    private SignableJsonFile<LabelDescription> _labelDescription;
    private string? _identifier;

    /// <summary>
    /// Comparing strings with == checks their content, so assigning an equal string raises no
    /// notification.
    /// </summary>
    public string? Identifier
    {
        get => _identifier;
        set
        {
            if (_identifier == value)
            {
                return;
            }

            _identifier = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// These two fields are declared among the properties but work like the other backing fields.
    /// </summary>
    private LabelDocument? _labelDocument;
    private string? _mediaType;

    public string? MediaType
    {
        get => _mediaType;
        set
        {
            if (_mediaType == value)
            {
                return;
            }

            _mediaType = value;
            OnPropertyChanged();
        }
    }

    public SignableJsonFile<ColorStyle> ColorStyle
    {
        get => _colorStyle;
        set
        {
            if (_colorStyle == value)
            {
                return;
            }

            _colorStyle = value;
            OnPropertyChanged();
        }
    }

    public SignableJsonFile<BorderStyle> BorderStyle
    {
        get => _borderStyle;
        set
        {
            if (_borderStyle == value)
            {
                return;
            }

            _borderStyle = value;
            OnPropertyChanged();
        }
    }

    public SignableJsonFile<LabelDescription> LabelDescription
    {
        get => _labelDescription;
        set
        {
            if (_labelDescription == value)
            {
                return;
            }

            _labelDescription = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The document may be null, and a setter call whose value equals the current one leaves the
    /// property unchanged without a notification.
    /// </summary>
    public LabelDocument? LabelDocument
    {
        get => _labelDocument;
        set
        {
            if (_labelDocument == value)
            {
                return;
            }

            _labelDocument = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Uses the same flags type that AdvancedOptionsWindowViewModel reads back from its checked
    /// list.
    /// </summary>
    public AdvancedOptions AdvancedOptions
    {
        get => _advancedOptions;
        set
        {
            if (_advancedOptions == value)
            {
                return;
            }

            _advancedOptions = value;
            OnPropertyChanged();
        }
    }
}
