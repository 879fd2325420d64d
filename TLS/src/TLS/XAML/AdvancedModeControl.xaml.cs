/*
 * Code-behind for a label-editing view that draws a page preview of the label document and turns
 * mouse input into label highlighting, zoom changes and list reordering. The preview control calls
 * RenderPagePreview as its render function, and every refresh in this control goes through handing
 * it that function again. View model state is read from the static
 * AdvancedModeEditorViewModel.Instance rather than from DataContext. ViewModelOnPropertyChanged
 * maps its property changes onto the preview's page size, zoom or a redraw; it is attached on load
 * and on data-context change, detaching first so repeated calls leave one subscription, and
 * removed on unload. Dragging a list item starts a drag with an adorner that follows the cursor,
 * and dropping it on another item moves that label in the list.
 */
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using PdfSharp.Drawing;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using TLS.Classes;
using TLS.Classes.Helpers;
using TLS.Classes.Labels;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;
using TLS.Properties;
using TLS.XAML.Components;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using Zoom = PdfSharp.Windows.Zoom;

namespace TLS.XAML;

/// <summary>
/// Lógica de interacción para AdvancedModeControl.xaml
/// </summary>
public partial class AdvancedModeControl
{
    /// <summary>
    /// The adorner shown while a list item is dragged. It is set only for the duration of
    /// DoDragDrop, so a non-null value also blocks a second drag from starting and gives the
    /// feedback handler something to position.
    /// </summary>
    private DefaultDraggableAdorner? _defaultDraggableAdorner;

    public AdvancedModeControl(AdvancedModeEditorViewModel model) : this()
    {
        DataContext = model;
        PagePreview.ZoomPercent = 100;
        // The page size was set before this control listened; later only changes arrive.
        PagePreview.PageSize = model.PageSize;
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    public AdvancedModeControl()
    {
        InitializeComponent();
        Unloaded += (_, _) =>
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        };
    }

    /// <summary>
    /// Reads the shared static instance, not this control's DataContext, so it can be null when no
    /// editor model exists yet; every handler checks for that.
    /// </summary>
    [CanBeNull]
    private static AdvancedModeEditorViewModel? ViewModel => AdvancedModeEditorViewModel.Instance;

    /// <summary>
    /// Draws nothing when there are no labels. Otherwise it publishes the page count as
    /// MaximumPages and clamps CurrentPage to it, then renders the zero-based page CurrentPage - 1.
    /// Example: if the document shrinks to 3 pages while CurrentPage is 5, CurrentPage becomes 3
    /// and page index 2 is drawn. The non-printable area argument is null unless
    /// ShowNonPrintableArea is on.
    /// </summary>
    public static void RenderPagePreview(XGraphics targetgfx)
    {
        if (!(ViewModel?.LabelDocument?.Labels?.Any() ?? false))
        {
            return;
        }

        var pageCount = ViewModel.LabelDocument.Pages;
        ViewModel.MaximumPages = pageCount;
        ViewModel.CurrentPage = Math.Min(ViewModel.CurrentPage, pageCount);
        ViewModel.LabelDocument.RenderPage(Math.Min(ViewModel.LabelDocument.Pages, ViewModel.CurrentPage - 1), targetgfx, true, ViewModel.ShowGhostLabels,
            true, ViewModel.ShowNonPrintableArea ? ViewModel.ShowNonPrintableAreaFor : null);
    }

