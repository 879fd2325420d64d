/*
 * Replaces the {DT} placeholder with the current date and time and measures that text with the
 * given font.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Properties;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class SimpleDateTimeElement : BasicInfoLabelElement, IInfoLabelRegexElement
	{
		public override string DisplayName { get; set; }

		public virtual string PatternVariable { get; set; } = "{DT}";

		/// <summary>
		/// Matches only the bare "{dt}", so placeholders that carry a format such as "{DT:...}" are
		/// left to the formatted date element's pattern.
		/// </summary>
		public string RegexPattern => @"({dt})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public override bool IsEditable => false;

		public string GetValue(LabelDocument labelDocument)
		{
			// Joins the current culture's short date and short time patterns with a single space.
			return DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
		}

		public string Type => nameof(SimpleDateTimeElement);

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
