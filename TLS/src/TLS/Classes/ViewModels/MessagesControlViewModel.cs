using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;
using TLS.Classes.ViewModels;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Represents the ViewModel for the Messages Control, managing messages and their selection.
/// </summary>
public class MessagesControlViewModel : BaseViewModel
{
    /// <summary>
    /// Selecting an item marks it read; null clears the selection and leaves all messages
    /// unchanged.
    /// </summary>
    private SnackbarItem _selectedItem;
    /// <summary>
    /// This is the main window's collection, not a copy, so read flags are visible there too.
    /// </summary>
    public ItemsChangeObservableCollection<SnackbarItem> Messages => MainWindowViewModel.Instance.Messages;

    /// <summary>
    /// Gets or sets the selected message item.
    /// </summary>
    public SnackbarItem SelectedItem
    {
        get => _selectedItem;
        set
        {
            if (_selectedItem == value)
                return;
            _selectedItem = value;
            if (_selectedItem != null)
                _selectedItem.Read = true;
            // The main window's badge and counts are computed and do not follow Read on their own.
            MainWindowViewModel.Instance.UpdateMessageButton();
            OnPropertyChanged();
        }
    }
}
