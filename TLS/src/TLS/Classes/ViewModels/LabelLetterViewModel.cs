/*
 * Holds the state of one indexed label character: its text, the last text, a mode, a visibility
 * and a localized caption. Each setter skips equal values and raises change notifications,
 * including for computed properties that depend on it. The two successor values are derived from
 * the current text through AutomaticModeService with offsets 1 and 2.
 */
using System.Windows;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// The preview window view model passed in is exposed unchanged through PreviewWindowViewModel.
/// </summary>
public class LabelLetterViewModel(PreviewWindowViewModel previewWindowViewModel)
        : BaseViewModel
{
    private LabelLetterMode _labelLetterMode;
    private string          _labelLetterText;
    private string          _lastText;
    private Visibility      _visibility;

    public int Index { get; set; }

    public PreviewWindowViewModel PreviewWindowViewModel { get; } = previewWindowViewModel;

    public string LabelLetterText
    {
        get => this._labelLetterText;
        set
        {
            // Returning on an equal value avoids raising notifications when nothing changed.
            if (this._labelLetterText == value)
            {
                return;
            }

            this._labelLetterText = value;
            this.OnPropertyChanged();
            // Successor and SuccessorsSuccessor have no backing field and are recomputed from this
            // text, so bindings to them would go stale without these notifications.
            this.OnPropertyChanged(nameof(this.Successor));
            this.OnPropertyChanged(nameof(this.SuccessorsSuccessor));
        }
    }

    /// <summary>
    /// Index is zero-based, so Index 0 is passed to the format string as 1.
    /// </summary>
    public string Label => string.Format(Language.Instance.CurrenTranslation.Components.FirstLabelSelection
                                                 .LabelCharacterLabel.Text, this.Index + 1);

    public string LastText
    {
        get => this._lastText;
        set
        {
            if (this._lastText == value)
            {
                return;
            }

            this._lastText = value;
            this.OnPropertyChanged();
        }
    }

    public string Successor => AutomaticModeService.GetSuccessorDigit(this.LabelLetterText, 1);

    public string SuccessorsSuccessor => AutomaticModeService.GetSuccessorDigit(this.LabelLetterText, 2);

    /// <summary>
    /// Only Variable mode is Visible; Hidden still reserves the element's layout space in WPF.
    /// </summary>
    public Visibility VariableVisibility => this.LabelLetterMode != LabelLetterMode.Variable
                                                    ? Visibility.Hidden
                                                    : Visibility.Visible;

    public Visibility Visibility
    {
        get => this._visibility;
        set
        {
            if (this._visibility == value)
            {
                return;
            }

            this._visibility = value;
            this.OnPropertyChanged();
        }
    }

    public LabelLetterMode LabelLetterMode
    {
        get => this._labelLetterMode;
        set
        {
            if (this._labelLetterMode == value)
            {
                return;
            }

            this._labelLetterMode = value;
            this.OnPropertyChanged();
            // IsVariable and VariableVisibility are both derived from the mode and must be re-read
            // by bindings after it changes.
            this.OnPropertyChanged(nameof(this.IsVariable));
            this.OnPropertyChanged(nameof(this.VariableVisibility));
        }
    }

    public bool IsVariable
    {
        get => this.LabelLetterMode == LabelLetterMode.Variable;
        // Clearing the flag always selects Fixed, whatever mode was set before.
        set => this.LabelLetterMode = value ? LabelLetterMode.Variable : LabelLetterMode.Fixed;
    }
}
