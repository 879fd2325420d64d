/*
 * Represents one letter of a label as change-notifying text plus a mode, with a Visibility that is
 * left out of JSON.
 */
using System.Windows;
using Newtonsoft.Json;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Modes;

public class LabelLetter : NotifyPropertyChanged
{
    private LabelLetterMode _mode;
    private string _text;
    private Visibility _visibility;

    public string Text
    {
        get => _text;
        set
        {
            if (_text == value)
            {
                return;
            }

            _text = value;
            OnPropertyChanged();
        }
    }

    public LabelLetterMode Mode
    {
        get => _mode;
        set
        {
            if (_mode == value)
            {
                return;
            }

            _mode = value;
            OnPropertyChanged();
        }
    }

    [JsonIgnore]
    public Visibility Visibility
    {
        get => _visibility;
        set
        {
            if (_visibility == value)
            {
                return;
            }

            _visibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Not serialized; it is a bool view over Mode. True maps to Variable and false to Fixed, so
    /// setting false replaces any other mode with Fixed.
    /// </summary>
    [JsonIgnore]
    public bool IsVariable
    {
        get => Mode == LabelLetterMode.Variable;
        set => Mode = value ? LabelLetterMode.Variable : LabelLetterMode.Fixed;
    }
}
