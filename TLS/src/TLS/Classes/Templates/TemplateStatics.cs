using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Json;

namespace TLS.Classes.Templates
{
    /// <summary>
    /// Provides static utilities and functionality for managing label templates, including filtering, searching and template management operations.
    /// </summary>
    public static class TemplateStatics
    {
        /// <summary>
        /// Gets or sets the collection of template files available for use in the application.
        /// </summary>
        /// <value>
        /// An <see cref="ObservableCollection{T}"/> containing <see cref="SignableJsonFile{T}"/> objects where T is <see cref="Template"/>.
        /// This collection notifies clients about changes to the collection, such as when templates are added or removed.
        /// </value>
        public static ObservableCollection<SignableJsonFile<Template>> TemplatesCollection { get; set; } = [];

        /// <summary>
        /// Holds the text last assigned through SearchText; FilterItems receives its value
        /// separately through the event.
        /// </summary>
        private static string _searchText;

        /// <summary>
        /// Event that is triggered when the search text value changes.
        /// </summary>
        /// <remarks>
        /// This event is raised whenever the <see cref="SearchText"/> property value changes,
        /// allowing subscribers to respond to search text modifications.
        /// </remarks>
        public static Action<string> SearchTextChanged;

        /// <summary>
        /// Gets or sets the search text used to filter and find matching templates.
        /// </summary>
        /// <value>
        /// The search text value. When set, if the value differs from the previous value,
        /// the <see cref="SearchTextChanged"/> event is raised with the new value.
        /// </value>
        public static string SearchText
        {
            get => _searchText;
            set
            {
                // Assigning the same text again raises no event, so the filter is not re-run for
                // an unchanged search.
                if (_searchText == value)
                    return;
                _searchText = value;
                SearchTextChanged?.Invoke(_searchText);
            }
        }

        private static bool SearchFunction(Template template, string searchText)
        {
            // Checks the static property rather than the argument, so an empty search always shows
            // every template even if a different value is passed.
            if (string.IsNullOrEmpty(SearchText))
                return true;

            // The search text is wrapped in wildcards so it matches anywhere inside the name or
            // the localized display name, ignoring case.
            return Regex.IsMatch(template.Name, $"*{searchText}*".WildCardToRegular(), RegexOptions.IgnoreCase)
                   || Regex.IsMatch(template.DisplayName, $"*{searchText}*".WildCardToRegular(),
                       RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Filters all templates in the TemplatesCollection based on the specified search text.
        /// </summary>
        /// <param name="value">The search text used to filter templates. Templates whose content matches this search text will be made visible.</param>
        public static void FilterItems(string value)
        {
            // Visibility is set per template in parallel; each item only writes its own Visible,
            // so the items do not share state.
            TemplatesCollection.UpdateParallel(item =>
            {
                item.Data.Visible = SearchFunction(item.Data, value) ? Visibility.Visible : Visibility.Collapsed;
            });
        }

        /// <summary>
        /// Retrieves a template from the templates collection by its unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the template to retrieve. If null, returns the first template in the collection.</param>
        /// <returns>The <see cref="SignableJsonFile{Template}"/> with the specified identifier, or the first template in the collection if the identifier is null or not found. Returns null if the templates collection is empty.</returns>
        /// <remarks>
        /// This method searches through the templates collection to find a template with a matching GUID.
        /// If no matching template is found, or if the provided ID is null, it returns the first template in the collection as a fallback.
        /// The method returns null only when the templates collection is empty.
        /// </remarks>
        public static SignableJsonFile<Template> TemplateFromId(Guid? id)
        {
            // An unknown or null id falls back to the first template, so callers only get null
            // when the collection is empty.
            return !TemplatesCollection.Any() ? null : TemplatesCollection.FirstOrDefault(item => item.Data.Guid == id) ?? TemplatesCollection.First();
        }
    }
}
