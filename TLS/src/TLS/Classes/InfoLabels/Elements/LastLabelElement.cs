/*
 * Supplies the text of the last printed barcode label in the document for the {LL} placeholder. It
 * measures that text with the given font, the same way as the first-label element.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class LastLabelElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{LL}";

		public string RegexPattern => @"({ll})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			try
			{
				// Scans for the last PrintedBarcodeLabel and skips any other kinds that follow it.
				// A null document or Labels list throws, and the catch turns that into an empty
				// string.
				var label = labelDocument.Labels.LastOrDefault(item => item is PrintedBarcodeLabel) as PrintedBarcodeLabel;

				return label != null ? label.Label : string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public string Type => nameof(LastLabelElement);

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
