namespace TapeLabelStudio.Resources
{
	/// <summary>
	/// Fixed texts of the program.
	/// </summary>
	public static class Strings
	{
		public const string SupportedCharactersNumbers = "0123456789";
		public const string SupportedCharactersLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";
		/// <summary>
		/// The Code 39 characters a label may hold; it is placed inside regex character classes, so it holds no ], \ or -.
		/// </summary>
		public const string SupportedCharacters = SupportedCharactersNumbers + SupportedCharactersLetters + ".$/+%";
		public const string SupportedCharactersRegexPattern = "^[" + SupportedCharacters + "]+$";
		/// <summary>
		/// Masks filled in by MainForm.GetInfoLabelText.
		/// </summary>
		public const string DefaultInfoLabel = "{lc} labels{n}{fl} - {ll}{n}{tn}{n}{dt}";
		public const string PdfDocumentInfo = "{lc} labels from {fl} to {ll} on {tn}, offset {ol} / {ot}, {dt}";
		public const string PdfDocumentInfoTitle = "Labels {fl} - {ll}";
	}
}
