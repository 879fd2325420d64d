/*
 * Lets the user reorder the elements of the selected info label style by drag and drop, with undo
 * and redo. A mouse move on an item starts the drag on the UI dispatcher and shows an adorner,
 * which the give-feedback handler keeps under the pointer. The drop handler finds the source and
 * target indices and calls SwitchListPositions to move the element. That method pushes an undo
 * action, and the undo action in turn pushes a redo action that replays the move.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using TLS.Classes;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;
using TLS.Properties;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for InfoLabelEditorSettingsControl.xaml
/// </summary>
[SuppressMessage("ReSharper", "Mvvm.ViewModelNotAssigned")]
public partial class InfoLabelEditorSettingsControl
{
	/// <summary>
	/// This field is non-null only while a drag is running; it blocks a second drag from starting,
	/// and the feedback handler depends on it.
	/// </summary>
	private InfoLabelElementDraggableAdorner? _infoLabelElementDraggableAdorner;

	public InfoLabelEditorSettingsControl()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// This is null when DataContext is not this view model type, and every handler returns early
	/// in that case.
	/// </summary>
	[CanBeNull]
	private InfoLabelEditorSettingsViewModel<InfoLabel>? ViewModel => DataContext as InfoLabelEditorSettingsViewModel<InfoLabel>;
	private async void ListBoxItem_PreviewMouseMoveEvent(object sender, MouseEventArgs e)
	{
		// Moves that start on a Button are ignored so clicks on buttons inside an item do not
		// begin a drag.
		if (ViewModel is null || e.LeftButton != MouseButtonState.Pressed || e.OriginalSource is Button) return;
		if (sender is not ContentPresenter draggedContentPresenter) return;

		var dispatcher = Application.Current.Dispatcher;
		if (dispatcher is null) return;


		try
		{
			// The task only queues work with BeginInvoke, so the await finishes once the work is
			// queued. DoDragDrop later runs on the UI thread and blocks until a drop or a cancel.
			await Task.Factory.StartNew(() =>
				{
					dispatcher.BeginInvoke(() =>
					{
						// Both conditions are checked again because the button may be released
						// before the queued call runs. A non-null adorner means a drag is already
						// in progress.
						if (e.LeftButton != MouseButtonState.Pressed || _infoLabelElementDraggableAdorner is not null) return;
						var dataObj = new DataObject();
						// ListBoxItem_Drop reads this "Source" key back to find the dragged
						// element.
						dataObj.SetData("Source", draggedContentPresenter.Content);

						var myAdornerLayer = AdornerLayer.GetAdornerLayer(this);
						_infoLabelElementDraggableAdorner = new InfoLabelElementDraggableAdorner(draggedContentPresenter);
						myAdornerLayer?.Add(_infoLabelElementDraggableAdorner);

						var result = DragDrop.DoDragDrop(draggedContentPresenter, dataObj, DragDropEffects.Move);

						// Removing the adorner and clearing the field after the drag returns
						// allows the next drag to start.
						myAdornerLayer?.Remove(_infoLabelElementDraggableAdorner);
						_infoLabelElementDraggableAdorner = null;
						e.Handled = true;
					});
				},
				CancellationToken.None);
		}
		catch (Exception exception)
		{
			LogService.Log(NLog.LogLevel.Info, exception);
		}
	}

	private void UserControl_PreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
	{
		// The screen pointer position is converted into the coordinates of the visual that raised
		// the event, and the adorner is placed there at its desired size.
		var point = ((Visual)e.OriginalSource).PointFromScreen(MousePosition.GetMousePosition());
		_infoLabelElementDraggableAdorner!.Arrange(new Rect(point, _infoLabelElementDraggableAdorner.DesiredSize));
	}

	public void SwitchListPositions(int sourceIndex, int targetIndex, IInfoLabelElement draggedInfoLabelElement, bool pushedFromRedo = false)
	{
		if (ViewModel is null) return;

		// The element is removed and then inserted at the target index. For [A,B,C], moving A from
		// 0 to 2 gives [B,C] and then [B,C,A].
		ViewModel.SelectedStyle!.Data.Items.RemoveAt(sourceIndex);
		ViewModel.SelectedStyle!.Data.Items.Insert(targetIndex, draggedInfoLabelElement);

		ViewModel.SelectedStyle?.Data.UndoStack.Push(new UndoStackAction
		{
			Description = "Undo move element",
			Action = () =>
			{
				// Undo reverses the move. It then pushes a redo action that calls this method with
				// pushedFromRedo set to true.
				ViewModel.SelectedStyle!.Data.Items.RemoveAt(targetIndex);
				ViewModel.SelectedStyle!.Data.Items.Insert(sourceIndex, draggedInfoLabelElement);
				ViewModel.SelectedStyle!.Data.RedoStack.Push(new UndoStackAction
				{
					Action = () =>
					{
						SwitchListPositions(sourceIndex, targetIndex, draggedInfoLabelElement, true);
						ViewModel.OnPropertyChanged(nameof(ViewModel.LastRedoAction));
						ViewModel.OnPropertyChanged(nameof(ViewModel.RedoAvailable));
					},
					Description = "Redo move element"
				});
			}
		});

		ViewModel.OnPropertyChanged(nameof(ViewModel.LastUndoAction));
		ViewModel.OnPropertyChanged(nameof(ViewModel.UndoAvailable));

		// A new user move clears the redo history. A replayed redo keeps the redo entries that
		// remain.
		if (pushedFromRedo) return;
		ViewModel.SelectedStyle?.Data.RedoStack.Clear();
		ViewModel.OnPropertyChanged(nameof(ViewModel.LastRedoAction));
		ViewModel.OnPropertyChanged(nameof(ViewModel.RedoAvailable));
	}

	private async void ListBoxItem_Drop(object sender, System.Windows.DragEventArgs e)
	{
		if (ViewModel is null || sender is not ContentPresenter targetContentPresenter ||
		    e.Data.GetData("Source") is not IInfoLabelElement draggedInfoLabelElement || await ViewModel.IsStyleReadOnly()) return;

		// Both indices come from IndexOf on the current list. A read-only style has already
		// returned above, before any change is made.
		var sourceIndex = ViewModel.SelectedStyle!.Data.Items.IndexOf(draggedInfoLabelElement);
		var targetIndex = ViewModel.SelectedStyle!.Data.Items.IndexOf((IInfoLabelElement)targetContentPresenter.Content);

		SwitchListPositions(sourceIndex, targetIndex, draggedInfoLabelElement);

		// The pattern is rebuilt after the move so it follows the new element order.
		ViewModel.UpdatePattern();
	}
}
