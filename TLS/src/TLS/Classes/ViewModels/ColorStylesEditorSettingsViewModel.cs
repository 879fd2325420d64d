/*
 * Holds one signable JSON colour style for editing and lets the user change its colours through a
 * colour picker dialog shown on "RootDialog". When a style with data is selected, one swatch view
 * model is built for each supported character and for positions 1 to 30, and each swatch shares
 * the style data and this view model. Per-swatch, default label, media type, barcode and metadata
 * changes all end in SetNewValueAndPushUndo, which writes a property by reflection and pushes an
 * undo entry onto the style's own stack. Undo and Redo pop those entries and run them. The stacks
 * live on the style data, so each style keeps its own history.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TLS.Classes.ColorStyles;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Meta;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;
using static TLS.Classes.Extensions.GraphicExtensions;
using static TLS.Classes.Extensions.ObjectExtensions;

namespace TLS.Classes.ViewModels;

public class ColorStylesEditorSettingsViewModel : BaseViewModel
{
    /// <summary>
    /// Swatches for single characters, rebuilt whenever a style with data is selected.
    /// </summary>
    private ItemsChangeObservableCollection<ColorStylesEditorContentColorItemViewModel> _contentColors;
    public ItemsChangeObservableCollection<ColorStylesEditorContentColorItemViewModel> ContentColors
    {
        get => _contentColors;
        set
        {
            // The setter only notifies when the collection reference changes; edits inside the
            // collection are reported by the collection itself.
            if (_contentColors == value) return;
            _contentColors = value;
            OnPropertyChanged(nameof(ContentColors));
            // When this runs from the SelectedStyle setter, the field still holds the previously
            // selected style, so that style receives this notification.
            SelectedStyle?.TriggerDataChangeNotify();
        }
    }

    /// <summary>
    /// Swatches for numbered positions, rebuilt together with ContentColors.
    /// </summary>
    private ItemsChangeObservableCollection<ColorStylesEditorPositionColorItemViewModel> _positionColors;
    public ItemsChangeObservableCollection<ColorStylesEditorPositionColorItemViewModel> PositionColors
    {
        get => _positionColors;
        set
        {
            if (_positionColors == value) return;
            _positionColors = value;
            OnPropertyChanged(nameof(PositionColors));
            SelectedStyle?.TriggerDataChangeNotify();
        }
    }

    private SignableJsonFile<ColorStyle> _selectedStyle;
    public SignableJsonFile<ColorStyle> SelectedStyle
    {
        get => _selectedStyle;
        set
        {
            if (_selectedStyle == value) return;
            // A null style or a style without data skips the rebuild, and the swatch collections
            // of the previous style stay in place.
            if (value?.Data is not null)
            {
                // The two character strings are concatenated, and every character in the result
                // gets its own swatch, in string order.
                var contentColors = (Statics.SupportedCharactersNumbers + Statics.SupportedCharactersLetters)
                    .Select(character => new ColorStylesEditorContentColorItemViewModel(character, value.Data, this));
                ContentColors = new ItemsChangeObservableCollection<ColorStylesEditorContentColorItemViewModel>(contentColors);

                // Range(1, 30) yields the 30 values 1 through 30, so there is one swatch per
                // position from 1 to 30 with no position 0.
                var positionColors = Enumerable.Range(1, 30)
                    .Select(position => new ColorStylesEditorPositionColorItemViewModel(position, value.Data, this));
                PositionColors = new ItemsChangeObservableCollection<ColorStylesEditorPositionColorItemViewModel>(positionColors);
            }
            // The field is assigned only after both collections are built, so the collection
            // setters above still see the old style.
            _selectedStyle = value;
            // Passing null announces that every property changed, so bindings re-read
            // UndoAvailable, LastUndoAction and the redo properties from the new style's stacks.
            OnPropertyChanged(null);
        }
    }
    #region SetContentColors
    /// <summary>
    /// Each read of a command property builds a new DelegateCommand. A char parameter targets the
    /// swatches showing that character; any other parameter, including null, targets the selected
    /// swatches. The picker starts with the first target's own colour, or the style default when
    /// that colour is null or there are no targets. For example, with nothing selected and no
    /// parameter, items is empty, the picker opens on the default, and confirming changes nothing.
    /// </summary>
    public ICommand SetContentTextColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || ContentColors is null) return;
        List<ColorStylesEditorContentColorItemViewModel> items;
        if (contentObj is char content)
            items = ContentColors.Where(item => item.Content == content).ToList();
        else
            items = ContentColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.ForegroundColor ?? SelectedStyle.Data.GetDefaultForegroundColor().ToSWMColor()
        };
        // Execution waits here until the dialog closes; its close result decides whether anything
        // is applied.
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        // Only a boxed true applies the colour; cancelling, closing with false or closing with any
        // other value leaves the swatches untouched.
        if (result is bool and true)
            items.ForEach(item =>
            {
                // The picker colour is written to the swatch as is, without ToSDColor, unlike the
                // style-level commands further down. Each swatch pushes its own undo entry, so
                // recolouring five selected swatches takes five undo steps to reverse.
                SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Same flow as SetContentTextColorCommand, acting on the border colour and falling back to the
    /// style's default border colour.
    /// </summary>
    public ICommand SetContentBorderColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || ContentColors is null) return;
        List<ColorStylesEditorContentColorItemViewModel> items;
        if (contentObj is char content)
            items = ContentColors.Where(item => item.Content == content).ToList();
        else
            items = ContentColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.BorderColor ?? SelectedStyle.Data.GetDefaultBorderColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
            items.ForEach(item =>
            {
                SetNewValueAndPushUndo(item, nameof(item.BorderColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Same flow as SetContentTextColorCommand, acting on the background colour and falling back to
    /// the style's default background colour.
    /// </summary>
    public ICommand SetContentBackgroundColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || ContentColors is null) return;
        List<ColorStylesEditorContentColorItemViewModel> items;
        if (contentObj is char content)
            items = ContentColors.Where(item => item.Content == content).ToList();
        else
            items = ContentColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.BackgroundColor ?? SelectedStyle.Data.GetDefaultBackgroundColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
            items.ForEach(item =>
            {
                SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Clearing writes null to the swatch, which then shows the style default. No picker is shown,
    /// and a missing style is already stopped by IsStyleReadOnly, which returns true when there is
    /// no data.
    /// </summary>
    public ICommand ClearContentTextColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (ContentColors is null) return;
        // The char branch and the selection branch differ only in which swatches they match.
        if (contentObj is char content) ContentColors.Where(item => item.Content == content).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), null);
        });
        else ContentColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), null);
        });
    });

    /// <summary>
    /// Same as ClearContentTextColorCommand, for the background colour.
    /// </summary>
    public ICommand ClearContentBackgroundColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (ContentColors is null) return;
        if (contentObj is char content) ContentColors.Where(item => item.Content == content).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), null);
        });
        else ContentColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), null);
        });
    });

    /// <summary>
    /// Same as ClearContentTextColorCommand, for the border colour.
    /// </summary>
    public ICommand ClearContentBorderColorCommand => new DelegateCommand(async (contentObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (ContentColors is null) return;
        if (contentObj is char content) ContentColors.Where(item => item.Content == content).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BorderColor), null);
        });
        else ContentColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BorderColor), null);
        });
    });
    #endregion
    #region SetPositionColors
    /// <summary>
    /// Same flow as the character commands, keyed by position. The parameter must be a boxed int: a
    /// string such as "3" coming from markup fails the pattern and falls through to the selected
    /// swatches.
    /// </summary>
    public ICommand SetPositionTextColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || PositionColors is null) return;
        List<ColorStylesEditorPositionColorItemViewModel> items;
        if (positionObj is int position)
            items = PositionColors.Where(item => item.Position == position).ToList();
        else
            items = PositionColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.ForegroundColor ?? SelectedStyle.Data.GetDefaultForegroundColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
            items.ForEach(item =>
            {
                SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Same flow as SetPositionTextColorCommand, for the border colour.
    /// </summary>
    public ICommand SetPositionBorderColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || PositionColors is null) return;
        List<ColorStylesEditorPositionColorItemViewModel> items;
        if (positionObj is int position)
            items = PositionColors.Where(item => item.Position == position).ToList();
        else
            items = PositionColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.BorderColor ?? SelectedStyle.Data.GetDefaultBorderColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
            items.ForEach(item =>
            {
                SetNewValueAndPushUndo(item, nameof(item.BorderColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Same flow as SetPositionTextColorCommand, for the background colour.
    /// </summary>
    public ICommand SetPositionBackgroundColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null || PositionColors is null) return;
        List<ColorStylesEditorPositionColorItemViewModel> items;
        if (positionObj is int position)
            items = PositionColors.Where(item => item.Position == position).ToList();
        else
            items = PositionColors.Where(item => item.IsSelected).ToList();
        ColorPickerViewModel cpvm = new()
        {
            Color = items.FirstOrDefault()?.BackgroundColor ?? SelectedStyle.Data.GetDefaultBackgroundColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
            items.ForEach(item =>
            {
                SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), cpvm.Color);
            });
    });

    /// <summary>
    /// Writes null to the matching position swatches, so they show the style defaults again.
    /// </summary>
    public ICommand ClearPositionTextColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (PositionColors is null) return;
        if (positionObj is int position) PositionColors.Where(item => item.Position == position).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), null);
        });
        else PositionColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.ForegroundColor), null);
        });
    });

    /// <summary>
    /// Same as ClearPositionTextColorCommand, for the background colour.
    /// </summary>
    public ICommand ClearPositionBackgroundColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (PositionColors is null) return;
        if (positionObj is int position) PositionColors.Where(item => item.Position == position).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), null);
        });
        else PositionColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BackgroundColor), null);
        });
    });

    /// <summary>
    /// Same as ClearPositionTextColorCommand, for the border colour.
    /// </summary>
    public ICommand ClearPositionBorderColorCommand => new DelegateCommand(async (positionObj) =>
    {
        if (await IsStyleReadOnly()) return;
        if (PositionColors is null) return;
        if (positionObj is int position) PositionColors.Where(item => item.Position == position).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BorderColor), null);
        });
        else PositionColors.Where(item => item.IsSelected).ForEach(item =>
        {
            SetNewValueAndPushUndo(item, nameof(item.BorderColor), null);
        });
    });
    #endregion
    #region Default Colors
    /// <summary>
    /// The style-wide default colours are the fallback shown by any swatch without a colour of its
    /// own.
    /// </summary>
    public ICommand ClearLabelBackgroundColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        // The default colour triple is created if it is missing, so the property can be found by
        // reflection. Undo later restores the colour on that object but leaves the object itself
        // in place.
        SelectedStyle.Data.DefaultColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.BackgroundColor), null);
    });

    public ICommand SetLabelBackgroundColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        // The picker opens on the colour currently in effect, taken from
        // GetDefaultBackgroundColor, not on the raw stored value.
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = SelectedStyle.Data.GetDefaultBackgroundColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            // The triple is created only after the user confirms, so cancelling never adds an
            // empty triple to the style.
            SelectedStyle.Data.DefaultColors ??= new();
            // The model stores System.Drawing colours, so the WPF picker colour is converted back
            // with ToSDColor before it is written.
            SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.BackgroundColor), cpvm.Color.ToSDColor());
        }
    });

    /// <summary>
    /// Same as ClearLabelBackgroundColorCommand, for the text colour.
    /// </summary>
    public ICommand ClearLabelTextColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SelectedStyle.Data.DefaultColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.ForegroundColor), null);
    });

    /// <summary>
    /// Same as SetLabelBackgroundColorCommand, for the text colour.
    /// </summary>
    public ICommand SetLabelTextColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = SelectedStyle.Data.GetDefaultForegroundColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            SelectedStyle.Data.DefaultColors ??= new();
            SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.ForegroundColor), cpvm.Color.ToSDColor());
        }
    });

    /// <summary>
    /// Same as ClearLabelBackgroundColorCommand, for the border colour.
    /// </summary>
    public ICommand ClearLabelBorderColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SelectedStyle.Data.DefaultColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.BorderColor), null);
    });

    /// <summary>
    /// Same as SetLabelBackgroundColorCommand, for the border colour.
    /// </summary>
    public ICommand SetLabelBorderColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = SelectedStyle.Data.GetDefaultBorderColor().ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            SelectedStyle.Data.DefaultColors ??= new();
            SetNewValueAndPushUndo(SelectedStyle.Data.DefaultColors, nameof(ColorStyleTriple.BorderColor), cpvm.Color.ToSDColor());
        }
    });
    #endregion
    #region MediaTypeColors
    /// <summary>
    /// Media type colours are a separate triple on the style, created on demand in the same way as
    /// DefaultColors.
    /// </summary>
    public ICommand ClearMediaTypeBackgroundColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SelectedStyle.Data.MediaTypeColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.BackgroundColor), null);
    });

    public ICommand SetMediaTypeBackgroundColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        // Without a stored media type background, the picker starts at white; the text and border
        // commands start at black.
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = (SelectedStyle.Data.MediaTypeColors?.BackgroundColor ?? System.Drawing.Color.White).ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            SelectedStyle.Data.MediaTypeColors ??= new();
            SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.BackgroundColor), cpvm.Color.ToSDColor());
        }
    });
    /// <summary>
    /// Same as ClearMediaTypeBackgroundColorCommand, for the text colour.
    /// </summary>
    public ICommand ClearMediaTypeTextColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SelectedStyle.Data.MediaTypeColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.ForegroundColor), null);
    });

    /// <summary>
    /// Unlike its siblings, this command receives a handler and passes it to DialogHost.Show as the
    /// callback for when the dialog opens.
    /// </summary>
    public ICommand SetMediaTypeTextColorCommand => new DialogOpenDelegateCommand(async handler =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = (SelectedStyle.Data.MediaTypeColors?.ForegroundColor ?? System.Drawing.Color.Black).ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog", handler);
        if (result is bool and true)
        {
            SelectedStyle.Data.MediaTypeColors ??= new();
            SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.ForegroundColor), cpvm.Color.ToSDColor());
        }
    });
    /// <summary>
    /// Same as ClearMediaTypeBackgroundColorCommand, for the border colour.
    /// </summary>
    public ICommand ClearMediaTypeBorderColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SelectedStyle.Data.MediaTypeColors ??= new();
        SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.BorderColor), null);
    });

    /// <summary>
    /// Same as SetMediaTypeBackgroundColorCommand, for the border colour, starting at black when
    /// none is stored.
    /// </summary>
    public ICommand SetMediaTypeBorderColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = (SelectedStyle.Data.MediaTypeColors?.BorderColor ?? System.Drawing.Color.Black).ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            SelectedStyle.Data.MediaTypeColors ??= new();
            SetNewValueAndPushUndo(SelectedStyle.Data.MediaTypeColors, nameof(ColorStyleTriple.BorderColor), cpvm.Color.ToSDColor());
        }
    });
    #endregion

    /// <summary>
    /// The barcode colour is a property of the style data itself, so no intermediate object is
    /// created.
    /// </summary>
    public ICommand ClearBarcodeColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        SetNewValueAndPushUndo(SelectedStyle.Data, nameof(ColorStyle.BarcodeColor), null);
    });

    /// <summary>
    /// The picker opens on the stored barcode colour directly, without a default lookup.
    /// </summary>
    public ICommand SetBarcodeColorCommand => new DelegateCommand(async () =>
    {
        if (await IsStyleReadOnly()) return;
        if (SelectedStyle?.Data is null) return;
        ColorPickerViewModel cpvm = new ColorPickerViewModel()
        {
            Color = SelectedStyle.Data.BarcodeColor.ToSWMColor()
        };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is bool and true)
        {
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(ColorStyle.BarcodeColor), cpvm.Color.ToSDColor());
        }
    });

    public bool IsSelectedStyleNotNull => SelectedStyle is not null;
    /// <summary>
    /// The comparison lifts to int?; when there is no style or no data, null &gt; 0 is false, so
    /// this reports false.
    /// </summary>
    public bool UndoAvailable => SelectedStyle?.Data?.UndoStack.Count > 0;
    /// <summary>
    /// This is the first entry enumerated from the undo stack. For
    /// System.Collections.Generic.Stack, that is the top entry, the one Undo runs next. It is empty
    /// when there is no entry.
    /// </summary>
    public string LastUndoAction => SelectedStyle?.Data?.UndoStack.FirstOrDefault()?.Description ?? "";
    /// <summary>
    /// Mirrors UndoAvailable for the redo stack.
    /// </summary>
    public bool RedoAvailable => SelectedStyle?.Data?.RedoStack.Count > 0;
    public string LastRedoAction => SelectedStyle?.Data?.RedoStack.FirstOrDefault()?.Description ?? "";

    /// <summary>
    /// This command does not call IsStyleReadOnly. It passes the read-only flag to the metadata
    /// dialog instead, so the dialog handles that case.
    /// </summary>
    public ICommand EditMetaData => new DelegateCommand(async () =>
    {
        if (SelectedStyle is null || SelectedStyle.Data is null) return;
        MetaDataViewModel vm = new()
        {
            MetaData = SelectedStyle.Data.MetaData.JsonClone(),
            ReadOnly = SelectedStyle.ReadOnly,
        };
        var result = await DialogHost.Show(new MetaDataControl() { DataContext = vm }, "RootDialog");
        if (result is bool and true)
        {
            // On confirmation, the whole metadata object is replaced by the edited clone through
            // the undo-tracked setter.
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(ColorStyle.MetaData), vm.MetaData);
        }
    });

    /// <summary>
    /// Returns true both when no style data is loaded and when the style is read-only. Only the
    /// read-only case shows a localized message; the missing-data case just makes callers stop
    /// silently.
    /// </summary>
    public async Task<bool> IsStyleReadOnly()
    {
        if (SelectedStyle?.Data is null) return true;
        if (SelectedStyle.ReadOnly)
        {
            await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.ColorStyleIsReadOnlyCloneFirstMessage);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Property names are resolved by reflection on the runtime type of obj. An unknown name
    /// returns without doing anything. The value is read before the change so that undo can restore
    /// it. pushedFromRedo is true only when a redo entry replays the change.
    /// </summary>
    private void SetNewValueAndPushUndo(object obj, string propertyname, object? newValue, bool pushedFromRedo = false)
    {
        var property = obj.GetType().GetProperty(propertyname);
        if (property is null) return;
        var oldValue = property.GetValue(obj);
        // A change is detected by comparing the old and new value for equality. When they match,
        // nothing is set and no undo entry is pushed. Null to null counts as unchanged, so
        // clearing an already empty colour leaves both stacks untouched.
        if (!object.Equals(oldValue, newValue))
        {
            // The undo entry is pushed before the new value is written. Its closure holds obj, the
            // property and oldValue, so undo restores this exact object even after swatches are
            // rebuilt.
            SelectedStyle?.Data?.UndoStack.Push(new()
            {
                Description = $"Undo setting {propertyname} of {obj} to {newValue}",
                Action = () =>
                {
                    // The old value is written straight through reflection, not through this
                    // method, so undoing pushes no new undo entry and does not clear the redo
                    // stack.
                    property.SetValue(obj, oldValue);
                    // The null-forgiving operators rely on Undo, which runs these entries and
                    // returns early when there is no style data.
                    SelectedStyle!.RefreshUnsavedChanges();
                    // Each undo pushes a matching redo entry. Example: a colour goes A→B and undo
                    // entry U1 is pushed. Undo runs U1, restores A and pushes redo entry R1. Redo
                    // runs R1, which calls back here with B and true: a fresh undo entry U2 is
                    // pushed, B is written again, and the rest of the redo stack survives.
                    SelectedStyle!.Data.RedoStack.Push(new()
                    {
                        Action = () =>
                        {
                            SetNewValueAndPushUndo(obj, propertyname, newValue, true);
                        },
                        Description = $"Redo setting {propertyname} of {obj} to {newValue}",
                    });
                }
            });
            // Undo notifications are raised before the value is written, and the change
            // notifications for the style follow after it.
            OnPropertyChanged(nameof(LastUndoAction));
            OnPropertyChanged(nameof(UndoAvailable));
            property.SetValue(obj, newValue);
            SelectedStyle?.RefreshUnsavedChanges();
            SelectedStyle?.TriggerDataChangeNotify();
            // Swatches are refreshed here because the changed object may be a default triple that
            // every uncoloured swatch reads.
            RefreshColorItems();
            // A new user edit empties the redo stack, so older redo entries are not replayed on
            // top of it. A redo replay keeps the remaining redo entries.
            if (!pushedFromRedo)
            {
                SelectedStyle?.Data?.RedoStack.Clear();
                OnPropertyChanged(nameof(LastRedoAction));
                OnPropertyChanged(nameof(RedoAvailable));
            }
        }
    }
    /// <summary>
    /// Swatches without a colour of their own show the style's defaults, so every swatch is
    /// redrawn after a change.
    /// </summary>
    private void RefreshColorItems()
    {
        // Passing null to OnPropertyChanged tells each swatch's bindings that all of its
        // properties may have changed.
        ContentColors?.ForEach(item => item.OnPropertyChanged(null));
        PositionColors?.ForEach(item => item.OnPropertyChanged(null));
    }
    /// <summary>
    /// Undo runs the top undo entry, which restores a value and pushes a redo entry.
    /// </summary>
    public void Undo()
    {
        if (SelectedStyle?.Data is null) return;
        if (SelectedStyle.Data.UndoStack.Count == 0) return;
        // Pop happens before Action runs, so the entry is gone from the stack even if its action
        // throws.
        SelectedStyle.Data.UndoStack.Pop().Action();
        // All four undo and redo properties are raised, because the action has changed both
        // stacks.
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
        // The undo action writes by reflection without notifying, so the style's change
        // notification and the swatch redraw happen here.
        SelectedStyle?.TriggerDataChangeNotify();
        RefreshColorItems();
    }
    /// <summary>
    /// Redo mirrors Undo. Its popped action re-enters SetNewValueAndPushUndo, which already raises
    /// the undo notifications and refreshes the swatches. It skips the redo notifications during a
    /// replay, so they are raised here.
    /// </summary>
    public void Redo()
    {
        if (SelectedStyle?.Data is null) return;
        if (SelectedStyle.Data.RedoStack.Count == 0) return;
        SelectedStyle.Data.RedoStack.Pop().Action();
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
        SelectedStyle?.TriggerDataChangeNotify();
        RefreshColorItems();
    }
}
