/*
 * Lets the user reorder welcome page cards by drag and drop. Moving the mouse with the left button
 * held over a card starts a drag that carries the card's Content, and an adorner follows the
 * pointer during GiveFeedback. Dropping onto another card moves the source card in the view
 * model's WelcomePageElements to the target's index, then saves the new order through
 * UpdateSettings. _draggableAdorner is created when a drag starts and read by the feedback
 * handler.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NLog;
using TLS.Classes;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.WelcomePage;
using TLS.Properties;
using TLS.XAML.WelcomePage;

namespace TLS.XAML
{
    public partial class WelcomePageControl
    {
        public WelcomePageControl() { InitializeComponent(); }


        /// <summary>
        /// This is null whenever the DataContext is not a WelcomePageViewModel, and the drag
        /// handlers then do nothing.
        /// </summary>
        [CanBeNull]
        private WelcomePageViewModel? ViewModel => DataContext as WelcomePageViewModel;
        private DefaultDraggableAdorner? _draggableAdorner;


        private void UserControl_PreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // The screen mouse position is converted into the feedback source's coordinates, and
            // the adorner is placed there at its desired size.
            Point offsetPoint = ((UIElement)e.OriginalSource).PointFromScreen(MousePosition.GetMousePosition());
            _draggableAdorner!.Arrange(new Rect(offsetPoint, _draggableAdorner.DesiredSize));
        }
        private async void ListBoxItem_PreviewMouseMoveEvent(object sender, MouseEventArgs e)
        {
            // Moves that start on a Button are ignored, so clicks inside a card do not begin a
            // drag.
            if (ViewModel is null || e.LeftButton != MouseButtonState.Pressed || e.OriginalSource is Button) return;
            if (sender is not WelcomePageCardBaseControl draggedCard || Application.Current.Dispatcher is null) return;

            Action action = () =>
            {
                // The background task only queues this work back onto the UI dispatcher, so the
                // button state is checked again when the queued work runs.
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    if (e.LeftButton != MouseButtonState.Pressed) return; // start dragging only while left mouse button is pressed
                   
                    DataObject dragData = new DataObject();
                    dragData.SetData("Source", draggedCard.Content);

                    AdornerLayer? layer = AdornerLayer.GetAdornerLayer(this);
                    _draggableAdorner = new DefaultDraggableAdorner(draggedCard);
                    layer?.Add(_draggableAdorner);

                    // DoDragDrop blocks until the drop or cancel, so the adorner is removed only
                    // after the drag has ended.
                    DragDrop.DoDragDrop(draggedCard, dragData, DragDropEffects.Move);
                    layer?.Remove(_draggableAdorner);
                    e.Handled = true; // When a parent StackPanel also has registered a MouseMous event, then the OnDragStarted is fired multiple times. In WPF, if you use the 'Handled = True' - it does not bubble up the tree. Using this, the parent event handlers are not notified.
                });
            };
            try
            {
                // The await completes once the work has been queued, not when the drag ends; any
                // exception is logged at Info level.
                await Task.Factory.StartNew(action, CancellationToken.None);
            }
            catch (Exception ex)
            {
                LogService.Log(LogLevel.Info, ex);
            }
        }
        private void ListBoxItem_Drop(object sender, DragEventArgs e)
        {
            // The drag data holds the card's Content, so FindParent is used to get back to the
            // card control that owns it.
            var sourceContent = (e.Data.GetData("Source") as DependencyObject)?.FindParent<WelcomePageCardBaseControl>();
            if (ViewModel is null || sender is not WelcomePageCardBaseControl targetContent || sourceContent is null) return;

            int sourceIndex = ViewModel.WelcomePageElements.IndexOf(sourceContent);
            int targetIndex = ViewModel.WelcomePageElements.IndexOf(targetContent);

            // The target index is taken before removal: with [A,B,C,D], dragging A onto C gives
            // [B,C,A,D], while dragging D onto B gives [A,D,B,C].
            ViewModel.WelcomePageElements.RemoveAt(sourceIndex);
            ViewModel.WelcomePageElements.Insert(targetIndex, sourceContent);
            ViewModel.UpdateSettings();
        }
    }
}
