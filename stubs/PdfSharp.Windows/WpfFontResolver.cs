// Stands in for the font resolving of PDFsharp's WPF build, which asks WPF for the font face of a family and style (the
// Core build finds no fonts under Windows unless told how): a font resolver that maps them to the TrueType file of WPF's
// glyph typeface, simulating italic where the family has none. PDFsharp reads single TrueType files only, so a family
// WPF cannot find or keeps in a collection or CFF file is drawn in Arial.
using System.IO;
using System.Windows;
using System.Windows.Media;
using PdfSharp.Fonts;

namespace PdfSharp.Windows;

public class WpfFontResolver : IFontResolver
{
    private const string FallbackFamily = "Arial";

    public FontResolverInfo? ResolveTypeface(string familyName, bool isBold, bool isItalic)
    {
        var typeface = new Typeface(new FontFamily(familyName), isItalic ? FontStyles.Italic : FontStyles.Normal,
            isBold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
        if (typeface.TryGetGlyphTypeface(out var glyphTypeface) && glyphTypeface.FontUri.IsFile
            && string.Equals(Path.GetExtension(glyphTypeface.FontUri.LocalPath), ".ttf", StringComparison.OrdinalIgnoreCase))
        {
            // PDFsharp cannot simulate bold; a family without a bold face is drawn in its regular one.
            return new FontResolverInfo(glyphTypeface.FontUri.LocalPath, false, typeface.IsObliqueSimulated);
        }

        return string.Equals(familyName, FallbackFamily, StringComparison.OrdinalIgnoreCase)
            ? null
            : ResolveTypeface(FallbackFamily, isBold, isItalic);
    }

    public byte[]? GetFont(string faceName) => File.Exists(faceName) ? File.ReadAllBytes(faceName) : null;
}
