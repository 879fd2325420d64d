/*
 * Holds the exception dialog's two user choices, the free-text comments and whether to attach
 * logs, which ErrorReportService reads when sending a report.
 */
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels
{
	public class ExceptionDialogViewModel : BaseViewModel
	{
		private string _comments;
		public string Comments
		{
			get { return _comments; }
			set
			{
				// Unchanged values raise no change notification.
				if (_comments == value) return;

				_comments = value;
				OnPropertyChanged(nameof(Comments));
			}
		}

		/// <summary>
		/// Logs are attached unless the user opts out.
		/// </summary>
		private bool _includeLogs = true;
		public bool IncludeLogs
		{
			get { return _includeLogs; }
			set
			{
				if (_includeLogs == value) return;

				_includeLogs = value;
				OnPropertyChanged(nameof(IncludeLogs));
			}
		}

		/// <summary>
		/// Blank constructor
		/// </summary>
		public ExceptionDialogViewModel() { }
	}
}
