/*
 * Holds display texts keyed by enum values: time-frame group names, settings file type names and
 * font style names. Each dictionary is exposed through a property whose setter compares dictionary
 * references. Replacing a dictionary with a different instance notifies, while adding or changing
 * entries inside the current one raises no notification. Derives from NotifyPropertyChanged
 * directly instead of BaseLocalization.
 */
using System.Collections.Generic;
using System.Drawing;
using TLS.Classes.Json;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class CommonTextLocalizations : NotifyPropertyChanged
{
    #region TimeFrame Backing
    /// <summary>
    /// Entries use the fully qualified TLS.Classes.TimeFrame because, inside this class, the simple
    /// name TimeFrame in an expression binds to the dictionary property below, which has no Today
    /// member.
    /// </summary>
    private Dictionary<TimeFrame, string> _timeFrame = new()
    {
        { TLS.Classes.TimeFrame.Today, "Today" },
        { TLS.Classes.TimeFrame.Yesterday, "Yesterday" },
        { TLS.Classes.TimeFrame.EarlierThisWeek, "Earlier This Week" },
        { TLS.Classes.TimeFrame.LastWeek, "Last Week" },
        { TLS.Classes.TimeFrame.EarlierThisMonth, "Earlier This Month" },
        { TLS.Classes.TimeFrame.LastMonth, "Last Month" },
        { TLS.Classes.TimeFrame.EarlierThisYear, "Earlier This Year" },
        { TLS.Classes.TimeFrame.LastYear, "Last Year" },
        { TLS.Classes.TimeFrame.Older, "Older" }
    };

    /// <summary>
    /// SettingsType.Unknown has its own entry, so looking up an unrecognised file kind still finds
    /// a name.
    /// </summary>
    private Dictionary<SettingsType, string> _fileTypeNames = new()
    {
        { SettingsType.AdvancedMode, "Advanced Mode Files" },
        { SettingsType.AutomaticMode, "Automatic Mode Files" },
        { SettingsType.BorderStyle, "Border Style Files" },
        { SettingsType.ColorStyle, "Color Style Files" },
        { SettingsType.InfoLabel, "Info Label Files" },
        { SettingsType.Language, "Language Files" },
        { SettingsType.Settings, "Settings Files" },
        { SettingsType.Template, "Template Files" },
        { SettingsType.Unknown, "Unknown" }
    };

    /// <summary>
    /// Only the four single flags are mapped. FontStyle.Regular and combined values such as Bold |
    /// Italic have no key, so indexing with them throws KeyNotFoundException.
    /// </summary>
    private Dictionary<FontStyle, string> _fontStyleNames = new()
    {
        { FontStyle.Bold, "Bold" },
        { FontStyle.Italic, "Italic" },
        { FontStyle.Strikeout, "Strikeout" },
        { FontStyle.Underline, "Underline" }
    };

    public Dictionary<TimeFrame, string> TimeFrame
    {
        get => _timeFrame;
        set
        {
            if (_timeFrame == value) return;
            _timeFrame = value;
            OnPropertyChanged(nameof(TimeFrame));
        }
    }

    public Dictionary<SettingsType, string> FileTypeNames
    {
        get => _fileTypeNames;
        set
        {
            if (_fileTypeNames == value) return;
            _fileTypeNames = value;
            OnPropertyChanged(nameof(FileTypeNames));
        }
    }

    public Dictionary<FontStyle, string> FontStyleNames
    {
        get => _fontStyleNames;
        set
        {
            if (_fontStyleNames == value) return;
            _fontStyleNames = value;
            OnPropertyChanged(nameof(FontStyleNames));
        }
    }
    #endregion

}
