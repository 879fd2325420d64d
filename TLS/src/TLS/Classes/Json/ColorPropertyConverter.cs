using System;
using System.Drawing;
using Newtonsoft.Json;
using TLS.Classes.Extensions;

namespace TLS.Classes.Json
{
    /// <summary>
    /// Stores System.Drawing colours as hex strings in JSON, for both plain and nullable Color
    /// properties.
    /// </summary>
    public class ColorPropertyConverter : JsonConverter
    {
        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // Nullable Color is accepted too, so optional colour properties use the same hex form.
            return ((objectType == typeof(Color)) || (objectType == typeof(Color?)));
        }

        /// <summary>
        /// Reads the JSON representation of the specified Color.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value.</param>
        /// <param name="serializer">The serializer.</param>
        /// <returns>The deserialized Color.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token value is cast straight to string, so a non-string token such as a number
            // throws instead of being converted.
            return ((string)reader.Value).StringToColor();
        }

        /// <summary>
        /// Writes the Color to a JSON string.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Color? color;
            if (value is Color)
                color = (Color)value;
            else
                return;
            writer.WriteValue(color.ColorToHexString());
        }
    }
}
