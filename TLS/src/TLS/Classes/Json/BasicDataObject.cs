/*
 * Holds the kind, identity, name and metadata list shared by saved objects. Each setter ignores an
 * equal value and otherwise stores it and raises PropertyChanged through OnPropertyChanged.
 */
using System;
using TLS.Classes.Helpers;
using TLS.Classes.Meta;

namespace TLS.Classes.Json;

/// <summary>
/// Common data of every saved object: its kind, identity, name and descriptive metadata.
/// </summary>
public class BasicDataObject : NotifyPropertyChanged, IHasMetaData
{
    /// <summary>
    /// Each new instance gets a fresh Guid, which the setter can replace, for example with a stored
    /// one.
    /// </summary>
    private Guid _guid = Guid.NewGuid();
    private ItemsChangeObservableCollection<MetaData> _metaData = new();
    private string _name = string.Empty;
    /// <summary>
    /// Stays Unknown until a derived constructor, such as LabelDescription's, sets its own type.
    /// </summary>
    private SettingsType _settingsType = SettingsType.Unknown;

    public SettingsType SettingsType
    {
        get => _settingsType;
        set
        {
            if (_settingsType == value)
            {
                return;
            }

            _settingsType = value;
            OnPropertyChanged();
        }
    }

    public Guid Guid
    {
        get => _guid;
        set
        {
            if (_guid == value)
            {
                return;
            }

            _guid = value;
            OnPropertyChanged();
        }
    }

    public string Name
    {
        get => _name;
        set
        {
            if (_name == value)
            {
                return;
            }

            _name = value;
            OnPropertyChanged();
        }
    }

    public ItemsChangeObservableCollection<MetaData> MetaData
    {
        get => _metaData;
        set
        {
            // The comparison is by reference, so a different collection with the same contents
            // still replaces it and raises the change.
            if (_metaData == value)
            {
                return;
            }

            _metaData = value;
            OnPropertyChanged();
        }
    }
}
