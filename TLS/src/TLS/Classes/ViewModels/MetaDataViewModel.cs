/*
 * Backs an editable list of MetaData entries. Bound views add and remove rows through the two
 * commands, track the chosen row in SelectedItem, and read ReadOnly and the shared culture list
 * from LanguageStatics. Each setter raises a change notification only when the value actually
 * changes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Localization;
using TLS.Classes.Meta;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class MetaDataViewModel : BaseViewModel, IHasMetaData
{
    private ItemsChangeObservableCollection<MetaData> _metaData = new();

    private bool _readOnly;

    private MetaData _selectedItem;

    public List<CultureInfo> Cultures => LanguageStatics.MetaDataCultures;

    public ItemsChangeObservableCollection<MetaData> MetaData
    {
        get => _metaData;
        set
        {
            if (_metaData == value)
                return;
            _metaData = value;
            OnPropertyChanged();
        }
    }

    public bool ReadOnly
    {
        get => _readOnly;
        set
        {
            if (_readOnly == value)
                return;
            _readOnly = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Builds a new command on every read; executing it appends a default-constructed MetaData to
    /// the current collection.
    /// </summary>
    public ICommand AddCommand => new DelegateCommand(() => { MetaData.Add(new MetaData()); });

    /// <summary>
    /// Removes whatever SelectedItem holds when the command runs, not when it was bound.
    /// </summary>
    public ICommand RemoveCommand => new DelegateCommand(() => { MetaData.Remove(SelectedItem); });

    public MetaData SelectedItem
    {
        get => _selectedItem;
        set
        {
            if (_selectedItem == value)
                return;
            _selectedItem = value;
            OnPropertyChanged();
        }
    }
}
