/*
 * Passes license data that is dropped onto or pasted into the control to its AddLicenseViewModel.
 * File lists go to FromFiles and text goes to FromText. Paste tries clipboard text first and falls
 * back to a file list only when the text is empty or whitespace. The context-menu paste reuses the
 * paste handler with null event arguments.
 */
using System.Windows;
using System.Windows.Input;
using TLS.Classes;
using TLS.Classes.Json;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;
using TLS.XAML.Components;

namespace TLS.XAML
{
    public partial class AddLicenseControl : ResizableUserControl
    {
        /// <summary>
        /// The handlers below assume the DataContext is an AddLicenseViewModel; any other
        /// DataContext yields null here.
        /// </summary>
        public AddLicenseViewModel ViewModel => DataContext as AddLicenseViewModel;

        public AddLicenseControl()
        {
            InitializeComponent();
        }

        private void LicenseOnDrop(object sender, DragEventArgs e)
        {
	        if (e.Data.GetDataPresent(DataFormats.FileDrop))
	        {
		        var files = (string[])e.Data.GetData(DataFormats.FileDrop);
		        ViewModel.FromFiles(files);
	        }

            // This check is independent of the file check, so a drop that carries both files and
            // text reaches the view model twice.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                var text = e.Data.GetData(DataFormats.Text)?.ToString();
                ViewModel.FromText(text);
            }
        }

        private void LicenseOnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Try text first
                var text = Clipboard.GetData(DataFormats.Text) as string;
                if (string.IsNullOrWhiteSpace(text))
                {
                    var data = Clipboard.GetDataObject();
                    if (data != null && data.GetDataPresent(DataFormats.FileDrop))
                    {
                        var files = (string[])data.GetData(DataFormats.FileDrop);
                        ViewModel.FromFiles(files);
                    }
                }
                else
                {
                    ViewModel.FromText(text);
                }
                // e is null when the call comes from the paste menu item, hence the check.
                if (e != null) e.Handled = true;
            }
            catch { }
        }

        private void PasteMenuItemClick(object sender, RoutedEventArgs e)
        {
            LicenseOnPaste(sender, null);
        }
    }
}
