// Stand-in for MaterialDesignThemes.Wpf.PopupBox: a toggle button (ToggleContent) that opens PopupContent in a popup
// and raises Opened/Closed; a button clicked in the popup closes it. A child written in XAML is the PopupContent.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace MaterialDesignThemes.Wpf;

[ContentProperty(nameof(PopupContent))]
public class PopupBox : ContentControl
{
    public static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register(
        nameof(PopupContent), typeof(object), typeof(PopupBox), new PropertyMetadata(null, (d, e) => ((PopupBox)d)._popup.Child = e.NewValue as UIElement));

    public static readonly DependencyProperty ToggleContentProperty = DependencyProperty.Register(
        nameof(ToggleContent), typeof(object), typeof(PopupBox), new PropertyMetadata("⋮", (d, e) => ((PopupBox)d)._toggle.Content = e.NewValue));

    public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register(
        nameof(IsPopupOpen), typeof(bool), typeof(PopupBox),
        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((PopupBox)d).OnIsPopupOpenChanged((bool)e.NewValue)));

    public static readonly RoutedEvent OpenedEvent = EventManager.RegisterRoutedEvent(
        nameof(Opened), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupBox));

    public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent(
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

    public object? ToggleContent
    {
        get => GetValue(ToggleContentProperty);
        set => SetValue(ToggleContentProperty, value);
    }

    public bool IsPopupOpen
    {
        get => (bool)GetValue(IsPopupOpenProperty);
        set => SetValue(IsPopupOpenProperty, value);
    }

    public event RoutedEventHandler Opened
    {
        add => AddHandler(OpenedEvent, value);
        remove => RemoveHandler(OpenedEvent, value);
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
        RaiseEvent(new RoutedEventArgs(open ? OpenedEvent : ClosedEvent, this));
    }
}
