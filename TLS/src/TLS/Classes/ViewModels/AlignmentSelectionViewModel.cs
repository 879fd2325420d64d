/*
 * Holds the selected alignment and the preview data for an alignment picker, together with a
 * search text kept in the static AlignmentStatics. Because that text is static, every instance
 * reads and writes the same value, and each one re-raises its own SearchText notification when
 * AlignmentStatics reports a change.
 */
namespace TLS.Classes.ViewModels;

using System.Windows.Input;
using TLS.Classes.Alignments;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

public class AlignmentSelectionViewModel : BaseViewModel
{
    private AlignmentPreviewViewModel _alignmentPreviewData;
    private IAlignment _selectedAlignment;

    public AlignmentSelectionViewModel()
    {
        // The handler ignores its argument, and the binding re-reads the shared value through the
        // getter.
        AlignmentStatics.SearchTextChanged += _ =>
        {
            OnPropertyChanged(nameof(this.SearchText));
        };
    }

    public IAlignment SelectedAlignment
    {
        get => _selectedAlignment;
        set
        {
            if (_selectedAlignment == value)
            {
                return;
            }

            _selectedAlignment = value;
            OnPropertyChanged();
        }
    }

    public string? SearchText
    {
        get => AlignmentStatics.SearchText;
        set
        {
            if(AlignmentStatics.SearchText == value)
            {
                return;
            }

            AlignmentStatics.SearchText = value;
            OnPropertyChanged();
            // Filtering runs only after the new text is stored and announced, and it receives the
            // same value, which may be null.
            AlignmentStatics.FilterItems(value);
        }
    }

    /// <summary>
    /// A new command object is created on every read, and running it sends null through the setter,
    /// which also reruns the filter.
    /// </summary>
    public ICommand ClearSearchTextCommand => new DelegateCommand(() =>
    {
        SearchText = null;
    });

    public AlignmentPreviewViewModel AlignmentPreviewData
    {
        get => _alignmentPreviewData;
        set
        {
            if (_alignmentPreviewData == value)
            {
                return;
            }

            _alignmentPreviewData = value;
            OnPropertyChanged();
        }
    }
}
