/*
 * Supplies the seven replaceable texts of the metadata panel, each seeded with an English default:
 * the title, the add and remove buttons, and the language, name, author and version labels. Every
 * setter keeps the stored item unless a different instance arrives. Only then does it replace the
 * item and call the inherited OnPropertyChanged, so listeners hear of each swap one property at a
 * time.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class MetaDataLocalization : BaseLocalization
    {
        /// <summary>
        /// Defaults are created per object, so editing the Text of one instance's item leaves other
        /// MetaDataLocalization objects untouched. Such in-place edits also raise no notification
        /// here, because only the setter calls OnPropertyChanged.
        /// </summary>
        private UiTranslationItem _title = new UiTranslationItem { Text = "Metadata" };
        public UiTranslationItem Title
        {
            get => _title;
            set
            {
                // Assigning null over a non-null item passes this check, stores null and still
                // notifies. Assigning null a second time is then skipped, because both references
                // are null.
                if (ReferenceEquals(_title, value))
                {
                    return;
                }
                _title = value;
                OnPropertyChanged();
            }
        }

        private UiTranslationItem _addButton = new UiTranslationItem { Text = "Add" };
        public UiTranslationItem AddButton
        {
            get => _addButton;
            set
            {
                if (ReferenceEquals(_addButton, value))
                {
                    return;
                }
                _addButton = value;
                OnPropertyChanged();
            }
        }

        private UiTranslationItem _removeButton = new UiTranslationItem { Text = "Remove Selected" };

        public UiTranslationItem RemoveButton
        {
            get => _removeButton;
            set
            {
                if (ReferenceEquals(_removeButton, value))
                {
                    return;
                }
                // The field is stored before notifying, so a handler that reads RemoveButton
                // already gets the new item rather than the old one.
                _removeButton = value;
                OnPropertyChanged();
            }
        }

        private UiTranslationItem _languageLabel = new UiTranslationItem { Text = "Language" };

        public UiTranslationItem LanguageLabel
        {
            get => _languageLabel;
            set
            {
                if (ReferenceEquals(_languageLabel, value))
                {
                    return;
                }
                _languageLabel = value;
                OnPropertyChanged();
            }
        }

        private UiTranslationItem _nameLabel = new UiTranslationItem { Text = "Name" };
        public UiTranslationItem NameLabel
        {
            get => _nameLabel;
            set
            {
                if (ReferenceEquals(_nameLabel, value))
                {
                    return;
                }
                _nameLabel = value;
                OnPropertyChanged();
            }
        }

        private UiTranslationItem _authorLabel = new UiTranslationItem { Text = "Author" };

        public UiTranslationItem AuthorLabel
        {
            get => _authorLabel;
            set
            {
                if (ReferenceEquals(_authorLabel, value))
                {
                    return;
                }
                _authorLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is the last of the seven properties and uses the same identity check, so re-setting
        /// the current VersionLabel item changes nothing and raises no notification.
        /// </summary>
        private UiTranslationItem _versionLabel = new UiTranslationItem { Text = "Version" };

        public UiTranslationItem VersionLabel
        {
            get => _versionLabel;
            set
            {
                if (ReferenceEquals(_versionLabel, value))
                {
                    return;
                }
                _versionLabel = value;
                OnPropertyChanged();
            }
        }


    }
}
