// Stands in for the system fonts PDFsharp's GDI build draws with: a font resolver that maps a family and style to the
// TrueType file fontconfig's fc-match names for them, falling back to PDFsharp's failsafe resolver without fc-match.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;

namespace PdfSharp.Forms
{
	public class SystemFontResolver : IFontResolver
	{
		private readonly FailsafeFontResolver _failsafe = new FailsafeFontResolver();

		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			try
			{
				// PDFsharp reads TrueType outlines only; fontconfig weight 200 is bold, slant 0 is upright.
				var fcMatch = Process.Start(new ProcessStartInfo("fc-match", $"--format=%{{file}}|%{{weight}}|%{{slant}} \"{familyName.Replace("\"", "")}:weight={(isBold ? 200 : 80)}:slant={(isItalic ? 100 : 0)}:fontformat=TrueType\"") { UseShellExecute = false, RedirectStandardOutput = true });
				string[] match = fcMatch.StandardOutput.ReadToEnd().Split('|');
				fcMatch.WaitForExit();
				if (match.Length == 3 && File.Exists(match[0]))
					return new FontResolverInfo(match[0], isBold && double.TryParse(match[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double weight) && weight < 200, isItalic && match[2] == "0");
			}
			catch (Exception)
			{
			}
			return _failsafe.ResolveTypeface(familyName, isBold, isItalic);
		}

		public byte[] GetFont(string faceName) => File.Exists(faceName) ? File.ReadAllBytes(faceName) : _failsafe.GetFont(faceName);
	}
}