    private void RefreshPreview()
    {
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    /// <summary>
    /// Forwards view model changes to the preview. A PageSize change returns without a redraw.
    /// </summary>
    private void ViewModelOnPropertyChanged(object? sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
        if (ViewModel == null)
        {
            return;
        }

        switch (propertyChangedEventArgs.PropertyName)
        {
            case nameof(ViewModel.PageSize):
                PagePreview.PageSize = ViewModel.PageSize;
                return;

            case nameof(ViewModel.Zoom):
                PagePreview.ZoomPercent = ViewModel.Zoom;
                break;

            // FullPage fits the whole page with a 20 px margin in both directions, BestFit fits
            // only the width and also leaves room for a vertical scroll bar; both are clamped to
            // 10..800 percent. Example: a 820x620 preview and a 400x600 page give min(800/400,
            // 600/600) = 1, so 100 percent.
            case nameof(ViewModel.PredefinedZoom):
                if (ViewModel.PredefinedZoom == Zoom.Percent100)
                {
                    PagePreview.ZoomPercent = 100;
                }
                else if (ViewModel.PredefinedZoom == Zoom.FullPage && PagePreview.ActualWidth > 0 && PagePreview.ActualHeight > 0 &&
                         PagePreview.PageSize is { Width: > 0, Height: > 0 })
                {
                    PagePreview.ZoomPercent = Math.Max(10, Math.Min(800, (int) (100 *
                        Math.Min((PagePreview.ActualWidth - 20) / PagePreview.PageSize.Width,
                            (PagePreview.ActualHeight - 20) / PagePreview.PageSize.Height))));
                }
                else if (ViewModel.PredefinedZoom == Zoom.BestFit && PagePreview.ActualWidth > 0 && PagePreview.PageSize is { Width: > 0 })
                {
                    PagePreview.ZoomPercent = Math.Max(10, Math.Min(800, (int) (100 * (PagePreview.ActualWidth - 20 -
                        SystemParameters.VerticalScrollBarWidth) / PagePreview.PageSize.Width)));
                }

                // Writes the result back so the view model matches the preview; if no branch
                // applied, for example before layout, the current zoom is written back unchanged.
                ViewModel.Zoom = PagePreview.ZoomPercent;
                break;

            // A null name means all properties changed. Label property names such as IsSelected
            // are handled here as well, so they also trigger a redraw.
            case nameof(ViewModel.RefreshPreview):
            case nameof(ViewModel.Labels):
            case nameof(PrintedBarcodeLabel.IsSelected):
            case nameof(PrintedBarcodeLabel.Identifier):
            case nameof(PrintedBarcodeLabel.MediaType):
            case null:
                RefreshPreview();
                break;
        }
    }

    private void AdvancedModeControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        // Subscribes each time the data context changes, removing any earlier subscription first.
        ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        RefreshPreview();
    }

