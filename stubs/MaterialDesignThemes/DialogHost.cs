// Stand-in for MaterialDesignThemes.Wpf.DialogHost: only the members the program uses. A DialogHost shows its Content
// and, while a dialog is open, lays a dimmed overlay with the dialog content over it. Show finds the loaded host by
// Identifier; the returned task completes with the parameter given to CloseDialogCommand or DialogSession.Close.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf;

public delegate void DialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventArgs);

public delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs eventArgs);

public class DialogHost : ContentControl
{
    public static readonly RoutedCommand CloseDialogCommand = new(nameof(CloseDialogCommand), typeof(DialogHost));

    public static readonly DependencyProperty IdentifierProperty = DependencyProperty.Register(
        nameof(Identifier), typeof(object), typeof(DialogHost));

    public static readonly DependencyProperty DialogContentProperty = DependencyProperty.Register(
        nameof(DialogContent), typeof(object), typeof(DialogHost));

    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
        nameof(IsOpen), typeof(bool), typeof(DialogHost));

    private static readonly List<DialogHost> LoadedInstances = new();

    private DialogSession? _session;
    private TaskCompletionSource<object?>? _result;
    private DialogClosingEventHandler? _closingHandler;
    private IInputElement? _focusBeforeOpen;

    static DialogHost()
    {
        // One template for all hosts: the content, and above it the overlay that is visible while a dialog is open.
        var grid = new FrameworkElementFactory(typeof(Grid));
        var content = new FrameworkElementFactory(typeof(ContentPresenter));
        grid.AppendChild(content);

        var overlay = new FrameworkElementFactory(typeof(Border));
        overlay.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
        overlay.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding(nameof(IsOpen))
        {
            RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
            Converter = new BooleanToVisibilityConverter()
        });
        var card = new FrameworkElementFactory(typeof(Border));
        card.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
        card.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        card.SetValue(Border.BackgroundProperty, SystemColors.WindowBrush);
        card.SetValue(TextElement.ForegroundProperty, SystemColors.WindowTextBrush);
        card.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
        var dialogContent = new FrameworkElementFactory(typeof(ContentPresenter));
        dialogContent.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(DialogContentProperty));
        card.AppendChild(dialogContent);
        overlay.AppendChild(card);
        grid.AppendChild(overlay);

        TemplateProperty.OverrideMetadata(typeof(DialogHost),
            new FrameworkPropertyMetadata(new ControlTemplate(typeof(DialogHost)) { VisualTree = grid }));
    }

    public DialogHost()
    {
        Loaded += (_, _) => LoadedInstances.Add(this);
        Unloaded += (_, _) => LoadedInstances.Remove(this);
        CommandBindings.Add(new CommandBinding(CloseDialogCommand,
            (_, e) => _session?.Close(e.Parameter),
            (_, e) => e.CanExecute = _session != null));
    }

    public object? Identifier
    {
        get => GetValue(IdentifierProperty);
        set => SetValue(IdentifierProperty, value);
    }

    public object? DialogContent
    {
        get => GetValue(DialogContentProperty);
        set => SetValue(DialogContentProperty, value);
    }

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    /// <summary>Raised before an open dialog closes; a handler may cancel it.</summary>
    public event DialogClosingEventHandler? DialogClosing;

    public static Task<object?> Show(object content, object dialogIdentifier)
    {
        return Show(content, dialogIdentifier, null, null);
    }

    public static Task<object?> Show(object content, object dialogIdentifier, DialogOpenedEventHandler? openedEventHandler)
    {
        return Show(content, dialogIdentifier, openedEventHandler, null);
    }

    public static Task<object?> Show(object content, object dialogIdentifier, DialogOpenedEventHandler? openedEventHandler,
        DialogClosingEventHandler? closingEventHandler)
    {
        ArgumentNullException.ThrowIfNull(content);
        var host = LoadedInstances.FirstOrDefault(h => Equals(h.Identifier, dialogIdentifier))
                   ?? throw new InvalidOperationException($"No loaded DialogHost has the Identifier '{dialogIdentifier}'.");
        return host.ShowInternal(content, openedEventHandler, closingEventHandler);
    }

    private Task<object?> ShowInternal(object content, DialogOpenedEventHandler? openedEventHandler,
        DialogClosingEventHandler? closingEventHandler)
    {
        if (_session != null)
        {
            throw new InvalidOperationException("DialogHost is already open.");
        }

        _result = new TaskCompletionSource<object?>();
        var task = _result.Task;
        _closingHandler = closingEventHandler;
        _focusBeforeOpen = Keyboard.FocusedElement;
        _session = new DialogSession(this, content);
        DialogContent = content;
        IsOpen = true;
        CommandManager.InvalidateRequerySuggested();

        // CloseDialogCommand is routed from the focused element, so focus moves into the dialog.
        if (content is UIElement element)
        {
            // At Loaded priority, after layout has put the content into the visual tree.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () => element.MoveFocus(new TraversalRequest(FocusNavigationDirection.First)));
        }

        // The handler may close the dialog at once (Session.Close), which clears _result.
        openedEventHandler?.Invoke(this, new DialogOpenedEventArgs(_session));
        return task;
    }

    internal void Close(DialogSession session, object? parameter)
    {
        if (session != _session)
        {
            return;
        }

        var closing = new DialogClosingEventArgs(session, parameter);
        _closingHandler?.Invoke(this, closing);
        DialogClosing?.Invoke(this, closing);
        if (closing.IsCancelled)
        {
            return;
        }

        var result = _result!;
        _session = null;
        _result = null;
        _closingHandler = null;
        session.IsEnded = true;
        IsOpen = false;
        DialogContent = null;
        // As MaterialDesignThemes does, focus returns to where it was, so CloseDialogCommand sent from code
        // afterwards still reaches a dialog underneath (e.g. the licence dialog after its message box).
        _focusBeforeOpen?.Focus();
        _focusBeforeOpen = null;
        CommandManager.InvalidateRequerySuggested();
        result.TrySetResult(parameter);
    }
}
