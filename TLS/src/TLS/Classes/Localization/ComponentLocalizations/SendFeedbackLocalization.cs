/*
 * Holds the English texts for the feedback dialog: a title, an explanation paragraph, a comments
 * box caption, an include-logs option and a send button. Each text sits in a UiTranslationItem
 * field and is exposed by a property. Setters ignore a value equal under == and otherwise store it
 * and call OnPropertyChanged with the property name.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class SendFeedbackLocalization : BaseLocalization
{
    private UiTranslationItem _commentsBox = new()
    {
        Text = "Comments",
    };

    /// <summary>
    /// Contains typographic apostrophes (’) and an em dash, which need Unicode-safe storage.
    /// Paragraphs are separated by \r\n, with a blank line before the closing thanks.
    /// </summary>
    private UiTranslationItem _explanationLabel = new()
    {
        Text = "Do you have feedback for us? Are you experiencing any issues? What works great, and what doesn’t?\r\nYou can help by sending feedback — simply use the text field below. If you're experiencing issues, please include the logs.\r\nFeedback sent does not contain any personal data. If you’d like us to contact you, please include your email address.\r\n\r\nThanks for your help!",
    };

    private UiTranslationItem _includeLogsButton = new()
    {
        Text = "Include Logs",
    };

    private UiTranslationItem _sendReportButton = new()
    {
        Text = "Send Now",
    };

    private UiTranslationItem _title = new()
    {
        Text = "Send Feedback",
    };

    public UiTranslationItem Title
    {
        get => _title;
        set
        {
            if (_title == value)
            {
                return;
            }

            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public UiTranslationItem ExplanationLabel
    {
        get => _explanationLabel;
        set
        {
            if (_explanationLabel == value)
            {
                return;
            }

            _explanationLabel = value;
            OnPropertyChanged("ExplanationLabel");
        }
    }

    public UiTranslationItem CommentsBox
    {
        get => _commentsBox;
        set
        {
            if (_commentsBox == value)
            {
                return;
            }

            _commentsBox = value;
            OnPropertyChanged("CommentsBox");
        }
    }

    public UiTranslationItem IncludeLogsButton
    {
        get => _includeLogsButton;
        set
        {
            if (_includeLogsButton == value)
            {
                return;
            }

            _includeLogsButton = value;
            OnPropertyChanged("IncludeLogsButton");
        }
    }

    public UiTranslationItem SendReportButton
    {
        get => _sendReportButton;
        set
        {
            if (_sendReportButton == value)
            {
                return;
            }

            // The field is assigned before OnPropertyChanged is called, so anything reading the
            // property during that call sees the new item.
            _sendReportButton = value;
            OnPropertyChanged("SendReportButton");
        }
    }
}
