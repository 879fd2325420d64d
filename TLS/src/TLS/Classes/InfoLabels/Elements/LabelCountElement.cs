/*
 * Replaces the {LC} placeholder with the number of labels in the document and measures that text
 * with the given font.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class LabelCountElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{LC}";

		public string RegexPattern => @"({lc})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			try
			{
				// A null Labels list gives "0", while a null document throws and the catch returns
				// an empty string. Every label kind is counted, not only printed barcode labels.
				var count = labelDocument.Labels?.Count ?? 0;

				return count.ToString();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public string Type => nameof(LabelCountElement);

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
