/*
 * A numeric up-down control for decimal values. Value is bounded by Minimum and Maximum, moved by
 * Step through the template's repeat buttons, and shown as FormattedText built with FormatString.
 * A Value change is clamped in its change callback, then formatted and reported through
 * ValueChanged. A FormattedText change is parsed back into Value by RaiseValueChangedEvent, so the
 * two properties keep each other in step. The typing and pasting handlers accept only digits, the
 * current culture's decimal separator and minus signs.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

// Disable warning: "XXX_Changed is never used"
#pragma warning disable CS0067
namespace TLS.XAML.Components;

public partial class DecimalUpDown
{
    #region Private attributes

    /// <summary>
    /// Found by name in OnApplyTemplate; they stay null if the template has no such parts, and then
    /// the buttons do nothing.
    /// </summary>
    private RepeatButton _downButton;
    private RepeatButton _upButton;

    #endregion

    #region Dependency Properties

    /// <summary>
    /// The defaults cover the whole decimal range, so nothing is clamped until bounds are set.
    /// </summary>
    public static readonly DependencyProperty MaximumProperty
        = DependencyProperty.Register("Maximum",
            typeof(decimal), typeof(DecimalUpDown),
            new UIPropertyMetadata(decimal.MaxValue));

    public decimal Maximum
    {
        get => (decimal)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    public static readonly DependencyProperty MinimumProperty
        = DependencyProperty.Register("Minimum",
            typeof(decimal), typeof(DecimalUpDown),
            new UIPropertyMetadata(decimal.MinValue));

    public decimal Minimum
    {
        get => (decimal)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public static readonly DependencyProperty FormattedTextProperty
        = DependencyProperty.Register("FormattedText",
            typeof(string), typeof(DecimalUpDown),
            new UIPropertyMetadata(string.Empty, (o, e) => { ((DecimalUpDown)o).RaiseValueChangedEvent(e); }));

    /// <summary>
    /// There is no CLR setter, but the property is writable through SetValue, which is how the
    /// control updates it.
    /// </summary>
    public string FormattedText => (string)GetValue(FormattedTextProperty);

    public static readonly DependencyProperty FormatStringProperty
        = DependencyProperty.Register("FormatString",
            typeof(string), typeof(DecimalUpDown),
            new UIPropertyMetadata(string.Empty));

    public string FormatString
    {
        get => (string)GetValue(FormatStringProperty);
        set => SetValue(FormatStringProperty, value);
    }

    /// <summary>
    /// The default is decimal.MinValue, the same as Minimum's default.
    /// </summary>
    public static readonly DependencyProperty ValueProperty
        = DependencyProperty.Register("Value",
            typeof(decimal), typeof(DecimalUpDown),
            new UIPropertyMetadata(decimal.MinValue, (o, args) =>
            {
                var ctrl = (DecimalUpDown)o;

                // Set value to minimum/maximum if the value is outside the allowed range
                var clamped = Math.Min(
                    Math.Max((decimal)args.NewValue, (decimal)ctrl.GetValue(MinimumProperty)),
                    (decimal)ctrl.GetValue(MaximumProperty));
                // A value outside the range is written back clamped, which runs this callback
                // again with an in-range value that then gets formatted and reported. Example:
                // with Minimum 0 and Maximum 10, setting 12 stores 10, and only the nested call
                // formats it and raises ValueChanged.
                if (clamped != (decimal)args.NewValue)
                {
                    ctrl.SetValue(ValueProperty, clamped);
                    return;
                }
                ctrl.SetValue(FormattedTextProperty, string.Format(ctrl.FormatString, args.NewValue));

                // Raise value changed routed event
                ctrl.RaiseValueChangedEvent(args);
            }));

    public decimal Value
    {
        get => (decimal)GetValue(ValueProperty);
        set
        {
            SetValue(ValueProperty, value);
            // Formatting again here updates FormattedText even when Value is unchanged and the
            // change callback does not run, for example after FormatString has changed.
            SetValue(FormattedTextProperty, string.Format(FormatString, Value));
        }
    }

    public static readonly DependencyProperty StepProperty
        = DependencyProperty.Register("Step",
            typeof(decimal), typeof(DecimalUpDown),
            new UIPropertyMetadata((decimal)0.1));

    public decimal Step
    {
        get => (decimal)GetValue(StepProperty);
        set => SetValue(StepProperty, value);
    }

    #endregion

    #region Constructors

    public DecimalUpDown()
    {
        InitializeComponent();
    }

    #endregion

    #region Events

    public event EventHandler<DependencyPropertyChangedEventArgs> ValueChanged;

    /// <summary>
    /// Handles changes from both Value and FormattedText. It turns the new value into text, removes
    /// every character except digits, the culture's decimal separator and minus, parses the rest,
    /// clamps it and writes both properties. Example, where the decimal separator is '.':
    /// FormattedText "2.5 mm" is stripped to "2.5", parsed to 2.5, and stored as Value.
    /// </summary>
    private void RaiseValueChangedEvent(DependencyPropertyChangedEventArgs e)
    {
#pragma warning disable 8604
        var strValue = $"{e.NewValue}";
#pragma warning restore 8604

        if (!string.IsNullOrEmpty(strValue))
        {
            strValue = Regex.Replace(strValue,
                $"[^0-9{Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)}-]", "");

            // Text that does not parse, such as a lone "-", ends here without raising
            // ValueChanged.
            if (!decimal.TryParse(strValue, out var decValue)) return;

            decValue = Math.Max(decValue, Minimum);
            decValue = Math.Min(decValue, Maximum);

            SetCurrentValue(FormattedTextProperty, string.Format(FormatString, decValue));
            // SetCurrentValue changes the value without replacing any binding set on these
            // properties.
            SetCurrentValue(ValueProperty, decValue);
        }

        ValueChanged?.Invoke(this, e);
    }

    #endregion

    //Lifecycle events

    #region Methods

    /// <summary>
    ///     This function is used to get access to the named parts in our control
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The template must name its buttons exactly like this for them to be wired up.
        _upButton = GetTemplateChild("PART_UpButton") as RepeatButton;
        _downButton = GetTemplateChild("PART_DownButton") as RepeatButton;
        if (_upButton != null) _upButton.Click += btup_Click;
        if (_downButton != null) _downButton.Click += btdown_Click;
    }

    /// <summary>
    ///     When the increment/up button is clicked.
    ///     Increase the value by Step amount..
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btup_Click(object sender, RoutedEventArgs e)
    {
        // The step is skipped rather than clamped. With Value 9.95, Step 0.1 and Maximum 10, the
        // sum 10.05 is too large, so Value stays 9.95.
        if (Value + Step <= Maximum) Value += Step;
    }

    /// <summary>
    ///     When the decrement/down button is clicked.
    ///     Decrease the value by Step amount.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btdown_Click(object sender, RoutedEventArgs e)
    {
        // Like the up button, the step is skipped if it would fall below Minimum.
        if (Value - Step >= Minimum) Value -= Step;
    }

    private static bool IsTextAllowed(string text)
    {
        // The anchors and '+' require every character, and at least one, to be a digit, the
        // culture's decimal separator or a minus sign.
        var regex = new Regex(
            $"^[0-9{Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)}-]+$");

        return regex.IsMatch(text.ToUpper());
    }

    private void TextBox_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // Marking the event handled drops the typed characters before they reach the text box.
        e.Handled = !IsTextAllowed(e.Text);
    }

    private void TextBox_OnPasting(object sender, DataObjectPastingEventArgs e)
    {
        if (e.DataObject.GetDataPresent(typeof(string)))
        {
            var text = (string)e.DataObject.GetData(typeof(string));

            if (!IsTextAllowed(text))
                e.CancelCommand();
        }
        else
        {
            // Paste data that is not text is always refused.
            e.CancelCommand();
        }
    }

    #endregion
}