    /// <summary>
    /// Hit-tests the click against the label document. Clicking empty space clears the highlight,
    /// and the popup is hidden only when HighlightNone reports true. A double click on an info
    /// label runs the info label command. Otherwise Ctrl toggles the label, Shift highlights a
    /// range up to it, a plain click on an already selected label clears everything, and any other
    /// click highlights just that label.
    /// </summary>
    private async void PagePreview_OnCanvasMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (ViewModel?.LabelDocument?.Labels?.Any() ?? false)
        {
            var clickedAt = e.GetPosition(sender as IInputElement);
            var printedBaseLabel = ViewModel.LabelDocument.GetLabelAt(clickedAt);
            if (printedBaseLabel is null)
            {
                if (await ViewModel.LabelDocument.HighlightNone())
                {
                    ViewModel.HighlightedLabelVisibility = Visibility.Hidden;
                    RefreshPreview();
                }
                e.Handled = true;
            }
            else
            {
                if (e.ClickCount == 2 && printedBaseLabel is PrintedInfoLabel)
                {
                    ViewModel?.InfoLabelCommand.Execute(null);
                    e.Handled = true;
                }
                else
                {
                    // Exact comparison: Ctrl+Shift matches neither modifier branch and is handled
                    // like a plain click.
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        LabelDocument.SwitchHighlightLabel(printedBaseLabel);
                        ViewModel.RefreshPreview();
                    }

                    else if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        await ViewModel.LabelDocument.HighlightMultipleLabelsTo(printedBaseLabel);
                        ViewModel.RefreshPreview();
                    }
                    else if (printedBaseLabel.IsSelected)
                    {
                        if (await ViewModel.LabelDocument.HighlightNone())
                        {
                            ViewModel.HighlightedLabelVisibility = Visibility.Hidden;
                            RefreshPreview();
                        }

                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        await ViewModel.LabelDocument.HighlightOneLabel(printedBaseLabel);
                        ViewModel.RefreshPreview();
                    }

                    ViewModel.HighlightedLabel = printedBaseLabel;
                    ViewModel.HighlightedLabelVisibility = Visibility.Visible;
                    // The button margin uses the position relative to PagePreview, not the canvas,
                    // so the button appears where the user clicked.
                    var mousePosition = e.GetPosition(PagePreview);
                    ViewModel.HighlightedLabelButtonMargin = new Thickness(mousePosition.X, mousePosition.Y, 0, 0);
                    RefreshPreview();
                    e.Handled = true;
                    return;
                }
            }
        }
    }

    private async void PagePreview_OnPreviewFrameMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        // Only clicks whose routed source is the ScrollViewer itself clear the highlight; the
        // popup is hidden either way, but the redraw happens only when HighlightNone reports true.
        if (e.Source is ScrollViewer)
        {
            ViewModel.HighlightedLabelVisibility = Visibility.Hidden;

            if (await ViewModel.LabelDocument.HighlightNone())
            {
                RefreshPreview();
            }
        }
    }

    private void AdvancedModeControl_OnLoaded(object sender, RoutedEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        // Setting FullPage here goes through the handler just subscribed, so the fit-to-page zoom
        // is computed once the control is loaded.
        ViewModel.PredefinedZoom = Zoom.FullPage;
    }

    private void PagePreview_OnMouseMove(object sender, MouseEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        if (sender is not PagePreview preview)
        {
            return;
        }

        var mousePosition = e.GetPosition(preview);
        // Zoom controls appear when the cursor is in the lower-right area; page buttons appear
        // within 200 px of the left or right edge. Example: at width 900, zoom shows for X > 600
        // and Y past half the height, previous for X < 200, next for X > 700.
        ViewModel.ZoomVisible = mousePosition.X > preview.ActualWidth * 2 / 3 & mousePosition.Y > preview.ActualHeight / 2 ? Visibility.Visible : Visibility.Hidden;
        ViewModel.PreviousPageButtonsVisible = mousePosition.X < 200 ? Visibility.Visible : Visibility.Hidden;
        ViewModel.NextPageButtonsVisible = mousePosition.X > preview.ActualWidth - 200 ? Visibility.Visible : Visibility.Hidden;
    }

    private void PopupBox_OnClosed(object sender, RoutedEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        ViewModel.HighlightedLabelVisibility = Visibility.Hidden;
    }

    private async void ListBoxItem_PreviewMouseMoveEvent(object sender, MouseEventArgs e)
    {
        // Ignored over a TextBox, so text selection inside an item still works, and when the left
        // button is up.
        if (ViewModel == null || e.OriginalSource is TextBox || (e.LeftButton != MouseButtonState.Pressed) || sender is not ListBoxItem draggedItem || Application.Current?.Dispatcher is null)
        {
            return;
        }

        try
        {
            await Task.Factory.StartNew(() =>
            {
                // BeginInvoke only queues the drag, so the await finishes before the drag runs and
                // IsSelected is set straight after queueing. The button state and the null adorner
                // are checked again when the queued action runs.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (e.LeftButton == MouseButtonState.Pressed && _defaultDraggableAdorner is null)
                    {
                        var dataObject = new DataObject();
                        dataObject.SetData("Source", draggedItem);

                        var adornerLayer = AdornerLayer.GetAdornerLayer(this);
                        _defaultDraggableAdorner = new DefaultDraggableAdorner(draggedItem);
                        adornerLayer?.Add(_defaultDraggableAdorner);

                        // DoDragDrop blocks until the drop or cancel, so the adorner is removed
                        // and the field cleared only after the drag ends.
                        DragDrop.DoDragDrop(draggedItem, dataObject, DragDropEffects.Move);

                        // Remove the adorner after drag
                        adornerLayer?.Remove(_defaultDraggableAdorner);
                        _defaultDraggableAdorner = null;

                        e.Handled = true;
                    }
                }));
            });
            draggedItem.IsSelected = true;
        }
        catch (Exception ex)
        {
            LogService.Log(NLog.LogLevel.Info, ex);
        }
    }

    private void ListBoxItem_Drop(object sender, DragEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        if (sender is not ListBoxItem target || e.Data.GetData("Source") is not ListBoxItem { Content: PrintedBarcodeLabel sLabel } || target.DataContext is not PrintedBarcodeLabel tLabel)
        {
            return;
        }

        // The target index is taken before the source is removed. Example: with [A,B,C,D],
        // dropping A on C removes to [B,C,D] and inserts at 2, giving [B,C,A,D]; dropping D on B
        // gives [A,D,B,C].
        var sourceIndex = ViewModel.Labels.IndexOf(sLabel);
        var targetIndex = ViewModel.Labels.IndexOf(tLabel);

        ViewModel.Labels.RemoveAt(sourceIndex);
        ViewModel.Labels.Insert(targetIndex, sLabel);

        ViewModel.UpdateLabelParamters();
    }

    private void ListBox_PreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
    {
        // Converts the screen cursor position into the feedback source's coordinates and arranges
        // the adorner there at its desired size. This runs during DoDragDrop, while the field
        // holds the adorner.
        var mousePos = ((Visual) e.OriginalSource).PointFromScreen(MousePosition.GetMousePosition());
        _defaultDraggableAdorner!.Arrange(new Rect(mousePos, _defaultDraggableAdorner.DesiredSize));
    }
}
