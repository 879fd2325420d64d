/*
 * Wraps a set of advanced-option flags as a list of checkable items so the user can tick them one
 * by one, then folds the ticked items back into a single flags value. The constructor splits the
 * incoming value into items, and the AdvancedOptions property rebuilds the value from whatever is
 * checked at the time it is read.
 */
namespace TLS.Classes.ViewModels;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using TLS.Classes.Helpers;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.ViewModels.Shared;

public class AdvancedOptionsWindowViewModel : BaseViewModel
{
    private ObservableCollection<CheckedListItem<AdvancedOptions>> _advancedOptionsList;

    public AdvancedOptionsWindowViewModel() { }

    public AdvancedOptionsWindowViewModel(AdvancedOptions advancedOptions)
    {
        // Makes one item per enum member except None, checked when the incoming value has that
        // flag, with its label text and tooltip taken from the current translation.
        AdvancedOptionsList =
            new ObservableCollection<CheckedListItem<AdvancedOptions>>(
                ((AdvancedOptions[])Enum.GetValues(typeof(AdvancedOptions)))
                .Where(item => item != AdvancedOptions.None)
                .Select(
                    item =>
                        new CheckedListItem<AdvancedOptions>(
                            item,
                            advancedOptions.HasFlag(item),
                            Language.Instance.CurrenTranslation.Components.AdvancedOptions
                                .FromAdvancedOption(item).Text,
                            Language.Instance.CurrenTranslation.Components.AdvancedOptions
                                .FromAdvancedOption(item)
                                .ToolTip))
                .ToList());
    }

    /// <summary>
    /// Adds up the integer values of the checked items, so checked values 1 and 4 give 5; this
    /// matches a bitwise OR only while no two members share bits, and an empty selection gives 0.
    /// The list is null after the parameterless constructor, so it must be assigned before this is
    /// read.
    /// </summary>
    public AdvancedOptions AdvancedOptions =>
        (AdvancedOptions)(
            from item in AdvancedOptionsList
            where item.IsChecked
            select (int)item.Item
        ).Sum();

    public ObservableCollection<CheckedListItem<AdvancedOptions>> AdvancedOptionsList
    {
        get => _advancedOptionsList;
        set
        {
            if (_advancedOptionsList == value)
            {
                return;
            }

            _advancedOptionsList = value;
            OnPropertyChanged();
        }
    }
}
