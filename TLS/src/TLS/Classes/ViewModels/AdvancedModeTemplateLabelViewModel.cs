using TLS.Classes.Alignments;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Extensions;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state for the look of labels in advanced mode: alignment, border style, colour style,
/// advanced options and label description.
/// <para>
/// With newLabels (adding labels) the choice starts from the last label already in the list and
/// TemplateLabel is the pattern every new label is copied from. Without newLabels (editing) it
/// starts from the first selected label, and each …Changed flag tells which fields the user
/// changed, so only those are written to the selected labels.
/// </para>
/// </summary>
public class AdvancedModeTemplateLabelViewModel : BaseViewModel
{
    private readonly AdvancedOptions _initialAdvancedOptions;
    private IAlignment? _alignment;
    private bool _alignmentChanged;
    private SignableJsonFile<BorderStyle>? _borderStyle;
    private bool _borderStyleChanged;
    private SignableJsonFile<ColorStyle>? _colorStyle;
    private bool _colorStyleChanged;
    private SignableJsonFile<LabelDescription>? _labelDescription;
    private bool _labelDescriptionChanged;

    public AdvancedModeTemplateLabelViewModel(IList<PrintedBarcodeLabel>? labels, LabelDocument labelDocument, IList<string>? newLabels = null)
    {
        LabelDocument = labelDocument;

        var model = newLabels == null
            ? labels?.FirstOrDefault(item => item.IsSelected)
            : labels?.LastOrDefault();

        _alignment = model?.Alignment ?? AlignmentStatics.AlignmentsCollection.FirstOrDefault(item => item is BarcodeHorizontalTextAtTopAlignment);
        _borderStyle = model?.BorderStyle ?? BorderStyleStatics.BorderStylesCollection.FirstOrDefault();
        _colorStyle = model?.ColorStyle ?? ColorStyleStatics.ColorStylesCollection.FirstOrDefault();
        _initialAdvancedOptions = model?.AdvancedOptions ?? AdvancedOptions.None;
        _labelDescription = model != null ? model.LabelDescription : LabelDescriptionStatics.LabelDescriptionsCollection.FirstOrDefault();

        // The preview shows the first new label, or the label being edited.
        var usingMediaType = labelDocument.Template?.Data.UsingMediaType ?? false;
        var first = newLabels?.FirstOrDefault();
        Identifier = first != null ? (usingMediaType && first.Length > 2 ? first.Left(first.Length - 2) : first) : model?.Identifier ?? string.Empty;
        MediaType = first != null ? (usingMediaType && first.Length > 2 ? first.Right(2) : string.Empty) : model?.MediaType ?? string.Empty;

        AdvancedOptionsViewModel = new AdvancedOptionsWindowViewModel(_initialAdvancedOptions);
        // Ticking an option changes the look, so the preview follows it.
        foreach (var option in AdvancedOptionsViewModel.AdvancedOptionsList)
            option.PropertyChanged += (_, _) => OnPreviewChanged();
    }

    public LabelDocument LabelDocument { get; }

    public string Identifier { get; }

    public string MediaType { get; }

    public AdvancedOptionsWindowViewModel AdvancedOptionsViewModel { get; }

    public IAlignment? Alignment
    {
        get => _alignment;
        set
        {
            if (_alignment == value)
                return;
            _alignment = value;
            AlignmentChanged = true;
            OnPropertyChanged();
            OnPreviewChanged();
        }
    }

    public SignableJsonFile<BorderStyle>? BorderStyle
    {
        get => _borderStyle;
        set
        {
            if (_borderStyle == value)
                return;
            _borderStyle = value;
            BorderStyleChanged = true;
            OnPropertyChanged();
            OnPreviewChanged();
        }
    }

    public SignableJsonFile<ColorStyle>? ColorStyle
    {
        get => _colorStyle;
        set
        {
            if (_colorStyle == value)
                return;
            _colorStyle = value;
            ColorStyleChanged = true;
            OnPropertyChanged();
            OnPreviewChanged();
        }
    }

    /// <summary>
    /// Read from the ticked entries of AdvancedOptionsViewModel (shown inside the dialog).
    /// </summary>
    public AdvancedOptions AdvancedOptions => AdvancedOptionsViewModel.AdvancedOptions;

    public SignableJsonFile<LabelDescription>? LabelDescription
    {
        get => _labelDescription;
        set
        {
            if (_labelDescription == value)
                return;
            _labelDescription = value;
            LabelDescriptionChanged = true;
            OnPropertyChanged();
            OnPreviewChanged();
        }
    }

    public bool AlignmentChanged
    {
        get => _alignmentChanged;
        set
        {
            if (_alignmentChanged == value)
                return;
            _alignmentChanged = value;
            OnPropertyChanged();
        }
    }

    public bool BorderStyleChanged
    {
        get => _borderStyleChanged;
        set
        {
            if (_borderStyleChanged == value)
                return;
            _borderStyleChanged = value;
            OnPropertyChanged();
        }
    }

    public bool ColorStyleChanged
    {
        get => _colorStyleChanged;
        set
        {
            if (_colorStyleChanged == value)
                return;
            _colorStyleChanged = value;
            OnPropertyChanged();
        }
    }

    public bool AdvancedOptionsChanged => AdvancedOptions != _initialAdvancedOptions;

    public bool LabelDescriptionChanged
    {
        get => _labelDescriptionChanged;
        set
        {
            if (_labelDescriptionChanged == value)
                return;
            _labelDescriptionChanged = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The pattern new labels are copied from (AdvancedModeService.AddListOfLabels).
    /// </summary>
    public PrintedBarcodeLabel TemplateLabel => new()
    {
        Identifier = Identifier,
        MediaType = MediaType,
        Alignment = Alignment,
        BorderStyle = BorderStyle,
        ColorStyle = ColorStyle,
        AdvancedOptions = AdvancedOptions,
        LabelDescription = LabelDescription,
    };

    /// <summary>
    /// Data for the label preview of the dialog (AlignmentPreview).
    /// </summary>
    public AlignmentPreviewViewModel PreviewData => new()
    {
        Identifier = Identifier,
        MediaType = MediaType,
        ColorStyle = ColorStyle!,
        BorderStyle = BorderStyle!,
        LabelDescription = LabelDescription!,
        AdvancedOptions = AdvancedOptions,
        LabelDocument = LabelDocument,
    };

    private void OnPreviewChanged()
    {
        OnPropertyChanged(nameof(TemplateLabel));
        OnPropertyChanged(nameof(PreviewData));
    }
}
