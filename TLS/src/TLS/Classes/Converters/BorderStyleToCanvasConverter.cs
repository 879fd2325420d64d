/*
 * Builds a canvas drawing of a border style for WPF multi-binding, from a BorderStyle, an optional
 * brush, an optional height and an optional width, and passes them to BorderStyle.GetCanvas.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using TLS.Classes.BorderStyles;
using TLS.Classes.Extensions;

namespace TLS.Classes.Converters
{
    public sealed class BorderStyleToCanvasConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Without values, or when the first value is not a BorderStyle, the binding gets null.
            if (!values.Any() || !(values[0] is BorderStyle borderStyle)) return null;
            var borderColor = System.Drawing.Color.Black;
            // Only a SolidColorBrush supplies a colour; any other brush, or none, leaves black.
            if (values.Length > 1 && values[1] is SolidColorBrush borderBrush)
            {
                borderColor = borderBrush.Color.ToSDColor();
            }
            // The 180 by 30 defaults stay unless the binding supplies boxed floats; a double or
            // int fails the float test.
            var targetHeight = 180f;
            var targetWidth = 30f;
            if (values.Length > 2 && values[2] is float tHeightValue)
            {
                targetHeight = tHeightValue;
            }
            if (values.Length > 3 && values[3] is float tWidthValue)
            {
                targetWidth = tWidthValue;
            }
            return borderStyle.GetCanvas(borderColor, targetHeight, targetWidth);
        }

        /// <summary>
        /// Conversion runs one way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
