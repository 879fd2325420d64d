using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TLS.Classes.Converters
{
	/// <summary>
	/// Convert an enumerable to a boolean value, if it is null or empty, return false.
	/// </summary>
	public class NullOrEmptyCollectionToBoolConverterToBoolConverter : IValueConverter
	{
		public string Pattern { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Covariance only matches reference-type elements, so a List<int> or a string yields
			// false, just like null.
			if (value is IEnumerable<object> list && list.Any())
			{
				return true;
			}

			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Binding is one-way; nothing is converted back.
			return null;
		}
	}
}
