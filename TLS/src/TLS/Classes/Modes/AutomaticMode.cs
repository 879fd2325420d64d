/*
 * Holds the settings of the automatic labelling mode as bindable properties. Each setter stores
 * its value and raises PropertyChanged only when the value really changes. The constructor tags
 * the object as SettingsType.AutomaticMode and seeds 30 label letters. CustomText works only as an
 * input: it turns an assigned OldCustomText into a label description and keeps just the resulting
 * id in LabelDescriptionId.
 */
using System;
using System.Collections.Generic;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Modes;

public class AutomaticMode : TlsDataObject
{
    private AdvancedOptions _advancedOptions;
    private Guid _alignmentId;
    private Guid _borderStyleId;
    private Guid _colorStyleId;
    private bool _ghostLabelsVisible;
    private bool _infoLabelActive;
    private Guid _infoLabelId;
    private double _leftMargin;
    /// <summary>
    /// Keyed by position. It starts empty and the constructor fills it, but the LabelLetters setter
    /// can replace the whole dictionary.
    /// </summary>
    private Dictionary<int, LabelLetter> _labelLetters = new Dictionary<int, LabelLetter>();
    private string _mediaType;
    private long _numberOfLabels;
    private bool _showNonPrintableArea;
    private string _showNonPrintableAreaFor;
    private int _startPosition;
    private Guid _templateId;
    private double _topMargin;
    private Guid _labelDescriptionId;

    /// <summary>
    /// Seeds keys 0 to 29, each holding a variable letter whose text is "L", so a fresh instance
    /// always has 30 entries until LabelLetters is assigned.
    /// </summary>
    public AutomaticMode()
    {
        SettingsType = SettingsType.AutomaticMode;
        for (var a = 0; a < 30; a++)
        {
            _labelLetters.Add(a, new LabelLetter() { Text = "L", Mode = LabelLetterMode.Variable });
        }
    }

    public Guid AlignmentId
    {
        get => _alignmentId;
        set
        {
            if (_alignmentId == value) return;
            _alignmentId = value;
            OnPropertyChanged();
        }
    }

    public AdvancedOptions AdvancedOptions
    {
        get => _advancedOptions;
        set
        {
            // The check compares references, so assigning a different AdvancedOptions object with
            // equal contents still raises PropertyChanged.
            if (_advancedOptions == value) return;
            _advancedOptions = value;
            OnPropertyChanged();
        }
    }

    public Guid ColorStyleId
    {
        get => _colorStyleId;
        set
        {
            if (_colorStyleId == value) return;
            _colorStyleId = value;
            OnPropertyChanged();
        }
    }

    public Guid BorderStyleId
    {
        get => _borderStyleId;
        set
        {
            if (_borderStyleId == value) return;
            _borderStyleId = value;
            OnPropertyChanged();
        }
    }

    public Guid TemplateId
    {
        get => _templateId;
        set
        {
            if (_templateId == value) return;
            _templateId = value;
            OnPropertyChanged();
        }
    }

    public Guid InfoLabelId
    {
        get => _infoLabelId;
        set
        {
            if (_infoLabelId == value) return;
            _infoLabelId = value;
            OnPropertyChanged();
        }
    }

    public Guid LabelDescriptionId
    {
        get => _labelDescriptionId;
        set
        {
            if (_labelDescriptionId == value) return;
            _labelDescriptionId = value;
            OnPropertyChanged();
        }
    }

    public bool InfoLabelActive
    {
        get => _infoLabelActive;
        set
        {
            if (_infoLabelActive == value) return;
            _infoLabelActive = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The getter always returns null, so reading the property never gives back what was assigned.
    /// A non-null value is imported through InitService.ImportOldCustomText, blocking on its task
    /// via Result. When that call returns a result, its data Guid becomes LabelDescriptionId; a
    /// null result leaves the id unchanged.
    /// </summary>
    public OldCustomText CustomText
    {
        get => null;
        set
        {
            if (value != null)
            {
                var result = InitService.ImportOldCustomText(value).Result;
                if (result != null)
                    LabelDescriptionId = result.Data.Guid;
            }
        }
    }

    public string MediaType
    {
        get => _mediaType;
        set
        {
            if (_mediaType == value) return;
            _mediaType = value;
            OnPropertyChanged();
        }
    }

    public long NumberOfLabels
    {
        get => _numberOfLabels;
        set
        {
            if (_numberOfLabels == value) return;
            _numberOfLabels = value;
            OnPropertyChanged();
        }
    }

    public int StartPosition
    {
        get => _startPosition;
        set
        {
            if (_startPosition == value) return;
            _startPosition = value;
            OnPropertyChanged();
        }
    }

    public double TopMargin
    {
        get => _topMargin;
        set
        {
            // Differences under 0.001 count as equal and raise nothing: setting 10.0005 while 10.0
            // is stored keeps 10.0.
            if (Math.Abs(_topMargin - value) < 0.001) return;
            _topMargin = value;
            OnPropertyChanged();
        }
    }

    public double LeftMargin
    {
        get => _leftMargin;
        set
        {
            // Uses the same 0.001 tolerance as TopMargin.
            if (Math.Abs(_leftMargin - value) < 0.001) return;
            _leftMargin = value;
            OnPropertyChanged();
        }
    }

    public bool GhostLabelsVisible
    {
        get => _ghostLabelsVisible;
        set
        {
            if (_ghostLabelsVisible == value) return;
            _ghostLabelsVisible = value;
            OnPropertyChanged();
        }
    }

    public bool ShowNonPrintableArea
    {
        get => _showNonPrintableArea;
        set
        {
            if (_showNonPrintableArea == value) return;
            _showNonPrintableArea = value;
            OnPropertyChanged();
        }
    }

    public string ShowNonPrintableAreaFor
    {
        get => _showNonPrintableAreaFor;
        set
        {
            // Strings compare by value, so assigning equal text again raises nothing.
            if (_showNonPrintableAreaFor == value) return;
            _showNonPrintableAreaFor = value;
            OnPropertyChanged();
        }
    }

    public Dictionary<int, LabelLetter> LabelLetters
    {
        get => _labelLetters;
        set
        {
            // Reference check only. A new dictionary replaces the 30 constructor defaults
            // entirely, even if it holds the same entries. Changes made inside the dictionary
            // raise no PropertyChanged.
            if (_labelLetters == value) return;
            _labelLetters = value;
            OnPropertyChanged();
        }
    }

}
