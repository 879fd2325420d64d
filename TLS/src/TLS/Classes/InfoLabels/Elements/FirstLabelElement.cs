/*
 * Supplies the text of the first printed barcode label in a label document for the {FL}
 * placeholder. It also measures that text with the given font, and both measurements call
 * GetValue, so they follow the document's current labels.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class FirstLabelElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{FL}";

		public string RegexPattern => @"({fl})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			try
			{
				// Only PrintedBarcodeLabel items count, and other label kinds ahead of them are
				// skipped. A null document or Labels list throws, and the catch turns that into an
				// empty string.
				var label = labelDocument.Labels.FirstOrDefault(item => item is PrintedBarcodeLabel) as PrintedBarcodeLabel;

				return label != null ? label.Label : string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public string Type => nameof(FirstLabelElement);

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
