/*
 * Prints a LabelDocument, exports it to a PDF file, or prints a single printer calibration page.
 * Print and PrintCalibrationDocument both open a WPF print dialog preselected with the queue held
 * in _sessionPrintQueue, and each accepted dialog replaces that queue, so the last printer chosen
 * carries over between calls. Print looks up the user's calibration for that queue by name and
 * asks what to do if none exists. It then calls Fits and renders each page with PDFsharp XGraphics
 * onto a WPF Canvas inside a FixedDocument. Export writes a PDF built by the document. Print and
 * Export do their work inside a modal progress dialog and close it before showing any error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shell;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using PdfSharp;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.ViewModels;
using TLS.XAML;

namespace TLS.Classes.Services;

/// <summary>
/// Stateless apart from the remembered print queue, so every method can be called directly from UI
/// commands.
/// </summary>
public static class OutputService
{
    /// <summary>
    /// Null until a print dialog is first accepted; after that it is reused as the preselected
    /// printer in later dialogs.
    /// </summary>
    private static System.Printing.PrintQueue? _sessionPrintQueue;

    /// <summary>
    /// Returns true without checking when no calibration is supplied or the template has no data.
    /// Otherwise it compares the layout extent, in millimetres, with the page size, in points. It
    /// returns false only when the user picks Cancel in the warning.
    /// </summary>
    public static async Task<bool> Fits(LabelDocument labelDocument, PrinterCalibration? printerCalibration)
    {
        if (printerCalibration == null) return true;
        // Dialog to Print anyway or cancel when layout doesn't fit.
        if (labelDocument.Template?.Data != null)
        {
            // Measures a full page: LabelsPerPage labels starting at position 0, whatever the
            // document's actual start position.
            var pageSize = labelDocument.Template.Data.GetPageSize(labelDocument.Template.Data.LabelsPerPage, 0);
            var pageWidth = XUnit.FromPoint(pageSize.Width);
            var pageHeight = XUnit.FromPoint(pageSize.Height);
            // Integer division, so 10 labels in 2 columns gives 5 rows, and any remainder is
            // dropped.
            var rowsPerPage = labelDocument.Template.Data.LabelsPerPage / labelDocument.Template.Data.ColumnsPerPage;
            // Example: a 70 mm label, 3 columns with a 70 mm column offset, a document left margin
            // of 0 and calibration margins of 2 + 2 gives 70 + 2*70 + 0 + 4 = 214 mm. On a 210 mm
            // wide page this triggers the warning.
            var layoutWidth = labelDocument.Template.Data.LabelWidth
                              + (labelDocument.Template.Data.ColumnsPerPage - 1)
                              * labelDocument.Template.Data.OffsetNextColumn
                              + labelDocument.PrinterMarginLeft
                              + printerCalibration.LeftMargin
                              + printerCalibration.RightMargin;
            var layoutHeight = labelDocument.Template.Data.LabelHeight
                               + (rowsPerPage - 1)
                               * labelDocument.Template.Data.OffsetNextRow
                               + labelDocument.PrinterMarginTop
                               + printerCalibration.TopMargin
                               + printerCalibration.BottomMargin;
            // Converts millimetres to XUnit so that the comparison with the point-based page size
            // uses the same unit.
            var layoutWidthPdf = XUnit.FromMillimeter(layoutWidth);
            var layoutHeightPdf = XUnit.FromMillimeter(layoutHeight);
            if (layoutWidthPdf > pageWidth || layoutHeightPdf > pageHeight)
            {
                var cancelButton =
                    new MessageBoxCustomButton(
                        Language.Instance.CurrenTranslation.Components.Messages.DocumentDoesntFitMessage.Buttons?.GetValue("CancelButton", "Cancel"));
                var printAnywayButton =
                    new MessageBoxCustomButton(
                        Language.Instance.CurrenTranslation.Components.Messages.DocumentDoesntFitMessage.Buttons?.GetValue(
                            "PrintAnywayButton", "Print anyway"));
                // Any result other than cancelButton, including printAnywayButton, falls through
                // to the final return true.
                if (await Language.ShowLocalizedMessage(
                        Language.Instance.CurrenTranslation.Components.Messages.DocumentDoesntFitMessage,
                        [
                            printAnywayButton,
                            cancelButton,
                        ],
                        MessageBoxImage.Warning
                    ) == cancelButton)
                {
                    return false;
                }
            }
        }

        return true;
    }
    
    public static async Task Print(LabelDocument labelDocument, bool fromAdvancedMode)
    {
        var printDialog = new PrintDialog();
        // Preselects the previously used printer for this session.
        if (_sessionPrintQueue != null) {
            printDialog.PrintQueue = _sessionPrintQueue;
        }
        // If the dialog is cancelled, nothing is printed and the remembered queue stays as it was.
        if (printDialog.ShowDialog() == true) {
            _sessionPrintQueue = printDialog.PrintQueue;
            // Matches calibrations by exact queue name and takes the first match.
            var printerCalibration = Statics.UserSettings.PrinterCalibration.FirstOrDefault(item => item.Printer == _sessionPrintQueue.Name);
            if (printerCalibration == null) {
                var calibrateButton =
                    new MessageBoxCustomButton(
                        Language.Instance.CurrenTranslation.Components.Messages.PrinterNotCalibratedMessage.Buttons?.GetValue(
                            "CalibrateButton", "Calibrate printer now"));
                var cancelButton =
                    new MessageBoxCustomButton(
                        Language.Instance.CurrenTranslation.Components.Messages.PrinterNotCalibratedMessage.Buttons?.GetValue(
                            "CancelButton", "Cancel"));
                var continueButton =
                    new MessageBoxCustomButton(
                        Language.Instance.CurrenTranslation.Components.Messages.PrinterNotCalibratedMessage.Buttons?.GetValue(
                            "ContinueButton", "Continue without calibration"));
                var clickedButton = await Language.ShowLocalizedMessage(
                    Language.Instance.CurrenTranslation.Components.Messages.PrinterNotCalibratedMessage,
                    [
                        calibrateButton,
                        continueButton,
                        cancelButton,
                    ],
                    MessageBoxImage.Question,
                    _sessionPrintQueue.Name
                );
                // Calibrating runs the calibration command and abandons this print, so the user
                // must start printing again. Choosing Continue leaves printerCalibration null,
                // which makes Fits skip the size check.
                if (clickedButton == calibrateButton) {
                    MainWindowViewModel.Instance.PrinterCalibrationCommand.Execute(null);
                    return;
                }
                if (clickedButton == cancelButton) {
                    return;
                }
            }

            // Stops here when the user cancels the does-not-fit warning.
            if (!await Fits(labelDocument, printerCalibration))
                return;
            // The lambda runs when the dialog opens, and awaiting Show returns after
            // args.Session.Close. This keeps the progress modal on screen for the whole render and
            // print.
            await DialogHost.Show(new ModalProgressControl {
                DataContext = ModalProgressViewModel.Instance
            },
                "RootDialog", async (_, args) => {
                    ModalProgressViewModel.Instance.ProgressState = TaskbarItemProgressState.Indeterminate;
                    // Every fixed page matches the printer's printable area reported by the
                    // dialog.
                    var fixedDocument = new FixedDocument {
                        DocumentPaginator = {PageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight)}
                    };
                    // Uses the label count and StartPosition, unlike Fits, which measures a full
                    // page from position 0. It assumes Template and Data are set.
                    var pageSize = labelDocument.Template!.Data!.GetPageSize(labelDocument.Labels.Count,
                        labelDocument.StartPosition);
                    // In the Home edition only the first page is rendered and printed.
                    var pagesToPrint = Statics.MaxEdition == Edition.Home ? 1 : labelDocument.Pages;
                    for (var i = 0; i < pagesToPrint; i++) {
                        // Progress is set before page i renders, so it never reaches 100. For
                        // example, 4 pages report 0, 25, 50 and 75. The status message also
                        // receives the zero-based i.
                        ModalProgressViewModel.Instance.Progress = (double) i / pagesToPrint * 100;
                        ModalProgressViewModel.Instance.Status =
                            string.Format(Language.Instance.CurrenTranslation.Components.Messages.ProcessingPageMessage.Text,
                                i,
                                pagesToPrint);
                        var canvas = new Canvas();
                        // XGraphics draws onto the WPF canvas at the label page size, which can
                        // differ from the printable area used for the FixedPage.
                        var gfx = XGraphics.FromCanvas(canvas, pageSize);
                        // RenderPage with asPng: false will take way too long for more than a few labels.
                        labelDocument.RenderPage(i, gfx, fromAdvancedMode);
                        var page = new FixedPage {
                            Width = fixedDocument.DocumentPaginator.PageSize.Width,
                            Height = fixedDocument.DocumentPaginator.PageSize.Height
                        };
                        page.Children.Add(canvas);
                        // The graphics object is disposed only after the canvas has been attached
                        // to the page.
                        gfx.Dispose();
                        var pageContent = new PageContent();
                        ((System.Windows.Markup.IAddChild) pageContent).AddChild(page);
                        fixedDocument.Pages.Add(pageContent);
                    }

                    // A printing failure is logged as a warning. The modal is then closed before
                    // the error message appears, so the message is not covered by it. Both paths
                    // reset the taskbar progress.
                    try {
                        printDialog.PrintDocument(fixedDocument.DocumentPaginator,
                            InfoLabels.InfoLabelStatics.GetInfoLabelText(labelDocument, Statics.PdfDocumentInfoTitle));
                        ModalProgressViewModel.Instance.ProgressState = TaskbarItemProgressState.None;
                        args.Session.Close(false);
                    } catch (Exception e) {
                        LogService.Log(NLog.LogLevel.Warn, e);
                        ModalProgressViewModel.Instance.ProgressState = TaskbarItemProgressState.None;
                        args.Session.Close(false);
                        await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.PrintingFailedMessage,
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
        }
    }

    /// <summary>
    /// When filename is given, the save dialog is never shown and that path is used. Otherwise the
    /// path chosen in the dialog is used.
    /// </summary>
    public static async Task Export(LabelDocument labelDocument, bool fromAdvancedMode, bool infopage = false, string? filename = null)
    {
        // Create a save file dialog
        SaveFileDialog saveFileDialog = new SaveFileDialog
        {
            Filter = Language.Instance.CurrenTranslation.Components.FileTypes.PDF + "|*.pdf"
        };
        if (filename != null || saveFileDialog.ShowDialog() == true)
        {
            // Info and title text are built before the modal opens. They are then passed to the
            // PDF as metadata.
            var info = InfoLabels.InfoLabelStatics.GetInfoLabelText(labelDocument, Statics.PdfDocumentInfo);
            var title = InfoLabels.InfoLabelStatics.GetInfoLabelText(labelDocument, Statics.PdfDocumentInfoTitle);
            await DialogHost.Show(new ModalProgressControl
            {
                DataContext = ModalProgressViewModel.Instance
            },
                "RootDialog", async (_, args) =>
                {
                    try
                    {
                        ModalProgressViewModel.Instance.ProgressState = TaskbarItemProgressState.Indeterminate;
                        // The final argument is 1 for the Home edition and -1 otherwise. It is
                        // passed straight to CreatePdfDocument as its page limit.
                        labelDocument.CreatePdfDocument(fromAdvancedMode,
                                $"{Statics.ProgramName} {Statics.Version} ({"https://www.product-home.example"})",
                                Statics.ProgramName,
                                title,
                                info,
                                infopage,
                                Statics.MaxEdition == Edition.Home ? 1 : -1)
                            .Save(filename ?? saveFileDialog.FileName);
                        ModalProgressViewModel.Instance.ProgressState = TaskbarItemProgressState.None;
                        args.Session.Close(false);
                    }
                    catch (Exception e)
                    {
                        // The modal is closed first. The error is then shown with the exception
                        // message as expandable detail, and afterwards logged.
                        args.Session.Close(false);
                        await Language.ShowLocalizedExpandableMessage(
                            Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage, MessageBoxButton.OK,
                            MessageBoxImage.Error, e.Message);
                        LogService.Log(NLog.LogLevel.Warn, e);
                    }
                }
            );
        }
    }

    /// <summary>
    /// Runs synchronously. It returns false with printerName null if the dialog is cancelled.
    /// Otherwise it remembers the queue, prints one calibration page, and returns true with the
    /// queue name. Exceptions from printing are not caught here.
    /// </summary>
    public static bool PrintCalibrationDocument(out string? printerName)
    {
        printerName = null;
        var printDialog = new PrintDialog();
        if (_sessionPrintQueue != null) {
            printDialog.PrintQueue = _sessionPrintQueue;
        }
        if (printDialog.ShowDialog() != true) return false;
        _sessionPrintQueue = printDialog.PrintQueue;
        printerName = printDialog.PrintQueue.Name;
        var fixedDocument = new FixedDocument
        {
            DocumentPaginator = { PageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight) }
        };
        var canvas = new Canvas();
        // The page size comes from the paper size selected in the calibration view model, not from
        // any label template.
        var pageSize = PageSizeConverter.ToSize(PrinterCalibrationViewModel.Instance.PredefinedPaperSizeValue);
        var gfx = XGraphics.FromCanvas(canvas, pageSize);
        // The printer name is passed in so the rendered page can include it.
        CalibrationDocument.RenderPage(gfx, PrinterCalibrationViewModel.Instance.PredefinedPaperSizeValue, printerName);
        var page = new FixedPage
        {
            Width = fixedDocument.DocumentPaginator.PageSize.Width,
            Height = fixedDocument.DocumentPaginator.PageSize.Height
        };
        page.Children.Add(canvas);
        gfx.Dispose();
        var pageContent = new PageContent();
        ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
        fixedDocument.Pages.Add(pageContent);
        printDialog.PrintDocument(fixedDocument.DocumentPaginator, "Printer Calibration");
        return true;
    }
}
