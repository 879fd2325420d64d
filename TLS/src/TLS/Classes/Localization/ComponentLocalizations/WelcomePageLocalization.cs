/*
 * Holds the welcome page's interface texts as UiTranslationItem values, each with an English
 * default text and, for some, a tooltip. Each item lives in a private field and is exposed through
 * a public property. Each setter replaces the stored item and then raises a change notification
 * through OnPropertyChanged, inherited from BaseLocalization, so a translation assigned at run
 * time can reach whatever listens for changes. All setters follow the same order: an equal item is
 * ignored, otherwise the field is written first and the notification follows.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class WelcomePageLocalization : BaseLocalization
{
    /// <summary>
    /// The defaults are English texts, so every property returns usable text before any translation
    /// is assigned.
    /// </summary>
    private UiTranslationItem _addALicenseButton = new UiTranslationItem {Text = "Add a license"};
    /// <summary>
    /// This has the same default text as _addALicenseButton but is a separate item, so the button
    /// and the label can be translated independently.
    /// </summary>
    private UiTranslationItem _addALicenseLabel = new UiTranslationItem {Text = "Add a license"};
    private UiTranslationItem _buyALicenseButton = new UiTranslationItem {Text = "Buy a license"};
    private UiTranslationItem _buyALicenseLabel = new UiTranslationItem {Text = "... or buy one here"};
    private UiTranslationItem _checkForUpdatesButton = new UiTranslationItem {Text = "Check for updates again"};
    /// <summary>
    /// The three update-status texts (checking, error, none available) are separate items, so each
    /// status can be translated on its own.
    /// </summary>
    private UiTranslationItem _checkingForUpdatesLabel = new UiTranslationItem {Text = "Checking for updates..."};
    private UiTranslationItem _createLabelsWithAdvancedModeHeaderLabel = new UiTranslationItem {Text = "Create labels with Advanced Mode"};

    /// <summary>
    /// Long descriptive texts like this one are single items with no line breaks, so wrapping is
    /// left to whatever displays them.
    /// </summary>
    private UiTranslationItem _createLabelsWithAdvancedModeLabel = new UiTranslationItem()
            {Text = "Create labels according to your needs. Change the look of all your labels at once or pick different options for each of your labels."};

    private UiTranslationItem _createLabelsWithAutomaticModeHeaderLabel = new UiTranslationItem {Text = "Create labels with Automatic Mode"};

    private UiTranslationItem _createLabelsWithAutomaticModeLabel = new UiTranslationItem
        {Text = "Create a set of same looking labels with just a few simple steps. You'll be ready to print your labels in about 5 minutes."};

    private UiTranslationItem _errorCheckingForUpdatesLabel = new UiTranslationItem {Text = "An error occurred while checking for updates."};
    private UiTranslationItem _fileNotFoundLabel = new UiTranslationItem {Text = "File not found"};
    /// <summary>
    /// Items for buttons with a hover hint set ToolTip as well as Text, while items such as
    /// _openFileButton set only Text.
    /// </summary>
    private UiTranslationItem _installNowButton = new UiTranslationItem {Text = "Install now", ToolTip = "Download and install the pending update right now"};
    private UiTranslationItem _installOnExitButton = new UiTranslationItem {Text = "Install on exit", ToolTip = "Download the pending update now and install it later"};
    private UiTranslationItem _lastUsedDocumentsLabel = new UiTranslationItem {Text = "Last Used Documents", ToolTip = "This list contains your most recent documents used"};
    private UiTranslationItem _licenseLabel = new UiTranslationItem {Text = "License", ToolTip = "Add a license, check your existing licenses or buy one"};
    /// <summary>
    /// {PN} is a placeholder inside the text. Nothing in this class replaces it, so a translation
    /// should keep the token exactly as written.
    /// </summary>
    private UiTranslationItem _newsLabel = new UiTranslationItem {Text = "News", ToolTip = "Read the latest news about {PN}"};
    private UiTranslationItem _noUpdatesAvailableLabel = new UiTranslationItem {Text = "No updates available."};
    private UiTranslationItem _openFileButton = new UiTranslationItem {Text = "Open a file"};
    private UiTranslationItem _readTheDocumentationHeaderLabel = new UiTranslationItem {Text = "Read the documentation online"};

    private UiTranslationItem _readTheDocumentationLabel = new UiTranslationItem
        {Text = "Learn how to use {PN} with our online documentation. It will guide you through the process of creating labels, templates and styles."};

    private UiTranslationItem _removeFromListButton = new UiTranslationItem {Text = "Remove from list"};
    /// <summary>
    /// This text also contains {PN}. The number in the sentence is plain text, and nothing in this
    /// class links it to a real limit.
    /// </summary>
    private UiTranslationItem _trialLabel = new UiTranslationItem {Text = "This is the trial version of {PN}. You can try all features of the software for free, but you can only use the first 5 labels."};
    private UiTranslationItem _updateInformationLabel = new UiTranslationItem {Text = "Updates", ToolTip = "Check if there are updates available"};
    /// <summary>
    /// {0} and {1} are composite-format slots, and nothing in this class fills them. A translation
    /// must keep both slots, though it may move them within the sentence.
    /// </summary>
    private UiTranslationItem _updatesAvailableLabel = new UiTranslationItem {Text = "{0} {1} is available for download."};
    private UiTranslationItem _whatsNewButton = new UiTranslationItem {Text = "What's new?", ToolTip = "Learn about new features, changed functionality or fixed bugs"};

    public UiTranslationItem ReadTheDocumentationHeaderLabel
    {
        get => _readTheDocumentationHeaderLabel;
        set
        {
            // The equality check stops a repeated assignment of an equal item, as
            // UiTranslationItem's == defines it, from raising a needless notification.
            if(_readTheDocumentationHeaderLabel == value)
                return;
            // The field is written before OnPropertyChanged runs, so a listener that reads the
            // property inside its handler already sees the new item.
            _readTheDocumentationHeaderLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem ReadTheDocumentationLabel
    {
        get => _readTheDocumentationLabel;
        set
        {
            // Nothing here rejects null. A null item is stored and announced like any other, and
            // the getter then returns null.
            if(_readTheDocumentationLabel == value)
                return;
            _readTheDocumentationLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CreateLabelsWithAutomaticModeLabel
    {
        get => _createLabelsWithAutomaticModeLabel;
        set
        {
            // Only replacing the whole item goes through this setter. Changing Text or ToolTip on
            // the item already stored raises nothing from this class.
            if(_createLabelsWithAutomaticModeLabel == value)
                return;
            _createLabelsWithAutomaticModeLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CreateLabelsWithAutomaticModeHeaderLabel
    {
        get => _createLabelsWithAutomaticModeHeaderLabel;
        set
        {
            if(_createLabelsWithAutomaticModeHeaderLabel == value)
                return;
            _createLabelsWithAutomaticModeHeaderLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CreateLabelsWithAdvancedModeLabel
    {
        get => _createLabelsWithAdvancedModeLabel;
        set
        {
            if(_createLabelsWithAdvancedModeLabel == value)
                return;
            _createLabelsWithAdvancedModeLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CreateLabelsWithAdvancedModeHeaderLabel
    {
        get => _createLabelsWithAdvancedModeHeaderLabel;
        set
        {
            if(_createLabelsWithAdvancedModeHeaderLabel == value)
                return;
            _createLabelsWithAdvancedModeHeaderLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem LastUsedDocumentsLabel
    {
        get => _lastUsedDocumentsLabel;
        set
        {
            // Every setter in this class repeats the same compare, store and notify steps, so a
            // new text property should copy this shape.
            if(_lastUsedDocumentsLabel == value)
                return;
            _lastUsedDocumentsLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem FileNotFoundLabel
    {
        get => _fileNotFoundLabel;
        set
        {
            if(_fileNotFoundLabel == value)
                return;
            _fileNotFoundLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem RemoveFromListButton
    {
        get => _removeFromListButton;
        set
        {
            // Assigning the same item twice raises one notification for the first assignment and
            // none for the second.
            if(_removeFromListButton == value)
                return;
            _removeFromListButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem OpenFileButton
    {
        get => _openFileButton;
        set
        {
            if(_openFileButton == value)
                return;
            _openFileButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem LicenseLabel
    {
        get => _licenseLabel;
        set
        {
            // This item carries a tooltip, so a translation that replaces it should supply ToolTip
            // as well, or the hint text is lost.
            if(_licenseLabel == value)
                return;
            _licenseLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem AddALicenseLabel
    {
        get => _addALicenseLabel;
        set
        {
            if(_addALicenseLabel == value)
                return;
            _addALicenseLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem BuyALicenseLabel
    {
        get => _buyALicenseLabel;
        set
        {
            if(_buyALicenseLabel == value)
                return;
            _buyALicenseLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem AddALicenseButton
    {
        get => _addALicenseButton;
        set
        {
            // Replacing this button item leaves AddALicenseLabel unchanged, because the two are
            // independent fields.
            if(_addALicenseButton == value)
                return;
            _addALicenseButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem BuyALicenseButton
    {
        get => _buyALicenseButton;
        set
        {
            if(_buyALicenseButton == value)
                return;
            _buyALicenseButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem TrialLabel
    {
        get => _trialLabel;
        set
        {
            // Because the notification follows the assignment, a handler that throws does not undo
            // the change: the new trial text stays stored.
            if(_trialLabel == value)
                return;
            _trialLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem UpdateInformationLabel
    {
        get => _updateInformationLabel;
        set
        {
            if(_updateInformationLabel == value)
                return;
            _updateInformationLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CheckForUpdatesButton
    {
        get => _checkForUpdatesButton;
        set
        {
            if(_checkForUpdatesButton == value)
                return;
            _checkForUpdatesButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem WhatsNewButton
    {
        get => _whatsNewButton;
        set
        {
            if(_whatsNewButton == value)
                return;
            _whatsNewButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem InstallNowButton
    {
        get => _installNowButton;
        set
        {
            // InstallNowButton and InstallOnExitButton are set separately, so translating one does
            // not change the other's text or tooltip.
            if(_installNowButton == value)
                return;
            _installNowButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem InstallOnExitButton
    {
        get => _installOnExitButton;
        set
        {
            if(_installOnExitButton == value)
                return;
            _installOnExitButton = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem NewsLabel
    {
        get => _newsLabel;
        set
        {
            if(_newsLabel == value)
                return;
            _newsLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem CheckingForUpdatesLabel
    {
        get => _checkingForUpdatesLabel;
        set
        {
            // Each update-status property raises its own notification, so switching the shown
            // status is a matter for the page, not for this class.
            if(_checkingForUpdatesLabel == value)
                return;
            _checkingForUpdatesLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem ErrorCheckingForUpdatesLabel
    {
        get => _errorCheckingForUpdatesLabel;
        set
        {
            if(_errorCheckingForUpdatesLabel == value)
                return;
            _errorCheckingForUpdatesLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem NoUpdatesAvailableLabel
    {
        get => _noUpdatesAvailableLabel;
        set
        {
            if(_noUpdatesAvailableLabel == value)
                return;
            _noUpdatesAvailableLabel = value;
            OnPropertyChanged();
        }
    }

    public UiTranslationItem UpdatesAvailableLabel
    {
        get => _updatesAvailableLabel;
        set
        {
            // An item whose text lacks the {0} or {1} slot is still accepted here, because the
            // setter only compares and stores.
            if(_updatesAvailableLabel == value)
                return;
            _updatesAvailableLabel = value;
            OnPropertyChanged();
        }
    }
}
