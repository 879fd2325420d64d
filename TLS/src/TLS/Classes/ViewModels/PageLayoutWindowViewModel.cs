/*
 * Holds the left and top margins plus a start position and its upper limit for the page layout
 * window, notifying the view whenever one of them changes.
 */
using System;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// ViewModel für das Window, welches zum Anpassen des Labels dient, sowie Seitenlayout und Randabstände.
/// </summary>
public class PageLayoutWindowViewModel : BaseViewModel
{
    private double _leftMarginValue;

    private int _maxStartPosition;

    private int _startPosition;

    private double _topMarginValue;

    public double LeftMarginValue
    {
        get => _leftMarginValue;
        set
        {
            // Differences under 0.001 count as equal, so 10.0 to 10.0005 raises nothing;
            // TopMarginValue uses the same tolerance.
            if (Math.Abs(_leftMarginValue - value) < 0.001)
                return;
            _leftMarginValue = value;
            OnPropertyChanged();
        }
    }

    public double TopMarginValue
    {
        get => _topMarginValue;
        set
        {
            if (Math.Abs(_topMarginValue - value) < 0.001)
                return;
            _topMarginValue = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Stored as given; nothing in this class compares it with MaxStartPosition or with zero.
    /// </summary>
    public int StartPosition
    {
        get => _startPosition;
        set
        {
            if (_startPosition == value)
                return;
            _startPosition = value;
            OnPropertyChanged();
        }
    }

    public int MaxStartPosition
    {
        get => _maxStartPosition;
        set
        {
            if (_maxStartPosition == value)
                return;
            _maxStartPosition = value;
            OnPropertyChanged();
        }
    }
}
