// Stand-in for MaterialDesignThemes.Wpf.PackIconKind: only the icon names the program uses (in code, and as the
// strings its view models bind to PackIcon.Kind).
namespace MaterialDesignThemes.Wpf;

public enum PackIconKind
{
    None,
    AlertCircleOutline,
    AlertOutline,
    ChevronLeft,
    ChevronRight,
    CogRefreshOutline,
    Eyedropper,
    Fullscreen,
    FullscreenExit,
    HelpCircleOutline,
    HistoryClockOutline,
    Info,
    InformationOutline,
    MoonWaningCrescent,
    PageFirst,
    PageLast,
    QuestionMarkCircle,
    ViewTileOutline,
    Warning
}
