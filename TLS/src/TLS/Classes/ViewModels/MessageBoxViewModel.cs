/*
 * Holds the content of a message box for binding: text, title, an optional icon, an optional
 * expandable detail message and the button list. Every property except Buttons skips equal values
 * and announces changes; Buttons is a plain auto-property, so replacing the list raises no
 * notification.
 */
using MaterialDesignThemes.Wpf;
using System.Collections.Generic;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;
public class MessageBoxViewModel : BaseViewModel
{
    private PackIconKind? _image;
    private string _text;
    private string _title;
    private string _expandableMessage;
    public List<MessageBoxCustomButton> Buttons { get; set; }

    public string Text
    {
        get => _text;
        set
        {
            if (_text == value)
                return;
            _text = value;
            OnPropertyChanged(nameof(Text));
        }
    }

    public string Title
    {
        get => _title;
        set
        {
            if (_title == value)
                return;
            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    /// <summary>
    /// Nullable, so null is distinct from every icon value.
    /// </summary>
    public PackIconKind? Image
    {
        get => _image;
        set
        {
            if (_image == value)
                return;
            _image = value;
            OnPropertyChanged(nameof(Image));
        }
    }

    public string ExpandableMessage
    {
        get => _expandableMessage;
        set
        {
            if (_expandableMessage == value)
                return;
            _expandableMessage = value;
            OnPropertyChanged(nameof(ExpandableMessage));
        }
    }
}
