/*
 * A list box that scrolls each newly selected item into view, however the selection was changed.
 */
using System.Windows.Controls;

namespace TLS.XAML.Components;

public class ListBoxScroll : ListBox
{
    public ListBoxScroll()
    {
        SelectionChanged += ListBoxScroll_SelectionChanged;
    }

    private void ListBoxScroll_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        ScrollIntoView(SelectedItem);
    }
}
