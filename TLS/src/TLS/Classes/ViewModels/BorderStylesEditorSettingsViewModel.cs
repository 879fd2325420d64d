using System.Reflection;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Alignments;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Edits the selected border style. The view binds the widths, dash styles and corner settings of
/// its eight parts (four lines, four corners) directly; colours and metadata go through
/// SetNewValueAndPushUndo, so that history lives on the style's data.
/// The preview (BorderStylesEditorSettingsControl) draws eight blank labels in the style, using
/// the static preview template, alignment and colour style below.
/// </summary>
public class BorderStylesEditorSettingsViewModel : PreviewWindowViewModel
{
    private SignableJsonFile<BorderStyle>? _selectedStyle;

    public BorderStylesEditorSettingsViewModel()
    {
        Zoom = 100;
        // The preview control reads LabelDocument.Template before it builds the first sample page.
        LabelDocument = new LabelDocument(PreviewTemplate);
    }

    #region Preview

    /// <summary>
    /// The preview labels are laid out on the first loaded template.
    /// </summary>
    public static SignableJsonFile<Template> PreviewTemplate => TemplateStatics.TemplatesCollection.First();

    public static IAlignment PreviewAlignment { get; } = new BarcodeHorizontalTextAtTopAlignment();

    /// <summary>
    /// White labels with black text, so only the border stands out.
    /// </summary>
    public static SignableJsonFile<ColorStyle> PreviewColorStyle { get; } = new()
    {
        Data = new ColorStyle
        {
            BarcodeColor = System.Drawing.Color.Black,
            DefaultColors = new ColorStyleTriple
            {
                BackgroundColor = System.Drawing.Color.White,
                ForegroundColor = System.Drawing.Color.Black,
                BorderColor = System.Drawing.Color.Black
            }
        }
    };

    #endregion

    #region Selection

    public SignableJsonFile<BorderStyle>? SelectedStyle
    {
        get => _selectedStyle;
        set
        {
            if (_selectedStyle == value)
                return;
            _selectedStyle = value;
            // Rebinds every part property and the undo state to the new style.
            OnPropertyChanged(null);
        }
    }

    public bool IsSelectedStyleNotNull => SelectedStyle != null;

    /// <summary>
    /// The view binds the parts directly, so a shipped (read-only) style is shown but not editable.
    /// </summary>
    public bool IsSelectedStyleEditable => SelectedStyle is { ReadOnly: false };

    #endregion

    #region Part settings

    /// <summary>
    /// The command parameter is the line or corner (a BorderLineStyle of the selected style)
    /// whose colour is picked.
    /// </summary>
    public ICommand SelectColorCommand => new DelegateCommand(async parameter =>
    {
        if (parameter is not BorderLineStyle part || await IsStyleReadOnlyAsync()) return;
        ColorPickerViewModel cpvm = new() { Color = part.EffectiveColor.ToSWMColor() };
        var result = await DialogHost.Show(new ColorPickerControl { DataContext = cpvm }, "RootDialog");
        if (result is true)
            SetNewValueAndPushUndo(part, nameof(BorderLineStyle.Color), cpvm.Color.ToSDColor());
    });

    /// <summary>
    /// Without its own colour a part is drawn in the colour style's border colour.
    /// </summary>
    public ICommand ClearColorCommand => new DelegateCommand(async parameter =>
    {
        if (parameter is not BorderLineStyle part || await IsStyleReadOnlyAsync()) return;
        SetNewValueAndPushUndo(part, nameof(BorderLineStyle.Color), null);
    });

    public ICommand EditMetaData => new DelegateCommand(async () =>
    {
        if (SelectedStyle?.Data == null) return;
        // The dialog edits a clone, so cancelling leaves the style untouched; a read-only style
        // can still be viewed.
        var vm = new MetaDataViewModel { MetaData = SelectedStyle.Data.MetaData.JsonClone(), ReadOnly = SelectedStyle.ReadOnly };
        var result = await DialogHost.Show(new MetaDataControl { DataContext = vm }, "RootDialog");
        if (result is true)
            SetNewValueAndPushUndo(SelectedStyle.Data, nameof(BorderStyle.MetaData), vm.MetaData);
    });

    #endregion

    #region Undo

    public bool UndoAvailable => SelectedStyle?.Data?.UndoStack.Count > 0;

    public string LastUndoAction => SelectedStyle?.Data?.UndoStack.FirstOrDefault()?.Description ?? "";

    public bool RedoAvailable => SelectedStyle?.Data?.RedoStack.Count > 0;

    public string LastRedoAction => SelectedStyle?.Data?.RedoStack.FirstOrDefault()?.Description ?? "";

    public void Undo()
    {
        if (SelectedStyle?.Data == null || SelectedStyle.Data.UndoStack.Count == 0) return;
        // The popped action restores the old value and pushes the matching redo entry itself.
        SelectedStyle.Data.UndoStack.Pop().Action();
        OnUndoRedoChanged();
    }

    public void Redo()
    {
        if (SelectedStyle?.Data == null || SelectedStyle.Data.RedoStack.Count == 0) return;
        SelectedStyle.Data.RedoStack.Pop().Action();
        OnUndoRedoChanged();
    }

    private void OnUndoRedoChanged()
    {
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
        SelectedStyle?.TriggerDataChangeNotify();
    }

    /// <summary>
    /// Sets a property by reflection and records an undo entry on the style's stack, as the other
    /// style editors do. Equal hash codes count as no change.
    /// </summary>
    private void SetNewValueAndPushUndo(object obj, string propertyname, object? newValue, bool pushedFromRedo = false)
    {
        PropertyInfo? property = obj.GetType().GetProperty(propertyname);
        if (property == null) return;
        var oldValue = property.GetValue(obj);
        if (object.Equals(oldValue, newValue)) return;

        SelectedStyle?.Data?.UndoStack.Push(new UndoStackAction
        {
            Description = $"Undo setting {propertyname} of {obj} to {newValue}",
            Action = () =>
            {
                property.SetValue(obj, oldValue);
                SelectedStyle!.RefreshUnsavedChanges();
                SelectedStyle.Data!.RedoStack.Push(new UndoStackAction
                {
                    Action = () => SetNewValueAndPushUndo(obj, propertyname, newValue, true),
                    Description = $"Redo setting {propertyname} of {obj} to {newValue}",
                });
            }
        });
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        property.SetValue(obj, newValue);
        SelectedStyle?.RefreshUnsavedChanges();
        SelectedStyle?.TriggerDataChangeNotify();
        // A fresh edit discards the redo history; a replayed redo keeps the rest of it.
        if (!pushedFromRedo)
        {
            SelectedStyle?.Data?.RedoStack.Clear();
            OnPropertyChanged(nameof(LastRedoAction));
            OnPropertyChanged(nameof(RedoAvailable));
        }
    }

    #endregion

    #region Read-only check

    public async Task<bool> IsStyleReadOnlyAsync()
    {
        if (SelectedStyle?.Data == null) return true;
        if (!SelectedStyle.ReadOnly) return false;
        await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.BorderStyleIsReadOnlyCloneFirstMessage);
        return true;
    }

    #endregion
}
