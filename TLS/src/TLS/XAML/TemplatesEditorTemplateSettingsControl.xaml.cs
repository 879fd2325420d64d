/*
 * Shows a live preview of a label template, filling a PagePreview with generated sample barcode
 * labels. The view model held in DataContext drives it: each DataContext change moves the
 * PropertyChanged subscription, and ViewModel_PropertyChanged either rebuilds a mock LabelDocument
 * or adjusts the page size and zoom. The preview draws by calling back RenderPagePreview, which
 * renders page 0 of that document. Changes inside the selected style's data also redraw the
 * preview. On load the zoom is set to fit the full page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PdfSharp.Drawing;
using TLS.Classes;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels;
using TLS.XAML.Components;
using Zoom = PdfSharp.Windows.Zoom;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for TemplatesEditorTemplateSettingsControl.xaml
/// </summary>
public partial class TemplatesEditorTemplateSettingsControl : UserControl
{
    public TemplatesEditorTemplateSettingsControl()
    {
        // initialize
        InitializeComponent();

        PagePreview.ZoomPercent = 100;
        // The render callback is registered here once; RefreshPreview calls SetRenderFunction
        // again with the same method, and that call is the only redraw trigger this class uses.
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    /// <summary>
    /// Null whenever DataContext is missing or of another type, so every handler checks it first.
    /// </summary>
    private TemplatesEditorTemplateSettingsViewModel ViewModel => DataContext as TemplatesEditorTemplateSettingsViewModel;

    public void RenderPagePreview(XGraphics targetgfx)
    {
        // The non-printable area is passed only while the editor's ShowNonPrintableArea is on;
        // otherwise null is passed.
        ViewModel?.LabelDocument.RenderPage(0, targetgfx, false, false, false, TemplatesEditorViewModel.Instance.ShowNonPrintableArea ?
            TemplatesEditorViewModel.Instance.ShowNonPrintableAreaFor : null);
    }

    private void TemplatesEditorTemplateSettingsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // The previous model's handler is removed, so only the current model drives the preview.
        if (e.OldValue is TemplatesEditorTemplateSettingsViewModel oldViewModel) oldViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        // With no suitable model, the control stays unsubscribed until the next DataContext
        // change.
        if (ViewModel == null) { return; }
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
    }


    private void RefreshPreview()
    {
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    /// <summary>
    /// The template data whose changes refresh the preview; only the last selected one is followed.
    /// </summary>
    private System.ComponentModel.INotifyPropertyChanged _styleData;

    /// <summary>
    /// Redraws with the existing mock labels; the labels are rebuilt only by the SelectedStyle,
    /// RefreshPreview or null-name branch.
    /// </summary>
    private void StyleData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        RefreshPreview();
    }

    private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        // update zoom factor or print page size
        if (ViewModel?.SelectedStyle == null) { return; }
        XSize size;
        // Before any case, the page size is recomputed from the current document's label count and
        // start position; later branches may replace it.
        if (ViewModel.LabelDocument?.Labels != null)
        {
            size = ViewModel.LabelDocument.Template.Data.GetPageSize(ViewModel.LabelDocument.Labels.Count, ViewModel.LabelDocument.StartPosition);
            PagePreview.PageSize = size.ToSize();
        }
        switch (propertyChangedEventArgs.PropertyName)
        {
            // Overrides the size computed above with the view model's own page size.
            case nameof(ViewModel.PageSize):
                PagePreview.PageSize = ViewModel.PageSize;
                break;
            case nameof(ViewModel.Zoom):
                PagePreview.ZoomPercent = ViewModel.Zoom;
                break;
            // FullPage fits both dimensions after a 10-unit margin on each side, e.g. a 620×420
            // view and a 300×400 page give min(600/300, 400/300... wait no, min(2, 1) = 100%;
            // BestFit uses width only, also minus the scrollbar. Both clamp to 10–800. If no
            // branch applies, such as before layout when sizes are zero, the zoom stays unchanged
            // and is still written back to ViewModel.Zoom.
            case nameof(ViewModel.PredefinedZoom):
                // set zoom to 100%
                if (ViewModel.PredefinedZoom == Zoom.Percent100)
                {
                    PagePreview.ZoomPercent = 100;
                }
                // fit in visible window
                else if (ViewModel.PredefinedZoom == Zoom.FullPage &&
                         PagePreview.ActualWidth > 0 && PagePreview.ActualHeight > 0 &&
                         PagePreview.PageSize.Width > 0 && PagePreview.PageSize.Height > 0)
                {
                    // fill as big part of window area as possible (both width and height)
                    PagePreview.ZoomPercent = Math.Max(10, Math.Min(800, (int)(100.0 *
                                                                               Math.Min((PagePreview.ActualWidth - 2 * 10) /
                                                                                        PagePreview.PageSize.Width,
                                                                                        (PagePreview.ActualHeight - 2 * 10) /
                                                                                        PagePreview.PageSize.Height))));
                }
                else if (ViewModel.PredefinedZoom == Zoom.BestFit &&
                         PagePreview.ActualWidth > 0 &&
                         PagePreview.PageSize.Width > 0)
                {
                    // fill as big part of window area as possible (only using width)
                    PagePreview.ZoomPercent = Math.Max(10, Math.Min(800, (int)(100.0 *
                                                (PagePreview.ActualWidth - 2 * 10 - SystemParameters.VerticalScrollBarWidth) /
                                                PagePreview.PageSize.Width)));
                }

                // update view model
                ViewModel.Zoom = PagePreview.ZoomPercent;
                break;
            // LabelDocument changed or render infos -> update preview
            case nameof(ViewModel.SelectedStyle):
            case nameof(ViewModel.RefreshPreview):
            // A null property name means all properties changed, so the mock document is rebuilt
            // as well.
            case null:
                // create mock page
                ViewModel.LabelDocument = new LabelDocument(ViewModel.SelectedStyle);

                // create mock page data
                string mediaType = ViewModel.SelectedStyle.Data.UsingMediaType ? "XX" : "";
                // Identifiers fill LabelLength characters. For example, length 8 gives prefix
                // "TLS" and format "D5", so label 7 becomes "TLS00007"; length 3 gives no prefix
                // and "D3", making "007".
                string prefix = ViewModel.SelectedStyle.Data.LabelLength > 3 ? "TLS" : "";
                string format = "D" + (ViewModel.SelectedStyle.Data.LabelLength - prefix.Length);
                List<PrintedBaseLabel> list = new List<PrintedBaseLabel>();
                // Continuous paper gets 100 sample labels; otherwise exactly one page's worth is
                // generated.
                for (int i = 0; i < (ViewModel.SelectedStyle.Data.ContinuousPaper ? 100 : (ViewModel.SelectedStyle.Data.LabelsPerPage)); i++)
                {
                    list.Add(new PrintedBarcodeLabel()
                    {
                        Alignment = ViewModel.Alignment,
                        AdvancedOptions = AdvancedOptions.None,
                        ColorStyle = ViewModel.ColorStyle,
                        BorderStyle = ViewModel.BorderStyle,
                        LabelDescription = ViewModel.LabelDescription,
                        Identifier = $"{prefix}{i.ToString(format)}",
                        MediaType = mediaType
                    });
                }

                // create mock label document
                size = ViewModel.SelectedStyle.Data.GetPageSize(list.Count, 0);
                // Page size is derived from the mock label count with start position 0, matching
                // the StartPosition set below.
                PagePreview.PageSize = size.ToSize();
                ViewModel.LabelDocument.Labels = list;
                // The mock document is drawn with debug info, zero printer margins and the first
                // position as start.
                ViewModel.LabelDocument.PrintDebugInfo = true;
                ViewModel.LabelDocument.PrinterMarginLeft = 0;
                ViewModel.LabelDocument.PrinterMarginTop = 0;
                ViewModel.LabelDocument.StartPosition = 0;

                // refresh rendering
                RefreshPreview();

                // trigger page layout changed events
                if (_styleData != null) _styleData.PropertyChanged -= StyleData_PropertyChanged;
                // Only the latest style's data is followed: the previous subscription is removed
                // first, so edits to a deselected style no longer redraw the preview.
                _styleData = ViewModel.SelectedStyle.Data;
                _styleData.PropertyChanged += StyleData_PropertyChanged;
                break;
        }
    }

    private void PagePreview_OnMouseMove(object sender, MouseEventArgs e)
    {
        // make zoom slider visible over bottom right corner
        if (ViewModel == null) { return; }
        // Positions are measured relative to the preview that raised the event.
        PagePreview page = sender as PagePreview;
        if (page == null) { return; }
        var position = e.GetPosition(page);

        // The zoom slider is shown only while the pointer is in the right third and lower half.
        // For example, in a 900×600 preview this means X > 600 and Y > 300; anywhere else it is
        // collapsed.
        ViewModel.ZoomVisible = (position.X > page.ActualWidth * 2 / 3) &
                                (position.Y > (page.ActualHeight) / 2)
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    /// <summary>
    /// If the view model raises PropertyChanged for this, the PredefinedZoom branch computes a
    /// fit-to-page zoom, using the measured ActualWidth and ActualHeight available once the control
    /// is loaded.
    /// </summary>
    private void TemplatesEditorTemplateSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
    {
        // exit if model was not created yet
        if (ViewModel == null) { return; }

        // set initial zoom size
        ViewModel.PredefinedZoom = Zoom.FullPage;
    }
}
