using System;
using System.Text.RegularExpressions;

namespace PrideRex.Extensions.Classes
{
	/// <summary>
	/// A version such as "3.2.1" or "3.2.1-beta", ordered by its numbers and then by its development stage.
	/// </summary>
	public class SemanticVersion : IComparable<SemanticVersion>
	{
		public int Major { get; private set; }
		public int Minor { get; private set; }
		public int Patch { get; private set; }
		public DevelopmentStage Stage { get; private set; }

		/// <summary>
		/// Reads "major[.minor[.patch]][-stage]"; build metadata after "+" is ignored. A version without a stage is Final.
		/// </summary>
		public static SemanticVersion Parse(string version)
		{
			var match = Regex.Match(version ?? "", @"^\s*v?(\d+)(?:\.(\d+))?(?:\.(\d+))?(?:-([A-Za-z]+))?");
			if (!match.Success) throw new FormatException($"'{version}' is not a version");
			int Part(int group) => match.Groups[group].Success ? int.Parse(match.Groups[group].Value) : 0;
			var stage = DevelopmentStage.Final;
			if (match.Groups[4].Success)
			{
				var name = match.Groups[4].Value.ToLowerInvariant();
				stage = name == "pre" || name == "prealpha" ? DevelopmentStage.PreAlpha
					: name == "alpha" ? DevelopmentStage.Alpha
					: name == "beta" ? DevelopmentStage.Beta
					: name == "rc" ? DevelopmentStage.RC
					: DevelopmentStage.None;
			}
			return new SemanticVersion { Major = Part(1), Minor = Part(2), Patch = Part(3), Stage = stage };
		}

		public int CompareTo(SemanticVersion other)
		{
			if (other == null) return 1;
			int result = Major.CompareTo(other.Major);
			if (result == 0) result = Minor.CompareTo(other.Minor);
			if (result == 0) result = Patch.CompareTo(other.Patch);
			return result != 0 ? result : Stage.CompareTo(other.Stage);
		}
	}
}
