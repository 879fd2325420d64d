/*
 * Holds the user's settings: window placement, theme, proxy, language choice, splitter positions,
 * printer calibrations, licence data, colour history, log level and a list of recently used
 * documents. Most properties keep a backing field and raise PropertyChanged only when the value
 * really changes. The constructor marks the object as the settings kind and subscribes to language
 * changes so that bindings refresh. The recent-documents list is changed through
 * AddLastUsedDocument and RemoveLastUsedDocument. These methods rebuild the collection newest
 * first and raise the notification themselves. Setting LogLevel also re-initialises logging before
 * its notification is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using TLS.Classes.Helpers;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.WelcomePage;

namespace TLS.Classes.Json
{
    /// <summary>
    /// User settings persisted as JSON. Every setter raises PropertyChanged only when the value
    /// really changes, so bindings and saves are not triggered by redundant writes.
    /// </summary>
    public class UserSettings : TlsDataObject
    {
        #region Projections

        /// <summary>
        /// The main window position and size start at 0 until set, and the setters accept any int,
        /// negative values included.
        /// </summary>
        private int _mainWindowLeft;
        private int _mainWindowTop;
        private int _mainWindowWidth;
        private int _mainWindowHeight;
        private WindowState _mainWindowState;
        private BaseTheme _theme;
        /// <summary>
        /// New instances start with an empty ProxyServerSettings object instead of null. A null is
        /// stored only if the setter is given one.
        /// </summary>
        private ProxyServerSettings _proxyServerSettings = new ProxyServerSettings();
        private bool _languageAutoDetect = true;
        private Guid? _languageId;
        /// <summary>
        /// The splitter fields start at default(GridLength) until a position is set.
        /// </summary>
        private GridLength _automaticModeSplitterPosition;
        private GridLength _advancedModeSplitterPosition;
        /// <summary>
        /// The list fields start empty rather than null, so callers can read and add to them
        /// without a null check on a fresh instance.
        /// </summary>
        private List<PrinterCalibration> _printerCalibration = new List<PrinterCalibration>();
        private List<WelcomePageItemSetting> _welcomePageItemSettings = new List<WelcomePageItemSetting>();
        private bool _templateEditorShowNonPrintableArea;
        private string? _templateEditorShowNonPrintableAreaFor;
        private ItemsChangeObservableCollection<LastUsedDocument> _lastUsedDocuments = new ItemsChangeObservableCollection<LastUsedDocument>();
        private string? _activation;
        private string? _license;
        /// <summary>
        /// Colours come from the WPF media namespace, which is the one imported above.
        /// </summary>
        private List<System.Windows.Media.Color> _colorPickerHistory = new List<System.Windows.Media.Color>();
        private GridLength _colorStylesEditorSplitterPosition;
        private GridLength _borderStylesEditorPreviewSplitterPosition;
        private GridLength _borderStylesEditorSplitterPosition;
        private GridLength _templatesEditorSplitterPosition;
        private GridLength _infoLabelEditorSplitterPosition;
        private GridLength _labelDescriptionsEditorSplitterPosition;
        /// <summary>
        /// The first label selection dialog starts at 800 by 600. These are the only size fields
        /// with a non-zero starting value.
        /// </summary>
        private int _firstLabelSelectionDialogHeight = 600;
        private int _firstLabelSelectionDialogWidth = 800;
        private DateTime? _licenseFreeUpdatesUntil;
        private GridLength _templatesEditorPreviewSplitterPosition;
        /// <summary>
        /// A null level is a valid value and is passed on to LogService.Init like any other.
        /// </summary>
        private int? _logLevel;

        #endregion

        /// <summary>
        /// Each instance subscribes to the static LanguageChanged event here, and nothing in this
        /// class unsubscribes it.
        /// </summary>
        public UserSettings()
        {
            // The base object is tagged as the Settings kind before any property is set.
            SettingsType = SettingsType.Settings;

            // Raising PropertyChanged with a null name tells bindings that every property changed,
            // so all localized texts bound to these settings refresh after a language switch.
            LanguageStatics.LanguageChanged += (_, _) =>
            {
                OnPropertyChanged(null);
            };
        }


        public int MainWindowLeft
        {
            get => _mainWindowLeft;
            set
            {
                // Example: setting 100 when the field already holds 100 returns here without
                // notifying. Setting 120 stores it and raises PropertyChanged.
                if (_mainWindowLeft == value) return;
                _mainWindowLeft = value;
                OnPropertyChanged();
            }
        }

        public int MainWindowTop
        {
            get => _mainWindowTop;
            set
            {
                if (_mainWindowTop == value) return;
                _mainWindowTop = value;
                OnPropertyChanged();
            }
        }

        public int MainWindowWidth
        {
            get => _mainWindowWidth;
            set
            {
                if (_mainWindowWidth == value) return;
                _mainWindowWidth = value;
                OnPropertyChanged();
            }
        }

        public int MainWindowHeight
        {
            get => _mainWindowHeight;
            set
            {
                if (_mainWindowHeight == value) return;
                _mainWindowHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Any WindowState is stored as given, including Minimized. The class applies no
        /// restriction.
        /// </summary>
        public WindowState MainWindowState
        {
            get => _mainWindowState;
            set
            {
                if (_mainWindowState == value) return;
                _mainWindowState = value;
                OnPropertyChanged();
            }
        }

        public BaseTheme Theme
        {
            get => _theme;
            set
            {
                if (_theme == value) return;
                _theme = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Edits to properties of the existing ProxyServerSettings object do not pass through this
        /// setter, so they raise no notification here.
        /// </summary>
        public ProxyServerSettings ProxyServerSettings
        {
            get => _proxyServerSettings;
            set
            {
                if (_proxyServerSettings == value) return;
                _proxyServerSettings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The attribute does not initialise the field, so the field starts true as well: new settings
        /// detect the language until one is picked.
        /// </summary>
        [DefaultValue(true)]
        public bool LanguageAutoDetect
        {
            get => _languageAutoDetect;
            set
            {
                if (_languageAutoDetect == value) return;
                _languageAutoDetect = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Nullable Guid equality compares values, so null against null is no change and no
        /// notification is raised.
        /// </summary>
        public Guid? LanguageId
        {
            get => _languageId;
            set
            {
                if (_languageId == value) return;
                _languageId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GridLength equality compares both the number and the unit type, so a value of 1 star
        /// differs from 1 pixel and raises a notification.
        /// </summary>
        public GridLength AutomaticModeSplitterPosition
        {
            get => _automaticModeSplitterPosition;
            set
            {
                if (_automaticModeSplitterPosition == value) return;
                _automaticModeSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength AdvancedModeSplitterPosition
        {
            get => _advancedModeSplitterPosition;
            set
            {
                if (_advancedModeSplitterPosition == value) return;
                _advancedModeSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength ColorStylesEditorSplitterPosition
        {
            get => _colorStylesEditorSplitterPosition;
            set
            {
                if (_colorStylesEditorSplitterPosition == value) return;
                _colorStylesEditorSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength BorderStylesEditorSplitterPosition
        {
            get => _borderStylesEditorSplitterPosition;
            set
            {
                if (_borderStylesEditorSplitterPosition == value) return;
                _borderStylesEditorSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength TemplatesEditorSplitterPosition
        {
            get => _templatesEditorSplitterPosition;
            set
            {
                if (_templatesEditorSplitterPosition == value) return;
                _templatesEditorSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength InfoLabelEditorSplitterPosition
        {
            get => _infoLabelEditorSplitterPosition;
            set
            {
                if (_infoLabelEditorSplitterPosition == value) return;
                _infoLabelEditorSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength LabelDescriptionsEditorSplitterPosition
        {
            get => _labelDescriptionsEditorSplitterPosition;
            set
            {
                if (_labelDescriptionsEditorSplitterPosition == value) return;
                _labelDescriptionsEditorSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength TemplatesEditorPreviewSplitterPosition
        {
            get => _templatesEditorPreviewSplitterPosition;
            set
            {
                if (_templatesEditorPreviewSplitterPosition == value) return;
                _templatesEditorPreviewSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        public GridLength BorderStylesEditorPreviewSplitterPosition
        {
            get => _borderStylesEditorPreviewSplitterPosition;
            set
            {
                if (_borderStylesEditorPreviewSplitterPosition == value) return;
                _borderStylesEditorPreviewSplitterPosition = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Equality here compares list references, so changing items in the same list raises no
        /// notification.
        /// </summary>
        public List<PrinterCalibration> PrinterCalibration
        {
            get => _printerCalibration;
            set
            {
                if (_printerCalibration == value) return;
                _printerCalibration = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like PrinterCalibration, this compares list references, so edits inside the current list
        /// go unannounced.
        /// </summary>
        public List<WelcomePageItemSetting> WelcomePageItemSettings
        {
            get => _welcomePageItemSettings;
            set
            {
                if (_welcomePageItemSettings == value) return;
                _welcomePageItemSettings = value;
                OnPropertyChanged();
            }
        }

        public bool TemplateEditorShowNonPrintableArea
        {
            get => _templateEditorShowNonPrintableArea;
            set
            {
                if (_templateEditorShowNonPrintableArea == value) return;
                _templateEditorShowNonPrintableArea = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so changing only the letter case
        /// counts as a change.
        /// </summary>
        public string? TemplateEditorShowNonPrintableAreaFor
        {
            get => _templateEditorShowNonPrintableAreaFor;
            set
            {
                if (_templateEditorShowNonPrintableAreaFor == value) return;
                _templateEditorShowNonPrintableAreaFor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An auto-property with no backing field and no change notification. It is null unless
        /// something assigns it.
        /// </summary>
        public List<OldCustomText>? CustomTexts { get; set; }

        public ItemsChangeObservableCollection<LastUsedDocument> LastUsedDocuments
        {
            get => _lastUsedDocuments;
            set
            {
                // Equals on a collection compares references, so assigning a collection with the
                // same contents still counts as a change.
                if (Equals(_lastUsedDocuments, value)) return;
                _lastUsedDocuments = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Activation and License are stored exactly as given. This class does not check or
        /// interpret their contents.
        /// </summary>
        public string? Activation
        {
            get => _activation;
            set
            {
                if (_activation == value) return;
                _activation = value;
                OnPropertyChanged();
            }
        }

        public string? License
        {
            get => _license;
            set
            {
                if (_license == value) return;
                _license = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the setter caps the history at 50 entries; items added through the getter's list
        /// are not trimmed.
        /// </summary>
        public List<System.Windows.Media.Color> ColorPickerHistory
        {
            get => _colorPickerHistory;
            set
            {
                // The reference check runs before the cap, so assigning the same list instance
                // after it has grown past 50 entries returns here untrimmed.
                if (_colorPickerHistory == value) return;
                // Keeps the first 50 entries, so callers must put the newest colour first for it
                // to survive the cap.
                _colorPickerHistory = value.Take(50).ToList();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DateTime equality compares only the ticks and ignores Kind, so a UTC value and a local
        /// value with the same ticks count as unchanged.
        /// </summary>
        public DateTime? LicenseFreeUpdatesUntil
        {
            get => _licenseFreeUpdatesUntil;
            set
            {
                if (_licenseFreeUpdatesUntil == value) return;
                _licenseFreeUpdatesUntil = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The dialog size setters accept any int, including 0 and negative values.
        /// </summary>
        public int FirstLabelSelectionDialogHeight
        {
            get => _firstLabelSelectionDialogHeight;
            set
            {
                if (_firstLabelSelectionDialogHeight == value) return;
                _firstLabelSelectionDialogHeight = value;
                OnPropertyChanged();
            }
        }

        public int FirstLabelSelectionDialogWidth
        {
            get => _firstLabelSelectionDialogWidth;
            set
            {
                if (_firstLabelSelectionDialogWidth == value) return;
                _firstLabelSelectionDialogWidth = value;
                OnPropertyChanged();
            }
        }

        public int? LogLevel
        {
            get => _logLevel;
            set
            {
                if (_logLevel == value) return;
                // The field is updated before Init runs, so the property already returns the new
                // level if Init reads it back.
                _logLevel = value;
                // Logging is re-initialised on every change, including when the value is set while
                // settings are being loaded.
                LogService.Init(value);
                // The notification follows Init, so listeners react only after the new level has
                // been applied to logging.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stamps the file with the current local time, which moves it to the top of the list.
        /// </summary>
        public void AddLastUsedDocument(string filename)
        {
            // Delegates to the overload below, so an existing entry keeps its stored filename
            // casing and only receives the new timestamp.
            AddLastUsedDocument(new LastUsedDocument { Filename = filename, LastAccess = DateTime.Now });
        }

        /// <summary>
        /// Example: with [B at 10:00, A at 9:00], adding "a" at 11:00 updates A to 11:00, and the
        /// rebuilt list is [A, B].
        /// </summary>
        public void AddLastUsedDocument(LastUsedDocument lastUsedDocument)
        {
            // Filenames match case-insensitively, so "A.tls" and "a.tls" count as one entry. Only
            // the first match is updated.
            var existingItem = _lastUsedDocuments.FirstOrDefault(item => string.Equals(item.Filename, lastUsedDocument.Filename, StringComparison.InvariantCultureIgnoreCase));

            if (existingItem != null)
            {
                // Only the timestamp is copied, so other values on the passed object are dropped
                // when the file is already listed.
                existingItem.LastAccess = lastUsedDocument.LastAccess;
            }
            else
            {
                // The caller's own instance is stored, so later changes the caller makes to that
                // object show up in the list.
                _lastUsedDocuments.Add(lastUsedDocument);
            }
            // The list is rebuilt newest first into a new collection instance. Code holding the
            // old instance keeps seeing the old order, so callers should read the property again.
            _lastUsedDocuments = new ItemsChangeObservableCollection<LastUsedDocument>(_lastUsedDocuments.OrderByDescending(item => item.LastAccess).ToList());
            // The field is replaced directly, bypassing the setter, so the change notification has
            // to be raised here by name.
            OnPropertyChanged(nameof(LastUsedDocuments));
        }

        /// <summary>
        /// Remove relies on the item's Equals, so unlike AddLastUsedDocument no case-insensitive
        /// filename match is made here.
        /// </summary>
        public void RemoveLastUsedDocument(LastUsedDocument lastUsedDocument)
        {
            // If the item is not in the list, nothing is removed and the list is only re-sorted
            // and re-announced.
            _lastUsedDocuments.Remove(lastUsedDocument);
            // The collection is rebuilt newest first as a new instance, so anyone holding the old
            // instance must read the property again to see the result.
            _lastUsedDocuments = new ItemsChangeObservableCollection<LastUsedDocument>(_lastUsedDocuments.OrderByDescending(item => item.LastAccess).ToList());
            OnPropertyChanged(nameof(LastUsedDocuments));
        }
    }
}
