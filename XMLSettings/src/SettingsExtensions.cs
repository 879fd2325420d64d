using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;

namespace XMLSettings
{
    /// <summary>
    /// Static class containing extension methods for the object types defined in the .NET Framework.
    /// </summary>
    public static class SettingsExtensions
    {
        #region XML Methods

        /// <summary>
        /// Returns an existing node from a parent <see cref="XmlNode"/>.
        /// </summary>
        /// <param name="node">The parent <see cref="XmlNode"/> as extension object.</param>
        /// <param name="nodename">The node name to find.</param>
        /// <returns>The <see cref="XmlNode"/> found or <c>null</c>.</returns>
        public static XmlNode GetExistingNode(this XmlNode node, string nodename)
            => node.ChildNodes.Cast<XmlNode>().SingleOrDefault(item => item.Name == nodename);

        /// <summary>
        /// Creates a new node from a parent <see cref="XmlNode"/>.
        /// </summary>
        /// <param name="node">The parent <see cref="XmlNode"/> as extension object.</param>
        /// <param name="nodename">The node name to create.</param>
        /// <returns>The created <see cref="XmlNode"/> or <c>null</c>.</returns>
        public static XmlNode CreateNode(this XmlNode node, string nodename)
        {
            if (node.OwnerDocument != null)
                return node.AppendChild(node.OwnerDocument.CreateElement(nodename));

            return null;
        }

        /// <summary>
        /// Tries to get an existing node from a parent <see cref="XmlNode"/> or creates it if it does not exist.
        /// </summary>
        /// <param name="node">The parent <see cref="XmlNode"/> as extension object.</param>
        /// <param name="nodename">The node name to find or create.</param>
        /// <returns>The <see cref="XmlNode"/> found, created or <c>null</c>.</returns>
        public static XmlNode CreateOrGetExistingNode(this XmlNode node, string nodename)
        {
            if (node.OwnerDocument != null)
                return node.ChildNodes.Cast<XmlNode>().SingleOrDefault(item => item.Name == nodename) ?? node.AppendChild(node.OwnerDocument.CreateElement(nodename));

            return null;
        }

        #endregion

        #region Conversion Methods

