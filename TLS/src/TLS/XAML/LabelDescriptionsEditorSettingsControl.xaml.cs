/*
 * Lets the user reorder the selected style's info label elements by dragging them, with undo and
 * redo. A mouse move with the left button held starts a drag that carries the dragged element and
 * shows an adorner following the pointer. A drop on another item resolves both list indices and
 * hands them to SwitchListPositions. SwitchListPositions moves the element, pushes an undo action
 * that can in turn push a redo action, and then refreshes the view model's pattern.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NLog;
using TLS.Classes;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;
using TLS.Properties;
using TLS.XAML.Components;
using UserControl = System.Windows.Controls.UserControl;

namespace TLS.XAML
{
  public partial class LabelDescriptionsEditorSettingsControl
  {

    /// <summary>
    ///   Constructor
    /// </summary>
    public LabelDescriptionsEditorSettingsControl() => InitializeComponent();

    /// <summary>
    ///   Viewmodel for the binding
    /// </summary>
    [CanBeNull]
    private InfoLabelEditorSettingsViewModel<LabelDescription> ViewModel => DataContext as InfoLabelEditorSettingsViewModel<LabelDescription>;

    /// <summary>
    /// The drag is queued onto the dispatcher rather than run inline. Moves that start on a Button
    /// are ignored so the item's own buttons keep working.
    /// </summary>
    private async void ListBoxItem_PreviewMouseMoveEvent(object sender, MouseEventArgs e)
    {
      if (ViewModel == null || e.LeftButton != MouseButtonState.Pressed || e.OriginalSource is Button || sender is not ContentPresenter draggedContentPresenter || Application.Current.Dispatcher == null)
        return;

      try
      {
        await Task.Factory.StartNew(()=>
        {
          Application.Current.Dispatcher.BeginInvoke(new Action(() =>
          {
            // The button may have been released before the queued work runs. A non-null adorner
            // means a drag is already in progress, so a second one is not started.
            if (e.LeftButton != MouseButtonState.Pressed || _infoLabelElementDraggableAdorner is not null)
              return;

            DataObject dragData = new DataObject();
            // ListBoxItem_Drop reads the element back under the same "Source" key.
            dragData.SetData("Source", draggedContentPresenter.Content);

            AdornerLayer? adornerLayer = AdornerLayer.GetAdornerLayer(this);
            _infoLabelElementDraggableAdorner = new InfoLabelElementDraggableAdorner(draggedContentPresenter);
            adornerLayer?.Add(_infoLabelElementDraggableAdorner);

            // DoDragDrop blocks until the drop or cancel, so the adorner cleanup below runs only
            // after the drag ends.
            DragDrop.DoDragDrop(draggedContentPresenter, dragData, DragDropEffects.Move);

            adornerLayer?.Remove(_infoLabelElementDraggableAdorner);
            _infoLabelElementDraggableAdorner = null;
            e.Handled = true;
          }));
        }, CancellationToken.None);
      }
      catch (Exception exception)
      {
        LogService.Log(LogLevel.Info, exception);
      }
    }

    private InfoLabelElementDraggableAdorner? _infoLabelElementDraggableAdorner;
    /// <summary>
    /// Moves the drag adorner to the current pointer position on each feedback event, which only
    /// occurs while a drag started above is active.
    /// </summary>
    private void UserControl_PreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
    {
      Point currentPos = ((Visual)e.OriginalSource).PointFromScreen(MousePosition.GetMousePosition());
      _infoLabelElementDraggableAdorner!.Arrange(new Rect(currentPos, _infoLabelElementDraggableAdorner.DesiredSize));
    }

    /// <summary>
    /// Example: with [A,B,C,D], moving A from 0 to 2 removes it to give [B,C,D], then inserts it to
    /// give [B,C,A,D]. Undo removes index 2 and reinserts at 0, restoring [A,B,C,D].
    /// </summary>
    public void SwitchListPositions(int sourceIndex, int targetIndex, IInfoLabelElement draggedInfoLabelElement,  bool pushedFromRedo = false)
    {
      if (ViewModel == null)
        return;

      ViewModel.SelectedStyle.Data.Items.RemoveAt(sourceIndex);
      ViewModel.SelectedStyle.Data.Items.Insert(targetIndex, draggedInfoLabelElement);

      ViewModel.SelectedStyle?.Data.UndoStack.Push(new UndoStackAction
      {
        Description = "Undo move element",
        Action = () =>
        {
          ViewModel.SelectedStyle.Data.Items.RemoveAt(targetIndex);
          ViewModel.SelectedStyle.Data.Items.Insert(sourceIndex, draggedInfoLabelElement);

          ViewModel.SelectedStyle.Data.RedoStack.Push(new UndoStackAction
          {
            Action = () =>
            {
              // Redo re-runs the move with pushedFromRedo set, so it records a fresh undo entry
              // but keeps the remaining redo history.
              SwitchListPositions(sourceIndex, targetIndex, draggedInfoLabelElement,true);
              ViewModel.OnPropertyChanged(nameof(ViewModel.LastRedoAction));
              ViewModel.OnPropertyChanged(nameof(ViewModel.RedoAvailable));
            },
            Description = "Redo move element"
          });
        }
      });
      ViewModel.OnPropertyChanged(nameof(ViewModel.LastUndoAction));
      ViewModel.OnPropertyChanged(nameof(ViewModel.UndoAvailable));

      // Only a new user move discards pending redo actions.
      if (pushedFromRedo)
        return;
      ViewModel.SelectedStyle?.Data.RedoStack.Clear();
      ViewModel.OnPropertyChanged(nameof(ViewModel.LastRedoAction));
      ViewModel.OnPropertyChanged(nameof(ViewModel.RedoAvailable));
    }

    private async void ListBoxItem_Drop(object sender, DragEventArgs e)
    {
      // Read-only styles reject the drop before any index is computed.
      if (ViewModel == null || sender is not ContentPresenter targetContentPresenter || e.Data.GetData("Source") is not IInfoLabelElement draggedInfoLabelElement || await ViewModel.IsStyleReadOnly())
        return;

      int sourceIndex = ViewModel.SelectedStyle.Data.Items.IndexOf(draggedInfoLabelElement);
      int targetIndex = ViewModel.SelectedStyle.Data.Items.IndexOf((IInfoLabelElement)targetContentPresenter.Content);

      SwitchListPositions( sourceIndex,  targetIndex,  draggedInfoLabelElement);

      ViewModel.UpdatePattern();
    }
  }
}
