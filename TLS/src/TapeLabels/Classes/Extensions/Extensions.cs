using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TapeLabels.Classes.Extensions
{
	public static class Extensions
	{
		/// <summary>
		/// Turns on the protected DoubleBuffered property of a control to stop flicker.
		/// </summary>
		public static void SetDoubleBuffered(this Control control)
		{
			typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(control, true, null);
		}

		/// <summary>
		/// Sorts the list in place by the given key and raises one reset.
		/// </summary>
		public static void SortAscending<T>(this BindingList<T> list, Func<T, string> key)
		{
			var sorted = list.OrderBy(key, StringComparer.CurrentCultureIgnoreCase).ToList();
			list.BeginUpdate();
			list.Clear();
			list.AddRange(sorted);
			list.EndUpdate();
		}

		public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, IDictionary<TKey, TValue> items)
		{
			foreach (var item in items) dictionary[item.Key] = item.Value;
		}

		public static void AddRange<T>(this BindingList<T> list, IEnumerable<T> items)
		{
			foreach (var item in items) list.Add(item);
		}

		/// <summary>
		/// Stops the list from raising ListChanged until EndUpdate.
		/// </summary>
		public static void BeginUpdate<T>(this BindingList<T> list) => list.RaiseListChangedEvents = false;

		/// <summary>
		/// Raises ListChanged again, with one reset for everything changed since BeginUpdate.
		/// </summary>
		public static void EndUpdate<T>(this BindingList<T> list)
		{
			list.RaiseListChangedEvents = true;
			list.ResetBindings();
		}

		/// <summary>
		/// Red, green and blue components, e.g. "255,128,0".
		/// </summary>
		public static string ToRGBString(this Color color) => $"{color.R},{color.G},{color.B}";

		public static string Left(this string s, int length) => s.Substring(0, Math.Max(0, Math.Min(length, s.Length)));

		public static string Right(this string s, int length) => s.Substring(s.Length - Math.Max(0, Math.Min(length, s.Length)));

		/// <summary>
		/// Replaces every occurrence of oldValue, compared as comparisonType says.
		/// </summary>
		public static string Replace(this string s, string oldValue, string newValue, StringComparison comparisonType)
		{
			var result = new StringBuilder();
			int start = 0, index;
			while ((index = s.IndexOf(oldValue, start, comparisonType)) >= 0)
			{
				result.Append(s, start, index - start).Append(newValue);
				start = index + oldValue.Length;
			}
			return result.Append(s, start, s.Length - start).ToString();
		}

		public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
		{
			var seen = new HashSet<TKey>();
			return items.Where(item => seen.Add(key(item)));
		}

		/// <summary>
		/// Runs the action on every item and returns the items.
		/// </summary>
		public static IEnumerable<T> Update<T>(this IEnumerable<T> items, Action<T> action)
		{
			var list = items.ToList();
			list.ForEach(action);
			return list;
		}
	}
}
