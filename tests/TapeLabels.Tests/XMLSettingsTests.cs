/*
 * Exercises the Settings store directly. The tests load typed values from a file or string, write
 * new ones and save plain or compressed, then reload. They also sign with a DSA key and check that
 * unreadable values fall back to defaults. Values are addressed by slash-separated element paths
 * with an optional attribute name, and each test uses its own temp file or string.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using XMLSettings;
using Xunit;

namespace TapeLabels.Tests
{
    public class XMLSettingsTests
    {
        /// <summary>
        /// The same round trip runs once with a plain save and once with a compressed save.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task LoadsTypedValuesAndReloadsThemAfterSave(bool compress)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Settings><Settings AutoRefresh=\"True\"><MainWindow><State>2</State></MainWindow></Settings></Settings>");
            var settings = await Settings.FromFileAsync(file);
            // The arguments are the element path, a default and an attribute name, so AutoRefresh
            // is read from the inner Settings element.
            Assert.True(settings.ReadBool("Settings", false, "AutoRefresh"));
            Assert.Equal(2, settings.ReadInt("Settings/MainWindow/State", 0));

            settings.WriteColor("Settings/Colors/Back", Color.FromArgb(255, 10, 20, 30));
            settings.WriteDouble("Settings/Zoom", 1.5);
            // The third argument names an attribute, so the proxy is stored as a Server attribute.
            settings.WriteString("Settings/Proxy", "proxy.local", "Server");
            await settings.SaveAsync(compress);

            var reloaded = await Settings.FromFileAsync(file);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), reloaded.ReadColor("Settings/Colors/Back")?.ToArgb());
            Assert.Equal(1.5, reloaded.ReadDouble("Settings/Zoom", 0));
            Assert.Equal("proxy.local", reloaded.ReadString("Settings/Proxy", "", "Server"));
            // A compressed file does not start with an XML declaration, even after leading
            // whitespace, while a plain one does.
            Assert.Equal(compress, !File.ReadAllText(file).TrimStart().StartsWith("<?xml"));
            File.Delete(file);
        }

        [Fact]
        public async Task EmptyFileFailsAsUnreadableAndASecondSignatureReplacesTheFirst()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "");
            // As with the legacy loader, an empty file fails with a wrapping Exception whose inner
            // exception is a FormatException.
            var error = await Assert.ThrowsAsync<Exception>(() => Settings.FromFileAsync(file));
            Assert.IsType<FormatException>(error.InnerException);

            File.Delete(file);
            // With the file gone, loading still returns a store to sign.
            var settings = await Settings.FromFileAsync(file);
            var key = new DSACryptoServiceProvider();
            await settings.SaveAsync(false, true, key.ToXmlString(true));
            settings.WriteString("Owner", "Tom");
            // The second signed save follows a change; verification with the public key passes
            // only if the new signature replaced the first.
            await settings.SaveAsync(false, true, key.ToXmlString(true));
            Assert.True(await settings.VerifyXmlAsync(key.ToXmlString(false)));
            File.Delete(file);
        }

        [Fact]
        public async Task UnknownColoursAndObjectsOtherThanPlainValuesGiveTheDefault()
        {
            var settings = await Settings.FromStringAsync("<?xml version=\"1.0\"?><Settings><Back>NoSuchColour</Back><Fore>#12XY45</Fore></Settings>");
            Assert.Equal(Color.Red, settings.ReadColor("Back", Color.Red));
            Assert.Equal(Color.Red, settings.ReadColor("Fore", Color.Red));

            settings.WriteObject("Count", 42);
            settings.WriteObject("List", new ArrayList { 1 });
            Assert.Equal(42, settings.ReadObject("Count", 0));
            // A plain int reads back as itself, while the ArrayList does not, so the default is
            // returned.
            Assert.Equal("none", settings.ReadObject("List", "none"));
        }

        [Fact]
        public async Task ReadsBomFileNegativePointAndEscapedText()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The file starts with a UTF-8 byte order mark, which loading must get past.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Settings><Location>{X=-1200,Y=40}</Location><Mask><![CDATA[a & b]]></Mask></Settings>", new UTF8Encoding(true));
            var settings = await Settings.FromFileAsync(file);
            // The file is deleted before any read, so the reads below use the loaded copy.
            File.Delete(file);
            Assert.Equal(new Point(-1200, 40), settings.ReadPoint("Location", Point.Empty));
            settings.WriteString("LastDocument", "Tom & Jerry <1>.tls");
            Assert.Equal("Tom & Jerry <1>.tls", settings.ReadString("LastDocument"));
            // CDATA content reads back as its bare text.
            Assert.Equal("a & b", settings.ReadString("Mask"));
        }
    }
}
