/*
 * Backs an editor for a style's ordered list of info label elements, with add, edit, delete,
 * metadata editing, undo/redo and a live pattern preview. Assigning SelectedStyle hooks that
 * style's item-change event, assigns element display names and refreshes every binding. Commands
 * that change the list refuse read-only styles, then call UpdatePattern so the unsaved state and
 * Pattern follow the change. Metadata edits go through SetNewValueAndPushUndo, whose undo entries
 * push matching redo entries, so Undo and Redo can alternate on one property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Meta;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;

namespace TLS.Classes.ViewModels;

public class InfoLabelEditorSettingsViewModel<T> : BaseViewModel where T : IInfoLabelPatternViewModel
{
    private SignableJsonFile<T> _selectedStyle;

    private int _selectionStart;

    public SignableJsonFile<T> SelectedStyle
    {
        get { return _selectedStyle; }
        set
        {
            if (_selectedStyle == value)
                return;

            _selectedStyle = value;

            // Any change inside an element refreshes the unsaved state and all bindings. The
            // handler reads the SelectedStyle current when the event fires, not the style it was
            // attached to.
            if (value != null)
                _selectedStyle.Data.Items.ItemPropertyChanged += (_, _) =>
                {
                    SelectedStyle?.RefreshUnsavedChanges();
                    SelectedStyle?.OnPropertyChanged(null);
                    OnPropertyChanged(null);
                };

            // Runs before the full refresh so bindings read the updated display names.
            LoadVariables();
            OnPropertyChanged(null);
        }
    }

    public int SelectionStart
    {
        get { return _selectionStart; }
        set
        {
            if (_selectionStart == value)
                return;

            _selectionStart = value;
            OnPropertyChanged();
        }
    }

    public ICommand AddElementCommand => new DelegateCommand(async parameter =>
    {
        if (await IsStyleReadOnly())
            return;

        // The flag is true only when the editor works on InfoLabel patterns.
        var vm =
            new InfoLabelElementSelectionViewModel(typeof(T) == typeof(InfoLabel));

        var result = await DialogHost.Show(new InfoLabelElementSelectionControl { DataContext = vm }, "RootDialog");

        if (result is bool and true)
        {
            var item = parameter as IInfoLabelElement;
            // A null parameter, or an element not in the list, gives -1, so the new element goes
            // first; for an element at index 2 it goes to index 3.
            var index = item != null ? SelectedStyle.Data.Items.IndexOf(item) : -1;

            SelectedStyle.Data.Items.Insert(index + 1, vm.InfoLabelElement);

            // The element is inserted before its edit dialog, so it stays even if that dialog
            // returns false.
            if (vm.InfoLabelElement is IEditableInfoLabelElement editableInfoLabelElement)
                await editableInfoLabelElement.Edit();

            UpdatePattern();
        }
    });

    public ICommand EditMetaData => new DelegateCommand(async () =>
    {
        if (SelectedStyle == null)
            return;

        // The dialog edits a JSON clone, so cancelling leaves the style's metadata untouched; a
        // confirmed result is swapped in whole, which makes it one undo step.
        var vm = new MetaDataViewModel
        {
            MetaData = SelectedStyle.Data.MetaData.JsonClone<ItemsChangeObservableCollection<MetaData>>(),
            ReadOnly = SelectedStyle.ReadOnly
        };

        var result = await DialogHost.Show(new MetaDataControl { DataContext = vm }, "RootDialog");

        if (result is bool and true)
            SetNewValueAndPushUndo(SelectedStyle.Data, "MetaData", vm.MetaData);
    });

    public bool IsSelectedStyleNotNull => SelectedStyle != null;

    public bool UndoAvailable => SelectedStyle?.Data.UndoStack.Any() ?? false;

    public string LastUndoAction => SelectedStyle?.Data.UndoStack.FirstOrDefault()?.Description ?? "";

    public bool RedoAvailable => SelectedStyle?.Data.RedoStack.Any() ?? false;

    public string LastRedoAction => SelectedStyle?.Data.RedoStack.FirstOrDefault()?.Description ?? "";

    public ICommand DeleteUsedInfoLabelElementCommand => new DelegateCommand(async parameter =>
    {
        if (await IsStyleReadOnly())
            return;

        if (parameter is not IInfoLabelElement item)
            return;

        SelectedStyle.Data.Items.Remove(item);
        UpdatePattern();
    });

    public ICommand EditUsedInfoLabelElementCommand => new DelegateCommand(async parameter =>
    {
        if (await IsStyleReadOnly())
            return;

        if (parameter is not IInfoLabelElement item)
            return;

        if (item is not IEditableInfoLabelElement editableInfoLabelElement)
            return;

        var result = await editableInfoLabelElement.Edit();

        if (result)
            UpdatePattern();
    });

    private void LoadVariables()
    {
        if (SelectedStyle == null || SelectedStyle.Data == null)
            return;

        // Text elements keep their own display name; every other element gets a translated name
        // looked up by its runtime type name.
        SelectedStyle.Data.Items.Where(item => item is not TextElement).ForEach(item =>
        {
            item.DisplayName = Language.Instance.CurrenTranslation.Components.InfoLabelVariables.FromName(item.GetType()
                .Name);
        });
    }

    public void Undo()
    {
        if (SelectedStyle == null)
            return;

        if (!SelectedStyle.Data.UndoStack.Any())
            return;

        // The popped action restores the old value and pushes a redo entry, so all four undo/redo
        // properties are raised afterwards.
        SelectedStyle.Data.UndoStack.Pop().Action();

        OnPropertyChanged("LastUndoAction");
        OnPropertyChanged("UndoAvailable");
        OnPropertyChanged("LastRedoAction");
        OnPropertyChanged("RedoAvailable");
        UpdatePattern();
    }

    public void Redo()
    {
        if (SelectedStyle == null)
            return;

        if (!SelectedStyle.Data.RedoStack.Any())
            return;

        // The redo action re-sets the value with pushedFromRedo true, which pushes a fresh undo
        // entry without clearing the remaining redo stack.
        SelectedStyle.Data.RedoStack.Pop().Action();

        OnPropertyChanged("LastUndoAction");
        OnPropertyChanged("UndoAvailable");
        OnPropertyChanged("LastRedoAction");
        OnPropertyChanged("RedoAvailable");
        UpdatePattern();
    }

    /// <summary>
    /// Needs SelectedStyle to be set; for a read-only style it shows a warning and returns true, so
    /// callers stop before changing anything.
    /// </summary>
    public async Task<bool> IsStyleReadOnly()
    {
        if (SelectedStyle.ReadOnly)
        {
            await Language.ShowLocalizedMessage(
                Language.Instance.CurrenTranslation.Components.Messages
                    .InfoLabelIsReadOnlyCloneFirstMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
            return true;
        }

        return false;
    }

    /// <summary>
    /// The elements' placeholders and texts in order, as the preview shows them (a formatted date
    /// with the format its editor stores).
    /// </summary>
    public string Pattern => string.Concat(SelectedStyle?.Data?.Items.Select(item => item is FormattedDateTimeElement dateTime ? $"{{DT:{dateTime.Format}}}" : item.PatternVariable) ?? Enumerable.Empty<string>());

    public void UpdatePattern()
    {
        // Adding, removing and moving elements change no element's properties, so the unsaved
        // state and the preview are refreshed here.
        SelectedStyle?.RefreshUnsavedChanges();
        OnPropertyChanged(nameof(Pattern));
    }

    private void SetNewValueAndPushUndo(object obj, string propertyname, object newValue,
        bool pushedFromRedo = false)
    {
        // The property is found by name through reflection; an unknown name does nothing and
        // records no undo step.
        var pi = obj.GetType().GetProperty(propertyname);

        if (pi == null)
            return;

        var oldValue = pi.GetValue(obj);

        // A change is recorded only when the values differ; a property that is null beforehand is
        // never set here.
        if (oldValue != null && !object.Equals(oldValue, newValue))
        {
            // The undo entry captures the old value; when run it puts that value back and pushes a
            // redo entry that sets newValue again.
            SelectedStyle?.Data.UndoStack.Push(new UndoStackAction
            {
                Description = $"Undo setting {propertyname} of {obj} to {newValue}",
                Action = () =>
                {
                    pi.SetValue(obj, oldValue);
                    OnPropertyChanged(propertyname);
                    LoadVariables();
                    SelectedStyle.RefreshUnsavedChanges();
                    SelectedStyle.Data.RedoStack.Push(new UndoStackAction
                    {
                        Action = () =>
                        {
                            SetNewValueAndPushUndo(obj, propertyname, newValue, true);
                            OnPropertyChanged(propertyname);
                            LoadVariables();
                        },
                        Description = $"Redo setting {propertyname} of {obj} to {newValue}"
                    });
                }
            });

            OnPropertyChanged("LastUndoAction");
            OnPropertyChanged("UndoAvailable");

            // The new value is written after the undo entry is recorded, so oldValue still holds
            // the prior state.
            pi.SetValue(obj, newValue);
            SelectedStyle?.RefreshUnsavedChanges();

            // A fresh edit clears the redo stack, since its entries describe a history this change
            // replaces; a redo-driven call keeps the rest of that stack.
            if (!pushedFromRedo)
            {
                SelectedStyle?.Data.RedoStack.Clear();

                OnPropertyChanged("LastRedoAction");
                OnPropertyChanged("RedoAvailable");
            }
        }
    }
}
