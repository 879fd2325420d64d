/*
 * Draws a preview of a single barcode label, with a chosen alignment, onto a WPF canvas through
 * PdfSharp's XGraphics. Setting Alignment, AlignmentPreviewData or ZoomPercent redraws the
 * preview, while setting Zoom only raises ZoomChanged. Render sizes CanvasGrid from the template's
 * label size and passes a drawing delegate to SetRenderFunction, which clears the canvas and runs
 * that delegate on the dispatcher. Mouse presses on the canvas are passed on through
 * PreviewCanvasMouseDown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PdfSharp.Windows;
using TLS.Classes.Alignments;
using TLS.Classes.ViewModels;

namespace TLS.XAML.Components
{
    public partial class AlignmentPreview
    {
        public AlignmentPreview()
        {
            InitializeComponent();
            // Setting the DataContext on LayoutRoot rather than on the control lets inner bindings
            // resolve against this control, while the control's own DataContext stays inherited
            // from its parent.
            LayoutRoot.DataContext = this; // Important for binding to work

            // Any Render triggered by these assignments returns early, because
            // AlignmentPreviewData has not been set yet.
            Zoom = Zoom.Percent100;
            ZoomPercent = 100;
        }


        #region DependencyProperties

        /// <summary>
        /// Every change of Alignment redraws the preview through the property-changed callback.
        /// </summary>
        public static readonly DependencyProperty AlignmentProperty = DependencyProperty.Register(nameof(Alignment), typeof(IAlignment), typeof(AlignmentPreview),
            new PropertyMetadata(null,
                (o, _) => ((AlignmentPreview)o).Render()));
        public IAlignment? Alignment
        {
            get => (IAlignment)GetValue(AlignmentProperty);
            set => SetValue(AlignmentProperty, value);
        }

        public static readonly DependencyProperty AlignmentPreviewDataProperty = DependencyProperty.Register(nameof(AlignmentPreviewData), typeof(AlignmentPreviewViewModel), typeof(AlignmentPreview),
            new PropertyMetadata(null,
                (o, _) => ((AlignmentPreview)o).Render()));
        public AlignmentPreviewViewModel? AlignmentPreviewData
        {
            get => (AlignmentPreviewViewModel)GetValue(AlignmentPreviewDataProperty);
            set => SetValue(AlignmentPreviewDataProperty, value);
        }

        /// <summary>
        /// The default is FullPage, and the callback raises ZoomChanged with this control as sender
        /// without redrawing.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(nameof(Zoom), typeof(Zoom), typeof(AlignmentPreview),
            new PropertyMetadata(Zoom.FullPage,
                (o, _) =>
                {
                    var preview = (AlignmentPreview)o;
                    preview.ZoomChanged?.Invoke(preview, EventArgs.Empty);
                }));
        public Zoom Zoom
        {
            get => (Zoom)GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }
        
        /// <summary>
        /// The default is the integer value of Zoom.FullPage, and every change redraws through
        /// ZoomPercentChanged.
        /// </summary>
        public static readonly DependencyProperty ZoomPercentProperty = DependencyProperty.Register(nameof(ZoomPercent), typeof(int), typeof(AlignmentPreview), 
            new PropertyMetadata((int)Zoom.FullPage, 
                ZoomPercentChanged));
        public int ZoomPercent
        {
            get => (int)GetValue(ZoomPercentProperty);
            set => SetValue(ZoomPercentProperty, value);
        }

        #endregion

        private void Render()
        {
            // Until the view model, its LabelDocument and its template are all present, nothing is
            // drawn and the canvas keeps whatever it showed before; a null Alignment is not
            // guarded and is passed on to the label.
            if (AlignmentPreviewData?.LabelDocument?.Template is null) 
                return;

            // Template sizes are in millimetres and are converted to points at 72 per inch, so a
            // 25.4 mm wide label gives a width of 72.
            CanvasGrid!.Width = PdfSharp.Drawing.XUnit.FromMillimeter(AlignmentPreviewData.LabelDocument.Template.Data.LabelWidth).Point;
            CanvasGrid.Height = PdfSharp.Drawing.XUnit.FromMillimeter(AlignmentPreviewData.LabelDocument.Template.Data.LabelHeight).Point;

            SetRenderFunction(graphics =>
            {
                // A new label is built from the current view model values on each render, so the
                // preview always reflects the latest settings.
                var label = new TLS.Classes.Labels.PrintedBarcodeLabel()
                {
                    Alignment = Alignment,
                    Identifier = AlignmentPreviewData.Identifier,
                    MediaType = AlignmentPreviewData.MediaType,
                    AdvancedOptions = AlignmentPreviewData.AdvancedOptions,
                    BorderStyle = AlignmentPreviewData.BorderStyle,
                    ColorStyle = AlignmentPreviewData.ColorStyle,
                    LabelDescription = AlignmentPreviewData.LabelDescription
                };
                AlignmentPreviewData.LabelDocument.DrawOneLabel(label, graphics, 0, 0, 0, true);
            }, CanvasGrid.Width, CanvasGrid.Height);
        }

        public void SetRenderFunction(Action<PdfSharp.Drawing.XGraphics> renderFunction, double width, double height)
        {
            // The work runs synchronously on the UI thread, and it is skipped entirely when
            // Dispatcher is null.
            Dispatcher?.Invoke(() =>
            {
                // Clearing first keeps successive renders from piling up on top of each other.
                if (PreviewCanvas!.Children.Count > 0) PreviewCanvas.Children.Clear();
                var g = PdfSharp.Drawing.XGraphics.FromCanvas(PreviewCanvas, new PdfSharp.Drawing.XSize(width, height), PdfSharp.Drawing.XGraphicsUnit.Presentation);
                renderFunction.Invoke(g);
                // The graphics object is disposed only after the delegate has finished drawing
                // into the canvas.
                g.Dispose();
            });
        }

        public event EventHandler? ZoomChanged;


        /// <summary>
        /// This must be static to match the PropertyMetadata callback signature, so it casts the
        /// owner back and redraws it.
        /// </summary>
        private static void ZoomPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((AlignmentPreview)d).Render();


        public event MouseButtonEventHandler? PreviewCanvasMouseDown;


        /// <summary>
        /// The sender passed on is the canvas, not this control.
        /// </summary>
        private void Canvas_OnMouseDown(object sender, MouseButtonEventArgs e) => PreviewCanvasMouseDown?.Invoke(sender, e);
    }
}
