/*
 * Renders the current local time with a user-chosen .NET format string for placeholders written as
 * {DT:format}. Setting PatternVariable pulls the format out of the placeholder text, and Edit lets
 * the user change Format through a dialog. GetValue and both measuring methods read Format and the
 * clock on every call, so the text and its size change over time.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels;
using TLS.Properties;
using TLS.XAML;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class FormattedDateTimeElement : BasicInfoLabelElement, IInfoLabelRegexElement, IEditableInfoLabelElement
	{
		private string _patternVariable = "{DT:[format]}";

		public override string DisplayName { get; set; }

		[DataMember]
		public string Format { get; set; }

		/// <summary>
		/// The lazy .*? stops at the first closing brace, so "{DT:HH:mm}{LC}" matches only
		/// "{DT:HH:mm}" and leaves the next placeholder intact.
		/// </summary>
		public string RegexPattern => @"({dt:.*?})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public string GetValue(LabelDocument labelDocument)
		{
			try
			{
				var theTime = DateTime.Now;
				// Invariant culture keeps month and day names the same on every machine. A null or
				// empty Format falls back to the general "G" pattern, and an invalid one throws
				// FormatException, which the catch turns into an empty string.
				return theTime.ToString(Format, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public string Type => nameof(FormattedDateTimeElement);

		public virtual string PatternVariable
		{
			get => _patternVariable;
			set
			{
				if (value == _patternVariable) return;
				_patternVariable = value;
				// Here the greedy (.*) runs to the last closing brace, so "{DT:yyyy}" gives Format
				// "yyyy". A value that does not start with {dt: fails to match, and
				// Groups[1].Value is then an empty string.
				Format = Regex.Match(PatternVariable, @"{dt:(.*)?}", RegexOptions.IgnoreCase).Groups[1].Value;
				OnPropertyChanged(nameof(PatternVariable));
			}
		}

		public override bool IsEditable => true;

		public async Task<bool> Edit()
		{
			//Create the ViewModel and set the values
			var editorModel = new InfoLabelElementFormattedDateTimeEditorViewModel
			{
				Format = Format
			};

			//Create the Dialog Control and set the ViewModel
			var dialog = new InfoLabelElementFormattedDateTimeEditorControl
			{
				DataContext = editorModel
			};

			//Display dialog
			var result = await DialogHost.Show(dialog, "RootDialog");

			//Check if dialog was saved
			if (result is true)
			{
				// Format changes only when the dialog result is true, so cancelling keeps the
				// previous format.
				Format = editorModel.Format;
				return true;
			}

			return false;
		}

		public double Width(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			return g.MeasureString(GetValue(d), f).Width;
		}

		public double Height(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			return g.MeasureString(GetValue(d), f).Height;
		}
	}
}
