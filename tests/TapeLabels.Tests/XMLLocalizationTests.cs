/*
 * Writes English and German language files to a temp folder and loads them with XMLLanguages, then
 * picks German by its guid. It checks that a form, a button and its tooltip are translated by
 * control name. A second test checks that GetText puts an argument's braces in verbatim and
 * rebuilds blank lines with Environment.NewLine.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using XMLLocalization;
using Xunit;

namespace TapeLabels.Tests
{
    public class XMLLocalizationTests
    {
        /// <summary>
        /// The elements under Controls are named like the controls' Name properties, MainForm and
        /// btnPrint. The translation test relies on that match to find each control's text and
        /// tooltip.
        /// </summary>
        private static string LanguageFile(string guid, string name, string code, string form, string button, string tip) =>
            $"<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings guid=\"{guid}\"><Language Name=\"{name}\" ISO639-1Code=\"{code}\"><Controls><MainForm><Text>{form}</Text>" +
            $"<btnPrint><Text>{button}</Text><ToolTip>{tip}</ToolTip></btnPrint></MainForm></Controls></Language></Settings>";

        [Fact]
        public void LoadsLanguagesChoosesOneAndTranslatesForm()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var german = Guid.NewGuid();
            File.WriteAllText(Path.Combine(dir, "en.xml"), LanguageFile(Guid.NewGuid().ToString(), "English", "en", "Labels", "Print", "Print all labels"));
            File.WriteAllText(Path.Combine(dir, "de.xml"), LanguageFile(german.ToString(), "Deutsch", "de", "Etiketten", "Drucken", "Alle drucken"));

            // The files are loaded and a language chosen before the constructor returns.
            var languages = new XMLLanguages(dir, "xml");
            Assert.Equal(2, languages.AvailableLanguageFiles.Count);
            // The language is chosen by the guid attribute of the file's Settings element, not by
            // its file name or code.
            languages.SetDesiredLanguage(german);
            Assert.Equal("Deutsch", languages.Current.Name);

            using (var form = new Form { Name = "MainForm" })
            using (var toolTip = new ToolTip())
            {
                var button = new Button { Name = "btnPrint" };
                form.Controls.Add(button);
                languages.LoadLanguageForContainer(form, null, toolTip);
                Assert.Equal("Etiketten", form.Text);
                Assert.Equal("Drucken", button.Text);
                Assert.Equal("Alle drucken", toolTip.GetToolTip(button));
            }
            // The folder is removed only when every assertion above has passed.
            Directory.Delete(dir, true);
        }

        [Fact]
        public async Task GetTextKeepsBracesInArgumentsAndBlankLines()
        {
            var language = await XMLLanguageFile.FromStringAsync("<?xml version=\"1.0\"?><Settings><Msg><Text>Could not save {0}.\n\n  Try again.</Text></Msg></Settings>");
            var nl = Environment.NewLine;
            // The line break pair stays a blank line in Environment.NewLine form, and the two
            // spaces before "Try" are dropped. The {1} inside the path argument stays as text, so
            // the argument is not formatted a second time.
            Assert.Equal($"Could not save C:\\x{{1}}.tls.{nl}{nl}Try again.", language.GetText("Msg", "", @"C:\x{1}.tls"));
        }
    }
}
