/*
 * Shows the document's left printer margin for the {OL} placeholder as a number followed by "mm",
 * and measures that text with the given font.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class OffsetLeftElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{OL}";

		public string RegexPattern => @"({ol})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			try
			{
				// N1 rounds to one decimal and uses the current culture's separators, so 2.4
				// becomes "2.4mm" or "2,4mm" depending on locale. A null document throws into the
				// catch, which returns an empty string.
				return $"{labelDocument.PrinterMarginLeft:N1}mm";
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public string Type => nameof(OffsetLeftElement);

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
