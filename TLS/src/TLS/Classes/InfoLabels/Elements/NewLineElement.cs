/*
 * Stands for the {N} placeholder and yields the platform line break as its text. It reports zero
 * width and height, so it adds no measured space of its own.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class NewLineElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{N}";

		public string RegexPattern => @"({n})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			return Environment.NewLine;
		}

		public string Type => nameof(NewLineElement);

		public double Width(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			// Both sizes are zero whatever the font, unlike the elements that measure their text.
			return 0;
		}

		public double Height(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			return 0;
		}
	}
}
