using System.Windows;
using System.Windows.Media;

namespace TLS.Classes.Extensions;

/// <summary>
/// Extensions for walking up the WPF element trees.
/// </summary>
public static class DependencyObjectExtensions
{
    /// <summary>
    /// The nearest ancestor of type T (the element itself is not considered), or null. Follows the
    /// visual tree, and the logical tree where an element (e.g. a Run) has no visual parent.
    /// </summary>
    public static T? FindParent<T>(this DependencyObject child) where T : DependencyObject
    {
        var parent = GetParent(child);
        while (parent != null)
        {
            if (parent is T found)
            {
                return found;
            }

            parent = GetParent(parent);
        }

        return null;
    }

    private static DependencyObject? GetParent(DependencyObject element)
    {
        return element is Visual or System.Windows.Media.Media3D.Visual3D
            ? VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element)
            : LogicalTreeHelper.GetParent(element);
    }
}
