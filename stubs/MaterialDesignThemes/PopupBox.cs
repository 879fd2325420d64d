// Stand-in for MaterialDesignThemes.Wpf.PopupBox: a toggle button that opens PopupContent in a popup and raises Closed
// when it closes; a button clicked in the popup closes it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MaterialDesignThemes.Wpf;

public class PopupBox : ContentControl
{
    private static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register(
        nameof(PopupContent), typeof(object), typeof(PopupBox), new PropertyMetadata(null, (d, e) => ((PopupBox)d)._popup.Child = e.NewValue as UIElement));

    private static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register(
        nameof(IsPopupOpen), typeof(bool), typeof(PopupBox),
        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((PopupBox)d).OnIsPopupOpenChanged((bool)e.NewValue)));

    private static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent(
        nameof(Closed), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupBox));

    private readonly ToggleButton _toggle = new() { Content = "⋮" };
    private readonly Popup _popup = new() { StaysOpen = false };

    public PopupBox()
    {
        _popup.PlacementTarget = _toggle;
        _toggle.Checked += (_, _) => IsPopupOpen = true;
        _toggle.Unchecked += (_, _) => IsPopupOpen = false;
        _popup.Closed += (_, _) => IsPopupOpen = false;
        // As in the library, a button clicked in the popup content closes the popup.
        _popup.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((_, _) => IsPopupOpen = false));
        var panel = new Grid();
        panel.Children.Add(_toggle);
        panel.Children.Add(_popup);
        Content = panel;
    }

    public object? PopupContent
    {
        get => GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }

    /// <summary>
    /// Private here, whereas the library's IsPopupOpen is public and bindable.
    /// </summary>
    private bool IsPopupOpen
    {
        get => (bool)GetValue(IsPopupOpenProperty);
        set => SetValue(IsPopupOpenProperty, value);
    }

    public event RoutedEventHandler Closed
    {
        add => AddHandler(ClosedEvent, value);
        remove => RemoveHandler(ClosedEvent, value);
    }

    private void OnIsPopupOpenChanged(bool open)
    {
        _toggle.IsChecked = open;
        _popup.IsOpen = open;
        if (!open)
        {
            // Only Closed is raised here; the library also raises Opened.
            RaiseEvent(new RoutedEventArgs(ClosedEvent, this));
        }
    }
}
