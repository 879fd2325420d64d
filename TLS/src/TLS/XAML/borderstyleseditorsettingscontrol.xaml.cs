/*
 * Previews the selected border style by drawing eight sample barcode labels on a fixed preview
 * template. It subscribes to the view model when the DataContext changes. Zoom notifications
 * adjust PagePreview, and every other notification rebuilds the sample document with the selected
 * style and redraws it. Later edits to that style's data redraw the preview and update the style's
 * unsaved-changes state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PdfSharp.Drawing;
using TLS.XAML.Components;
using TLS.Classes.Labels;
using System.Windows;
using System.Windows.Input;
using TLS.Classes.ViewModels;
using PdfSharp.Windows;
using TLS.Classes.Extensions;

namespace TLS.XAML
{
	/// <summary>
	/// Interaction logic for BorderStylesEditorSettingsControl.xaml
	/// </summary>
	public partial class BorderStylesEditorSettingsControl
	{
		public BorderStylesEditorSettingsControl()
		{
			InitializeComponent();
			PagePreview.ZoomPercent=100;
			// Set in the constructor; it draws nothing until the DataContext is the expected view
			// model.
			PagePreview.SetRenderFunction( RenderPagePreview );
		}

		private BorderStylesEditorSettingsViewModel? ViewModel => DataContext as BorderStylesEditorSettingsViewModel;

		public void RenderPagePreview( XGraphics targetgfx )
		{
			// Always draws the first page, index 0.
			ViewModel?.LabelDocument.RenderPage( 0, targetgfx, false, false, false, null );
		}

		private void BorderStylesEditorTemplateSettingsControl_OnDataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
		{
			if(ViewModel!=null)
				ViewModel.PropertyChanged+=ViewModel_PropertyChanged;
		}

		private void RefreshPreview()
		{
			PagePreview.SetRenderFunction( RenderPagePreview );
		}

		private void ViewModel_PropertyChanged( object? sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs )
		{
			// With no style selected nothing is done, not even zoom changes.
			if(ViewModel?.SelectedStyle==null)
				return;

			if(ViewModel.LabelDocument?.Labels!=null)
			{
				// Sizes the preview from the current label count and start position before any
				// property-specific handling.
				XSize size = ViewModel.LabelDocument.Template.Data.GetPageSize( ViewModel.LabelDocument.Labels.Count, ViewModel.LabelDocument.StartPosition );
				PagePreview.PageSize=size.ToSize();
			}

			switch(propertyChangedEventArgs.PropertyName)
			{
			case nameof(ViewModel.Zoom): PagePreview.ZoomPercent=ViewModel.Zoom; return;
			case nameof(ViewModel.PredefinedZoom):

				if(ViewModel.PredefinedZoom==Zoom.Percent100)
				{
					PagePreview.ZoomPercent=100;
				}
				else if(ViewModel.PredefinedZoom==Zoom.FullPage && PagePreview.ActualWidth>0 && PagePreview.ActualHeight>0 && PagePreview.PageSize.Width>0 && PagePreview.PageSize.Height>0)
				{
					PagePreview.ZoomPercent=Math.Max( 10, Math.Min(800, (int)( 100.0*Math.Min((PagePreview.ActualWidth-20)/PagePreview.PageSize.Width, (PagePreview.ActualHeight-20)/PagePreview.PageSize.Height) ) ) );
				}
				else if(ViewModel.PredefinedZoom==Zoom.BestFit && PagePreview.ActualWidth>0 && PagePreview.PageSize.Width>0)
				{
					PagePreview.ZoomPercent=Math.Max( 10, Math.Min(800, (int)( 100.0*(PagePreview.ActualWidth-20-SystemParameters.VerticalScrollBarWidth )/PagePreview.PageSize.Width ) ) );
				}
				ViewModel.Zoom=PagePreview.ZoomPercent;
				return;
			// Any other property, including a null name, rebuilds the whole sample document.
			default:
				ViewModel!.LabelDocument=new LabelDocument(BorderStylesEditorSettingsViewModel.PreviewTemplate);
				List<PrintedBaseLabel> labels = new();
				// Eight identical labels that differ from the template only in the selected
				// BorderStyle; Identifier and MediaType are 6 and 2 spaces.
				8.Times(x => labels.Add(new PrintedBarcodeLabel()
				{
					Alignment=BorderStylesEditorSettingsViewModel.PreviewAlignment,
					AdvancedOptions=AdvancedOptions.None,
					ColorStyle=BorderStylesEditorSettingsViewModel.PreviewColorStyle,
					BorderStyle=ViewModel.SelectedStyle,
					LabelDescription=null,
					Identifier=new(' ', 6),
					MediaType=new(' ', 2)
				}));
				// Page size for those eight labels from position 0, which matches the
				// StartPosition set below.
				PagePreview.PageSize=BorderStylesEditorSettingsViewModel.PreviewTemplate.Data.GetPageSize(labels.Count, 0).ToSize();
				ViewModel.LabelDocument.Labels=labels!;
				ViewModel.LabelDocument.PrintDebugInfo=false;
				ViewModel.LabelDocument.PrinterMarginLeft=0;
				ViewModel.LabelDocument.PrinterMarginTop=0;
				ViewModel.LabelDocument.StartPosition=0;
				RefreshPreview();
				// Edits inside the selected style redraw the preview and refresh its
				// unsaved-changes state.
				ViewModel.SelectedStyle.Data.PropertyChanged+=( _, _ ) => { RefreshPreview(); ViewModel.SelectedStyle?.RefreshUnsavedChanges(); };
				return;
			}
		}

		#region Zoom Buttons
		private void PagePreview_OnMouseMove( object sender, System.Windows.Input.MouseEventArgs e )
		{
			if(ViewModel==null)
				return;

			if(sender is not TLS.XAML.Components.PagePreview pagepreview)
				return;

			Point p = e.GetPosition(pagepreview);
			// Shows zoom buttons only in the bottom-right area: the right third and the lower
			// half.
			ViewModel.ZoomVisible=p.X>(pagepreview.ActualWidth*2/3) & p.Y>pagepreview.ActualHeight/2 ? Visibility.Visible : Visibility.Hidden;
		}

		private void BorderStylesEditorTemplateSettingsControl_OnLoaded( object sender, RoutedEventArgs e )
		{
			if(ViewModel==null)
				return;

			// Goes through the PredefinedZoom case of ViewModel_PropertyChanged, provided a style
			// is already selected.
			ViewModel.PredefinedZoom=Zoom.FullPage;
		}
		#endregion
	}
}
