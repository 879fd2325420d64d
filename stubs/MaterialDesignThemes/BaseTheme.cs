// Stand-in for MaterialDesignThemes.Wpf.BaseTheme. Inherit follows the Windows app theme.
namespace MaterialDesignThemes.Wpf;

public enum BaseTheme
{
    Inherit,
    Light,
    Dark
}
