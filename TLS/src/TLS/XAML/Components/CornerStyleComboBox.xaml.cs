/*
 * A user control that exposes a BorderCornerStyleType for its XAML selector. The default is
 * DrawnEdge.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes.BorderStyles;

namespace TLS.XAML.Components;

/// <summary>
///     Interaction logic for CornerStyleComboBox.xaml
/// </summary>
public partial class CornerStyleComboBox : UserControl
{
    #region Dependency Properties

    /// <summary>
    /// BindsTwoWayByDefault lets a plain binding from outside receive the user's selection without
    /// an explicit Mode.
    /// </summary>
    public static readonly DependencyProperty BorderCornerStyleTypeProperty =
        DependencyProperty.Register(
            "BorderCornerStyleType",
            typeof(BorderCornerStyleType),
            typeof(CornerStyleComboBox),
            new FrameworkPropertyMetadata(BorderCornerStyleType.DrawnEdge,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public BorderCornerStyleType BorderCornerStyleType
    {
        get => (BorderCornerStyleType)GetValue(BorderCornerStyleTypeProperty);
        set => SetValue(BorderCornerStyleTypeProperty, value);
    }

    #endregion

    public CornerStyleComboBox()
    {
        InitializeComponent();
    }
}
