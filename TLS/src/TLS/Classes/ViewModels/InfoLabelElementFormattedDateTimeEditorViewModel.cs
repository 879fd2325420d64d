using System.Globalization;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state of the formatted date/time element editor: the .NET format string and a preview
/// of the current time in that format.
/// </summary>
public class InfoLabelElementFormattedDateTimeEditorViewModel : BaseViewModel
{
    private string? _format;

    public string? Format
    {
        get => _format;
        set
        {
            if (_format == value)
                return;
            _format = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Preview));
        }
    }

    /// <summary>
    /// An invalid format shows an empty preview instead of throwing.
    /// </summary>
    public string Preview
    {
        get
        {
            try
            {
                return DateTime.Now.ToString(Format, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }
    }
}
