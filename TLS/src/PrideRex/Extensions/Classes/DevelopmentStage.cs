namespace PrideRex.Extensions.Classes
{
	/// <summary>
	/// Development Stage
	/// </summary>
	public enum DevelopmentStage
	{
		/// <summary>
		/// No development stage
		/// </summary>
		None = 0,

		/// <summary>
		/// Pre-Alpha
		/// </summary>
		PreAlpha = 1,

		/// <summary>
		/// Alpha
		/// </summary>
		Alpha = 2,

		/// <summary>
		/// Beta
		/// </summary>
		Beta = 3,

		/// <summary>
		/// Release candidate
		/// </summary>
		RC = 4,

		/// <summary>
		/// Stable release
		/// </summary>
		Final = 5
	}
}
