using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Localization;

namespace TLS.Classes.Alignments;

/// <summary>
/// The alignments are classes, not files: one instance of every IAlignment in the program, and
/// the search shared by the alignment selections; same pattern as ColorStyleStatics.
/// </summary>
public static class AlignmentStatics
{
    public static ObservableCollection<IAlignment> AlignmentsCollection { get; set; } =
        new(typeof(IAlignment).Assembly.GetTypes()
            .Where(type => typeof(IAlignment).IsAssignableFrom(type) && type is { IsInterface: false, IsAbstract: false })
            .OrderBy(type => type.Name, StringComparer.Ordinal)
            .Select(type => (IAlignment)Activator.CreateInstance(type)!));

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
    /// The name shown for an alignment: its translated name, else its class name.
    /// </summary>
    public static string GetName(IAlignment alignment)
    {
        return Language.Instance.CurrenTranslation.Components.AlignmentSelection.AlignmentNames.GetValueOrDefault(alignment.GetType().Name, alignment.GetType().Name);
    }

    /// <summary>
    /// Case-insensitive wildcard match on the shown name; an empty search matches every alignment.
    /// </summary>
    public static bool SearchFunction(IAlignment alignment, string? searchText)
    {
        if (string.IsNullOrEmpty(searchText))
            return true;

        return Regex.IsMatch(GetName(alignment), $"*{searchText}*".WildCardToRegular(), RegexOptions.IgnoreCase);
    }

    public static void FilterItems(string? value)
    {
        AlignmentsCollection.UpdateParallel(x => x.Visible = SearchFunction(x, value)
            ? Visibility.Visible
            : Visibility.Collapsed);
    }

    /// <summary>
    /// The alignment with this id, else the first one.
    /// </summary>
    public static IAlignment? AlignmentFromId(Guid? id)
    {
        return AlignmentsCollection.FirstOrDefault(item => item.UniqueId == id) ?? AlignmentsCollection.FirstOrDefault();
    }
}
