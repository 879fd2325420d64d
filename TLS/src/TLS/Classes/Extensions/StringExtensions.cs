using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace TLS.Classes.Extensions;

/// <summary>
/// Extensions for texts.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// string.Format with the text as format; null stays null.
    /// </summary>
    public static string? FormatWith(this string? format, params object?[] args)
    {
        return format == null ? null : string.Format(format, args);
    }

    /// <summary>
    /// The value stored under key, or defaultValue when the dictionary is null or lacks the key.
    /// </summary>
    public static string GetValue(this IDictionary<string, string>? dictionary, string key, string defaultValue)
    {
        return dictionary != null && dictionary.TryGetValue(key, out var value) && value != null ? value : defaultValue;
    }

    /// <summary>
    /// Normalizes texts from translation files: line breaks become the platform form, runs of
    /// spaces and tabs become one space, and spaces at the start of a line are removed (so
    /// indented lines lose their indentation while blank lines stay).
    /// </summary>
    public static string CleanupText(this string s)
    {
        s = Regex.Replace(s, @"\r\n?|\n", Environment.NewLine);
        s = Regex.Replace(s, @"[^\S\r\n]+", " ");
        s = Regex.Replace(s, @"(\r\n?|\n)[^\S\r\n]+", "$1");
        return s;
    }

    /// <summary>
    /// Gzips the UTF-8 text and returns it Base64-encoded, preceded by the 4-byte length of the
    /// uncompressed data.
    /// </summary>
    public static string CompressString(this string text)
    {
        var buffer = Encoding.UTF8.GetBytes(text);
        using var memoryStream = new MemoryStream();
        using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
        {
            gZipStream.Write(buffer, 0, buffer.Length);
        }

        var compressedData = memoryStream.ToArray();
        var gZipBuffer = new byte[compressedData.Length + 4];
        Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
        Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
        return Convert.ToBase64String(gZipBuffer);
    }

    /// <summary>
    /// Reverses CompressString.
    /// </summary>
    public static string DecompressString(this string compressedText)
    {
        var gZipBuffer = Convert.FromBase64String(compressedText);
        var dataLength = BitConverter.ToInt32(gZipBuffer, 0);
        using var memoryStream = new MemoryStream(gZipBuffer, 4, gZipBuffer.Length - 4);
        using var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
        var buffer = new byte[dataLength];
        gZipStream.ReadExactly(buffer, 0, buffer.Length);
        return Encoding.UTF8.GetString(buffer);
    }

    /// <summary>
    /// Turns a wildcard pattern (* = any text, ? = one character) into a regular expression
    /// matching the whole text.
    /// </summary>
    public static string WildCardToRegular(this string value)
    {
        return "^" + Regex.Escape(value).Replace("\\?", ".").Replace("\\*", ".*") + "$";
    }

    /// <summary>
    /// The first length characters (the whole text if it is shorter).
    /// </summary>
    public static string Left(this string s, int length) => s.Substring(0, Math.Max(0, Math.Min(length, s.Length)));

    /// <summary>
    /// The last length characters (the whole text if it is shorter).
    /// </summary>
    public static string Right(this string s, int length) => s.Substring(s.Length - Math.Max(0, Math.Min(length, s.Length)));

    /// <summary>
    /// Parses a number, also with a trailing "mm"; Success tells whether it was one, Result is the
    /// number or defaultValue.
    /// </summary>
    public static (bool Success, double Result) ToDouble(this string? s, double defaultValue)
    {
        var text = TrimUnit(s);
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
               || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
            ? (true, value)
            : (false, defaultValue);
    }

    /// <inheritdoc cref="ToDouble"/>
    public static (bool Success, decimal Result) ToDecimal(this string? s, decimal defaultValue)
    {
        var text = TrimUnit(s);
        return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
               || decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
            ? (true, value)
            : (false, defaultValue);
    }

    /// <inheritdoc cref="ToDouble"/>
    public static (bool Success, int Result) ToInt(this string? s, int defaultValue)
    {
        var text = TrimUnit(s);
        return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
            ? (true, value)
            : (false, defaultValue);
    }

    private static string TrimUnit(string? s)
    {
        var text = (s ?? string.Empty).Trim();
        if (text.EndsWith("mm", StringComparison.OrdinalIgnoreCase))
        {
            text = text[..^2].TrimEnd();
        }

        return text;
    }
}
