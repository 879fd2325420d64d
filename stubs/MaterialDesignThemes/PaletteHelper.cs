// Stand-in for MaterialDesignThemes.Wpf.PaletteHelper: reads and writes the application's theme as the brush resources
// MaterialDesignPaper and MaterialDesignBody.
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf;

public class PaletteHelper
{
    private const string PaperKey = "MaterialDesignPaper";
    private const string BodyKey = "MaterialDesignBody";

    public Theme GetTheme()
    {
        var theme = new Theme();
        var resources = Application.Current?.Resources;
        if (resources?[PaperKey] is SolidColorBrush paper)
        {
            theme.Paper = paper.Color;
        }

        if (resources?[BodyKey] is SolidColorBrush body)
        {
            theme.Body = body.Color;
        }

        return theme;
    }

    public void SetTheme(Theme theme)
    {
        ArgumentNullException.ThrowIfNull(theme);
        var resources = Application.Current?.Resources
                        ?? throw new InvalidOperationException("There is no application to set the theme on.");
        // Only two brushes change here; the library applies the whole theme.
        resources[PaperKey] = new SolidColorBrush(theme.Paper);
        resources[BodyKey] = new SolidColorBrush(theme.Body);
    }
}
