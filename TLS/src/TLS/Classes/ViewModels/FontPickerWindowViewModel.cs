/*
 * Holds the font picker's chosen name, size, bold and italic flags. Each of those setters also
 * raises a change for LabelFont, because LabelFont is built anew from them on every read.
 * LoadFonts applies the default font only after FontNames is filled, so the preselection can match
 * an entry of the new list.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Text;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state of the font picker used by the templates editor. LoadFonts fills the installed
/// font names in the background and preselects the given font; LabelFont is the result.
/// </summary>
public class FontPickerWindowViewModel : BaseViewModel
{
    private bool _bold;
    private ObservableCollection<string> _fontNames = [];
    private bool _isLoading;
    private bool _italic;
    private string? _selectedFontName;
    /// <summary>
    /// This size is kept when LoadFonts gets no default font.
    /// </summary>
    private double _size = 10;

    public ObservableCollection<string> FontNames
    {
        get => _fontNames;
        set
        {
            if (_fontNames == value)
                return;
            _fontNames = value;
            OnPropertyChanged();
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading == value)
                return;
            _isLoading = value;
            OnPropertyChanged();
        }
    }

    public string? SelectedFontName
    {
        get => _selectedFontName;
        set
        {
            if (_selectedFontName == value)
                return;
            _selectedFontName = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(LabelFont));
        }
    }

    public double Size
    {
        get => _size;
        set
        {
            // Changes under 0.001 count as equal, so setting 10.0004 when the size is 10 raises
            // nothing.
            if (Math.Abs(_size - value) < 0.001)
                return;
            _size = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(LabelFont));
        }
    }

    public bool Bold
    {
        get => _bold;
        set
        {
            if (_bold == value)
                return;
            _bold = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(LabelFont));
        }
    }

    public bool Italic
    {
        get => _italic;
        set
        {
            if (_italic == value)
                return;
            _italic = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(LabelFont));
        }
    }

    /// <summary>
    /// The font as chosen; Style holds System.Drawing.FontStyle flags like the stored fonts.
    /// </summary>
    public LabelFont LabelFont => new()
    {
        Name = SelectedFontName ?? string.Empty,
        Size = Size,
        Style = (int)((Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular))
    };

    public async Task LoadFonts(LabelFont? defaultFont)
    {
        IsLoading = true;
        try
        {
            // Enumerating the installed fonts is slow, so it runs off the UI thread.
            var names = await Task.Run(() =>
            {
                using var installedFonts = new InstalledFontCollection();
                // The names are sorted with the default culture-aware string comparison.
                return installedFonts.Families.Select(family => family.Name).OrderBy(name => name).ToList();
            });
            // Assigning a new collection raises one change instead of one for each added name.
            FontNames = new ObservableCollection<string>(names);
        }
        finally
        {
            // This runs even if enumeration throws; the exception then leaves LoadFonts before any
            // font is preselected.
            IsLoading = false;
        }

        // Without a default, the first name is selected, or null if no fonts were found, and size
        // and style keep their current values.
        if (defaultFont == null)
        {
            SelectedFontName = FontNames.FirstOrDefault();
            return;
        }

        // The match ignores case, so the list's own spelling is selected: a stored "arial" selects
        // "Arial". A name with no installed match is still kept as the selection.
        SelectedFontName = FontNames.FirstOrDefault(name => string.Equals(name, defaultFont.Name, StringComparison.OrdinalIgnoreCase)) ?? defaultFont.Name;
        Size = defaultFont.Size;
        // Style is read as FontStyle flags, where Bold is 1 and Italic is 2, so a stored 3 turns
        // both on and 0 turns both off. Other flags, such as underline, are not carried into
        // LabelFont.
        Bold = ((FontStyle)defaultFont.Style).HasFlag(FontStyle.Bold);
        Italic = ((FontStyle)defaultFont.Style).HasFlag(FontStyle.Italic);
    }
}
