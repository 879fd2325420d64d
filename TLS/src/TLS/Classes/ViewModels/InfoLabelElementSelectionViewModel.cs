using System.Collections.ObjectModel;
using TLS.Classes.Extensions;
using TLS.Classes.InfoLabels;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Localization;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state for adding an element to an info label or a label description. The list holds a
/// fresh instance of every element type, so the chosen one can be inserted as it is.
/// </summary>
public class InfoLabelElementSelectionViewModel : BaseViewModel
{
    private IInfoLabelElement? _infoLabelElement;

    /// <param name="forInfoLabel">
    /// True for an info label. A label description is printed inside each barcode label, so image
    /// elements are not offered for it.
    /// </param>
    public InfoLabelElementSelectionViewModel(bool forInfoLabel)
    {
        InfoLabelElements = new ObservableCollection<IInfoLabelElement>(
            InfoLabelStatics.GetInfoLabelElements()
                .Where(item => forInfoLabel || item is not IInfoLabelImageElement));

        // Every element shows its translated variable name; a fresh text element has no text of
        // its own yet, so it is listed as "Text" too (its editor replaces the name).
        InfoLabelElements.ForEach(item =>
        {
            item.DisplayName = Language.Instance.CurrenTranslation.Components.InfoLabelVariables.FromName(item.GetType().Name);
        });
        // The caller inserts the chosen element as it is, so OK never hands back none.
        _infoLabelElement = InfoLabelElements.FirstOrDefault();
    }

    public ObservableCollection<IInfoLabelElement> InfoLabelElements { get; }

    public IInfoLabelElement? InfoLabelElement
    {
        get => _infoLabelElement;
        set
        {
            if (_infoLabelElement == value)
                return;
            _infoLabelElement = value;
            OnPropertyChanged();
        }
    }
}
