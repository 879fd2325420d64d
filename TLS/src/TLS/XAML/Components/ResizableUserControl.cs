using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TLS.XAML.Components;

/// <summary>
/// Base for dialogs the user can resize: a Thumb in the derived control's XAML wires its DragDelta
/// to ResizeThumbOnDragDelta, which grows or shrinks the control by the drag distance, within
/// its minimum and maximum size.
/// </summary>
public class ResizableUserControl : UserControl
{
    public void ResizeThumbOnDragDelta(object sender, DragDeltaEventArgs e)
    {
        var width = (double.IsNaN(Width) ? ActualWidth : Width) + e.HorizontalChange;
        var height = (double.IsNaN(Height) ? ActualHeight : Height) + e.VerticalChange;

        Width = Math.Min(MaxWidth, Math.Max(Math.Max(MinWidth, 0), width));
        Height = Math.Min(MaxHeight, Math.Max(Math.Max(MinHeight, 0), height));
        e.Handled = true;
    }
}
