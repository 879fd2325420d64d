using TLS.Classes.Json;
using TLS.Classes.Services;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state for adding labels from text (typed, pasted or read from a file). Labels are the
/// pieces of Input that fit the template's label length, as found by AdvancedModeService.
/// </summary>
public class AdvancedModeAddLabelsViewModel(SignableJsonFile<Template>? template) : BaseViewModel
{
    private string? _input;

    public SignableJsonFile<Template>? Template { get; } = template;

    public string? Input
    {
        get => _input;
        set
        {
            if (_input == value)
                return;
            _input = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Labels));
            OnPropertyChanged(nameof(LabelsCount));
        }
    }

    public List<string> Labels => Template == null ? [] : AdvancedModeService.AnalyzeLabels(Template, Input ?? string.Empty);

    public int LabelsCount => Labels.Count;
}
