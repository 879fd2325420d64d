/*
 * Holds shared info-label state: the loaded collection and a search text whose changes are pushed
 * through SearchTextChanged. Filtering toggles each label's visibility instead of removing it.
 * Element classes are found by reflection over every loaded assembly. ParsePattern splits a
 * pattern string into element objects, and GetInfoLabelText replaces each placeholder in a pattern
 * with its current value.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Json;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels
{
	public static class InfoLabelStatics
	{
		public static ObservableCollection<SignableJsonFile<InfoLabel>> InfoLabelsCollection { get; set; } = new();

		private static string _searchText;
		public static Action<string> SearchTextChanged;

		public static string SearchText
		{
			get => _searchText;
			set
			{
				// Setting the same value does nothing, so subscribers hear only real changes.
				if (_searchText == value) return;
				_searchText = value;
				SearchTextChanged?.Invoke(_searchText);
			}
		}

		public static bool SearchFunction(InfoLabel infoLabel, string searchText)
		{
			if (string.IsNullOrEmpty(searchText)) return true;
			// The search text is wrapped in * wildcards so it can match anywhere in the name,
			// ignoring case. Empty or null text matches every label.
			return Regex.IsMatch(infoLabel.Name, ("*" + searchText + "*").WildCardToRegular(), RegexOptions.IgnoreCase);
		}

		public static void FilterItems(string value)
		{
			// Non-matching labels are set to Collapsed rather than removed, so the collection
			// still holds every label.
			InfoLabelsCollection.UpdateParallel(item => { item.Data.Visible = SearchFunction(item.Data, value) ? Visibility.Visible : Visibility.Collapsed; });
		}

		public static IList<IInfoLabelElement> GetInfoLabelElements()
		{
			// Every concrete implementing class needs a public parameterless constructor, because
			// Activator.CreateInstance builds one of each. The full type scan repeats on every
			// call.
			return (from x in AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes())
					where typeof(IInfoLabelElement).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract
					select Activator.CreateInstance(x)).Cast<IInfoLabelElement>().ToList();
		}

		public static SignableJsonFile<InfoLabel> InfoLabelFromId(Guid? id)
		{
			// A null or unknown id falls back to the first label, and null is returned only when
			// the collection is empty.
			return !InfoLabelsCollection.Any()
				? null
				: InfoLabelsCollection.FirstOrDefault(item => item.Data.Guid == id) ?? InfoLabelsCollection.First();
		}

		public static ItemsChangeObservableCollection<IInfoLabelElement> ParsePattern(string pattern)
		{
			IList<IInfoLabelRegexElement> regexElements = GetInfoLabelElements().Where(item => item is IInfoLabelRegexElement).Cast<IInfoLabelRegexElement>().ToList();

			// All element patterns are joined with | into one split pattern. Each has a capturing
			// group, so Regex.Split keeps the matched placeholders. For example, "Lot {LC}{N}"
			// splits into "Lot ", "{LC}", "", "{N}" and "", and the empty pieces are dropped.
			return new ItemsChangeObservableCollection<IInfoLabelElement>(Regex.Split(pattern, string.Join("|", regexElements.Select(item => item.RegexPattern)), RegexOptions.IgnoreCase)
				.ToArray().Where(s => s != string.Empty).Select(item =>
				{
					// Each piece becomes a new instance of the first element whose pattern matches
					// it, or a TextElement otherwise. The piece is stored as both PatternVariable
					// and DisplayName, and for the formatted date element that setter also
					// extracts Format.
					var element = (IInfoLabelElement)Activator.CreateInstance(regexElements.FirstOrDefault(info => Regex.IsMatch(item, info.RegexPattern, info.RegexOptions))?.GetType() ?? typeof(TextElement));
					if (element == null) return null;
					element.PatternVariable = item;
					element.DisplayName = item;
					return element;
				}).Where(item => item != null)
				.ToList());
		}

		public static string GetInfoLabelText(LabelDocument labelDocument, string pattern)
		{
			var infoLabelRegexElementType = typeof(IInfoLabelRegexElement);
			var elements = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes()).Where(x => infoLabelRegexElementType.IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract).Select(x => Activator.CreateInstance(x)).Cast<IInfoLabelRegexElement>();

			elements.ForEach(element =>
			{
				var regex = new Regex(element.RegexPattern, element.RegexOptions);
				// Each match is replaced everywhere in the string with a newly computed value, and
				// later element types work on the already-replaced text. For example, "{LC}
				// labels" with three labels gives "3 labels".
				for (var match = regex.Match(pattern); match.Success; match = match.NextMatch()) pattern = pattern.Replace(match.Groups[0].Value, element.GetValue(labelDocument));
			});

			return pattern;
		}
	}
}
