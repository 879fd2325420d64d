/*
 * Provides display names for the kinds of element an info label can contain, such as label count,
 * offsets, date and time, line break, template name, text and image. Each is a plain string
 * property with an English default. Unlike the other localization nodes, these hold strings rather
 * than UiTranslationItem objects, so the setter's == check compares text by value. FromName
 * fetches one of these names from a property name held as a string, using reflection instead of a
 * switch.
 */
using TLS.Properties;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class InfoLabelVariablesLocalization : BaseLocalization
{
    /// <summary>
    /// UsedImplicitly marks these properties as referenced, since they can be reached by name
    /// through FromName rather than by direct property access.
    /// </summary>
    [UsedImplicitly]
    public string LabelCountElement
    {
        get => _labelCountElement;
        set
        {
            // Because string == compares content, assigning an equal string from another source
            // still returns here without notifying.
            if (_labelCountElement == value)
                return;

            _labelCountElement = value;
            OnPropertyChanged(nameof(LabelCountElement));
        }
    }

    [UsedImplicitly]
    public string FirstLabelElement
    {
        get => _firstLabelElement;
        set
        {
            if (_firstLabelElement == value)
                return;

            _firstLabelElement = value;
            OnPropertyChanged(nameof(FirstLabelElement));
        }
    }

    [UsedImplicitly]
    public string LastLabelElement
    {
        get => _lastLabelElement;
        set
        {
            if (_lastLabelElement == value)
                return;

            _lastLabelElement = value;
            OnPropertyChanged(nameof(LastLabelElement));
        }
    }

    [UsedImplicitly]
    public string OffsetTopElement
    {
        get => _offsetTopElement;
        set
        {
            if (_offsetTopElement == value)
                return;

            _offsetTopElement = value;
            OnPropertyChanged(nameof(OffsetTopElement));
        }
    }

    [UsedImplicitly]
    public string OffsetLeftElement
    {
        get => _offsetLeftElement;
        set
        {
            if (_offsetLeftElement == value)
                return;

            _offsetLeftElement = value;
            OnPropertyChanged(nameof(OffsetLeftElement));
        }
    }

    [UsedImplicitly]
    public string SimpleDateTimeElement
    {
        get => _simpleDateTimeElement;
        set
        {
            if (_simpleDateTimeElement == value)
                return;

            _simpleDateTimeElement = value;
            OnPropertyChanged(nameof(SimpleDateTimeElement));
        }
    }

    [UsedImplicitly]
    public string FormattedDateTimeElement
    {
        get => _formattedDateTimeElement;
        set
        {
            if (_formattedDateTimeElement == value)
                return;

            _formattedDateTimeElement = value;
            OnPropertyChanged(nameof(FormattedDateTimeElement));
        }
    }

    [UsedImplicitly]
    public string NewLineElement
    {
        get => _newLineElement;
        set
        {
            if (_newLineElement == value)
                return;

            _newLineElement = value;
            OnPropertyChanged(nameof(NewLineElement));
        }
    }

    [UsedImplicitly]
    public string TemplateNameElement
    {
        get => _templateNameElement;
        set
        {
            if (_templateNameElement == value)
                return;

            _templateNameElement = value;
            OnPropertyChanged(nameof(TemplateNameElement));
        }
    }

    [UsedImplicitly]
    public string TextElement
    {
        get => _textElement;
        set
        {
            if (_textElement == value)
                return;

            _textElement = value;
            OnPropertyChanged(nameof(TextElement));
        }
    }

    [UsedImplicitly]
    public string ImageElement
    {
        get => _imageElement;
        set
        {
            if (_imageElement == value)
                return;

            _imageElement = value;
            OnPropertyChanged(nameof(ImageElement));
        }
    }

    /// <summary>
    /// Looks up a public instance property with exactly this case-sensitive name and returns its
    /// value, so with the defaults below FromName("TextElement") returns "Text". An unknown name
    /// yields null through ?., and a null name makes GetProperty throw ArgumentNullException. A
    /// matching public property whose value is not a string would make the cast throw
    /// InvalidCastException.
    /// </summary>
    public string FromName(string name)
    {
        return (string)GetType()
            .GetProperty(name)?
            .GetValue(this);
    }

    /// <summary>
    /// The fields are in alphabetical order except _imageElement at the end; the order has no
    /// effect because lookups go by property name.
    /// </summary>
    private string _firstLabelElement = "First Label";
    private string _formattedDateTimeElement = "Current Date and Time (Formatted)";
    private string _labelCountElement = "Label Count";
    private string _lastLabelElement = "Last Label";
    private string _newLineElement = "Line Break";
    private string _offsetLeftElement = "Offset Left";
    private string _offsetTopElement = "Offset Top";
    private string _simpleDateTimeElement = "Current Date and Time";
    private string _templateNameElement = "Template Name";
    private string _textElement = "Text";
    private string _imageElement = "Image";
}
