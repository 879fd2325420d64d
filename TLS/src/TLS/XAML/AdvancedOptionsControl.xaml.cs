/*
 * Code-behind for the advanced options view; its constructor only loads the content defined in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Media.Animation;

namespace TLS.XAML;

public partial class AdvancedOptionsControl
{
    public AdvancedOptionsControl()
    {
        InitializeComponent();
    }
}
