/*
 * Converts System.Drawing.Color and nullable Color values to and from JSON strings using the
 * StringToColor and ColorToHexString extensions. Reading returns null for any token whose value is
 * not a string. Writing emits nothing when the value is not a Color.
 */
using System;
using Newtonsoft.Json;
using TLS.Classes.Extensions;

namespace TLS.Classes.Json.Converters
{
    public class ColorPropertyConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(System.Drawing.Color) || objectType == typeof(System.Drawing.Color?);
        }
    
        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            // A null or non-string token, such as a number, falls through to null.
            if (reader.Value is string colorString)
            {
                return colorString.StringToColor();
            }
            return null;
        }
    
        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            if (value is System.Drawing.Color color)
            {
                writer.WriteValue(((System.Drawing.Color?)color).ColorToHexString());
            }
            else
            {
                return;
            }
        }

    }
}
