namespace TapeLabelStudio.Resources
{
	/// <summary>
	/// Paths into the language file, with the texts used when the file lacks them.
	/// </summary>
	public static class Language
	{
		public const string Language_Messages_FileSaveError_Path = "Language/Messages/FileSaveError";
		public const string Language_Messages_FileSaveError_DefaultText = "The file could not be saved: {0}";
		public const string Language_Messages_FileSaveError_DefaultTitle = "Error";
		public const string Language_Messages_DeleteFile_Path = "Language/Messages/DeleteFile";
		public const string Language_Messages_DeleteFile_DefaultText = "Delete {0}?";
		public const string Language_Messages_DeleteFile_DefaultTitle = "Delete";
		public const string Language_Messages_LabelFileHasUnsavedChanges_Path = "Language/Messages/LabelFileHasUnsavedChanges";
		public const string Language_Messages_LabelFileHasUnsavedChanges_DefaultText = "{0} has unsaved changes. Save them?";
		public const string Language_Messages_LabelFileHasUnsavedChanges_DefaultTitle = "Unsaved changes";
		public const string Language_Messages_LicenseLabelCountError_Path = "Language/Messages/LicenseLabelCountError";
		public const string Language_Messages_LicenseLabelCountError_DefaultText = "Without a licence, {0} prints and saves at most 5 labels from the first positions. Buy a licence at {1} now?";
		public const string Language_Messages_LicenseLabelCountError_DefaultTitle = "Trial version";
		public const string Language_Messages_ZoomLabel_Path = "Language/Messages/ZoomLabel";
		public const string Language_Messages_ZoomLabel_DefaultText = "{0}%";
		public const string Language_Messages_PageLabel_Path = "Language/Messages/PageLabel";
		public const string Language_Messages_PageLabel_DefaultText = "Page {0} of {1}";
	}
}
