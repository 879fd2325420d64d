/*
 * Holds the English default texts for the page-layout editor (a title, left and top margin labels
 * and a start position label) as replaceable UiTranslationItem objects. Each property returns its
 * backing field. Its setter stores a new item and then calls OnPropertyChanged with the property's
 * name, so a whole item can be swapped at runtime.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class PageLayoutLocalization : BaseLocalization
{
    private UiTranslationItem _leftMarginLabel = new()
    {
        Text = "Left Margin",
    };

    private UiTranslationItem _startPositionLabel = new()
    {
        Text = "Start Position",
    };

    private UiTranslationItem _title = new()
    {
        Text = "Edit Page Layout",
    };

    private UiTranslationItem _topMarginLabel = new()
    {
        Text = "Top Margin",
    };

    public UiTranslationItem Title
    {
        get => _title;
        set
        {
            // A value that compares equal under == returns early, so setting the same item again
            // skips OnPropertyChanged.
            if (_title == value)
            {
                return;
            }

            _title = value;
            // The name is a plain string literal, so renaming the property means updating this
            // text by hand.
            OnPropertyChanged("Title");
        }
    }

    public UiTranslationItem LeftMarginLabel
    {
        get => _leftMarginLabel;
        set
        {
            if (_leftMarginLabel == value)
            {
                return;
            }

            _leftMarginLabel = value;
            OnPropertyChanged("LeftMarginLabel");
        }
    }

    public UiTranslationItem TopMarginLabel
    {
        get => _topMarginLabel;
        set
        {
            if (_topMarginLabel == value)
            {
                return;
            }

            _topMarginLabel = value;
            OnPropertyChanged("TopMarginLabel");
        }
    }

    public UiTranslationItem StartPositionLabel
    {
        get => _startPositionLabel;
        set
        {
            if (_startPositionLabel == value)
            {
                return;
            }

            _startPositionLabel = value;
            OnPropertyChanged("StartPositionLabel");
        }
    }
}
