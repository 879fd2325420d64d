/*
 * Keeps one PaperSize string in step with three radio options: a predefined PdfSharp page size,
 * continuous paper with a width, or a custom width and height. The constructor parses an incoming
 * string into the matching option and values. After that, checking an option or editing its
 * numbers rewrites PaperSize: the enum name, the width alone, or "WxH". ContinousPaper is true
 * only while the continuous option is the one selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PdfSharp;
using TLS.Classes.Extensions;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dieses ViewModel behandelt den ComboBox ausgeüllten EditText für die Papiergröße.
/// Die Größe wird im Dialog mit in Millimeter angegeben und mit der zurückgegebenen Property PaperSize in Millimeter gesetzt.
/// </summary>
public class PaperSizeViewModel : BaseViewModel
{
    private bool _continousPaper;
    private bool _continousPaperSizeChecked;
    private decimal _continousPaperWidthValue;
    private bool _customPaperSizeChecked;
    private decimal _customPaperSizeHeightValue;
    private decimal _customPaperSizeWidthValue;
    private string _paperSize;

    private bool _predefinedPaperSizeChecked;

    private PageSize _predefinedPaperSizeValue;

    /// <summary>
    /// Leaves every option unchecked, all sizes zero and PaperSize null.
    /// </summary>
    public PaperSizeViewModel()
    {
    }

    public PaperSizeViewModel(bool continousPaper, string paperSize)
    {
        // The raw string is kept first, so input that fits no branch below, e.g. "foo", stays in
        // PaperSize with no option checked.
        PaperSize = paperSize;

        if (continousPaper)
        {
            // Checking comes before the width so the check setter writes "0" first and the width
            // setter then overwrites it, e.g. "80" ends as PaperSize "80". A parsed width of 0
            // leaves the "0" from the check setter.
            ContinousPaper = true;
            ContinousPaperSizeChecked = true;
            // 210 is passed to ToDecimal as its second argument; the custom branch passes 210 and
            // 297 the same way.
            ContinousPaperWidthValue = paperSize.ToDecimal(210m).Result;
        }
        else
        {
            // Checked first, then the value: for "A4" the check setter briefly writes the name of
            // the field's initial enum value, and assigning A4 then writes "A4" back.
            if (Enum.TryParse(paperSize, out PageSize pagesize))
            {
                PredefinedPaperSizeChecked = true;
                ContinousPaper = false;
                // FirstOrDefault yields the enum's default value when the parsed value is not one
                // of PageSizes.
                PredefinedPaperSizeValue = PageSizes.FirstOrDefault(item => item == pagesize);
            }
            else if (paperSize?.ToLower().Contains("x") == true)
            {
                ContinousPaper = false;
                ContinousPaperSizeChecked = false;
                CustomPaperSizeChecked = true;
                // Splits only at the first x after lower-casing, so "100X50" gives "100" and "50"
                // and the trailing part keeps any further x. Checking first gives "0x0", then the
                // width gives "100x0" and the height "100x50".
                var wh = paperSize.ToLower().Split('x', 2);
                CustomPaperSizeWidthValue = wh[0].ToDecimal(210m).Result;
                CustomPaperSizeHeightValue = wh[1].ToDecimal(297m).Result;
            }
        }
    }

    public bool ContinousPaper
    {
        get => _continousPaper;
        set
        {
            if (_continousPaper == value)
                return;
            _continousPaper = value;
            OnPropertyChanged();
        }
    }

    public string PaperSize
    {
        get => _paperSize;
        set
        {
            if (_paperSize == value)
                return;
            _paperSize = value;
            OnPropertyChanged();
        }
    }

    public bool PredefinedPaperSizeChecked
    {
        get => _predefinedPaperSizeChecked;
        set
        {
            if (_predefinedPaperSizeChecked == value)
                return;
            _predefinedPaperSizeChecked = value;
            // Only on check: the radio group unchecks the old option too, in either order.
            if (value)
            {
                PaperSize = PredefinedPaperSizeValue.ToString();
                ContinousPaper = false;
            }
            OnPropertyChanged();
        }
    }

    public bool ContinousPaperSizeChecked
    {
        get => _continousPaperSizeChecked;
        set
        {
            if (_continousPaperSizeChecked == value)
                return;
            _continousPaperSizeChecked = value;
            // Only on check (see above); PaperSize becomes the width, as the width setter writes it.
            if (value)
            {
                // Invariant culture keeps a dot as the decimal separator whatever the UI culture,
                // e.g. 80.5 becomes "80.5" and not "80,5".
                PaperSize = Convert.ToString(ContinousPaperWidthValue, CultureInfo.InvariantCulture) ?? "";
                ContinousPaper = true;
            }
            OnPropertyChanged();
        }
    }

    public decimal ContinousPaperWidthValue
    {
        get => _continousPaperWidthValue;
        set
        {
            if (_continousPaperWidthValue == value)
                return;
            _continousPaperWidthValue = value;

            // Only the selected option writes PaperSize, so editing the width of an unselected
            // option leaves the current PaperSize alone.
            if (_continousPaperSizeChecked)
                PaperSize = Convert.ToString(ContinousPaperWidthValue, CultureInfo.InvariantCulture) ?? "";
            OnPropertyChanged();
        }
    }

    public bool CustomPaperSizeChecked
    {
        get => _customPaperSizeChecked;
        set
        {
            if (_customPaperSizeChecked == value)
                return;
            _customPaperSizeChecked = value;
            if (value)
            {
                // Produces the "WxH" form that the constructor's x branch reads back, e.g. 100 and
                // 50 give "100x50".
                PaperSize = Convert.ToString(CustomPaperSizeWidthValue, CultureInfo.InvariantCulture) + "x" +
                            Convert.ToString(CustomPaperSizeHeightValue, CultureInfo.InvariantCulture);
                ContinousPaper = false;
            }
            OnPropertyChanged();
        }
    }

    public decimal CustomPaperSizeWidthValue
    {
        get => _customPaperSizeWidthValue;
        set
        {
            if (_customPaperSizeWidthValue == value)
                return;
            _customPaperSizeWidthValue = value;
            if (_customPaperSizeChecked)
                PaperSize = Convert.ToString(CustomPaperSizeWidthValue, CultureInfo.InvariantCulture) + "x" +
                            Convert.ToString(CustomPaperSizeHeightValue, CultureInfo.InvariantCulture);
            OnPropertyChanged();
        }
    }

    public decimal CustomPaperSizeHeightValue
    {
        get => _customPaperSizeHeightValue;
        set
        {
            if (_customPaperSizeHeightValue == value)
                return;
            _customPaperSizeHeightValue = value;
            if (_customPaperSizeChecked)
                PaperSize = Convert.ToString(CustomPaperSizeWidthValue, CultureInfo.InvariantCulture) + "x" +
                            Convert.ToString(CustomPaperSizeHeightValue, CultureInfo.InvariantCulture);
            OnPropertyChanged();
        }
    }

    public PageSize PredefinedPaperSizeValue
    {
        get => _predefinedPaperSizeValue;
        set
        {
            if (_predefinedPaperSizeValue == value)
                return;
            _predefinedPaperSizeValue = value;
            // Like the numeric setters, this rewrites PaperSize only while the predefined option
            // is checked.
            if (_predefinedPaperSizeChecked)
                PaperSize = value.ToString();
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lists every PageSize except Undefined and builds the sequence anew on each read.
    /// </summary>
    public IEnumerable<PageSize> PageSizes => Enum.GetValues(typeof(PageSize)).Cast<PageSize>().Where(ps => ps != PageSize.Undefined);
}
