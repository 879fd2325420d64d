// Reads a legacy template, colour style and border style file and prints what the library read.
using Newtonsoft.Json;
using TapeLabelStudioLegacySupport.BorderStyle;
using TapeLabelStudioLegacySupport.ColorStyle;
using TapeLabelStudioLegacySupport.Template;

// Exactly three paths are needed, in the order the usage line shows; any other count prints the
// usage and ends with exit code 1.
if (args.Length != 3)
{
    Console.Error.WriteLine("usage: LegacyExample.exe <template.xml> <style.colorstyle> <style.borderstyle>");
    return 1;
}

// Nothing catches errors here, so a file that cannot be read or parsed ends the program before the
// later files are loaded.
var template = await TLSXMLTemplate.FromFileAsync(args[0]);
Console.WriteLine("Template: " + JsonConvert.SerializeObject(template, Formatting.Indented));

var colours = await TLSXMLColorStyle.FromFileAsync(args[1]);
// Names are requested in English; the colour getters fall back to legacy entries and then to fixed
// colours, so every field prints even when the file lacks it.
Console.WriteLine($"Colour style '{colours.GetName("en")}': text {colours.DefaultForegroundColor} on {colours.DefaultBackgroundColor}, " +
    $"border {colours.DefaultBorderColor}, barcode {colours.BarcodeColor}, media type {colours.MediaTypeForegroundColor} on {colours.MediaTypeBackgroundColor}");
// The per-character and per-position overrides come from the dictionaries built while loading; a
// colour the file leaves out prints as the triple's unset value.
foreach (var c in colours.ByContentColors)
    Console.WriteLine($"  character '{c.Key}': text {c.Value.Foreground} on {c.Value.Background}, border {c.Value.Border}");
foreach (var p in colours.ByPositionColors)
    Console.WriteLine($"  position {p.Key}: text {p.Value.Foreground} on {p.Value.Background}, border {p.Value.Border}");

var border = await TLSXMLBorderStyle.FromFileAsync(args[2]);
Console.WriteLine($"Border style '{border.GetName("en")}':");
// Each edge is paired with a label in a tuple so that one loop prints all four; the corners are
// printed the same way below.
foreach (var (name, edge) in new[] { ("top", border.TopBorder), ("right", border.RightBorder), ("bottom", border.BottomBorder), ("left", border.LeftBorder) })
    Console.WriteLine($"  {name}: {edge.Color}, width {edge.Width}, {edge.DashStyle}");
foreach (var (name, corner) in new[] { ("top left", border.TopLeftCorner), ("top right", border.TopRightCorner),
             ("bottom left", border.BottomLeftCorner), ("bottom right", border.BottomRightCorner) })
    Console.WriteLine($"  {name} corner: {corner.BorderCornerStyleType}, size {corner.Size}");
return 0;
