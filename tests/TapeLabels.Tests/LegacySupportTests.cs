/*
 * Checks that the legacy readers, reached through the extern alias Legacy, parse template,
 * colour-style and border-style XML, keep values written into them and reject an empty file. Each
 * case writes its XML into a fresh temp file through Write. It then loads that file with the
 * type's FromFileAsync and compares the parsed properties with the expected values.
 */
extern alias Legacy;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading.Tasks;
using Legacy::TapeLabelStudioLegacySupport.BorderStyle;
using Legacy::TapeLabelStudioLegacySupport.ColorStyle;
using Legacy::TapeLabelStudioLegacySupport.Template;
using Xunit;

namespace TapeLabels.Tests
{
    public class LegacySupportTests
    {
        /// <summary>
        /// Wraps the fragment in an XML declaration and a Settings root, then writes it to a temp
        /// file with a GUID name so no two calls collide.
        /// </summary>
        private static string Write(string xml)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Settings>" + xml + "</Settings>");
            return file;
        }

        [Fact]
        public async Task ReadsTemplateColourStyleAndBorderStyle()
        {
            var template = await TLSXMLTemplate.FromFileAsync(Write("<Template name=\"Avery L7871\" BmpWidth=\"79\" BmpHeight=\"17\" MaxColumns=\"2\" " +
                "MaxLabelsPerPage=\"32\" PageSize=\"A4\" PrefixFontName=\"Arial\" PrefixFontSize=\"9\" PrefixFontStyle=\"1\" LabelLength=\"6\"/>"));
            // The attributes map to differently named properties: BmpWidth and BmpHeight become
            // LabelWidth and LabelHeight, MaxColumns and MaxLabelsPerPage become ColumnsPerPage
            // and LabelsPerPage, and the name becomes the first metadata name. Boxed values
            // compare with Equals, so types must match: 79d, 2 and 9m, not 79, 2L or 9.
            Assert.Equal(new object[] { 79d, 17d, 2, 32, "A4", "Arial", 9m, 1, "Avery L7871" },
                new object[] { template.LabelWidth, template.LabelHeight, template.ColumnsPerPage, template.LabelsPerPage, template.PageSize,
                    template.LabelFont.Name, template.LabelFont.Size, template.LabelFont.Style, template.MetaData[0].Name });

            // Colours come in three notations. Four comma-separated numbers read alpha first, so
            // 255,0,0,255 is opaque blue. The others are a known name and #RRGGBB hex. Char_A and
            // Position_1 key the per-character and per-position entries.
            var colours = await TLSXMLColorStyle.FromFileAsync(Write("<TLSVersion>2</TLSVersion><Meta><en><Name>Rainbow</Name></en></Meta><ColorStyle><Colors>" +
                "<Defaults><ForegroundColor>255,0,0,255</ForegroundColor></Defaults><Identifier><ByContent><Char_A><BackgroundColor>255,255,0,0</BackgroundColor>" +
                "<ForegroundColor>White</ForegroundColor></Char_A></ByContent><ByPosition><Position_1><BackgroundColor>#00FF00</BackgroundColor></Position_1>" +
                "</ByPosition></Identifier></Colors></ColorStyle>"));
            Assert.Equal("Rainbow", colours.GetName("en"));
            // Compared through ToArgb because a named Color and one built from numbers are unequal
            // under Color equality even when their channels match.
            Assert.Equal(Color.Blue.ToArgb(), colours.DefaultForegroundColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), colours.GetBackgroundColorByContent("A")?.ToArgb());
            // ByContentColors is keyed by char, while GetBackgroundColorByContent takes a string.
            Assert.Equal(Color.White.ToArgb(), colours.ByContentColors['A'].Foreground?.ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), colours.ByPositionColors[1].Background?.ToArgb());

            // Right gets only a style, and Style 1 maps to DashStyle.Dash while Top, which has
            // none, stays Solid. The Scheme's Border attributes, three numbers read as RGB, fill
            // the bottom border.
            var border = await TLSXMLBorderStyle.FromFileAsync(Write("<BorderStyle><Border><Top><Color>255,255,0,0</Color><Width>0.5</Width></Top>" +
                "<Right><Style>1</Style></Right><TopLeftCorner><Size>3</Size><CornerStyle>1</CornerStyle></TopLeftCorner></Border></BorderStyle>" +
                "<Scheme Name_en=\"Classic\"><Border Color=\"0,0,255\" Width=\"2\"/></Scheme>"));
            Assert.Equal("Classic", border.GetName("en"));
            // The top width compares as a double and the corner size as a float, matching the
            // property types.
            Assert.Equal(new object[] { Color.Red.ToArgb(), 0.5, DashStyle.Solid, DashStyle.Dash, Color.Blue.ToArgb(), 2d, 3f, LegacyBorderCornerStyleType.CropMarkCross },
                new object[] { border.TopBorder.Color.ToArgb(), border.TopBorder.Width, border.TopBorder.DashStyle, border.RightBorder.DashStyle,
                    border.BottomBorder.Color.ToArgb(), border.BottomBorder.Width, border.TopLeftCorner.Size, border.TopLeftCorner.BorderCornerStyleType });
        }

        [Fact]
        public async Task ReadsBackWhatItWrites()
        {
            // The file holds only a version, a scheme name and a point, so the values checked
            // below are built with the write methods.
            var style = await TLSXMLColorStyle.FromFileAsync(Write("<TLSVersion>2</TLSVersion><Scheme Name_en=\"Classic\"/><Location>{X=-1200,Y=40}</Location>"));
            Assert.Equal(new Point(-1200, 40), style.ReadPoint("Location", Point.Empty));
            style.WriteString("Message", "Could not save {0}.");
            // ReadString formats the stored text with the trailing arguments: {0} takes the path,
            // while the braces inside the argument stay literal, giving Could not save
            // C:\x{1}.tls.
            Assert.Equal(@"Could not save C:\x{1}.tls.", style.ReadString("Message", "", null, @"C:\x{1}.tls"));
            style.WriteString("LastDocument", "Tom & Jerry <1>.tls");
            // The ampersand and angle brackets come back as written.
            Assert.Equal("Tom & Jerry <1>.tls", style.ReadString("LastDocument"));
            style.SetForegroundColorByPosition(2, Color.Red);
            style.SetBorderColorByPosition(2, Color.Blue);
            Assert.Equal(Color.Red.ToArgb(), style.GetForegroundColorByPosition(2)?.ToArgb());
            // The border colour set for position 2 leaves its foreground colour in place, and both
            // read back.
            Assert.Equal(Color.Blue.ToArgb(), style.ByPositionColors[2].Border?.ToArgb());
            style.SetName("de", "Klassisch");
            // The English name comes from the Scheme's Name_en attribute, and SetName adds the
            // German one beside it.
            Assert.Equal(new[] { "Classic", "Klassisch" }, new[] { style.GetName("en"), style.GetName("de") });
            style.WriteString("Back", "NoSuchColour");
            style.WriteString("Fore", "#12XY45");
            // An unknown name and a malformed hex value both yield the supplied default.
            Assert.Equal(new[] { Color.Red, Color.Red }, new[] { style.ReadColor("Back", Color.Red), style.ReadColor("Fore", Color.Red) });
        }

        [Fact]
        public async Task EmptyFileFailsAsUnreadable()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "");
            // ThrowsAsync demands exactly Exception, so the loader must wrap the parse failure,
            // whose inner exception is a FormatException.
            var error = await Assert.ThrowsAsync<Exception>(() => TLSXMLColorStyle.FromFileAsync(file));
            Assert.IsType<FormatException>(error.InnerException);
        }
    }
}
