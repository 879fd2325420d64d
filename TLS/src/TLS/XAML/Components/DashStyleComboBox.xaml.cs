/*
 * A user control that exposes a System.Drawing DashStyle for its XAML selector, with Dash as the
 * default.
 */
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Controls;

namespace TLS.XAML.Components;

/// <summary>
///     Interaction logic for DashStyleComboBox.xaml
/// </summary>
public partial class DashStyleComboBox : UserControl
{
    #region Dependency Properties

    /// <summary>
    /// Two-way by default, so a selection made in the control flows back to the bound source.
    /// </summary>
    public static readonly DependencyProperty DashStyleProperty =
        DependencyProperty.Register(
            "DashStyle",
            typeof(DashStyle),
            typeof(DashStyleComboBox),
            new FrameworkPropertyMetadata(DashStyle.Dash,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public DashStyle DashStyle
    {
        get => (DashStyle)GetValue(DashStyleProperty);
        set => SetValue(DashStyleProperty, value);
    }

    #endregion

    public DashStyleComboBox()
    {
        InitializeComponent();
    }
}
