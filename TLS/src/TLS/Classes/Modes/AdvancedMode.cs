/*
 * Holds the advanced-mode settings as change-notifying properties on a TlsDataObject. These cover
 * a collection of printed barcode labels, a template and an info label identified by Guid, a start
 * position, margins and display flags. The constructor tags the instance with
 * SettingsType.AdvancedMode. Each setter returns early on an unchanged value, so OnPropertyChanged
 * fires only on real changes.
 */
using System;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Labels;

namespace TLS.Classes.Modes;

public class AdvancedMode : TlsDataObject
{
    private bool _ghostLabelsVisible;
    private bool _infoLabelActive;
    private Guid _infoLabelId;
    private double _leftMargin;
    private bool _showNonPrintableArea;
    private string _showNonPrintableAreaFor;
    private int _startPosition;
    private Guid _templateId;
    private double _topMargin;

    public AdvancedMode()
    {
        // Setting SettingsType in the constructor gives every new instance the advanced-mode tag
        // before any other property is assigned.
        SettingsType = SettingsType.AdvancedMode;
    }

    /// <summary>
    /// Starts as an empty collection so Labels is non-null on a new instance; replacing it through
    /// the setter raises no change notification.
    /// </summary>
    public ItemsChangeObservableCollection<PrintedBarcodeLabel> Labels { get; set; } = new();

    public Guid TemplateId
    {
        get => _templateId;
        set
        {
            if (_templateId == value)
            {
                return;
            }

            _templateId = value;
            OnPropertyChanged();
        }
    }

    public int StartPosition
    {
        get => _startPosition;
        set
        {
            if (_startPosition == value)
            {
                return;
            }

            _startPosition = value;
            OnPropertyChanged();
        }
    }

    public double TopMargin
    {
        get => _topMargin;
        set
        {
            // A value within 0.001 of the current margin counts as unchanged. With _topMargin at
            // 5.0, assigning 5.0005 keeps 5.0 and raises no notification, while 5.002 is stored.
            if (Math.Abs(_topMargin - value) < 0.001)
            {
                return;
            }

            _topMargin = value;
            OnPropertyChanged();
        }
    }

    public double LeftMargin
    {
        get => _leftMargin;
        set
        {
            // Uses the same 0.001 tolerance as TopMargin, so sub-thousandth changes to the left
            // margin are dropped.
            if (Math.Abs(_leftMargin - value) < 0.001)
            {
                return;
            }

            _leftMargin = value;
            OnPropertyChanged();
        }
    }

    public bool GhostLabelsVisible
    {
        get => _ghostLabelsVisible;
        set
        {
            if (_ghostLabelsVisible == value)
            {
                return;
            }

            _ghostLabelsVisible = value;
            OnPropertyChanged();
        }
    }

    public bool ShowNonPrintableArea
    {
        get => _showNonPrintableArea;
        set
        {
            if (_showNonPrintableArea == value)
            {
                return;
            }

            _showNonPrintableArea = value;
            OnPropertyChanged();
        }
    }

    public string ShowNonPrintableAreaFor
    {
        get => _showNonPrintableAreaFor;
        set
        {
            if (_showNonPrintableAreaFor == value)
            {
                return;
            }

            _showNonPrintableAreaFor = value;
            OnPropertyChanged();
        }
    }

    public Guid InfoLabelId
    {
        get => _infoLabelId;
        set
        {
            if (_infoLabelId == value)
            {
                return;
            }

            _infoLabelId = value;
            OnPropertyChanged();
        }
    }

    public bool InfoLabelActive
    {
        get => _infoLabelActive;
        set
        {
            if (_infoLabelActive == value)
            {
                return;
            }

            _infoLabelActive = value;
            OnPropertyChanged();
        }
    }
}
