/*
 * Previews a label document page by page for an AutomaticModeEditorViewModel and lets the user
 * select labels on it. The constructor subscribes to the view model's PropertyChanged, and those
 * notifications set the preview's page size and zoom or trigger a redraw. Drawing always goes
 * through RenderPagePreview, which RefreshPreview hands back to PagePreview. Canvas clicks select
 * or deselect a label, and a double-click on an info label runs the info command. Mouse moves show
 * or hide the zoom and page buttons.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using PdfSharp.Drawing;
using System.Windows.Input;
using TLS.Classes.Labels;
using System.Windows;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;

namespace TLS.XAML
{
	/// <summary>
	/// Interaction logic for AutomaticModeControl.xaml
	/// </summary>
	public partial class AutomaticModeControl
	{
		public AutomaticModeControl()
		{
			InitializeComponent();
		}

		public AutomaticModeControl( AutomaticModeEditorViewModel model ) : this()
		{
			DataContext=model;
			model.PropertyChanged+=ViewModelOnPropertyChanged;
			PagePreview.ZoomPercent=100;
			// The page size was set before this control listened; later only changes arrive.
			PagePreview.PageSize=model.PageSize;
			RefreshPreview();
		}

		/// <summary>
		/// Null until the DataContext is an AutomaticModeEditorViewModel.
		/// </summary>
		private AutomaticModeEditorViewModel ViewModel => DataContext as AutomaticModeEditorViewModel;
		public void RenderPagePreview( XGraphics targetgfx )
		{
			if(ViewModel?.LabelDocument?.Labels?.Any()!=true)
				return;

			int pages = ViewModel.LabelDocument.Pages;
			ViewModel.MaximumPages=pages;
			// Clamps the requested page into 1..pages before drawing, e.g. with 3 pages a
			// CurrentPage of 0 becomes 1 and 5 becomes 3.
			ViewModel.CurrentPage=Math.Min(Math.Max(1, ViewModel.CurrentPage), pages);
			// CurrentPage is one-based and RenderPage takes a zero-based index, hence the minus
			// one.
			ViewModel.LabelDocument.RenderPage( Math.Min(ViewModel.LabelDocument.Pages, ViewModel.CurrentPage-1), targetgfx, false, ViewModel.ShowGhostLabels, true, ViewModel.ShowNonPrintableArea ? ViewModel.ShowNonPrintableAreaFor : null );
		}

		private void RefreshPreview()
		{
			// Every redraw in this control works by handing the render callback to PagePreview
			// again.
			PagePreview.SetRenderFunction( RenderPagePreview );
		}

		private void ViewModelOnPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs )
		{
			if(ViewModel==null)
				return;

			switch(propertyChangedEventArgs.PropertyName)
			{
			case nameof(ViewModel.PageSize): PagePreview.PageSize=ViewModel.PageSize; RefreshPreview(); return;
			case nameof(ViewModel.Zoom): PagePreview.ZoomPercent=ViewModel.Zoom; return;
			case nameof(ViewModel.RefreshPreview):
			// A null property name means all properties changed, so it is treated as a full
			// redraw.
			case null: RefreshPreview(); return;
			case nameof(ViewModel.PredefinedZoom):

				if(ViewModel.PredefinedZoom==PdfSharp.Windows.Zoom.Percent100)
				{
					PagePreview.ZoomPercent=100;
				}
				else if(ViewModel.PredefinedZoom==PdfSharp.Windows.Zoom.FullPage && PagePreview.ActualWidth>0 && PagePreview.ActualHeight>0 && PagePreview.PageSize.Width>0 && PagePreview.PageSize.Height>0)
				{
					// Fits the whole page with a 20 px margin and clamps the result to 10–800 %,
					// e.g. a 320×1020 view of a 600×800 page gives min(0.5, 1.25) = 50 %.
					PagePreview.ZoomPercent=Math.Max( 10, Math.Min(800, (int)( 100.0*Math.Min((PagePreview.ActualWidth-20)/PagePreview.PageSize.Width, (PagePreview.ActualHeight-20)/PagePreview.PageSize.Height) ) ) );
				}
				else if(ViewModel.PredefinedZoom==PdfSharp.Windows.Zoom.BestFit && PagePreview.ActualWidth>0 && PagePreview.PageSize.Width>0)
				{
					// Fits the width only, so it also leaves room for a vertical scrollbar because
					// the page height may overflow.
					PagePreview.ZoomPercent=Math.Max( 10, Math.Min(800, (int)( 100.0*(PagePreview.ActualWidth-20-SystemParameters.VerticalScrollBarWidth )/PagePreview.PageSize.Width ) ) );
				}
				// Writes the applied zoom back so the view model's Zoom matches what PagePreview
				// uses.
				ViewModel.Zoom=PagePreview.ZoomPercent;
				return;
			}
		}

		private async void PagePreview_OnCanvasMouseDown( object sender, MouseButtonEventArgs e )
		{
			if(ViewModel?.LabelDocument?.Labels?.Any()!=true)
				return;

			Point p = e.GetPosition(sender as IInputElement);
			// Hit-tests in the coordinates of the element that raised the event.
			PrintedBaseLabel? current = ViewModel.LabelDocument.GetLabelAt(p);

			if(current==null)
			{
				await ViewModel.LabelDocument.HighlightNone();
				ViewModel.HighlightedLabelVisibility=Visibility.Hidden;
				RefreshPreview();
				e.Handled=true;
				return;
			}

			// Checked before the selection toggle, so a double-click on an info label opens its
			// command without toggling the selection.
			if(e.ClickCount==2 && current is PrintedInfoLabel)
			{
				ViewModel?.InfoLabelCommand.Execute(null);
				e.Handled=true;
				return;
			}

			// Clicking the label that is already selected clears the highlight, so clicks act as a
			// toggle.
			if(current.IsSelected)
			{
				await ViewModel.LabelDocument.HighlightNone();
				ViewModel.HighlightedLabelVisibility=Visibility.Hidden;
				RefreshPreview();
				e.Handled=true;
				return;
			}

			await ViewModel.LabelDocument.HighlightOneLabel(current);
			ViewModel.RefreshPreview();
			ViewModel.HighlightedLabel=current;
			ViewModel.HighlightedLabelVisibility=Visibility.Visible;
			// Measured against PagePreview rather than the canvas, so the label's popup button
			// lands where the user clicked.
			Point p2 = e.GetPosition(PagePreview);
			ViewModel.HighlightedLabelButtonMargin=new Thickness( p2.X, p2.Y, 0, 0 );
			RefreshPreview();
			e.Handled=true;
		}

		private async void PagePreview_OnPreviewFrameMouseDown( object sender, MouseButtonEventArgs e )
		{
			// Reacts only to clicks on the ScrollViewer itself, the empty frame around the page.
			// Clicks on the canvas are handled above.
			if(ViewModel==null || e.Source is not ScrollViewer)
				return;

			await ViewModel.LabelDocument.HighlightNone();
			ViewModel.HighlightedLabelVisibility=Visibility.Hidden;
			RefreshPreview();
		}

		private void AutomaticModeControl_OnLoaded( object sender, RoutedEventArgs e )
		{
			// Set on Loaded so that the FullPage branch can see non-zero ActualWidth and
			// ActualHeight.
			ViewModel.PredefinedZoom=PdfSharp.Windows.Zoom.FullPage;
			AutomaticModeService.CreateNewLabelList(ViewModel);
			RefreshPreview();
		}

		#region Zoom Buttons
		private void PagePreview_OnMouseMove( object sender, MouseEventArgs e )
		{
			if(sender is not TLS.XAML.Components.PagePreview pagepreview)
				return;

			Point p = e.GetPosition(pagepreview);
			// Zoom buttons show only in the bottom-right area: the right third and the lower half.
			ViewModel.ZoomVisible=p.X>(pagepreview.ActualWidth*2/3) & p.Y>pagepreview.ActualHeight/2 ? Visibility.Visible : Visibility.Hidden;
			// Page-navigation buttons appear within 200 px of the left or right edge.
			ViewModel.PreviousPageButtonsVisible=p.X<200 ? Visibility.Visible : Visibility.Hidden;
			ViewModel.NextPageButtonsVisible=p.X>(pagepreview.ActualWidth-200) ? Visibility.Visible : Visibility.Hidden;
		}

		private void PopupBox_OnClosed( object sender, RoutedEventArgs e )
		{
			ViewModel.HighlightedLabelVisibility=Visibility.Hidden;
		}
		#endregion
	}
}
