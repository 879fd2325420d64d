namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Type of border corner
	/// </summary>
	public enum BorderCornerStyleType
	{
		/// <summary>
		/// Simple curved edge
		/// </summary>
		DrawnEdge = 0,

		/// <summary>
		/// Border corner as crop mark with cross
		/// </summary>
		CropMarkCross = 1,

		/// <summary>
		/// Border corner as crop mark with dot
		/// </summary>
		CropMarkDot = 2,

		/// <summary>
		/// a straight inside out
		/// </summary>
		CropMarkEdgesInsideOut = 3,

		/// <summary>
		/// a straight outside in
		/// </summary>
		CropMarkEdgesOutsideIn = 4
	}
}
