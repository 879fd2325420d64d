using System;
using System.IO;
using System.Linq;

namespace TapeLabels.Classes
{
	public static class CommonFunctions
	{
		private static readonly Random Random = new Random();

		/// <summary>
		/// Removes the characters that may not stand in a file name.
		/// </summary>
		public static string CleanFileName(string fileName)
		{
			return new string(fileName.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());
		}

		/// <summary>
		/// A random number from min up to, but not including, max.
		/// </summary>
		public static int RandNumber(int min, int max)
		{
			return Random.Next(min, max);
		}
	}
}
