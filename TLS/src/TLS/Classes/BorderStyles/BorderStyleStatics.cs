using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Json;

namespace TLS.Classes.BorderStyles;

/// <summary>
/// The program-wide collection of border styles and the search shared by the border styles editor
/// and the border style selection; same pattern as ColorStyleStatics.
/// </summary>
public static class BorderStyleStatics
{
    /// <summary>
    /// Filled at start by InitService, added to by FileService (new, clone, import).
    /// </summary>
    public static ObservableCollection<SignableJsonFile<BorderStyle>> BorderStylesCollection { get; set; } = [];

    private static string? _searchText;

    public static string? SearchText
    {
        get => _searchText;
        set
        {
            if (_searchText == value)
                return;

            _searchText = value;
            SearchTextChanged?.Invoke(_searchText);
        }
    }

    public static Action<string?>? SearchTextChanged;

    /// <summary>
    /// Case-insensitive wildcard match on the name; an empty search matches every style.
    /// </summary>
    public static bool SearchFunction(BorderStyle borderStyle, string? searchText)
    {
        if (string.IsNullOrEmpty(searchText))
            return true;

        return Regex.IsMatch(borderStyle.Name ?? string.Empty, $"*{searchText}*".WildCardToRegular(), RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Hides the styles that do not match instead of removing them from the collection.
    /// </summary>
    public static void FilterItems(string? value)
    {
        BorderStylesCollection.UpdateParallel(x => x.Data!.Visible = SearchFunction(x.Data, value)
            ? Visibility.Visible
            : Visibility.Collapsed);
    }

    /// <summary>
    /// The style with this id, else the first style; null only when there are none.
    /// </summary>
    public static SignableJsonFile<BorderStyle>? BorderStyleFromId(Guid? id)
    {
        return BorderStylesCollection.Any()
            ? (BorderStylesCollection.FirstOrDefault(item => item.Data?.Guid == id) ?? BorderStylesCollection.First())
            : null;
    }
}
