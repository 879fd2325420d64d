/*
 * ResizableUserControl subclass whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using TLS.Classes;
using TLS.Classes.ViewModels;
using TLS.XAML.Components;

namespace TLS.XAML
{
	public partial class ActivationHistoryControl : ResizableUserControl
	{
		public ActivationHistoryControl()
		{
			InitializeComponent();
		}
	}
}
