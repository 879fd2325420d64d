namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Position of the border (border settings store to a specific positions)
	/// </summary>
	public enum BorderStylePosition
	{
		/// <summary>
		/// Top border
		/// </summary>
		Top = 0,

		/// <summary>
		/// Right border
		/// </summary>
		Right = 1,

		/// <summary>
		/// Bottom border
		/// </summary>
		Bottom = 2,

		/// <summary>
		/// Left border
		/// </summary>
		Left = 3,

		/// <summary>
		/// Top left corner
		/// </summary>
		TopLeftCorner = 4,

		/// <summary>
		/// Top right corner
		/// </summary>
		TopRightCorner = 5,

		/// <summary>
		/// Bottom left corner
		/// </summary>
		BottomLeftCorner = 6,

		/// <summary>
		/// Bottom right corner
		/// </summary>
		BottomRightCorner = 7
	}
}