        /// <summary>
        /// Returns the string as parsed <see cref="ushort"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The unsigned short value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="ushort"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static ushort ToUshort(this string s, ushort defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToUInt16(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="uint"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The unsigned integer value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="uint"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static uint ToUint(this string s, uint defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToUInt32(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="ulong"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The unsigned long value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="ulong"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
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
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="decimal"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The decimal value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="decimal"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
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
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Converts color from a string in the ARGB format to an <see cref="Color"/> object. If the conversion fails, returns a default value.
        /// </summary>
        /// <param name="s">The string in the ARGB format in decimal numbers.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The <see cref="Color"/> object that is represented by the string or the default value if the string cannot be parsed.</returns>
        private static Color? ColorFromArgbString(string s, Color? defaultValue)
        {
            try
            {
                int[] parts = s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => Math.Max(0, Math.Min(255, int.Parse(item)))).ToArray();
                switch (parts.Length)
                {
                    case 3:
                        return Color.FromArgb(parts[0], parts[1], parts[2]);
                    case 4:
                        return Color.FromArgb(parts[0], parts[1], parts[2], parts[3]);
                    default:
                        return defaultValue;
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Converts color from string to an <see cref="Color"/> object. If the conversion fails, returns a default value.
        /// </summary>
        /// <param name="s">The string to convert to <see cref="Color"/>. It can contain a color name or the ARGB values in decimal separated by commas.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The <see cref="Color"/> object that is represented by the string or the default value if the string cannot be parsed.</returns>
        public static Color? ToColor(this string s, Color? defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            if (s.Contains(","))
                return ColorFromArgbString(s, defaultValue);

            if (s.StartsWith("#"))
            {
                ColorConverter convertor = new ColorConverter();
                try
                {
                    object value = convertor.ConvertFromString(s);
                    if (value != null)
                        return (Color)value;
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }

            Color named = Color.FromName(s);
            return named.IsKnownColor ? named : defaultValue;
        }

        /// <summary>
        /// Returns the string as parsed <see cref="bool"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The Boolean value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="bool"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static bool ToBool(this string s, bool defaultValue)
        {
            if (s == bool.TrueString)
                return true;

            if (s == bool.FalseString)
                return false;

            return defaultValue;
        }

        /// <summary>
        /// Returns the string as parsed <see cref="DateTime"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The <see cref="DateTime"/> value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="DateTime"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static DateTime ToDateTime(this string s, DateTime defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToDateTime(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="double"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The double value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="double"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static double ToDouble(this string s, double defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToDouble(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="float"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The float value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="float"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static float ToFloat(this string s, float defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToSingle(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="int"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The integer value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <param name="includingMin">The minimum value. It is only used if <paramref name="includingMax"/> is also set.</param>
        /// <param name="includingMax">The maximum value. It is only used if <paramref name="includingMin"/> is also set.</param>
        /// <returns>The parsed <see cref="int"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static int ToInt(this string s, int defaultValue, int? includingMin = null, int? includingMax = null)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                int value = Convert.ToInt32(s, CultureInfo.InvariantCulture);
                if ((includingMin.HasValue) && (value < includingMin.Value))
                    return defaultValue;

                if ((includingMax.HasValue) && (value > includingMax.Value))
                    return defaultValue;

                return value;
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="long"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The long value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="long"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static long ToLong(this string s, long defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToInt64(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Returns the string as parsed <see cref="short"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The short value as <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>The parsed <see cref="short"/> value represented by the string parameter or the default value if the string cannot be parsed.</returns>
        public static short ToShort(this string s, short defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Convert.ToInt16(s, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue; // Value not in the correct format
            }
        }

        /// <summary>
        /// Converts a string to a new <see cref="Point"/> or returns a default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The string containing X any Y values separated by a comma in the iteration "x, y".</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>A new <see cref="Point"/> object or the default value if the string cannot be parsed.</returns>
        public static Point ToPoint(this string s, Point defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                string[] parts = Regex.Replace(s, "[^0-9,-]", string.Empty).Split(new[] { ',' });
                return new Point(int.Parse(parts[0]), int.Parse(parts[1]));
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Converts a string to a new <see cref="Size"/> or returns a default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The string containing W any H values separated by a comma in the iteration "w, h".</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>A new <see cref="Size"/> object or the default value if the string cannot be parsed.</returns>
        public static Size ToSize(this string s, Size defaultValue)
            => new Size(s.ToPoint(new Point(defaultValue)));

        /// <summary>
        /// Returns the string as parsed <see cref="Guid"/> value or the default value if the string cannot be parsed.
        /// </summary>
        /// <param name="s">The GUID as a <see cref="string"/>.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>A <see cref="Guid"/> object or the default value if the string cannot be parsed.</returns>
        public static Guid? ToGuid(this string s, Guid? defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return Guid.Parse(s);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Converts a Base64 serialized string to an actual object.
        /// </summary>
        /// <param name="s">The serialized object.</param>
        /// <param name="defaultValue">The default value in case that conversion fails.</param>
        /// <returns>A new object instances from the string or the default value if the string cannot be parsed.</returns>
        public static object ToObject(this string s, object defaultValue)
        {
            if (string.IsNullOrEmpty(s))
                return defaultValue;

            try
            {
                return s.ToObject();
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        #endregion

        #region Compression Related

        /// <summary>
        /// Compresses a string and returns a deflated, Base64-encoded string.
        /// </summary>
        /// <param name="text">The string to compress.</param>
        /// <returns>A compressed Base64 string with a header that specifies the length of the original string.</returns>
        public static string CompressString(this string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                    gZipStream.Write(buffer, 0, buffer.Length);

                memoryStream.Position = 0;
                byte[] compressedData = new byte[memoryStream.Length];
                memoryStream.Read(compressedData, 0, compressedData.Length);

                byte[] gZipBuffer = new byte[compressedData.Length + 4];
                Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
                Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);

                return Convert.ToBase64String(gZipBuffer);
            }
        }

        /// <summary>
        /// Asynchronously compresses a string and returns a deflated, Base64-encoded string.
        /// </summary>
        /// <param name="text">The string to compress.</param>
        /// <returns>A compressed Base64 string with a header that specifies the length of the original string.</returns>
        public static async Task<string> CompressStringAsync(this string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                    await gZipStream.WriteAsync(buffer, 0, buffer.Length);

                memoryStream.Position = 0;
                byte[] compressedData = new byte[memoryStream.Length];
                await memoryStream.ReadAsync(compressedData, 0, compressedData.Length);

                byte[] gZipBuffer = new byte[compressedData.Length + 4];
                Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
                Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);

                return Convert.ToBase64String(gZipBuffer);
            }
        }

        /// <summary>
        /// Decompresses a compressed string.
        /// </summary>
        /// <param name="compressedText">The string to decompress.</param>
        /// <returns>The inflated normal string.</returns>
        public static string DecompressString(this string compressedText)
        {
            byte[] gZipBuffer = Convert.FromBase64String(compressedText);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                byte[] buffer = new byte[dataLength];

                memoryStream.Position = 0;
                using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    // Read may return fewer bytes than asked, so it is repeated until the buffer is full.
                    int totalRead = 0, read;
                    while (totalRead < buffer.Length && (read = gZipStream.Read(buffer, totalRead, buffer.Length - totalRead)) > 0)
                        totalRead += read;
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// Asynchronously decompresses a compressed string.
        /// </summary>
        /// <param name="compressedText">The string to decompress.</param>
        /// <returns>The inflated normal string.</returns>
        public static async Task<string> DecompressStringAsync(this string compressedText)
        {
            byte[] gZipBuffer = Convert.FromBase64String(compressedText);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                await memoryStream.WriteAsync(gZipBuffer, 4, gZipBuffer.Length - 4);

                byte[] buffer = new byte[dataLength];

                memoryStream.Position = 0;
                using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    int totalRead = 0, read;
                    while (totalRead < buffer.Length && (read = await gZipStream.ReadAsync(buffer, totalRead, buffer.Length - totalRead)) > 0)
                        totalRead += read;
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }

        #endregion

        #region Serialization Related

        /// <summary>
        /// Serializes an object instance as Base64 string.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <returns>The serialized object.</returns>
        public static string ObjectToString(this object obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(memoryStream, obj);
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Converts a Base64 serialized string to an actual object.
        /// </summary>
        /// <param name="base64String">The serialized object.</param>
        /// <returns>A new object instances from the string.</returns>
        public static object ToObject(this string base64String)
        {
            byte[] bytes = Convert.FromBase64String(base64String);

            using (MemoryStream memoryStream = new MemoryStream(bytes, 0, bytes.Length))
            {
                memoryStream.Write(bytes, 0, bytes.Length);
                memoryStream.Position = 0;

                return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new PlainValueBinder() }.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Lets the formatter build plain values only (primitives, enums, strings, decimals, dates,
        /// time spans, guids and arrays of them); any other type in a settings value is refused.
        /// </summary>
        private sealed class PlainValueBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType($"{typeName}, {assemblyName}");
                Type valueType = type != null && type.IsArray ? type.GetElementType() : type;
                if (valueType != null && (valueType.IsPrimitive || valueType.IsEnum || valueType == typeof(string) || valueType == typeof(decimal)
                    || valueType == typeof(DateTime) || valueType == typeof(TimeSpan) || valueType == typeof(Guid)))
                    return type;
                throw new System.Runtime.Serialization.SerializationException($"The type {typeName} cannot be read from settings.");
            }
        }

        #endregion
    }
}
