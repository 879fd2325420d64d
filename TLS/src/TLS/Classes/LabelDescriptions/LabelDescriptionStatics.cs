using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Json;

namespace TLS.Classes.LabelDescriptions;

/// <summary>
/// The program-wide collection of label descriptions and the search shared by the label
/// descriptions editor and the label description selection; same pattern as ColorStyleStatics.
/// </summary>
public static class LabelDescriptionStatics
{
    /// <summary>
    /// Filled at start by InitService, added to by FileService (new, clone, import) and by imported
    /// old custom texts.
    /// </summary>
    public static ObservableCollection<SignableJsonFile<LabelDescription>> LabelDescriptionsCollection { get; set; } = [];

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
    /// Case-insensitive wildcard match on the name; an empty search matches every description.
    /// </summary>
    public static bool SearchFunction(LabelDescription labelDescription, string? searchText)
    {
        if (string.IsNullOrEmpty(searchText))
            return true;

        return Regex.IsMatch(labelDescription.Name ?? string.Empty, $"*{searchText}*".WildCardToRegular(), RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Hides the descriptions that do not match instead of removing them from the collection.
    /// </summary>
    public static void FilterItems(string? value)
    {
        LabelDescriptionsCollection.UpdateParallel(x => x.Data!.Visible = SearchFunction(x.Data, value)
            ? Visibility.Visible
            : Visibility.Collapsed);
    }

    /// <summary>
    /// The description with this id, else the first one; null only when there are none.
    /// </summary>
    public static SignableJsonFile<LabelDescription>? LabelDescriptionFromId(Guid? id)
    {
        return LabelDescriptionsCollection.Any()
            ? (LabelDescriptionsCollection.FirstOrDefault(item => item.Data?.Guid == id) ?? LabelDescriptionsCollection.First())
            : null;
    }
}
