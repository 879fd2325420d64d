/*
 * A user control whose text boxes accept only characters matching
 * Statics.SupportedCharactersRegexPattern. Typed input is dropped by marking it handled, and
 * pasted input is refused by cancelling the paste.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TLS.Classes;

namespace TLS.XAML.Components;

/// <summary>
///     Interaction logic for LabelLetterEditor.xaml
/// </summary>
public partial class LabelLetterEditor : UserControl
{
    public LabelLetterEditor()
    {
        InitializeComponent();
    }

    private bool IsTextAllowed(string text)
    {
        var regex = new Regex(Statics.SupportedCharactersRegexPattern);
        // The match runs on the upper-cased text, so lowercase input is judged by its upper-case
        // form.
        return regex.IsMatch(text.ToUpper());
    }

    private void TextBox_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        e.Handled = !IsTextAllowed(e.Text);
    }

    private void TextBox_OnPasting(object sender, DataObjectPastingEventArgs e)
    {
        if (e.DataObject.GetDataPresent(typeof(string)))
        {
            string text = (string)e.DataObject.GetData(typeof(string));
            if (!IsTextAllowed(text))
                e.CancelCommand();
        }
        else
        {
            // Paste data that is not a string is refused outright.
            e.CancelCommand();
        }
    }
}
