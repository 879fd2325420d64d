/*
 * Drives a paged, zoomable label preview. It holds the current page, page count, zoom level and
 * highlighted label, and it exposes commands for navigation, zoom and explanatory messages. The
 * navigation and zoom commands only assign CurrentPage or Zoom. Those setters then push status
 * text to the main window, refresh the preview, and re-evaluate the tooltips and can-execute
 * states of the button view models built in the constructor. The derived visibilities are get-only
 * and depend on HighlightedLabel or the label selection, so the HighlightedLabel setter and
 * RefreshPreview raise change notifications for them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PdfSharp.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.Templates;

namespace TLS.Classes.ViewModels.Shared
{
    public abstract class PreviewWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Pages are counted from 1. The page commands and tooltips assume CurrentPage lies between
        /// 1 and MaximumPages.
        /// </summary>
        private int _currentPage = 1;
        private PrintedBaseLabel? _highlightedLabel;

        private Visibility _highlightedLabelVisibility = Visibility.Collapsed;

        private Thickness _highlightedLabelButtonMargin;


        private int _maximumPages = 1;

        private Visibility _nextPageButtonsVisible = Visibility.Collapsed;


        private Visibility _previousPageButtonsVisible = Visibility.Collapsed;
        private Size _pageSize;
        /// <summary>
        /// Until the view or a command sets them, _predefinedZoom holds the enum's default value
        /// and _zoom holds 0.
        /// </summary>
        private PdfSharp.Windows.Zoom _predefinedZoom;
        private int _zoom;

        private Visibility _zoomVisible = Visibility.Collapsed;


        public LabelDocument LabelDocument { get; set; } = new(null);

        protected PreviewWindowViewModel()
        {
            // Plus stays enabled while Zoom is below 800, and minus while it is above 10. Both
            // take the next step from GetNewZoom, which the zoom tooltips also use, so each
            // tooltip names the level its button will set. The guards check the current value, not
            // the result of the step.
            ZoomButtonViewModel = new ZoomButtonViewModel
            {
                PlusButtonCommand = new DelegateCommand(() => { Zoom = Zoom.GetNewZoom(true); },
                    () => Zoom < 800),
                HundedPercentButtonCommand =
                    new DelegateCommand(() => { Zoom = 100; }, () => Zoom != 100),
                MinusButtonCommand
                    = new DelegateCommand(
                        () => { Zoom = Zoom.GetNewZoom(false); },
                        () => Zoom > 10),
                ToggleButtonCommand = new DelegateCommand(() =>
                {
                    // Any value other than BestFit switches to BestFit, including whatever
                    // PredefinedZoom held before the first toggle. The icon is paired with the
                    // mode being entered: Fullscreen for FullPage and FullscreenExit for BestFit.
                    if (PredefinedZoom == PdfSharp.Windows.Zoom.BestFit)
                    {
                        PredefinedZoom = PdfSharp.Windows.Zoom.FullPage;
                        if (ZoomButtonViewModel != null)
                            ZoomButtonViewModel.ToggleButtonIcon = "Fullscreen";
                    }
                    else
                    {
                        PredefinedZoom = PdfSharp.Windows.Zoom.BestFit;
                        if (ZoomButtonViewModel != null)
                            ZoomButtonViewModel.ToggleButtonIcon = "FullscreenExit";
                    }
                }),
                ToggleButtonIcon = "Fullscreen"
            };
            // The step commands clamp their target. For example, on page 3 of 5, Next gives Min(5,
            // 4) = 4 and Previous gives Max(1, 2) = 2. The can-execute guards already stop Next on
            // the last page and Previous on the first, and the jump commands go straight to
            // MaximumPages or 1.
            NextPageButtons = new PageButtonViewModel
            {
                TopButtonIcon = "PageLast",
                BottomButtonIcon = "ChevronRight",
                TopButtonCommand = new DelegateCommand(() => { CurrentPage = MaximumPages; },
                    () => CurrentPage < MaximumPages),
                BottomButtonCommand = new DelegateCommand(() => { CurrentPage = Math.Max(0, Math.Min(MaximumPages, CurrentPage + 1)); },
                    () => CurrentPage < MaximumPages)
            };
            PreviousPageButtons = new PageButtonViewModel
            {
                TopButtonIcon = "PageFirst",
                BottomButtonIcon = "ChevronLeft",
                TopButtonCommand = new DelegateCommand(() => { CurrentPage = 1; }, () => CurrentPage > 1),
                BottomButtonCommand = new DelegateCommand(() => { CurrentPage = Math.Min(MaximumPages, Math.Max(1, CurrentPage - 1)); },
                    () => CurrentPage > 1)
            };
        }

        public Size PageSize
        {
            get => _pageSize;
            set
            {
                if (_pageSize == value) return;
                _pageSize = value;
                OnPropertyChanged(nameof(PageSize));
            }
        }
        /// <summary>
        /// Only a real change reports the new percentage in the main window's info text, notifies
        /// the binding and refreshes the zoom buttons, whose guards and tooltips all depend on the
        /// new value.
        /// </summary>
        public int Zoom
        {
            get => _zoom;
            set
            {
                if (_zoom == value) return;
                _zoom = value;
                MainWindowViewModel.Instance.SetInfoText($"Zoom: {value}%");
                OnPropertyChanged(nameof(Zoom));
                UpdateZoomButtons();
            }
        }

        public Visibility HighlightedLabelVisibility
        {
            get => _highlightedLabelVisibility;
            set
            {
                if (_highlightedLabelVisibility == value) return;
                _highlightedLabelVisibility = value;
                OnPropertyChanged(nameof(HighlightedLabelVisibility));
            }
        }

        public Thickness HighlightedLabelButtonMargin
        {
            get => _highlightedLabelButtonMargin;
            set
            {
                if (_highlightedLabelButtonMargin == value) return;
                _highlightedLabelButtonMargin = value;
                OnPropertyChanged(nameof(HighlightedLabelButtonMargin));
            }
        }

        /// <summary>
        /// The label is compared by reference, so assigning a different instance with the same
        /// content still notifies. The three visibility properties below read this label or the
        /// selection and have no setters, so they are re-raised here.
        /// </summary>
        public PrintedBaseLabel? HighlightedLabel
        {
            get => _highlightedLabel;
            set
            {
                if (ReferenceEquals(_highlightedLabel, value)) return;
                _highlightedLabel = value;
                OnPropertyChanged(nameof(HighlightedLabel));
                OnPropertyChanged(nameof(GhostLabelWhatsThisVisibility));
                OnPropertyChanged(nameof(OnlyEditableLabelsSelected));
                OnPropertyChanged(nameof(TrialLabelWhatsThisVisibility));
            }
        }

        /// <summary>
        /// This parses as (selection check ?? false) ? Visible : Collapsed. All is true for an
        /// empty sequence, so with no selected labels the result is Visible, while a null Labels
        /// list gives Collapsed. For example, two selected barcode labels give Visible, and adding
        /// one selected shadow label gives Collapsed.
        /// </summary>
        public Visibility OnlyEditableLabelsSelected =>
            LabelDocument.Labels?.Where(item => item.IsSelected).All(item => item is PrintedBarcodeLabel) ?? false
                ? Visibility.Visible
                : Visibility.Collapsed;

        /// <summary>
        /// A null label or any type other than PrintedShadowLabel gives Collapsed.
        /// </summary>
        public Visibility GhostLabelWhatsThisVisibility
        {
            get
            {
                return HighlightedLabel is PrintedShadowLabel
                           ? Visibility.Visible
                           : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This is Visible when nothing is highlighted or when the highlighted label carries any
        /// limitation. Only a highlighted label with LimitationType.None hides it.
        /// </summary>
        public Visibility TrialLabelWhatsThisVisibility
        {
            get
            {
                return HighlightedLabel == null || HighlightedLabel.Limitation != LimitationType.None
                           ? Visibility.Visible
                           : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This is the fit mode switched by the toggle command. Unlike Zoom, changing it updates no
        /// buttons and no info text.
        /// </summary>
        public PdfSharp.Windows.Zoom PredefinedZoom
        {
            get => _predefinedZoom;
            set
            {
                if (_predefinedZoom == value) return;
                _predefinedZoom = value;
                OnPropertyChanged(nameof(PredefinedZoom));
            }
        }

        public ZoomButtonViewModel ZoomButtonViewModel { get; set; }

        public PageButtonViewModel NextPageButtons { get; set; }

        public PageButtonViewModel PreviousPageButtons { get; set; }

        /// <summary>
        /// The order matters here. The info text reads MaximumPages, then RefreshPreview redraws
        /// the page, and only after that do the navigation tooltips and can-execute states follow
        /// the new page.
        /// </summary>
        public int CurrentPage
        {
            get => _currentPage;
            set
            {
                // The setter does not clamp. The page commands keep the value within 1 to
                // MaximumPages before assigning it.
                if (_currentPage == value) return;
                _currentPage = value;
                MainWindowViewModel.Instance.SetInfoText($"Page {value} of {MaximumPages}");
                RefreshPreview();
                UpdatePageNavigateButtons();
                OnPropertyChanged(nameof(CurrentPage));
            }
        }

        /// <summary>
        /// Changing the page count leaves CurrentPage as it is but re-evaluates the navigation
        /// guards and tooltips. For example, going from 1 to 4 pages while on page 1 enables Next
        /// and sets its tooltip to page 2 of 4.
        /// </summary>
        public int MaximumPages
        {
            get => _maximumPages;
            set
            {
                if (_maximumPages == value) return;
                _maximumPages = value;
                OnPropertyChanged(nameof(MaximumPages));
                UpdatePageNavigateButtons();
            }
        }

        /// <summary>
        /// ZoomVisible and the two page-button visibilities below start Collapsed and are not set
        /// anywhere in this class.
        /// </summary>
        public Visibility ZoomVisible
        {
            get => _zoomVisible;
            set
            {
                if (_zoomVisible == value) return;
                _zoomVisible = value;
                OnPropertyChanged(nameof(ZoomVisible));
            }
        }

        public Visibility NextPageButtonsVisible
        {
            get => _nextPageButtonsVisible;
            set
            {
                if (_nextPageButtonsVisible == value) return;
                _nextPageButtonsVisible = value;
                OnPropertyChanged(nameof(NextPageButtonsVisible));
            }
        }

        public Visibility PreviousPageButtonsVisible
        {
            get => _previousPageButtonsVisible;
            set
            {
                if (_previousPageButtonsVisible == value) return;
                _previousPageButtonsVisible = value;
                OnPropertyChanged(nameof(PreviousPageButtonsVisible));
            }
        }

        /// <summary>
        /// A new command is built on each get. The file dialog runs outside the try, so only a
        /// failure while opening the chosen file is caught. That failure is shown with the
        /// exception message and the filename, then logged as a warning.
        /// </summary>
        public ICommand OpenConfigCommand
        {
            get =>
                new DelegateCommand(async () =>
                {
                    string filename = FileService.PickTlsFileUsingDialog();
                    try
                    {
                        await FileService.OpenTlsFileFromFilename(filename);
                    }
                    catch (Exception ex)
                    {
                        await Language.ShowLocalizedExpandableMessage(
                            Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage,
                            MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, filename);
                        LogService.Log(NLog.LogLevel.Warn, ex);
                    }
                });
        }

        /// <summary>
        /// This shows one fixed informational message and does not check what is highlighted.
        /// </summary>
        public ICommand GhostLabelWhatsThisCommand
        {
            get =>
                new DelegateCommand(async () =>
                {
                    await Language.ShowLocalizedMessage(
                        Language.Instance.CurrenTranslation.Components.Messages
                            .GhostLabelWhatsThisMessage, MessageBoxButton.OK, MessageBoxImage.Information);
                });
        }

        public ICommand TrialLabelWhatsThisCommand
        {
            get =>
                new DelegateCommand(async () =>
                {
                    // Each limitation is mapped to its own message. A null HighlightedLabel,
                    // LimitationType.None, or any value without a case matches nothing, and no
                    // message is shown.
                    switch (HighlightedLabel?.Limitation)
                    {
                        case LimitationType.TrialVersionLimitation:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .TrialLabelWhatsThisMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.BorderStyleHasNoValidSignature:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .BorderStyleHasNoValidSignatureMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.ColorStyleHasNoValidSignature:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .ColorStyleHasNoValidSignatureMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;

                        case LimitationType.LabelDescriptionHasNoValidSignature:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .LabelDescriptionHasNoValidSignatureMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.TemplateHasNoValidSignature:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .TemplateHasNoValidSignatureMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.InfoLabelHasNoValidSignature:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .InfoLabelHasNoValidSignatureMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.HomeEditionOnePageOnly:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .HomeEditionOnePageMaxMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                        case LimitationType.NoAdvancedModeInHomeAndStandardEditions:
                            await Language.ShowLocalizedMessage(
                                Language.Instance.CurrenTranslation.Components.Messages
                                    .NoAdvancedModeInHomeAndStandardEditionsMessage, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                            break;
                    }
                });
        }

        /// <summary>
        /// The tooltips fill the localized go-to-page text with the target page and the page count.
        /// For example, on page 3 of 5 they use 4 for the next step, 5 for last, 2 for the previous
        /// step and 1 for first, each paired with 5. On page 1 the previous-step text is built with
        /// 0, but that button is disabled then. A null from FormatWith becomes an empty string.
        /// </summary>
        private void UpdatePageNavigateButtons()
        {
            NextPageButtons.BottomButtonToolTip = Language.Instance.CurrenTranslation.Components.CommonControls
                                                              .GoToPageButton.Text
                                                              .FormatWith(CurrentPage + 1, MaximumPages)
                                                  ?? string.Empty;
            NextPageButtons.TopButtonToolTip = Language.Instance.CurrenTranslation.Components.CommonControls
                                                       .GoToPageButton.Text
                                                       .FormatWith(MaximumPages, MaximumPages)
                                               ?? string.Empty;
            PreviousPageButtons.BottomButtonToolTip = Language.Instance.CurrenTranslation.Components.CommonControls
                                                              .GoToPageButton.Text
                                                              .FormatWith(CurrentPage - 1, MaximumPages)
                                                      ?? string.Empty;
            PreviousPageButtons.TopButtonToolTip = Language.Instance.CurrenTranslation.Components.CommonControls
                                                           .GoToPageButton.Text
                                                           .FormatWith(1, MaximumPages)
                                                   ?? string.Empty;

            // The guards read CurrentPage and MaximumPages only when queried. After either value
            // changes, the buttons must be told to re-query, or they keep their old enabled state.
            NextPageButtons.BottomButtonCommand.RaiseCanExecuteChanged();
            NextPageButtons.TopButtonCommand.RaiseCanExecuteChanged();
            PreviousPageButtons.BottomButtonCommand.RaiseCanExecuteChanged();
            PreviousPageButtons.TopButtonCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// This is called from the Zoom setter, after the new value is stored. The can-execute
        /// refresh re-checks the 10 and 800 limits against that value.
        /// </summary>
        private void UpdateZoomButtons()
        {
            ZoomButtonViewModel.MinusButtonCommand.RaiseCanExecuteChanged();
            ZoomButtonViewModel.HundedPercentButtonCommand.RaiseCanExecuteChanged();
            ZoomButtonViewModel.PlusButtonCommand.RaiseCanExecuteChanged();

            // The plus and minus tooltips call GetNewZoom with the same direction flags as the
            // commands, so each names the zoom its button would set. The hundred-percent tooltip
            // is fixed at 100, and the toggle tooltip takes no value.
            ZoomButtonViewModel.MinusButtonToolTip = Language.Instance.CurrenTranslation.Components
                                                             .CommonControls.ZoomToButton.Text
                                                             .FormatWith(Zoom.GetNewZoom(false)) ?? string.Empty;
            ZoomButtonViewModel.HundedPercentButtonToolTip = Language.Instance.CurrenTranslation.Components
                                                                     .CommonControls.ZoomToButton.Text
                                                                     .FormatWith(100)
                                                             ?? string.Empty;
            ZoomButtonViewModel.PlusButtonToolTip = Language.Instance.CurrenTranslation.Components.CommonControls
                                                            .ZoomToButton.Text
                                                            .FormatWith(Zoom.GetNewZoom(true))
                                                    ?? string.Empty;
            ZoomButtonViewModel.ToggleButtonToolTip =
                Language.Instance.CurrenTranslation.Components.CommonControls.ZoomToggleButton.Text ??
                string.Empty;
        }

        /// <summary>
        /// Raised under its own name, which the preview code-behinds wait for to redraw; the
        /// selection-dependent visibility is recomputed with it.
        /// </summary>
        public void RefreshPreview()
        {
            OnPropertyChanged(nameof(RefreshPreview));
            OnPropertyChanged(nameof(OnlyEditableLabelsSelected));
        }
    }
}
