/*
 * View model for the advanced-mode label editor. It holds the current signable label-config file
 * and exposes that file's labels, paper template, margins, start position, info label and preview
 * options to WPF bindings. Dialogs for these are shown in the "RootDialog" host. Most setters
 * write into CurrentFile.Data, call an AdvancedModeService update to sync the preview document,
 * raise change notifications and refresh the preview. Dialog results go through
 * SetNewValueAndPushUndo, which sets properties by reflection and stores undo and redo closures on
 * the file's own stacks, so each file carries its own history. The three label-adding commands
 * share one sequence: template check, clear-or-keep prompt, source dialog, template-label dialog,
 * then AddListOfLabels and UpdateLabelParamters.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Modes;
using TLS.Classes.Services;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;
using TLS.Properties;
using TLS.XAML;

namespace TLS.Classes.ViewModels;

public class AdvancedModeEditorViewModel : PreviewWindowViewModel, IModeEditorViewModel<AdvancedMode>
{
    #region Fields

    /// <summary>
    /// Backing field for CurrentFile; the setter, not this field, must be used so the preview and
    /// bindings are resynchronised.
    /// </summary>
    private SignableJsonFile<AdvancedMode>? _currentFile = null;

    #endregion

    #region Ctr

    public AdvancedModeEditorViewModel()
    {
        // A new instance starts with an empty config on the first template, so NewConfig's First()
        // needs at least one loaded template.
        NewConfig();
    }

    #endregion

    #region Commands

    #region Export and Print

    /// <summary>
    /// Each read of a command property builds a new DelegateCommand; bindings that re-read the
    /// property get a fresh instance.
    /// </summary>
    public ICommand ExportCommand => new DelegateCommand(async () =>
    {
        await OutputService.Export(LabelDocument, true);
    });

    public ICommand PrintCommand => new DelegateCommand(async () =>
    {
        await OutputService.Print(LabelDocument, true);
    });

    #endregion

    #region Labels Stuff

    /// <summary>
    /// Null when no file is loaded; the collection belongs to the file's data, so clearing or
    /// replacing it changes what gets saved.
    /// </summary>
    public ItemsChangeObservableCollection<PrintedBarcodeLabel>? Labels => CurrentFile?.Data.Labels;

    public ICommand AddLabelsFromTextCommand => new DelegateCommand(async () =>
    {
        if(await IsNoTemplateSelected())
            return;
        // Asked before any label dialog, but the actual clearing is deferred until the last dialog
        // is confirmed, so cancelling later keeps the existing list intact.
        ClearListKeepOrCancel result = await ClearListKeepOrCancel();

        if (result == TLS.Classes.ClearListKeepOrCancel.Cancel)
            return;
        
        AdvancedModeAddLabelsViewModel viewModel = new AdvancedModeAddLabelsViewModel(Template);

        var dialogResult = await DialogHost.Show(new AdvancedModeAddLabelsControl {DataContext = viewModel}, "RootDialog");

        if (dialogResult is true && viewModel.Labels.Any())
        {
            // The template-label dialog receives the existing labels and the preview document
            // along with the new label texts, so the chosen style can be shown against the current
            // layout.
            var templateLabelViewModel = new AdvancedModeTemplateLabelViewModel(Labels, LabelDocument, viewModel.Labels);
            dialogResult = await DialogHost.Show(new AdvancedModeTemplateLabelControl() {DataContext = templateLabelViewModel} , "RootDialog");

            if (dialogResult is true)
            {
                if(result == TLS.Classes.ClearListKeepOrCancel.ClearList)
                    CurrentFile?.Data.Labels.Clear();
                AdvancedModeService.AddListOfLabels(this, templateLabelViewModel.TemplateLabel, viewModel.Labels);
                // Rebuilds the preview label list from the updated collection and notifies the
                // list bindings.
                UpdateLabelParamters();
            }
        }
    });

    public ICommand AddLabelsFromFileCommand => new DelegateCommand(async () =>
    {
        if(await IsNoTemplateSelected())
            return;
        
        ClearListKeepOrCancel result = await ClearListKeepOrCancel();

        if (result == TLS.Classes.ClearListKeepOrCancel.Cancel)
            return;
        
        // Same flow as adding from text, except the input is prefilled from a file chosen through
        // a dialog.
        AdvancedModeAddLabelsViewModel viewModel = new AdvancedModeAddLabelsViewModel(Template)
        {
            Input = await FileService.ReadAllTextFromFileUsingDialog()
        };

        // A null or empty result, from a cancelled file dialog or an empty file, ends the command
        // before any dialog opens.
        if (string.IsNullOrEmpty(viewModel.Input))
            return;
        
        var dialogResult = await DialogHost.Show(new AdvancedModeAddLabelsControl {DataContext = viewModel}, "RootDialog");

        if (dialogResult is true && viewModel.Labels.Any())
        {
            var templateLabelViewModel = new AdvancedModeTemplateLabelViewModel(Labels, LabelDocument, viewModel.Labels);
            dialogResult = await DialogHost.Show(new AdvancedModeTemplateLabelControl() {DataContext = templateLabelViewModel} , "RootDialog");

            if (dialogResult is true)
            {
                if(result == TLS.Classes.ClearListKeepOrCancel.ClearList)
                    CurrentFile?.Data.Labels.Clear();
                AdvancedModeService.AddListOfLabels(this, templateLabelViewModel.TemplateLabel, viewModel.Labels);
                UpdateLabelParamters();
            }
        }
    });

    public ICommand GenerateLabelsCommand => new DelegateCommand(async () =>
    {
        if(await IsNoTemplateSelected())
            return;
        
        ClearListKeepOrCancel result = await ClearListKeepOrCancel();

        if (result == TLS.Classes.ClearListKeepOrCancel.Cancel)
            return;
        
        var labelLetters = new ItemsChangeObservableCollection<LabelLetterViewModel>();
        // Thirty placeholder characters, one per letter slot: "LBL" plus 27 zeros.
        var placeholder = "LBL" + new string('0', 27);
        // Always builds 30 slots and hides those past the template's label length; with
        // LabelLength 10, slots 0–9 are visible and show "LBL0000000".
        for (var i = 0; i < 30; i++)
        {
            LabelLetterViewModel letterViewModel = new LabelLetterViewModel(this)
            {
                Index = i,
                Visibility = i < Template!.Data.LabelLength ? Visibility.Visible : Visibility.Collapsed,
                LabelLetterText = placeholder[i].ToString(),
                LabelLetterMode = LabelLetterMode.Variable,
                IsVariable = true
            };
            labelLetters.Add(letterViewModel);
        }

        var viewModel = new FirstLabelSelectionViewModel()
        {
            LabelLetters = labelLetters,
            NumberOfLabels = 1,
            MediaTypeVisibility = Template?.Data is {UsingMediaType: true} ? Visibility.Visible : Visibility.Collapsed
        };

        var dialogResult = await DialogHost.Show(new FirstLabelSelectionControl() {DataContext = viewModel}, "RootDialog");

        if (dialogResult is false)
            return;

        // Expands the first-label configuration from the dialog into the list of label texts to
        // add.
        var labels = AdvancedModeService.GetLabelsFromFirstLabelConfig(viewModel, Template);        
        
        var templateLabelViewModel = new AdvancedModeTemplateLabelViewModel(Labels, LabelDocument, labels);
        dialogResult = await DialogHost.Show(new AdvancedModeTemplateLabelControl() {DataContext = templateLabelViewModel} , "RootDialog");

        if (dialogResult is true)
        {
            if(result == TLS.Classes.ClearListKeepOrCancel.ClearList)
                CurrentFile?.Data.Labels.Clear();
            AdvancedModeService.AddListOfLabels(this, templateLabelViewModel.TemplateLabel, labels);
            UpdateLabelParamters();
        }
    });

    #endregion

    #region Page Layout Stuff

    /// <summary>
    /// The ?? binds tighter than ?:, so a null template counts as non-continuous and the start
    /// position stays visible.
    /// </summary>
    public Visibility StartPositionVisible => Template?.Data.ContinuousPaper ?? false ? Visibility.Collapsed : Visibility.Visible;

    public double LeftMargin
    {
        get => CurrentFile?.Data.LeftMargin ?? 0.0;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.LeftMargin = value;
            
            // Runs even without a file, pushing the getter's 0.0 fallback into the preview
            // document.
            AdvancedModeService.UpdateLeftMargin(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public double TopMargin
    {
        get => CurrentFile?.Data.TopMargin ?? 0.0;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.TopMargin = value;
            
            AdvancedModeService.UpdateTopMargin(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public int StartPosition
    {
        get => CurrentFile?.Data.StartPosition ?? 0;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.StartPosition = Template!.Data.ContinuousPaper ? 0 : value;

            AdvancedModeService.UpdateStartPosition(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public bool InfoLabelActive
    {
        get => CurrentFile?.Data.InfoLabelActive ?? false;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.InfoLabelActive = value;

            AdvancedModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public SignableJsonFile<InfoLabel>? InfoLabel
    {
        // Looks up the info label by the Guid stored in the file and falls back to the first known
        // info label, so it is null only when the collection is empty.
        get => InfoLabelStatics.InfoLabelsCollection.FirstOrDefault(style => style.Data.Guid == CurrentFile?.Data.InfoLabelId) ?? InfoLabelStatics.InfoLabelsCollection.FirstOrDefault();
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.InfoLabelId = value!.Data.Guid;

            AdvancedModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public ICommand InfoLabelCommand => new DelegateCommand(async () =>
    {
        InfoLabelSelectionViewModel viewModel = new InfoLabelSelectionViewModel()
        {
            SelectedInfoLabel = InfoLabel,
            InfoLabelActive = InfoLabelActive,
        };

        var dialogResult = await DialogHost.Show(new InfoLabelSelectionControl() {DataContext = viewModel}, "RootDialog");

        if (dialogResult is not true)
            return;

        // Each of the two values gets its own undo entry, so undoing the dialog takes two steps;
        // an unchanged value adds none.
        SetNewValueAndPushUndo(this, nameof(InfoLabel), viewModel.SelectedInfoLabel);
        SetNewValueAndPushUndo(this, nameof(InfoLabelActive), viewModel.InfoLabelActive);
    });
    
    public ICommand SelectPrinterCalibrationCommand => new DelegateCommand(async () =>
    {
        PrinterCalibrationSelectionViewModel viewModel = new PrinterCalibrationSelectionViewModel(ShowNonPrintableArea, ShowNonPrintableAreaFor);

        var dialogResult = await DialogHost.Show(new PrinterCalibrationSelectionControl() {DataContext = viewModel}, "RootDialog");

        if (dialogResult is true)
        {
            SetNewValueAndPushUndo(this, nameof(ShowNonPrintableArea), viewModel.ShowNonPrintableArea);
            SetNewValueAndPushUndo(this, nameof(ShowNonPrintableAreaFor), viewModel.SelectedPrinterCalibration);
        }
        // Raised even when the dialog is cancelled, so a toggle the user flipped snaps back to the
        // stored value.
        OnPropertyChanged(nameof(ShowNonPrintableAreaToggleButtonState));
    });

    #endregion

    #region Undo Stuff

    public bool UndoAvailable => CurrentFile?.Data.UndoStack.Any() ?? false;

    /// <summary>
    /// Text of the first entry in the undo stack, or an empty string when there is none or no file.
    /// </summary>
    public string LastUndoAction => (CurrentFile?.Data.UndoStack.FirstOrDefault()?.Description ?? "");

    public bool RedoAvailable => CurrentFile?.Data.RedoStack.Any() ?? false;

    public string LastRedoAction => (CurrentFile?.Data.RedoStack.FirstOrDefault()?.Description ?? "");

    public ICommand UndoCommand => new DelegateCommand(UndoAction);

    public ICommand RedoCommand => new DelegateCommand(RedoAction);

    #endregion

    #region Label Editing

    public ICommand RemoveSelectedLabelsCommand => new DelegateCommand(() =>
    {
        // ToList takes a snapshot first so the collection is not modified while it is being
        // enumerated.
        Labels
            .Where(item => item is {IsSelected: true})
            .ToList()
            .ForEach(item =>
            {
                Labels.Remove(item);
            });
        UpdateLabelParamters();
    });

    public ICommand EditHighlightedLabelsCommand => new DelegateCommand(async () =>
    {
        // Opened without new label texts, so the dialog edits the style of the selected labels.
        var viewModel = new AdvancedModeTemplateLabelViewModel(Labels, LabelDocument);
        var dialogResult = await DialogHost.Show(new AdvancedModeTemplateLabelControl() {DataContext = viewModel} , "RootDialog");
        if (dialogResult is true)
        {
            Labels
                .Where(item => item is {IsSelected: true})
                .ToList()
                .ForEach(item =>
                {
                    // Only properties the dialog reports as changed are written, each as its own
                    // undo entry, so untouched settings keep their per-label values.
                    if(viewModel.AlignmentChanged)
                        SetNewValueAndPushUndo(item, nameof(item.Alignment), viewModel.Alignment);
                    if (viewModel.BorderStyleChanged)
                        SetNewValueAndPushUndo(item, nameof(item.BorderStyle), viewModel.BorderStyle);
                    if(viewModel.ColorStyleChanged)
                        SetNewValueAndPushUndo(item, nameof(item.ColorStyle), viewModel.ColorStyle);
                    if(viewModel.AdvancedOptionsChanged)
                        SetNewValueAndPushUndo(item, nameof(item.AdvancedOptions), viewModel.AdvancedOptions);
                    if(viewModel.LabelDescriptionChanged)
                        SetNewValueAndPushUndo(item, nameof(item.LabelDescription), viewModel.LabelDescription);
                });
            UpdateLabelParamters();
        }
    });

    #endregion

    public ICommand PageLayoutCommand => new DelegateCommand(async () =>
    {
        var viewModel = new PageLayoutWindowViewModel()
        {
            LeftMarginValue = LabelDocument.PrinterMarginLeft,
            TopMarginValue = LabelDocument.PrinterMarginTop,
            StartPosition = LabelDocument.StartPosition + 1,
            MaxStartPosition = Template!.Data.LabelsPerPage,
        };

        var dialogResult = await DialogHost.Show(new PageLayoutControl() {DataContext = viewModel}, "RootDialog");

        if (dialogResult is not true)
            return;        
        
        SetNewValueAndPushUndo(this, nameof(LeftMargin), viewModel.LeftMarginValue);
        SetNewValueAndPushUndo(this, nameof(TopMargin), viewModel.TopMarginValue);
        // Converted back to the stored 0-based index, so a dialog value of 3 is stored as 2.
        SetNewValueAndPushUndo(this, nameof(StartPosition), viewModel.StartPosition - 1);
        
        AdvancedModeService.UpdateInfoLabel(this);
    }, () => Template != null);

    public ICommand SelectPaperTemplateCommand => new DelegateCommand(async () =>
    {
        PaperTemplateSelectionViewModel viewModel = new PaperTemplateSelectionViewModel()
        {
            SelectedTemplate = Template,
        };

        var dialogResult = await DialogHost.Show(new PaperTemplateSelectionControl() {DataContext = viewModel}, "RootDialog");

        // Ctrl+click can leave the list without a selection.
        if (dialogResult is not true || viewModel.SelectedTemplate == null)
            return;

        // Going through the Template setter also updates the preview template, the
        // PageLayoutCommand availability and StartPositionVisible.
        SetNewValueAndPushUndo(this, nameof(Template), viewModel.SelectedTemplate);
    });

    public ICommand SetStartPositionFromHighlightedLabel => new DelegateCommand(async () =>
    {
        // The preview highlight is cleared first, then the highlighted label's position on the
        // page becomes the start position as an undoable change.
        await LabelDocument.HighlightNone();
        SetNewValueAndPushUndo(this, nameof(StartPosition), HighlightedLabel.IndexOnPage);
    });

    #region File Commands

    /// <summary>
    /// Static because it only delegates to FileService and reads no instance state.
    /// </summary>
    public static ICommand NewConfigCommand => new DelegateCommand(FileService.NewAdvancedModeConfig);

    public ICommand SaveConfigCommand => new DelegateCommand(async () =>
    {
        // Short-circuits to false when there is no file, so nothing is saved and the
        // recent-documents list is left unchanged.
        var ret = CurrentFile != null && await FileService.SaveLabelConfigFile(CurrentFile);
        if (ret)
            Statics.UserSettings.AddLastUsedDocument(CurrentFile!.FileName!);
    });

    public ICommand SaveAsConfigCommand => new DelegateCommand(async () =>
    {
        var ret = CurrentFile!= null && await FileService.SaveAsLabelConfigFile(CurrentFile);
        if (ret)
            Statics.UserSettings.AddLastUsedDocument(CurrentFile!.FileName!);
    });

    #endregion

    #endregion

    #region Properties

    /// <summary>
    /// Shared instance created at type initialisation, which runs the constructor and so NewConfig.
    /// </summary>
    public static AdvancedModeEditorViewModel Instance { get; set; } = new AdvancedModeEditorViewModel();

    public bool ShowGhostLabels
    {
        get => CurrentFile?.Data.GhostLabelsVisible ?? false;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.GhostLabelsVisible = value;
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public bool ShowNonPrintableArea
    {
        get => CurrentFile?.Data.ShowNonPrintableArea ?? false;
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.ShowNonPrintableArea = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(ShowNonPrintableAreaToggleButtonState));
            RefreshPreview();
        }
    }

    /// <summary>
    /// Separate read-only mirror of ShowNonPrintableArea, re-raised whenever that value or the
    /// calibration dialog changes.
    /// </summary>
    public bool ShowNonPrintableAreaToggleButtonState => ShowNonPrintableArea;
    
    public PrinterCalibration? ShowNonPrintableAreaFor
    {
        // Resolves the stored printer name to a calibration from the user settings; null when none
        // matches.
        get => UserSettings.PrinterCalibration.FirstOrDefault(item => item.Printer == CurrentFile?.Data.ShowNonPrintableAreaFor);
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.ShowNonPrintableAreaFor = value?.Printer!; // null: undo back to no calibration
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public bool LabelsPresentInList => Labels.Any();
    

    [CanBeNull]
    public SignableJsonFile<AdvancedMode>? CurrentFile
    {
        get => _currentFile;
        set
        {
            // Assigning the same reference does nothing, so the service update and notifications
            // do not repeat.
            if (_currentFile == value)
                return;
            
            _currentFile = value;
            // Property changes on individual labels are re-raised on this view model under the
            // label's property name.
            Labels.ItemPropertyChanged += (_, args) =>
            {
                OnPropertyChanged(args.PropertyName);
            };
            // The preview document takes the new file's labels, template, margins and info label.
            AdvancedModeService.UpdateAll(this);
            // A null property name tells WPF that every binding on this view model must be
            // re-read.
            OnPropertyChanged(null);
        }
    }

    public SignableJsonFile<Template>? Template
    {
        // Resolves the stored template Guid against the loaded templates, falling back to the
        // first one; it is null only when no templates exist.
        get => TemplateStatics.TemplatesCollection.FirstOrDefault(style => style.Data.Guid == CurrentFile?.Data.TemplateId) ?? TemplateStatics.TemplatesCollection.FirstOrDefault();
        set
        {
            if (CurrentFile != null)
                CurrentFile.Data.TemplateId = value!.Data.Guid;

            AdvancedModeService.UpdateTemplate(this);
            OnPropertyChanged();
            OnPropertyChanged(nameof(PageLayoutCommand));
            OnPropertyChanged(nameof(StartPositionVisible));
            RefreshPreview();
        }
    }

    #endregion

    #region Methods

    public void NewConfig()
    {
        // Setting CurrentFile syncs the preview with the empty config before a template is
        // assigned.
        CurrentFile = new SignableJsonFile<AdvancedMode>() {Data = new AdvancedMode()};
        Template = TemplateStatics.TemplatesCollection.First();
        // Called after the template assignment, so setting the initial template counts as part of
        // the new config's baseline state.
        CurrentFile.ResetUnsavedChanges();
    }

    private async Task<ClearListKeepOrCancel> ClearListKeepOrCancel()
    {
        var clearListButton = new MessageBoxCustomButton(Language.Instance.CurrenTranslation.Components.Messages.ListContainsItemsDeleteMessage.Buttons.GetValue("ClearListButton", "Clear List"));
        
        var keepItemsButton =
            new MessageBoxCustomButton(Language.Instance.CurrenTranslation.Components.Messages
                .ListContainsItemsDeleteMessage.Buttons.GetValue("KeepItemsButton", "Keep Items"));
        
        var cancelButton = new MessageBoxCustomButton(Language.Instance.CurrenTranslation.Components.Messages.ListContainsItemsDeleteMessage.Buttons.GetValue("CancelButton", "Cancel"));

        // With an empty or absent list the user is not asked and the result is KeepItems.
        if (CurrentFile?.Data.Labels.Any() ?? false)
        {
            var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.ListContainsItemsDeleteMessage,
                [
                    clearListButton,
                    keepItemsButton,
                    cancelButton,
                ],
                MessageBoxImage.Question,
                [CurrentFile?.Data.Labels.Count.ToString()!]);

            if (result == clearListButton)
                return TLS.Classes.ClearListKeepOrCancel.ClearList;
            
            if (result == keepItemsButton)
                return TLS.Classes.ClearListKeepOrCancel.KeepItems;
            
            if (result == cancelButton)
                return TLS.Classes.ClearListKeepOrCancel.Cancel;

        }

        // Also reached when the message box returns none of the three buttons.
        return TLS.Classes.ClearListKeepOrCancel.KeepItems;
    }

    private void SetNewValueAndPushUndo(object obj, string propertyname, object? newValue,
        bool pushedFromRedo = false)
    {
        // Looks the property up by name on the runtime type; an unknown name quietly does nothing.
        PropertyInfo? propInfo = (obj).GetType().GetProperty(propertyname);
        if (propInfo == null)
            return;

        object? oldValue = propInfo.GetValue(obj);

        // Old and new values are compared for equality. If they are equal, including when both
        // are null, nothing is set and no undo entry is pushed.
        if (!object.Equals(oldValue, newValue))
        {
            // Example: LeftMargin 5 set to 10 pushes an entry whose action restores 5 and then
            // pushes a redo entry; running that redo sets 10 again and pushes a fresh undo entry.
            CurrentFile?.Data.UndoStack.Push(new UndoStackAction()
            {
                Description = $"Undo setting {propertyname} of {obj} to {newValue}",
                Action = () =>
                { 
                    propInfo.SetValue(obj, oldValue);
                    OnPropertyChanged(propertyname);
                    
                    CurrentFile?.Data.RedoStack.Push(new UndoStackAction()
                    {
                        Action =  () =>
                        {
                            // Redo passes true so re-applying the value does not clear the
                            // remaining redo entries.
                            SetNewValueAndPushUndo(obj, propertyname, newValue,true);
                            OnPropertyChanged(propertyname);
                        },
                        Description = $"Redo setting {propertyname} of {obj} to {newValue}"
                    });
                },
            });
            OnPropertyChanged(nameof(LastUndoAction));
            OnPropertyChanged(nameof(UndoAvailable));
            // The value is set after the undo entry is pushed, so the property's own setter runs
            // with the new value.
            propInfo.SetValue(obj, newValue);
            
            // A new user change discards the redo history; a change replayed from redo keeps it.
            if(pushedFromRedo == false)
            {
                CurrentFile?.Data.RedoStack.Clear();
                OnPropertyChanged(nameof(LastRedoAction));
                OnPropertyChanged(nameof(RedoAvailable));
            }
        }
    }

    public virtual void UpdateLabelParamters()
    {
        // Rebuilds the preview's label list from the file's labels before the list bindings are
        // notified.
        AdvancedModeService.CreateNewLabelList(this);
        OnPropertyChanged(nameof(Labels));
        OnPropertyChanged(nameof(LabelsPresentInList));
    }

    public async Task<bool> IsNoTemplateSelected()
    {
        // Because the Template getter falls back to the first template, this is true only when no
        // templates are loaded.
        if (Template == null)
        {
            await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.NoPaperTemplateSelected);
            return true;
        }
        return false;
    }
    #endregion

    #region Undo Stuff

    private void UndoAction()
    {
        // With no file the comparison is false, but the null-conditional Pop below is skipped, so
        // nothing happens.
        if (CurrentFile?.Data.UndoStack.Any() == false)
            return;
        
        // The popped action restores the old value and pushes the matching redo entry.
        CurrentFile?.Data.UndoStack.Pop().Action.Invoke();
        // A label's own property (style, alignment…) redraws nothing by itself.
        UpdateLabelParamters();
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
    }

    private void RedoAction()
    {
        if (CurrentFile?.Data.RedoStack.Any() == false)
            return;

        // The popped action re-applies the value through SetNewValueAndPushUndo, which pushes a
        // new undo entry.
        CurrentFile?.Data.RedoStack.Pop().Action.Invoke();
        // A label's own property (style, alignment…) redraws nothing by itself.
        UpdateLabelParamters();
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
    }

    #endregion
}
