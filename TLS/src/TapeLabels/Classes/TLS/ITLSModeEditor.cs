using System.Collections.Generic;
using System.Windows.Forms;

namespace TapeLabels.Classes.TLS
{
	/// <summary>
	/// A interface that implements functions that every mode editor has to implements
	/// </summary>
	public interface ITLSModeEditor
	{
		/// <summary>
		/// Refresh the editor presentation
		/// </summary>
		void Refresh();

		/// <summary>
		/// Get a list of all TLS labels present on a editor
		/// </summary>
		/// <returns>List of Labels</returns>
		List<TLSBarcodeLabel> GetTapeLabelList();

		/// <summary>
		/// Get a example Barcode Label
		/// </summary>
		/// <returns>Example Barcode Label</returns>
		TLSBarcodeLabel GetExampleLabel();

		/// <summary>
		/// Get Mode Settings as text for the Error Report
		/// </summary>
		/// <returns>Setting keys and values</returns>
		Dictionary<string, string> GetSettingsForErrorReport();

		/// <summary>
		/// Reset all values to default
		/// </summary>
		void ResetAll();

		/// <summary>
		/// Gets the number of labels.
		/// </summary>
		/// <value>
		/// The number of labels.
		/// </value>
		int NumberOfLabels { get; }

		/// <summary>
		/// Callback when the SettingsChanged
		/// </summary>
		event System.EventHandler SettingsChanged;
	}
}
