/*
 * Lets the user pick a color in a picker or by dragging an eyedropper icon across the screen, and
 * records confirmed colors in a history list. Pressing the left button on the icon sets the shared
 * _capturing flag and starts a background thread. That thread polls every 15 ms and, on the UI
 * thread, captures a screen preview and pushes the sampled color into the view model. Releasing
 * the button, on the icon or as seen by the poll, clears the flag and ends the loop.
 */
using System;
using System.Threading;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.ViewModels;
using TLS.XAML.Components;

namespace TLS.XAML
{
	/// <summary>
	/// Interaction logic for ColorPickerControl.xaml
	/// </summary>
	public partial class ColorPickerControl : ResizableUserControl
	{
		private System.Windows.Media.Color _currentColor = System.Windows.Media.Colors.White;
		private bool _capturing;
		private Thread _previewThread;

		public ColorPickerControl()
		{
			this.InitializeComponent();
		}

		private void OkButtonClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (DataContext is not ColorPickerViewModel vm) return;

			// Removing any existing entry before inserting at index 0 keeps each color once in the
			// history, with the latest choice first.
			if (vm.UserSettings.ColorPickerHistory.Contains(vm.Color))
			{
				vm.UserSettings.ColorPickerHistory.Remove(vm.Color);
			}

			vm.UserSettings.ColorPickerHistory.Insert(0, vm.Color);
		}

		private void RefreshPreview()
		{
			while (_capturing)
			{
				// The sleep runs on the background thread so the UI is not blocked between
				// samples.
				Thread.Sleep(15);
				Dispatcher.Invoke(() =>
				{
					// This check also ends the loop when the release was not delivered to the
					// icon's mouse-up handler.
					if (Mouse.LeftButton != MouseButtonState.Pressed)
					{
						_capturing = false;
						return;
					}
					// Capture returns the preview image and writes the sampled color through the
					// out parameter into the shared field.
					CapturePreview.Source = TLS.Classes.ScreenCapture.Capture(out _currentColor);
					if (DataContext is not ColorPickerViewModel viewModel) return;
					viewModel.Color = _currentColor;
				});
			}
		}

		private void UIElement_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (sender is not PackIcon packIcon) return;

			// The ellipse is made 10 units wider and taller than the hue slider.
			Ellipse.Width = ColorPicker.SquarePicker.HueSlider.ActualWidth + 10;
			Ellipse.Height = ColorPicker.SquarePicker.HueSlider.ActualHeight + 10;
			packIcon.CaptureMouse();

			var cursorResource = System.Windows.Application.GetResourceStream(new Uri("/Images/eyedropper2.cur", UriKind.Relative));

			if (cursorResource != null)
			{
				packIcon.Cursor = new Cursor(cursorResource.Stream);
			}

			CapturePreviewGrid.Visibility = System.Windows.Visibility.Visible;
			_capturing = true;
			// A thread still running from an earlier drag keeps looping once _capturing is true
			// again, so a second thread is only started when none is alive.
			if (_previewThread == null || !_previewThread.IsAlive)
			{
				_previewThread = new Thread(RefreshPreview) { IsBackground = true };
				_previewThread.Start();
			}
		}

		private void UIElement_OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{

			if (sender is not PackIcon packIcon) return;

			packIcon.Cursor = null;
			packIcon.ReleaseMouseCapture();
			CapturePreviewGrid.Visibility = System.Windows.Visibility.Hidden;
			_capturing = false;
		}
	}
}
