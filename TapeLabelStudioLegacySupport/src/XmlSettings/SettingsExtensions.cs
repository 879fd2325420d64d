/*
 * Helpers for a settings store kept in XML: finding or appending child elements by name, turning
 * stored strings into typed values, and packing text into a compact string. Each To* converter
 * returns the supplied default on null, empty, malformed or out-of-range input instead of
 * throwing, and most of them parse with the invariant culture. CompressString and DecompressString
 * share one layout: a 4-byte length of the UTF-8 text, then its gzip data, all Base64-encoded. The
 * async variants use the same layout, so any compressor's output can be read by either
 * decompressor. Unlike the converters, the compression methods let exceptions escape to the
 * caller.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Xml;
using Point = System.Drawing.Point;

namespace TapeLabelStudioLegacySupport.XmlSettings
{
    public static class SettingsExtensions
    {
        /// <summary>
        /// Matches on the element's qualified Name, prefix included. Returns null when no child
        /// matches, and SingleOrDefault throws InvalidOperationException when two or more children
        /// share the name.
        /// </summary>
        public static XmlNode? GetExistingNode(this XmlNode node, string nodename)
        {
            return node.ChildNodes.Cast<XmlNode>().SingleOrDefault(item => item.Name == nodename);
        }

        /// <summary>
        /// Appends a new element even if one with this name already exists, so two calls leave two
        /// same-named children, after which the lookups by that name throw. Returns null without
        /// creating anything when the node has no OwnerDocument, as for an XmlDocument itself.
        /// </summary>
        public static XmlNode? CreateNode(this XmlNode node, string nodename)
        {
            return node.OwnerDocument?.CreateElement(nodename) is { } newNode ? node.AppendChild(newNode) : null;
        }

        /// <summary>
        /// Returns the single existing child with this name, otherwise appends and returns a new
        /// one. Like CreateNode it returns null for a node without an OwnerDocument, and like
        /// GetExistingNode it throws when the name is already duplicated.
        /// </summary>
        public static XmlNode? CreateOrGetExistingNode(this XmlNode node, string nodename)
        {
            return node.OwnerDocument is not { } ownerDoc ? null : node.ChildNodes.Cast<XmlNode>().SingleOrDefault(item => item.Name == nodename) ?? node.AppendChild(ownerDoc.CreateElement(nodename));
        }

        /// <summary>
        /// Text such as "-1" or "70000" lies outside 0..65535, so Convert throws and the catch
        /// turns that into defaultValue.
        /// </summary>
        public static ushort ToUshort(this string? s, ushort defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToUInt16(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static uint ToUint(this string? s, uint defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToUInt32(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The parameter is declared non-nullable, yet a null argument still takes the
        /// IsNullOrEmpty branch and yields defaultValue.
        /// </summary>
        public static ulong ToUlong(this string s, ulong defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToUInt64(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static decimal ToDecimal(this string s, decimal defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToDecimal(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Each comma-separated part is parsed with the current culture and clamped into 0..255, so
        /// "300,-5,128" gives (255,0,128). Three parts give an opaque colour and four are read as
        /// alpha, red, green, blue. Any other count, or an unparsable part, gives defaultValue.
        /// </summary>
        private static Color? ColorFromArgbString(string s, Color? defaultValue)
        {
            try
            {
                var c = s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => Math.Max(0, Math.Min(255, int.Parse(item)))).ToArray();
                return c.Length switch
                {
                    3 => Color.FromArgb(c[0], c[1], c[2]),
                    4 => Color.FromArgb(c[0], c[1], c[2], c[3]),
                    _ => defaultValue
                };
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Color? ToColor(this string? s, Color? defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            // The checks run in this order, so any text containing a comma is treated as a channel
            // list, even if it also starts with '#'.
            if (s.Contains(","))
            {
                return ColorFromArgbString(s, defaultValue);
            }

            if (s.StartsWith("#"))
            {
                try
                {
                    // A malformed hex string throws inside FromHtml and falls back to
                    // defaultValue.
                    return ColorTranslator.FromHtml(s);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }

            // An unknown name falls back to the default, as Color.FromName would give a colour
            // with all channels zero.
            var named = Color.FromName(s);
            return named.IsKnownColor ? named : defaultValue;
        }

        /// <summary>
        /// Compares exactly against "True" and "False", so "true", "1" or " True" all give
        /// defaultValue.
        /// </summary>
        public static bool ToBool(this string? s, bool defaultValue)
        {
            if (s == bool.TrueString)
                return true;
            if (s == bool.FalseString)
                return false;
            return defaultValue;
        }

        public static DateTime ToDateTime(this string? s, DateTime defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                // Parsed by invariant-culture rules whatever the machine's locale.
                return Convert.ToDateTime(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static double ToDouble(this string? s, double defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToDouble(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static float ToFloat(this string? s, float defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToSingle(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The bounds are optional and inclusive, and a value outside them is replaced by
        /// defaultValue rather than clamped. So ToInt("15", 0, 1, 10) returns 0, while ToInt("10",
        /// 0, 1, 10) returns 10.
        /// </summary>
        public static int ToInt(this string? s, int defaultValue, int? includingMin = null, int? includingMax = null)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                var i = Convert.ToInt32(s, CultureInfo.InvariantCulture);

                if (includingMin != null && i < includingMin.Value)
                    return defaultValue;
                if (includingMax != null && i > includingMax.Value)
                    return defaultValue;

                return i;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static long ToLong(this string? s, long defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToInt64(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static short ToShort(this string? s, short defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return Convert.ToInt16(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Point ToPoint(this string? s, Point defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                // Every character except digits, commas and minus signs is dropped, so "{X=3, Y=-4}"
                // reads as (3,-4).
                var cleanedInput = Regex.Replace(s, "[^0-9,-]", string.Empty);
                // With fewer than two parts, numbers[1] throws and the result is defaultValue;
                // parts after the second are ignored.
                var numbers = cleanedInput.Split(',');
                return new Point(int.Parse(numbers[0]), int.Parse(numbers[1]));
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Size ToSize(this string? s, Size defaultValue)
        {
            // Goes through ToPoint: the default Size becomes a Point (Width to X, Height to Y),
            // and the parsed X and Y become Width and Height, so "{Width=10, Height=20}" gives 10
            // by 20.
            return new Size(s.ToPoint(new Point(defaultValue)));
        }

        public static Guid? ToGuid(this string? s, Guid? defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                // Guid.Parse accepts its standard formats, with or without hyphens or braces;
                // anything else gives defaultValue.
                return Guid.Parse(s);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The 4-byte prefix holds the UTF-8 byte count of text in the machine's byte order via
        /// BitConverter, and DecompressString relies on it to size its output buffer.
        /// </summary>
        public static string CompressString(this string text)
        {
            var inputBytes = Encoding.UTF8.GetBytes(text);
            var memoryStream = new MemoryStream();
            // leaveOpen is true so the MemoryStream stays usable once the gzip stream is disposed.
            // Disposing is what flushes the final compressed block, so the data is read back only
            // after this block ends.
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                gZipStream.Write(inputBytes, 0, inputBytes.Length);
            }

            // Rewinds so the compressed bytes are read back from the start rather than from the
            // end of the write.
            memoryStream.Position = 0;

            var compressedData = new byte[memoryStream.Length];
            memoryStream.Read(compressedData, 0, compressedData.Length);

            // The compressed bytes go from offset 4 on, and the length prefix fills offsets 0 to
            // 3; for "abc" the prefix holds 3.
            var gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(inputBytes.Length), 0, gZipBuffer, 0, 4);
            return Convert.ToBase64String(gZipBuffer);
        }

        /// <summary>
        /// Same layout as CompressString, so either decompressor reads its output.
        /// </summary>
        public static async Task<string> CompressStringAsync(this string text)
        {
            var buffer = Encoding.UTF8.GetBytes(text);
            var memoryStream = new MemoryStream();
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                await gZipStream.WriteAsync(buffer, 0, buffer.Length);
            }

            memoryStream.Position = 0;

            var compressedData = new byte[memoryStream.Length];
            await memoryStream.ReadAsync(compressedData, 0, compressedData.Length);

            var gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
            return Convert.ToBase64String(gZipBuffer);
        }

        /// <summary>
        /// Input that is not valid Base64, is shorter than 4 bytes, or is not gzip data after the
        /// prefix makes this throw, and nothing here catches it.
        /// </summary>
        public static string DecompressString(this string compressedText)
        {
            var gZipBuffer = Convert.FromBase64String(compressedText);
            using var memoryStream = new MemoryStream();
            // The prefix read here fixes the size of the decoded buffer, so it must match the byte
            // count written by the compressor.
            var dataLength = BitConverter.ToInt32(gZipBuffer, 0);
            memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

            var buffer = new byte[dataLength];

            memoryStream.Position = 0;
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
            {
                var totalRead = 0;
                // Read may return fewer bytes than asked, so the loop continues until the buffer
                // is full. A 0 return means the gzip data ended early; the loop then stops, and
                // the unfilled tail stays zero bytes, which decode as NUL characters.
                while (totalRead < buffer.Length)
                {
                    var read = gZipStream.Read(buffer, totalRead, buffer.Length - totalRead);
                    if (read == 0)
                        break;
                    totalRead += read;
                }
            }

            return Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// Async counterpart of DecompressString, with the same layout, read loop and failure
        /// behaviour.
        /// </summary>
        public static async Task<string> DecompressStringAsync(this string compressedText)
        {
            var gZipBuffer = Convert.FromBase64String(compressedText);
            using var memoryStream = new MemoryStream();
            var dataLength = BitConverter.ToInt32(gZipBuffer, 0);
            await memoryStream.WriteAsync(gZipBuffer, 4, gZipBuffer.Length - 4);

            var buffer = new byte[dataLength];

            memoryStream.Position = 0;
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
            {
                var totalRead = 0;
                while (totalRead < buffer.Length)
                {
                    var read = await gZipStream.ReadAsync(buffer, totalRead, buffer.Length - totalRead);
                    if (read == 0)
                        break;
                    totalRead += read;
                }
            }

            return Encoding.UTF8.GetString(buffer);
        }
    }
}
