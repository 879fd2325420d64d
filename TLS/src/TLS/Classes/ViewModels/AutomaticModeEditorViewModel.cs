/*
 * Every stored value and both undo stacks live in CurrentFile.Data, and the editor works on that
 * shared state in a fixed order. Property getters read the stored ids and values. Setters first
 * write into CurrentFile.Data, then call AutomaticModeService to update LabelDocument, then raise
 * change notifications and call RefreshPreview. The toolbar commands open a dialog on the
 * "RootDialog" host. Only when the user confirms do they pass each value to
 * SetNewValueAndPushUndo, which calls the same setters. The constructor runs NewConfig, so a file
 * exists before any command runs.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Alignments;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Modes;
using TLS.Classes.Services;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Automatic mode: a series of labels counted up from a first label, all in one look. The file
/// (AutomaticMode) stores ids and values; the properties here resolve the ids against the loaded
/// templates and styles, and each setter hands the change to AutomaticModeService, which rebuilds
/// or updates the labels of LabelDocument. Every change made through the toolbar goes through
/// SetNewValueAndPushUndo, so it can be undone.
/// </summary>
public class AutomaticModeEditorViewModel : PreviewWindowViewModel, IModeEditorViewModel<AutomaticMode>
{
    #region Fields

    /// <summary>
    /// Holds the stored ids and values and both undo stacks; null only until NewConfig assigns it.
    /// </summary>
    private SignableJsonFile<AutomaticMode>? _currentFile;

    #endregion

    #region Ctr

    public AutomaticModeEditorViewModel()
    {
        // Assigning CurrentFile inside NewConfig runs its setter, so a constructed editor already
        // has labels when a template is loaded.
        NewConfig();
    }

    #endregion

    #region Properties

    /// <summary>
    /// The static initializer runs NewConfig, so templates and styles must be loaded before this
    /// type is first used.
    /// </summary>
    public static AutomaticModeEditorViewModel Instance { get; set; } = new AutomaticModeEditorViewModel();

    /// <summary>
    /// Replacing the file swaps the whole document state, including its undo and redo history,
    /// because both stacks live in its Data.
    /// </summary>
    public SignableJsonFile<AutomaticMode>? CurrentFile
    {
        get => _currentFile;
        set
        {
            // Assigning the same file object again skips the rebuild, the rebinding and the
            // preview refresh.
            if (_currentFile == value)
                return;

            _currentFile = value;
            // A loaded file only holds ids and values, so the whole label list is rebuilt from it.
            if (_currentFile?.Data != null && Template != null)
            {
                // Without a template nothing is built here, but the editor is still rebound and
                // the preview refreshed below.
                AutomaticModeService.UpdateAll(this);
                AutomaticModeService.CreateNewLabelList(this);
            }
            // A null name rebinds the whole editor to the new file.
            OnPropertyChanged(null);
            RefreshPreview();
        }
    }

    public SignableJsonFile<Template>? Template
    {
        // Falls back to the first template when the stored id matches none.
        get => TemplateStatics.TemplateFromId(CurrentFile?.Data?.TemplateId);
        // There is no equality check, so assigning the current template again still reruns both
        // service calls and rebuilds the list.
        set
        {
            // A null value or null Data leaves the stored id unchanged, yet the service calls
            // below still run with the current template.
            if (CurrentFile?.Data != null && value?.Data != null)
                CurrentFile.Data.TemplateId = value.Data.Guid;

            AutomaticModeService.UpdateTemplate(this);
            // The template decides how many characters a label has, so the labels are rebuilt.
            AutomaticModeService.CreateNewLabelList(this);
            OnPropertyChanged();
            // FirstLabel, StartPositionVisible and MediaTypeVisibility are all computed from
            // Template, so they are raised together with it.
            OnPropertyChanged(nameof(FirstLabel));
            OnPropertyChanged(nameof(StartPositionVisible));
            OnPropertyChanged(nameof(MediaTypeVisibility));
            RefreshPreview();
        }
    }

    public SignableJsonFile<ColorStyle>? ColorStyle
    {
        get => ColorStyleStatics.ColorStyleFromId(CurrentFile?.Data?.ColorStyleId);
        set
        {
            if (CurrentFile?.Data != null && value?.Data != null)
                CurrentFile.Data.ColorStyleId = value.Data.Guid;

            // The label update comes first and the info label update after it; BorderStyle and
            // AdvancedOptions follow the same two steps.
            AutomaticModeService.UpdateColorStyle(this);
            AutomaticModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public SignableJsonFile<BorderStyle>? BorderStyle
    {
        get => BorderStyleStatics.BorderStyleFromId(CurrentFile?.Data?.BorderStyleId);
        set
        {
            if (CurrentFile?.Data != null && value?.Data != null)
                CurrentFile.Data.BorderStyleId = value.Data.Guid;

            AutomaticModeService.UpdateBorderStyle(this);
            AutomaticModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public IAlignment? Alignment
    {
        get => AlignmentStatics.AlignmentFromId(CurrentFile?.Data?.AlignmentId);
        set
        {
            // Alignments are stored by UniqueId rather than by a file Guid, because an IAlignment
            // is not wrapped in a SignableJsonFile.
            if (CurrentFile?.Data != null && value != null)
                CurrentFile.Data.AlignmentId = value.UniqueId;

            AutomaticModeService.UpdateAlignment(this);
            OnPropertyChanged();
            // AlignmentText is derived from Alignment, so it has to be raised here as well.
            OnPropertyChanged(nameof(AlignmentText));
            RefreshPreview();
        }
    }

    public AdvancedOptions AdvancedOptions
    {
        get => CurrentFile?.Data?.AdvancedOptions ?? AdvancedOptions.None;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.AdvancedOptions = value;

            AutomaticModeService.UpdateAdvancedOptions(this);
            AutomaticModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public SignableJsonFile<LabelDescription>? LabelDescription
    {
        get => LabelDescriptionStatics.LabelDescriptionFromId(CurrentFile?.Data?.LabelDescriptionId);
        set
        {
            if (CurrentFile?.Data != null && value?.Data != null)
                CurrentFile.Data.LabelDescriptionId = value.Data.Guid;

            AutomaticModeService.UpdateLabelDescription(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public SignableJsonFile<InfoLabel>? InfoLabel
    {
        get => InfoLabelStatics.InfoLabelFromId(CurrentFile?.Data?.InfoLabelId);
        set
        {
            if (CurrentFile?.Data != null && value?.Data != null)
                CurrentFile.Data.InfoLabelId = value.Data.Guid;

            AutomaticModeService.UpdateInfoLabel(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public bool InfoLabelActive
    {
        get => CurrentFile?.Data?.InfoLabelActive ?? false;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.InfoLabelActive = value;

            // When a template is set, UpdateTemplate runs again after the info label has been
            // updated.
            AutomaticModeService.UpdateInfoLabel(this);
            if (Template != null)
                AutomaticModeService.UpdateTemplate(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public string MediaType
    {
        get => CurrentFile?.Data?.MediaType ?? string.Empty;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.MediaType = value;

            AutomaticModeService.UpdateMediaType(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    /// <summary>
    /// The ?? operator binds tighter than ?:, so a missing template or missing Data counts as false
    /// and collapses the field.
    /// </summary>
    public Visibility MediaTypeVisibility => Template?.Data?.UsingMediaType ?? false ? Visibility.Visible : Visibility.Collapsed;

    public long NumberOfLabels
    {
        // Reads as 0 when there is no file; the value is a long, and the setter hands it to
        // UpdateNumberOfLabels.
        get => CurrentFile?.Data?.NumberOfLabels ?? 0;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.NumberOfLabels = value;

            AutomaticModeService.UpdateNumberOfLabels(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    /// <summary>
    /// The characters of the first label. A new dictionary is set as a whole (from the first label
    /// dialog), which regenerates every label.
    /// </summary>
    public Dictionary<int, LabelLetter> LabelLetters
    {
        // Without a file this returns a new empty dictionary on every read, so changes made to
        // that dictionary are not kept.
        get => CurrentFile?.Data?.LabelLetters ?? [];
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.LabelLetters = value;

            // UpdateTemplate marks the characters beyond the template's length as hidden.
            if (Template != null)
                AutomaticModeService.UpdateTemplate(this);
            // The list is rebuilt after UpdateTemplate has run, so the rebuild already sees which
            // characters are hidden.
            AutomaticModeService.CreateNewLabelList(this);
            OnPropertyChanged();
            OnPropertyChanged(nameof(FirstLabel));
            RefreshPreview();
        }
    }

    /// <summary>
    /// The first label as printed, e.g. "TLS000" followed by the media type.
    /// </summary>
    public string FirstLabel => LabelDocument.Labels?.OfType<PrintedBarcodeLabel>().FirstOrDefault()?.Identifier ?? string.Empty;

    public double LeftMargin
    {
        get => CurrentFile?.Data?.LeftMargin ?? 0.0;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.LeftMargin = value;

            AutomaticModeService.UpdateLeftMargin(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public double TopMargin
    {
        get => CurrentFile?.Data?.TopMargin ?? 0.0;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.TopMargin = value;

            AutomaticModeService.UpdateTopMargin(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    /// <summary>
    /// Zero-based position of the first label on the first page; continuous paper always starts
    /// at 0.
    /// </summary>
    public int StartPosition
    {
        get => CurrentFile?.Data?.StartPosition ?? 0;
        set
        {
            // Because of operator precedence the stored value is forced to 0 whenever the template
            // is continuous paper, and with no template the given value is kept.
            if (CurrentFile?.Data != null)
                CurrentFile.Data.StartPosition = Template?.Data?.ContinuousPaper ?? false ? 0 : value;

            AutomaticModeService.UpdateStartPosition(this);
            // The page count depends on where the labels start.
            if (Template != null)
                AutomaticModeService.UpdateTemplate(this);
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public Visibility StartPositionVisible => Template?.Data?.ContinuousPaper ?? false ? Visibility.Collapsed : Visibility.Visible;

    /// <summary>
    /// Only the stored flag and the preview change; no AutomaticModeService call is needed for
    /// ghost labels.
    /// </summary>
    public bool ShowGhostLabels
    {
        get => CurrentFile?.Data?.GhostLabelsVisible ?? false;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.GhostLabelsVisible = value;
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    public bool ShowNonPrintableArea
    {
        get => CurrentFile?.Data?.ShowNonPrintableArea ?? false;
        set
        {
            if (CurrentFile?.Data != null)
                CurrentFile.Data.ShowNonPrintableArea = value;
            OnPropertyChanged();
            // The toggle button binds to its own property, so it is raised here too.
            OnPropertyChanged(nameof(ShowNonPrintableAreaToggleButtonState));
            RefreshPreview();
        }
    }

    public bool ShowNonPrintableAreaToggleButtonState => ShowNonPrintableArea;

    public PrinterCalibration? ShowNonPrintableAreaFor
    {
        // Looks up the calibration whose Printer equals the stored value and returns null when
        // none matches.
        get => UserSettings.PrinterCalibration.FirstOrDefault(item => item.Printer == CurrentFile?.Data?.ShowNonPrintableAreaFor);
        set
        {
            // A null calibration leaves the stored printer unchanged.
            if (CurrentFile?.Data != null && value != null)
                CurrentFile.Data.ShowNonPrintableAreaFor = value.Printer;
            OnPropertyChanged();
            RefreshPreview();
        }
    }

    /// <summary>
    /// Texts of the toolbar buttons that show the current choice.
    /// </summary>
    public string AlignmentText => Alignment == null ? string.Empty : AlignmentStatics.GetName(Alignment);

    /// <summary>
    /// Both availability flags and both descriptions read as false or empty when there is no file;
    /// LastUndoAction shows the Description of the first entry the undo stack enumerates.
    /// </summary>
    public bool UndoAvailable => CurrentFile?.Data?.UndoStack.Any() ?? false;

    public string LastUndoAction => CurrentFile?.Data?.UndoStack.FirstOrDefault()?.Description ?? "";

    public bool RedoAvailable => CurrentFile?.Data?.RedoStack.Any() ?? false;

    public string LastRedoAction => CurrentFile?.Data?.RedoStack.FirstOrDefault()?.Description ?? "";

    #endregion

    #region Commands

    #region File Commands

    /// <summary>
    /// Each of these command properties builds a new DelegateCommand every time it is read.
    /// </summary>
    public ICommand NewConfigCommand => new DelegateCommand(() =>
    {
        NewConfig();
        // Clearing the main window's file name marks the new document as not yet saved anywhere.
        MainWindowViewModel.Instance.Filename = null;
    });

    public ICommand SaveConfigCommand => new DelegateCommand(async () =>
    {
        // The recent-documents list changes only when the file was really written.
        var ret = CurrentFile != null && await FileService.SaveLabelConfigFile(CurrentFile);
        if (ret)
        {
            // After a successful save, the FileName set on CurrentFile is both recorded as a
            // recent document and shown as the window's file name.
            Statics.UserSettings.AddLastUsedDocument(CurrentFile!.FileName!);
            MainWindowViewModel.Instance.Filename = CurrentFile.FileName;
        }
    });

    public ICommand SaveAsConfigCommand => new DelegateCommand(async () =>
    {
        var ret = CurrentFile != null && await FileService.SaveAsLabelConfigFile(CurrentFile);
        if (ret)
        {
            Statics.UserSettings.AddLastUsedDocument(CurrentFile!.FileName!);
            MainWindowViewModel.Instance.Filename = CurrentFile.FileName;
        }
    });

    #endregion

    #region Export and Print

    public ICommand ExportCommand => new DelegateCommand(async () =>
    {
        // Export and Print both hand the whole current LabelDocument to OutputService.
        await OutputService.Export(LabelDocument, false);
    });

    public ICommand PrintCommand => new DelegateCommand(async () =>
    {
        await OutputService.Print(LabelDocument, false);
    });

    #endregion

    #region Undo

    /// <summary>
    /// Both commands are bound to the methods at the end of the class, which only run when their
    /// stack has entries.
    /// </summary>
    public ICommand UndoCommand => new DelegateCommand(UndoAction);

    public ICommand RedoCommand => new DelegateCommand(RedoAction);

    #endregion

    #region Label Look

    public ICommand FirstLabelCommand => new DelegateCommand(async () =>
    {
        // The check comes first because the editor below reads Template!.Data!.LabelLength.
        if (await IsNoTemplateSelected())
            return;

        // One editor per stored character; characters beyond the template's length stay hidden.
        var labelLetters = new ItemsChangeObservableCollection<LabelLetterViewModel>(
            LabelLetters.OrderBy(item => item.Key).Select(item => new LabelLetterViewModel(this)
            {
                Index = item.Key,
                Visibility = item.Key < Template!.Data!.LabelLength ? Visibility.Visible : Visibility.Collapsed,
                LabelLetterText = item.Value.Text,
                LabelLetterMode = item.Value.Mode,
            }));

        var viewModel = new FirstLabelSelectionViewModel
        {
            LabelLetters = labelLetters,
            NumberOfLabels = NumberOfLabels,
            MediaType = MediaType,
            MediaTypeVisibility = MediaTypeVisibility,
        };

        var result = await DialogHost.Show(new FirstLabelSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is not true)
            return;

        // The dialog's visibility is carried into the new entries, but the comparison below looks
        // only at Text and Mode.
        var newLetters = viewModel.LabelLetters.ToDictionary(item => item.Index,
            item => new LabelLetter { Text = item.LabelLetterText, Mode = item.LabelLetterMode, Visibility = item.Visibility });

        // Compared by content, so confirming the dialog unchanged pushes no undo entry.
        if (newLetters.Count != LabelLetters.Count || newLetters.Any(item =>
                !LabelLetters.TryGetValue(item.Key, out var old) || old.Text != item.Value.Text || old.Mode != item.Value.Mode))
            SetNewValueAndPushUndo(this, nameof(LabelLetters), newLetters);
        // Each value gets its own undo entry, so one confirmed dialog can push up to three entries
        // and each undo step reverts only one of them; count and media type are skipped when
        // unchanged, because Equals compares longs and strings by value.
        SetNewValueAndPushUndo(this, nameof(NumberOfLabels), viewModel.NumberOfLabels);
        SetNewValueAndPushUndo(this, nameof(MediaType), viewModel.MediaType);
    });

    public ICommand TemplateCommand => new DelegateCommand(async () =>
    {
        var viewModel = new PaperTemplateSelectionViewModel { SelectedTemplate = Template! };

        var result = await DialogHost.Show(new PaperTemplateSelectionControl { DataContext = viewModel }, "RootDialog");
        // The Template setter rebuilds the label list, so undoing this step rebuilds the list
        // again with the old template.
        if (result is true && viewModel.SelectedTemplate != null)
            SetNewValueAndPushUndo(this, nameof(Template), viewModel.SelectedTemplate);
    });

    public ICommand ColorStyleCommand => new DelegateCommand(async () =>
    {
        var viewModel = new ColorStyleSelectionViewModel { SelectedColorStyle = ColorStyle };

        var result = await DialogHost.Show(new ColorStyleSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is true && viewModel.SelectedColorStyle != null)
            SetNewValueAndPushUndo(this, nameof(ColorStyle), viewModel.SelectedColorStyle);
    });

    public ICommand BorderStyleCommand => new DelegateCommand(async () =>
    {
        var viewModel = new BorderStyleSelectionViewModel { SelectedBorderStyle = BorderStyle! };

        var result = await DialogHost.Show(new BorderStyleSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is true && viewModel.SelectedBorderStyle != null)
            SetNewValueAndPushUndo(this, nameof(BorderStyle), viewModel.SelectedBorderStyle);
    });

    public ICommand AlignmentCommand => new DelegateCommand(async () =>
    {
        // The preview shows each candidate alignment in the current look, using FirstLabel as its
        // text.
        var viewModel = new AlignmentSelectionViewModel
        {
            SelectedAlignment = Alignment!,
            AlignmentPreviewData = new AlignmentPreviewViewModel
            {
                AdvancedOptions = AdvancedOptions,
                ColorStyle = ColorStyle!,
                BorderStyle = BorderStyle!,
                LabelDescription = LabelDescription!,
                Identifier = FirstLabel,
                MediaType = MediaType,
                LabelDocument = LabelDocument,
            }
        };

        var result = await DialogHost.Show(new AlignmentSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is true && viewModel.SelectedAlignment != null)
        {
            SetNewValueAndPushUndo(this, nameof(Alignment), viewModel.SelectedAlignment);
            // AlignmentText is raised again after the undo entry has been pushed.
            OnPropertyChanged(nameof(AlignmentText));
        }
    });

    public ICommand AdvancedOptionsCommand => new DelegateCommand(async () =>
    {
        var viewModel = new AdvancedOptionsWindowViewModel(AdvancedOptions);

        var result = await DialogHost.Show(new AdvancedOptionsControl { DataContext = viewModel }, "RootDialog");
        // No null check is needed here, and an unchanged option set pushes no entry because
        // SetNewValueAndPushUndo compares with Equals.
        if (result is true)
            SetNewValueAndPushUndo(this, nameof(AdvancedOptions), viewModel.AdvancedOptions);
    });

    public ICommand LabelDescriptionCommand => new DelegateCommand(async () =>
    {
        var viewModel = new LabelDescriptionSelectionViewModel { SelectedLabelDescription = LabelDescription! };

        var result = await DialogHost.Show(new LabelDescriptionsSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is true && viewModel.SelectedLabelDescription != null)
            SetNewValueAndPushUndo(this, nameof(LabelDescription), viewModel.SelectedLabelDescription);
    });

    public ICommand InfoLabelCommand => new DelegateCommand(async () =>
    {
        var viewModel = new InfoLabelSelectionViewModel
        {
            SelectedInfoLabel = InfoLabel,
            InfoLabelActive = InfoLabelActive,
        };

        var result = await DialogHost.Show(new InfoLabelSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is not true)
            return;

        // The chosen info label and the active flag are recorded as two separate undo entries.
        if (viewModel.SelectedInfoLabel != null)
            SetNewValueAndPushUndo(this, nameof(InfoLabel), viewModel.SelectedInfoLabel);
        SetNewValueAndPushUndo(this, nameof(InfoLabelActive), viewModel.InfoLabelActive);
    });

    #endregion

    #region Page Layout

    public ICommand PageLayoutCommand => new DelegateCommand(async () =>
    {
        // The check comes first because MaxStartPosition reads Template!.Data!.LabelsPerPage.
        if (await IsNoTemplateSelected())
            return;

        var viewModel = new PageLayoutWindowViewModel
        {
            LeftMarginValue = LeftMargin,
            TopMarginValue = TopMargin,
            // The dialog counts positions from 1.
            StartPosition = StartPosition + 1,
            MaxStartPosition = Template!.Data!.LabelsPerPage,
        };

        var result = await DialogHost.Show(new PageLayoutControl { DataContext = viewModel }, "RootDialog");
        if (result is not true)
            return;

        SetNewValueAndPushUndo(this, nameof(LeftMargin), viewModel.LeftMarginValue);
        SetNewValueAndPushUndo(this, nameof(TopMargin), viewModel.TopMarginValue);
        // Converts the position back to zero-based: for example, the dialog's 1 is stored as 0,
        // and with LabelsPerPage 24 the highest choice, 24, is stored as 23.
        SetNewValueAndPushUndo(this, nameof(StartPosition), viewModel.StartPosition - 1);
    });

    public ICommand SelectPrinterCalibrationCommand => new DelegateCommand(async () =>
    {
        // The dialog starts from the current flag and calibration; only a confirmed result writes
        // anything back.
        var viewModel = new PrinterCalibrationSelectionViewModel(ShowNonPrintableArea, ShowNonPrintableAreaFor!);

        var result = await DialogHost.Show(new PrinterCalibrationSelectionControl { DataContext = viewModel }, "RootDialog");
        if (result is true)
        {
            SetNewValueAndPushUndo(this, nameof(ShowNonPrintableArea), viewModel.ShowNonPrintableArea);
            if (viewModel.SelectedPrinterCalibration != null)
                SetNewValueAndPushUndo(this, nameof(ShowNonPrintableAreaFor), viewModel.SelectedPrinterCalibration);
        }
        // Raised even when cancelled, so the toggle button shows the stored value again.
        OnPropertyChanged(nameof(ShowNonPrintableAreaToggleButtonState));
    });

    public ICommand ShowGhostLabelsCommand => new DelegateCommand(() =>
    {
        // Every click is one undo entry, because the flipped value always differs from the current
        // one.
        SetNewValueAndPushUndo(this, nameof(ShowGhostLabels), !ShowGhostLabels);
    });

    /// <summary>
    /// Moves the first label to the position of the clicked (highlighted) label.
    /// </summary>
    public ICommand SetStartPositionFromHighlightedLabel => new DelegateCommand(async () =>
    {
        if (HighlightedLabel == null)
            return;

        // The position is read before the highlight is cleared, so the value does not depend on
        // what HighlightNone does to HighlightedLabel.
        var position = HighlightedLabel.IndexOnPage;
        await LabelDocument.HighlightNone();
        HighlightedLabelVisibility = Visibility.Hidden;
        // IndexOnPage goes straight into StartPosition, whose setter turns it into 0 on continuous
        // paper.
        SetNewValueAndPushUndo(this, nameof(StartPosition), position);
    });

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// A new file with the first loaded template and styles, and 10 labels from the default first
    /// label.
    /// </summary>
    public void NewConfig()
    {
        // With an empty collection an id becomes Guid.Empty, and the Template getter then falls
        // back as described on it.
        var data = new AutomaticMode
        {
            TemplateId = TemplateStatics.TemplatesCollection.FirstOrDefault()?.Data?.Guid ?? Guid.Empty,
            ColorStyleId = ColorStyleStatics.ColorStylesCollection.FirstOrDefault()?.Data?.Guid ?? Guid.Empty,
            BorderStyleId = BorderStyleStatics.BorderStylesCollection.FirstOrDefault()?.Data?.Guid ?? Guid.Empty,
            LabelDescriptionId = LabelDescriptionStatics.LabelDescriptionsCollection.FirstOrDefault()?.Data?.Guid ?? Guid.Empty,
            InfoLabelId = InfoLabelStatics.InfoLabelsCollection.FirstOrDefault()?.Data?.Guid ?? Guid.Empty,
            AlignmentId = AlignmentStatics.AlignmentsCollection.FirstOrDefault()?.UniqueId ?? Guid.Empty,
            AdvancedOptions = AdvancedOptions.None,
            MediaType = string.Empty,
            NumberOfLabels = 10,
        };
        // The setter runs first and builds the labels, and only then does ResetUnsavedChanges mark
        // the fresh file as having no unsaved changes.
        CurrentFile = new SignableJsonFile<AutomaticMode> { Data = data };
        CurrentFile.ResetUnsavedChanges();
    }

    public async Task<bool> IsNoTemplateSelected()
    {
        // When this returns true, callers stop before reading Template!.Data!, and the user has
        // already been shown the localized message.
        if (Template == null)
        {
            await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.NoPaperTemplateSelected);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets a property by name through reflection and records an undo entry that restores the
    /// previous value, as in AdvancedModeEditorViewModel. The value goes through the property
    /// setter, so the labels are updated by it.
    /// </summary>
    private void SetNewValueAndPushUndo(object obj, string propertyname, object? newValue, bool pushedFromRedo = false)
    {
        // The property is looked up on the runtime type of obj, so an unknown name silently does
        // nothing and records nothing.
        PropertyInfo? propInfo = obj.GetType().GetProperty(propertyname);
        if (propInfo == null)
            return;

        // The old value is captured before anything changes, and it is what the undo entry puts
        // back.
        object? oldValue = propInfo.GetValue(obj);

        // Equals compares value types and strings by content, but reference types such as
        // Dictionary compare by reference unless they override Equals, which is why
        // FirstLabelCommand compares letters itself.
        if (object.Equals(oldValue, newValue))
            return;

        // For example, when NumberOfLabels goes from 10 to 20, this entry sets 10 again through
        // the setter and then pushes a redo entry that will set 20.
        CurrentFile?.Data?.UndoStack.Push(new UndoStackAction
        {
            Description = $"Undo setting {propertyname} of {obj} to {newValue}",
            Action = () =>
            {
                // The setter runs, so the labels are updated exactly as on a normal edit.
                propInfo.SetValue(obj, oldValue);
                OnPropertyChanged(propertyname);
                CurrentFile?.RefreshUnsavedChanges();

                CurrentFile?.Data?.RedoStack.Push(new UndoStackAction
                {
                    Action = () =>
                    {
                        // A redo goes back through this method with pushedFromRedo true: it reads
                        // the current value as the new old value, pushes a fresh undo entry and
                        // leaves the remaining redo entries in place.
                        SetNewValueAndPushUndo(obj, propertyname, newValue, true);
                        OnPropertyChanged(propertyname);
                    },
                    Description = $"Redo setting {propertyname} of {obj} to {newValue}"
                });
            },
        });
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        // The value is set only after the undo entry is pushed, so the setter and its service
        // calls run last, and unsaved changes are then re-evaluated.
        propInfo.SetValue(obj, newValue);
        CurrentFile?.RefreshUnsavedChanges();

        // A fresh edit makes the redo history invalid; a redo replay keeps it.
        if (!pushedFromRedo)
        {
            // Any ordinary edit throws away the remaining redo steps.
            CurrentFile?.Data?.RedoStack.Clear();
            OnPropertyChanged(nameof(LastRedoAction));
            OnPropertyChanged(nameof(RedoAvailable));
        }
    }

    private void UndoAction()
    {
        if (CurrentFile?.Data == null || !CurrentFile.Data.UndoStack.Any())
            return;

        // The entry is popped before it runs, so the undo stack no longer holds it while the
        // action pushes its redo entry.
        CurrentFile.Data.UndoStack.Pop().Action.Invoke();
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        // Undo changes both stacks, so all four stack properties are raised.
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
    }

    private void RedoAction()
    {
        if (CurrentFile?.Data == null || !CurrentFile.Data.RedoStack.Any())
            return;

        // Running a redo entry pushes a new undo entry through SetNewValueAndPushUndo, so both
        // stacks change here as well.
        CurrentFile.Data.RedoStack.Pop().Action.Invoke();
        OnPropertyChanged(nameof(LastUndoAction));
        OnPropertyChanged(nameof(UndoAvailable));
        OnPropertyChanged(nameof(LastRedoAction));
        OnPropertyChanged(nameof(RedoAvailable));
    }

    #endregion
}
