namespace TapeLabels.UserControls
{
	/// <summary>
	/// User Control Label Letter Mode
	/// </summary>
	public enum LabelLetterMode
	{
		/// <summary>
		/// Fixed number of labels and letters
		/// </summary>
		Fixed = 0,
		/// <summary>
		/// Variable number of labels (but fixed number of letters)
		/// </summary>
		Variable = 1
	}
}
