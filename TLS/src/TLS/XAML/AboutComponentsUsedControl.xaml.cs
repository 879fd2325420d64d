/*
 * Code-behind for a user control; the constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes;
using TLS.Classes.Json;
using TLS.XAML.Components;

namespace TLS.XAML
{
    public partial class AboutComponentsUsedControl : UserControl
    {
        public AboutComponentsUsedControl()
        {
            InitializeComponent();
        }
    }
}
