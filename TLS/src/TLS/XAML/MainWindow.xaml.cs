using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes;
using TLS.Classes.Services;

namespace TLS.XAML
{
  public partial class MainWindow : IActualSizeReference
  {
    /// <summary>
    ///   The main window instance
    /// </summary>
    private static MainWindow? _instance;

    private bool _exitConfirmed;

    /// <summary>
    ///   The main window instance
    /// </summary>
    public static MainWindow Instance
    {
      // Lazily creates a window if none exists yet. The constructor also registers itself, so this
      // returns the most recently constructed window.
      get => _instance ??= new MainWindow();
      set => _instance = value;
    }

    /// <summary>
    ///   Constructor
    /// </summary>
    public MainWindow()
    {
      _instance = this;
      InitializeComponent();
    }

    /// <summary>
    /// Happens when the window is loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
    {
      if (Statics.SplashScreen == null)
        return;

      // Close is invoked through the splash screen's own dispatcher, which may differ from this
      // window's.
      Statics.SplashScreen?.Dispatcher.Invoke(Statics.SplashScreen.Close);
      Statics.SplashScreen = null;
    }

    /// <summary>
    /// Happens when the main window is being closed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void MainWindow_OnClosing(object? sender, CancelEventArgs e)
    {
      // Shutdown raises Closing once more (and ignores Cancel); the checks and the save already ran.
      if (_exitConfirmed)
        return;

      // Closing is cancelled up front because WPF reads e.Cancel before the awaits below complete.
      // Shutdown is then performed explicitly once the checks pass.
      e.Cancel = true;

      //if the app is being closed from anywhere other than the File/Exit click event, or an internal exit call, we need to check first.
      if (!await ExitService.CanCloseBecauseOfUnsavedChanges())
        return;

      await ExitService.Exit();

      _exitConfirmed = true;
      System.Windows.Application.Current.Shutdown();
    }

    /// <summary>
    /// Happens when the scrollviwer event is fired. Used to enable to scroll the mainwindow by pressing the shift key.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScrollViewerPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
      if (Keyboard.Modifiers != ModifierKeys.Shift)
        return;

      ScrollViewer? senderAsScrollView = sender as ScrollViewer;

      if (senderAsScrollView == null || e.Handled)
        return;

      // With Shift held, the wheel event is swallowed here and re-raised on the parent, so the
      // outer container scrolls instead of this viewer.
      e.Handled = true;
      MouseWheelEventArgs eventArg = new(e.MouseDevice, e.Timestamp, e.Delta)
      {
        RoutedEvent = MouseWheelEvent,
        Source = senderAsScrollView
      };
      (senderAsScrollView.Parent as UIElement)?.RaiseEvent(eventArg);
    }

    private void DialogHost_OnDialogClosing(object sender, DialogClosingEventArgs eventargs)
    {
    }

    double IActualSizeReference.ActualWidth => ActualWidth;

    double IActualSizeReference.ActualHeight => ActualHeight;
  }
}
