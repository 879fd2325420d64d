using MaterialDesignThemes.Wpf;

namespace TLS.Classes.Helpers;

public static class ThemeHelper
{
    /// <summary>
    /// Switches the application's Material Design base theme (Light, Dark, or Inherit = follow the system).
    /// </summary>
    public static void SetTheme(BaseTheme baseTheme)
    {
        var paletteHelper = new PaletteHelper();
        var theme = paletteHelper.GetTheme();
        theme.SetBaseTheme(baseTheme);
        paletteHelper.SetTheme(theme);
    }
}
