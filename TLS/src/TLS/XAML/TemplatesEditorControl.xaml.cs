/*
 * Code-behind for the templates editor view, which loads its XAML layout and can bind to a given
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes;
using TLS.Classes.ViewModels;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for TemplatesEditorControl.xaml
/// </summary>
public partial class TemplatesEditorControl : UserControl
{
    /// <summary>
    /// Chains to the parameterless constructor first, so the XAML elements exist before DataContext
    /// is set.
    /// </summary>
    public TemplatesEditorControl(TemplatesEditorViewModel model) : this()
    {
        DataContext = model;
    }

    public TemplatesEditorControl()
    {
        // initialize
        InitializeComponent();
    }
}
