/*
 * Holds the translated strings for one UI element, namely its text, tooltip, title and button
 * captions, and raises change notifications for data binding. Setters store the raw value and
 * notify only when it changes, while the text getters resolve variables and clean up the stored
 * value on each read.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using TLS.Classes.Extensions;

namespace TLS.Classes.Localization;

[CheckTranslationForNull]
public class UiTranslationItem : NotifyPropertyChanged
{
    private string? _text;
    private string? _toolTip;
    private Dictionary<string, string>? _buttons;
    private string? _title;

    public string? Text
    {
        // The stored value stays raw, so the setter's equality check compares raw strings, not the
        // resolved output.
        get => _text?.ResolveVariables().CleanupText();
        set
        {
            if (_text == value) return;
            _text = value;
            OnPropertyChanged(nameof(Text));
        }
    }

    public string? ToolTip
    {
        get => _toolTip?.ResolveVariables().CleanupText();
        set
        {
            if (_toolTip == value) return;
            _toolTip = value;
            OnPropertyChanged(nameof(ToolTip));
        }
    }

    public string? Title
    {
        get => _title?.ResolveVariables().CleanupText();
        set
        {
            if (_title == value) return;
            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    public Dictionary<string, string>? Buttons
    {
        get => _buttons;
        set
        {
            // This is a reference comparison, so changing entries inside the same dictionary
            // raises no notification.
            if (_buttons == value) return;
            _buttons = value;
            OnPropertyChanged(nameof(Buttons));
        }
    }

    /// <summary>
    /// Newtonsoft skips this property, so it keeps its default unless code assigns it.
    /// </summary>
    [JsonIgnore]
    public UiTranslationContext Context { get; set; }
}
