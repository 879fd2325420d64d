using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TapeLabels.Classes.TLS
{
	/// <summary>
	/// Base of class-based enumerations: the public static readonly fields of the subclass are its members.
	/// </summary>
	public abstract class Enumeration
	{
		public int Value { get; }
		public string DisplayName { get; set; }
		public string LocalizationIdentifier { get; set; }

		protected Enumeration()
		{
		}

		protected Enumeration(int value, string displayName)
		{
			Value = value;
			DisplayName = displayName;
		}

		public override string ToString() => DisplayName;

		/// <summary>
		/// All members of T in the order of their declaration.
		/// </summary>
		public static IEnumerable<T> GetAll<T>() where T : Enumeration, new()
		{
			return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
				.Select(field => field.GetValue(null)).OfType<T>();
		}

		public static T FromValue<T>(int value) where T : Enumeration, new()
		{
			return GetAll<T>().FirstOrDefault(item => item.Value == value)
				?? throw new ArgumentOutOfRangeException(nameof(value), value, $"No {typeof(T).Name} has this value");
		}
	}
}
