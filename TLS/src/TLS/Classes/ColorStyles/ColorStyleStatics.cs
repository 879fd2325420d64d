using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Json;

namespace TLS.Classes.ColorStyles
{
    /// <summary>
    /// Static holder for the application-wide collection of color styles and the active
    /// search filter, providing lookup and filtering helpers for the color styles tab.
    /// </summary>
    public static class ColorStyleStatics
    {
        /// <summary>
        /// Gets or sets the observable collection of all known color style files.
        /// Defaults to a new empty collection.
        /// </summary>
        public static ObservableCollection<SignableJsonFile<ColorStyle>> ColorStylesCollection { get; set; } = [];
        /// <summary>
        /// Shared by every view, because the class is static; one search box drives all
        /// subscribers.
        /// </summary>
        private static string? _searchText;

        /// <summary>
        /// Gets or sets the current search text used to filter the color style collection.
        /// Setting a new value raises <see cref="SearchTextChanged"/> with the new value.
        /// </summary>
        public static string? SearchText
        {
            get => _searchText;
            set
            {
                // Assigning the same text again raises no event, so views are not re-filtered
                // needlessly.
                if (_searchText == value)
                    return;

                _searchText = value;
                // The backing field is assigned before the event fires, so a handler that reads
                // SearchText sees the new value.
                SearchTextChanged?.Invoke(_searchText);
            }
        }

        /// <summary>
        /// Invoked when <see cref="SearchText"/> changes, notifying subscribers so they can
        /// re-filter or refresh their views.
        /// </summary>
        public static Action<string?>? SearchTextChanged;

        /// <summary>
        /// Tests whether a given color style matches a search text, using a case-insensitive
        /// wildcard match against the style's name. An empty or null search text matches everything.
        /// </summary>
        /// <param name="colorStyle">The color style to test.</param>
        /// <param name="searchText">The search text (may contain "*" wildcards).</param>
        /// <returns><see langword="true"/> if the style matches the search text.</returns>
        public static bool SearchFunction(ColorStyle colorStyle, string? searchText)
        {
            if (string.IsNullOrEmpty(searchText))
                return true;

            // The text is wrapped in wildcards so it matches anywhere in the name: "red" behaves
            // like "*red*" and matches "Dark red border".
            return Regex.IsMatch(colorStyle.Name, $"*{searchText}*".WildCardToRegular(), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Applies the search function to every item in the color style collection in parallel,
        /// setting each item's visibility based on whether it matches the search text.
        /// </summary>
        /// <param name="value">The search text to filter by.</param>
        public static void FilterItems(string? value)
        {
            // The visibility is set on each item's data, so items stay in the collection and are
            // only hidden, not removed.
            ColorStylesCollection.UpdateParallel(x => x.Data.Visible = SearchFunction(x.Data, value)
                ? Visibility.Visible
                : Visibility.Collapsed);
        }

        /// <summary>
        /// Returns the color style entry with the specified ID, or the first color style in the
        /// collection if no matching entry is found. Returns <see langword="null"/> when the
        /// collection is empty.
        /// </summary>
        /// <param name="id">The color style ID to look up.</param>
        /// <returns>The matching color style entry, or the first color style in the collection as a fallback, or <see langword="null"/> if empty.</returns>
        public static SignableJsonFile<ColorStyle>? ColorStyleFromId(Guid? id)
        {
            // A null id, or an id that no longer exists, yields the first style rather than null;
            // only an empty collection gives null.
            return ColorStylesCollection.Any()
                ? (ColorStylesCollection.FirstOrDefault(item => item.Data.Guid == id) ?? ColorStylesCollection.First())
                : null;
        }
    }
}
