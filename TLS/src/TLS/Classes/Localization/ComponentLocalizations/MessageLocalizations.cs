/*
 * Holds the English default text for dialog messages and button captions as UiTranslationItem
 * values. Each value sits behind a property whose setter swaps in a replacement item and raises a
 * change notification through the inherited OnPropertyChanged. Every backing field has an
 * initializer, so a fresh instance already carries usable English text before any translation is
 * assigned. Items carry a Text, usually a Title, and for three dialogs a Buttons map of keyed
 * captions. Many texts contain composite-format slots such as {0} and {1} that callers fill, some
 * contain a non-numeric {PN} token, and no property reads another, so they can be assigned in any
 * order.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    /// <summary>
    /// Derives from BaseLocalization, which supplies OnPropertyChanged. Every property below has
    /// the same shape: a getter that returns a private field, and a setter that returns early when
    /// the incoming item equals the stored one under ==, or else stores it and raises the
    /// notification under the property's own name. The setter does not check for null, so a null
    /// assignment is stored and announced like any other value.
    /// </summary>
    public class MessageLocalizations : BaseLocalization
    {
        /// <summary>
        /// Asks whether to import a file whose actual kind differs from the kind the user asked
        /// for. Text has two slots: {0} for the requested kind and {1} for the kind found, so
        /// arguments must come in that order. For example, "border style" and "color style" read as
        /// wanting a border style file but getting a color style file.
        /// </summary>
        public UiTranslationItem AskForImportMessage
        {
            get => _askForImportMessage;
            set
            {
                // Returning before the store keeps a repeated assignment of the same item from
                // raising a second notification. What counts as "the same" depends on how ==
                // behaves for UiTranslationItem.
                if (_askForImportMessage == value)
                    return;
                _askForImportMessage = value;
                // nameof binds the notified name to the property at compile time, so renaming the
                // property keeps the notification correct. Several setters below pass a string
                // literal instead.
                OnPropertyChanged(nameof(AskForImportMessage));
            }
        }
        /// <summary>
        /// Initialized inline, so the English text exists before any constructor body runs, and the
        /// getter returns a non-null item unless a caller assigns null.
        /// </summary>
        private UiTranslationItem _askForImportMessage = new UiTranslationItem
        {
            Text = "You wanted to import a {0} file, but this file is actually a {1} file. Do you want to import it anyway?",
            Title = "Import File"
        };
        /// <summary>
        /// Upgrade prompt for a label that uses a custom border style. It is one of several
        /// "HasNoValidSignature" prompts that share the Title "Upgrade Required" but are separate
        /// items, so translating one leaves the others in English.
        /// </summary>
        public UiTranslationItem BorderStyleHasNoValidSignatureMessage
        {
            get => _borderStyleHasNoValidSignatureMessage;
            set
            {
                if (_borderStyleHasNoValidSignatureMessage == value)
                    return;
                _borderStyleHasNoValidSignatureMessage = value;
                // The notified name here is a literal, not nameof. It must be edited by hand if
                // the property is renamed, or the notification would go out under a name that no
                // longer matches any property.
                OnPropertyChanged("BorderStyleHasNoValidSignatureMessage");
            }
        }

        /// <summary>
        /// {PN} is not a numeric format item. Passing this Text unchanged to string.Format would
        /// throw a FormatException, so if the text goes through string.Format, the token has to be
        /// replaced by plain substitution first.
        /// </summary>
        private UiTranslationItem _borderStyleHasNoValidSignatureMessage = new UiTranslationItem
        {
            Text = "This label uses a custom border style. Custom border styles are available in the Professional and Enterprise Editions of {PN}. Please change the border style or upgrade your license to use custom border styles.",
            Title = "Upgrade Required"
        };
        /// <summary>
        /// Shown when someone tries to edit a read-only border style. The Text has no slots or
        /// tokens, so it can be displayed exactly as stored.
        /// </summary>
        public UiTranslationItem BorderStyleIsReadOnlyCloneFirstMessage
        {
            get => _borderStyleIsReadOnlyCloneFirstMessage;
            set
            {
                if (_borderStyleIsReadOnlyCloneFirstMessage == value)
                    return;
                _borderStyleIsReadOnlyCloneFirstMessage = value;

                // Same literal-name rule as the earlier setters: this string must equal the
                // property name exactly, including case.
                OnPropertyChanged("BorderStyleIsReadOnlyCloneFirstMessage");
            }
        }

        private UiTranslationItem _borderStyleIsReadOnlyCloneFirstMessage = new UiTranslationItem
        {
            Text = "The selected border style is read-only and cannot be edited. Please clone the style first.",
            Title = "Style Must Be Cloned Before Editing"
        };
        /// <summary>
        /// A bare caption with only Text. Title is not set here, so it keeps whatever default
        /// UiTranslationItem gives it.
        /// </summary>
        public UiTranslationItem CancelButton
        {
            get => _cancelButton;
            set
            {
                if (_cancelButton == value)
                    return;
                _cancelButton = value;
                OnPropertyChanged("CancelButton");
            }
        }
        /// <summary>
        /// This standalone Cancel caption is separate from the "CancelButton" entries inside the
        /// Buttons maps further down. Changing one does not change the others.
        /// </summary>
        private UiTranslationItem _cancelButton = new UiTranslationItem
        {
            Text = "Cancel"
        };
        /// <summary>
        /// Counterpart of the border style upgrade prompt, for custom color styles. Its Text also
        /// contains {PN}, with the same formatting rule.
        /// </summary>
        public UiTranslationItem ColorStyleHasNoValidSignatureMessage
        {
            get => _colorStyleHasNoValidSignatureMessage;
            set
            {
                if (_colorStyleHasNoValidSignatureMessage == value)
                    return;
                _colorStyleHasNoValidSignatureMessage = value;
                // Literal name again; keep it in step with the property name above.
                OnPropertyChanged("ColorStyleHasNoValidSignatureMessage");
            }
        }

        private UiTranslationItem _colorStyleHasNoValidSignatureMessage = new UiTranslationItem
        {
            Text = "This label uses a custom color style. Custom color styles are available in the Professional and Enterprise Editions of {PN}. Please change the color style or upgrade your license to use custom color styles.",
            Title = "Upgrade Required"
        };
        /// <summary>
        /// Declared between the two color style messages. Declaration order has no effect here,
        /// because no field initializer reads another field.
        /// </summary>
        public UiTranslationItem LabelDescriptionHasNoValidSignatureMessage
        {
            get => _labelDescriptionHasNoValidSignatureMessage;
            set
            {
                if (_labelDescriptionHasNoValidSignatureMessage == value)
                    return;
                _labelDescriptionHasNoValidSignatureMessage = value;
                OnPropertyChanged("LabelDescriptionHasNoValidSignatureMessage");
            }
        }

        /// <summary>
        /// Like the style prompts, this one speaks of "This label", while the info label and
        /// template prompts further down speak of "This document".
        /// </summary>
        private UiTranslationItem _labelDescriptionHasNoValidSignatureMessage = new UiTranslationItem
        {
            Text = "This label uses a custom label description. Custom label descriptions are available in the Professional and Enterprise Editions of {PN}. Please change the label description or upgrade your license to use custom label descriptions.",
            Title = "Upgrade Required"
        };
        /// <summary>
        /// Read-only counterpart for color styles. Its Title is identical to the border style
        /// version but is held in a separate item.
        /// </summary>
        public UiTranslationItem ColorStyleIsReadOnlyCloneFirstMessage
        {
            get => _colorStyleIsReadOnlyCloneFirstMessage;
            set
            {
                if (_colorStyleIsReadOnlyCloneFirstMessage == value)
                    return;
                _colorStyleIsReadOnlyCloneFirstMessage = value;
                // Literal name; must match ColorStyleIsReadOnlyCloneFirstMessage character for
                // character.
                OnPropertyChanged("ColorStyleIsReadOnlyCloneFirstMessage");
            }
        }

        private UiTranslationItem _colorStyleIsReadOnlyCloneFirstMessage = new UiTranslationItem
        {
            Text = "The selected color style is read-only and cannot be edited. Please clone the style first.",
            Title = "Style Must Be Cloned Before Editing"
        };
        /// <summary>
        /// Confirmation before a delete, with one slot for the name of the item being removed.
        /// </summary>
        public UiTranslationItem DeleteFileMessage
        {
            get => _deleteFileMessage;
            set
            {
                if (_deleteFileMessage == value)
                    return;
                _deleteFileMessage = value;
                OnPropertyChanged("DeleteFileMessage");
            }
        }
        /// <summary>
        /// {0} sits inside escaped double quotes, so the filled-in name is shown quoted. For
        /// example, Labels1 gives: Do you really want to delete "Labels1"?
        /// </summary>
        private UiTranslationItem _deleteFileMessage = new UiTranslationItem
        {
            Text = "Do you really want to delete \"{0}\"?",
            Title = "Delete File?"
        };
        /// <summary>
        /// Warning before printing a document that may not fit the paper. It is one of three items
        /// here that define their own button captions.
        /// </summary>
        public UiTranslationItem DocumentDoesntFitMessage
        {
            get => _documentDoesntFitMessage;
            set
            {
                if (_documentDoesntFitMessage == value)
                    return;
                _documentDoesntFitMessage = value;
                OnPropertyChanged(nameof(DocumentDoesntFitMessage));
            }
        }
        /// <summary>
        /// Title is set explicitly to an empty string. Buttons maps button keys to captions: a
        /// translation should change only the values and keep the keys, since the keys identify the
        /// buttons. Listing a key twice in this collection initializer would throw
        /// ArgumentException when the class is constructed.
        /// </summary>
        private UiTranslationItem _documentDoesntFitMessage = new UiTranslationItem
        {
            Text = "The document to be printed may not fully fit on the paper. Parts of it may fall into non-printable areas of your printer, which could affect barcode readability.",
            Title = "",
            Buttons = new System.Collections.Generic.Dictionary<string, string>
            {
                { "PrintAnywayButton", "Print Anyway" },
                { "CancelButton", "Cancel" }
            }
        };
        /// <summary>
        /// First of five parallel failed-import messages, for border style, color style, info
        /// label, template and label description. All share the Title "Failed to Import" and differ
        /// only in the kind named in Text.
        /// </summary>
        public UiTranslationItem FailedToImportNotABorderStyleMessage
        {
            get => _failedToImportNotABorderStyleMessage;
            set
            {
                if (_failedToImportNotABorderStyleMessage == value)
                    return;
                _failedToImportNotABorderStyleMessage = value;
                OnPropertyChanged(nameof(FailedToImportNotABorderStyleMessage));
            }
        }
        /// <summary>
        /// No slot, so the file name is not part of this message; the wording names only the
        /// expected kind.
        /// </summary>
        private UiTranslationItem _failedToImportNotABorderStyleMessage = new UiTranslationItem
        {
            Text = "The selected file is not a border style file.",
            Title = "Failed to Import"
        };
        /// <summary>
        /// Color style member of the failed-import group. Its wording has the same sentence shape
        /// as the border style one.
        /// </summary>
        public UiTranslationItem FailedToImportNotAColorStyleMessage
        {
            get => _failedToImportNotAColorStyleMessage;
            set
            {
                if (_failedToImportNotAColorStyleMessage == value)
                    return;
                _failedToImportNotAColorStyleMessage = value;
                OnPropertyChanged(nameof(FailedToImportNotAColorStyleMessage));
            }
        }
        private UiTranslationItem _failedToImportNotAColorStyleMessage = new UiTranslationItem
        {
            Text = "The selected file is not a color style file.",
            Title = "Failed to Import"
        };
        /// <summary>
        /// Info label member of the failed-import group. Its Text uses "an" before "info label",
        /// unlike the "a" used in its siblings.
        /// </summary>
        public UiTranslationItem FailedToImportNotAnInfoLabelMessage
        {
            get => _failedToImportNotAnInfoLabelMessage;
            set
            {
                if (_failedToImportNotAnInfoLabelMessage == value)
                    return;
                _failedToImportNotAnInfoLabelMessage = value;
                OnPropertyChanged(nameof(FailedToImportNotAnInfoLabelMessage));
            }
        }
        private UiTranslationItem _failedToImportNotAnInfoLabelMessage = new UiTranslationItem
        {
            Text = "The selected file is not an info label file.",
            Title = "Failed to Import"
        };
        /// <summary>
        /// Template member of the failed-import group.
        /// </summary>
        public UiTranslationItem FailedToImportNotATemplateMessage
        {
            get => _failedToImportNotATemplateMessage;
            set
            {
                if (_failedToImportNotATemplateMessage == value)
                    return;
                _failedToImportNotATemplateMessage = value;
                OnPropertyChanged(nameof(FailedToImportNotATemplateMessage));
            }
        }
        private UiTranslationItem _failedToImportNotATemplateMessage = new UiTranslationItem
        {
            Text = "The selected file is not a template file.",
            Title = "Failed to Import"
        };
        /// <summary>
        /// Label description member of the failed-import group. It follows the same setter pattern
        /// with nameof.
        /// </summary>
        public UiTranslationItem FailedToImportNotALabelDescriptionMessage
        {
            get => _failedToImportNotALabelDescriptionMessage;
            set
            {
                if (_failedToImportNotALabelDescriptionMessage == value)
                    return;
                _failedToImportNotALabelDescriptionMessage = value;
                OnPropertyChanged(nameof(FailedToImportNotALabelDescriptionMessage));
            }
        }
        private UiTranslationItem _failedToImportNotALabelDescriptionMessage = new UiTranslationItem
        {
            Text = "The selected file is not a label description file.",
            Title = "Failed to Import"
        };
        /// <summary>
        /// Shown when a file cannot be opened. It has one slot for the file's name or path.
        /// </summary>
        public UiTranslationItem FileOpenErrorMessage
        {
            get => _fileOpenErrorMessage;
            set
            {
                if (_fileOpenErrorMessage == value)
                    return;
                _fileOpenErrorMessage = value;
                OnPropertyChanged(nameof(FileOpenErrorMessage));
            }
        }
        /// <summary>
        /// {0} is wrapped in escaped quotes. For example, an argument of C:\Data\a.lbl renders as
        /// Could not open file: "C:\Data\a.lbl".
        /// </summary>
        private UiTranslationItem _fileOpenErrorMessage = new UiTranslationItem
        {
            Text = "Could not open file: \"{0}\"",
            Title = "Error While Loading File"
        };
        /// <summary>
        /// Save-side twin of the open error, with the same one-slot shape, so callers format both
        /// with a single argument.
        /// </summary>
        public UiTranslationItem FileSaveErrorMessage
        {
            get => _fileSaveErrorMessage;
            set
            {
                if (_fileSaveErrorMessage == value)
                    return;
                _fileSaveErrorMessage = value;
                OnPropertyChanged(nameof(FileSaveErrorMessage));
            }
        }
        /// <summary>
        /// Only the wording and Title differ from the open error; the quoting of {0} is the same.
        /// </summary>
        private UiTranslationItem _fileSaveErrorMessage = new UiTranslationItem
        {
            Text = "Could not save file: \"{0}\"",
            Title = "Error While Saving File"
        };
        /// <summary>
        /// Explains what a ghost label is. It has no slots and no {PN}, so it can be shown as
        /// stored.
        /// </summary>
        public UiTranslationItem GhostLabelWhatsThisMessage
        {
            get => _ghostLabelWhatsThisMessage;
            set
            {
                if (_ghostLabelWhatsThisMessage == value)
                    return;
                _ghostLabelWhatsThisMessage = value;
                OnPropertyChanged(nameof(GhostLabelWhatsThisMessage));
            }
        }
        /// <summary>
        /// The Title is written in the first person, as if the label speaks; the trial label
        /// message below uses the same style.
        /// </summary>
        private UiTranslationItem _ghostLabelWhatsThisMessage = new UiTranslationItem
        {
            Text = "This is a ghost label. It is just a placeholder to show unused space on your label document. Ghost labels will not be printed or exported.",
            Title = "I'm a Ghost Label"
        };
        /// <summary>
        /// Upgrade prompt for going past one page of labels.
        /// </summary>
        public UiTranslationItem HomeEditionOnePageMaxMessage
        {
            get => _homeEditionOnePageMaxMessage;
            set
            {
                if (_homeEditionOnePageMaxMessage == value)
                    return;
                _homeEditionOnePageMaxMessage = value;
                OnPropertyChanged(nameof(HomeEditionOnePageMaxMessage));
            }
        }
        /// <summary>
        /// The edition names are literal words in the text, not computed from any license data in
        /// this class. The text also carries {PN}.
        /// </summary>
        private UiTranslationItem _homeEditionOnePageMaxMessage = new UiTranslationItem
        {
            Text = "The Home Edition of {PN} supports only one page of labels. More pages are available in the Standard, Professional, and Enterprise Editions. Please upgrade your license to use more than one page.",
            Title = "Upgrade Required"
        };

        /// <summary>
        /// Upgrade prompt for a document that uses a custom info label. It shares the "Upgrade
        /// Required" Title with the other signature prompts.
        /// </summary>
        public UiTranslationItem InfoLabelHasNoValidSignatureMessage
        {
            get => _infoLabelHasNoValidSignatureMessage;
            set
            {
                if (_infoLabelHasNoValidSignatureMessage == value)
                    return;
                _infoLabelHasNoValidSignatureMessage = value;
                OnPropertyChanged(nameof(InfoLabelHasNoValidSignatureMessage));
            }
        }
        /// <summary>
        /// Like the other prompts that contain {PN}, this text must have the token replaced before
        /// any string.Format call.
        /// </summary>
        private UiTranslationItem _infoLabelHasNoValidSignatureMessage = new UiTranslationItem
        {
            Text = "This document uses a custom info label. Custom info labels are available in the Professional and Enterprise Editions of {PN}. Please change the info label or upgrade your license to use custom info labels.",
            Title = "Upgrade Required"
        };
        /// <summary>
        /// Read-only prompt for info labels. Its Title names the info label instead of a style or
        /// template.
        /// </summary>
        public UiTranslationItem InfoLabelIsReadOnlyCloneFirstMessage
        {
            get => _infoLabelIsReadOnlyCloneFirstMessage;
            set
            {
                if (_infoLabelIsReadOnlyCloneFirstMessage == value)
                    return;
                _infoLabelIsReadOnlyCloneFirstMessage = value;
                // Literal name; keep it identical to InfoLabelIsReadOnlyCloneFirstMessage.
                OnPropertyChanged("InfoLabelIsReadOnlyCloneFirstMessage");
            }
        }

        private UiTranslationItem _infoLabelIsReadOnlyCloneFirstMessage = new UiTranslationItem
        {
            Text = "The selected info label is read-only and cannot be edited. Please clone it first.",
            Title = "Info Label Must Be Cloned Before Editing"
        };
        /// <summary>
        /// One of a pair of yes/no confirmations for installing an update. This one defers the
        /// install until the program exits.
        /// </summary>
        public UiTranslationItem InstallUpdateLaterMessage
        {
            get => _installUpdateLaterMessage;
            set
            {
                if (_installUpdateLaterMessage == value)
                    return;
                _installUpdateLaterMessage = value;
                OnPropertyChanged(nameof(InstallUpdateLaterMessage));
            }
        }
        /// <summary>
        /// Contains {PN} but no numeric slots.
        /// </summary>
        private UiTranslationItem _installUpdateLaterMessage = new UiTranslationItem
        {
            Text = "The update will now be downloaded and installed after {PN} exits. Do you want to continue?",
            Title = "Install Later?"
        };
        /// <summary>
        /// The other half of the pair: install right away, with the program closing first.
        /// </summary>
        public UiTranslationItem InstallUpdateNowMessage
        {
            get => _installUpdateNowMessage;
            set
            {
                if (_installUpdateNowMessage == value)
                    return;
                _installUpdateNowMessage = value;
                OnPropertyChanged(nameof(InstallUpdateNowMessage));
            }
        }
        /// <summary>
        /// Like its twin, it contains {PN}, so the token needs the same substitution.
        /// </summary>
        private UiTranslationItem _installUpdateNowMessage = new UiTranslationItem
        {
            Text = "The update will now be installed. {PN} will close and then start the update. Do you want to continue?",
            Title = "Install Now?"
        };
        /// <summary>
        /// The backing field for this property is declared after the UnnamedEditorFileMessage
        /// field. Field initializers run in textual order, but since none reads another, the order
        /// makes no difference.
        /// </summary>
        public UiTranslationItem LabelFileHasUnsavedChangesMessage
        {
            get => _labelFileHasUnsavedChangesMessage;
            set
            {
                if (_labelFileHasUnsavedChangesMessage == value)
                    return;
                _labelFileHasUnsavedChangesMessage = value;
                OnPropertyChanged(nameof(LabelFileHasUnsavedChangesMessage));
            }
        }

        /// <summary>
        /// Holds only Text, a name pattern with one slot and no Title.
        /// </summary>
        public UiTranslationItem UnnamedEditorFileMessage
        {
            get => _unnamedEditorFileMessage;
            set
            {
                if (_unnamedEditorFileMessage == value)
                    return;
                _unnamedEditorFileMessage = value;
                OnPropertyChanged(nameof(UnnamedEditorFileMessage));
            }
        }

        /// <summary>
        /// For example, {0} = Template gives "Unnamed Template File". The trailing comma after Text
        /// is legal in a C# object initializer.
        /// </summary>
        private UiTranslationItem _unnamedEditorFileMessage = new UiTranslationItem
        {
            Text = "Unnamed {0} File",
        };
        /// <summary>
        /// {0} appears in both Text and Title, so a formatter has to apply the same argument to
        /// each. Formatting only Text would leave a literal {0} in the title.
        /// </summary>
        private UiTranslationItem _labelFileHasUnsavedChangesMessage = new UiTranslationItem
        {
            Text = "\"{0}\" has unsaved changes. Do you want to save them now?",
            Title = "Unsaved Changes in {0}"
        };
        /// <summary>
        /// Explains what a trial label is.
        /// </summary>
        public UiTranslationItem TrialLabelWhatsThisMessage
        {
            get => _trialLabelWhatsThisMessage;
            set
            {
                if (_trialLabelWhatsThisMessage == value)
                    return;
                _trialLabelWhatsThisMessage = value;
                OnPropertyChanged(nameof(TrialLabelWhatsThisMessage));
            }
        }
        /// <summary>
        /// The limit of 5 is written into the text, not passed through a slot, so the number shown
        /// will not follow any change to that limit made outside this string.
        /// </summary>
        private UiTranslationItem _trialLabelWhatsThisMessage = new UiTranslationItem
        {
            Text = "This is a trial label. In the trial version of {PN}, only the first 5 labels can be used. All others will appear as trial labels. This limitation does not apply to licensed versions.",
            Title = "I'm a Trial Label"
        };

        /// <summary>
        /// Generic activation failure that carries a detail string.
        /// </summary>
        public UiTranslationItem LicenseActivationErrorMessage
        {
            get => _licenseActivationErrorMessage;
            set
            {
                if (_licenseActivationErrorMessage == value)
                    return;
                _licenseActivationErrorMessage = value;
                OnPropertyChanged(nameof(LicenseActivationErrorMessage));
            }
        }
        /// <summary>
        /// \n starts a new line and the two spaces indent the detail placed in {0}. For example,
        /// the detail Timeout renders as a second line reading "  Timeout".
        /// </summary>
        private UiTranslationItem _licenseActivationErrorMessage = new UiTranslationItem
        {
            Text = "Something went wrong while activating your product:\n  {0}",
            Title = "Error While Activating Your License"
        };
        /// <summary>
        /// Activation failure used when the server cannot be reached. It has no slots.
        /// </summary>
        public UiTranslationItem LicenseActivationServerUnavailableErrorMessage
        {
            get => _licenseActivationServerUnavailableErrorMessage;
            set
            {
                if (_licenseActivationServerUnavailableErrorMessage == value)
                    return;
                _licenseActivationServerUnavailableErrorMessage = value;
                OnPropertyChanged(nameof(LicenseActivationServerUnavailableErrorMessage));
            }
        }
        /// <summary>
        /// Shares the Title "Error While Activating Your License" with the generic activation
        /// error, the license file error and the validation error, but each is a separate item.
        /// </summary>
        private UiTranslationItem _licenseActivationServerUnavailableErrorMessage = new UiTranslationItem
        {
            Text = "We couldn't reach the activation server. Please try again later.",
            Title = "Error While Activating Your License"
        };

        /// <summary>
        /// Activation failure for a license file that could not be written.
        /// </summary>
        public UiTranslationItem LicenseFileAccessErrorMessage
        {
            get => _licenseFileAccessErrorMessage;
            set
            {
                if (_licenseFileAccessErrorMessage == value)
                    return;
                _licenseFileAccessErrorMessage = value;
                OnPropertyChanged(nameof(LicenseFileAccessErrorMessage));
            }
        }
        /// <summary>
        /// The stray space before the comma after Text is only whitespace and has no effect on the
        /// value.
        /// </summary>
        private UiTranslationItem _licenseFileAccessErrorMessage = new UiTranslationItem
        {
            Text = "The license file could not be written to disk." ,
            Title = "Error While Activating Your License"
        };
        /// <summary>
        /// A caption-style item with only Text and no Title.
        /// </summary>
        public UiTranslationItem LicenseRequiredMessage
        {
            get => _licenseRequiredMessage;
            set
            {
                if (_licenseRequiredMessage == value)
                    return;
                _licenseRequiredMessage = value;
                OnPropertyChanged(nameof(LicenseRequiredMessage));
            }
        }
        /// <summary>
        /// The same kind of short heading text as UpgradeRequiredMessage further down, held
        /// separately.
        /// </summary>
        private UiTranslationItem _licenseRequiredMessage = new UiTranslationItem
        {
            Text = "License Required"
        };

        /// <summary>
        /// Validation failure that also asks whether to look for an upgrade, so its Text ends in a
        /// question.
        /// </summary>
        public UiTranslationItem LicenseValidationErrorMessage
        {
            get => _licenseValidationErrorMessage;
            set
            {
                if (_licenseValidationErrorMessage == value)
                    return;
                _licenseValidationErrorMessage = value;
                OnPropertyChanged(nameof(LicenseValidationErrorMessage));
            }
        }
        /// <summary>
        /// Combines a newline with a two-space indent and the {PN} token. It has no numeric slots,
        /// so only {PN} needs replacing.
        /// </summary>
        private UiTranslationItem _licenseValidationErrorMessage = new UiTranslationItem
        {
            Text = "Your license could not be validated.\n  You may be using a license for an older version of {PN}. Do you want to check for an upgrade now?",
            Title = "Error While Activating Your License"
        };
        /// <summary>
        /// Success confirmation for license validation. It has no slots.
        /// </summary>
        public UiTranslationItem LicenseValidationSuccessMessage
        {
            get => _licenseValidationSuccessMessage;
            set
            {
                if (_licenseValidationSuccessMessage == value)
                    return;
                _licenseValidationSuccessMessage = value;
                OnPropertyChanged(nameof(LicenseValidationSuccessMessage));
            }
        }
        /// <summary>
        /// One of the few Titles that does not describe an error or an upgrade.
        /// </summary>
        private UiTranslationItem _licenseValidationSuccessMessage = new UiTranslationItem
        {
            Text = "Your license has been validated. Thank you for your support!",
            Title = "Thank You"
        };
        /// <summary>
        /// Reports that the installed license does not match the running product version.
        /// </summary>
        public UiTranslationItem LicenseVersionMismatchMessage
        {
            get => _licenseVersionMismatchMessage;
            set
            {
                if (_licenseVersionMismatchMessage == value)
                    return;
                _licenseVersionMismatchMessage = value;
                OnPropertyChanged(nameof(LicenseVersionMismatchMessage));
            }
        }
        /// <summary>
        /// {0} is the installed license's version and {1} is the running product's version. For
        /// example, 3 and 4 give: The license (version 3) ... this version (4) of the product.
        /// </summary>
        private UiTranslationItem _licenseVersionMismatchMessage = new UiTranslationItem
        {
            Text = "The license (version {0}) currently installed is not valid for this version ({1}) of the product.",
            Title = "License Version Mismatch"
        };
        /// <summary>
        /// Three-way choice about an existing list of advanced labels.
        /// </summary>
        public UiTranslationItem ListContainsItemsDeleteMessage
        {
            get => _listContainsItemsDeleteMessage;
            set
            {
                if (_listContainsItemsDeleteMessage == value)
                    return;
                _listContainsItemsDeleteMessage = value;
                OnPropertyChanged(nameof(ListContainsItemsDeleteMessage));
            }
        }
        /// <summary>
        /// {0} takes the item count, so 12 reads "contains 12 items". The em dash is a non-ASCII
        /// character, so the source must be saved in an encoding that keeps it. The three Buttons
        /// keys follow the same keys-stay, captions-change rule as the other maps.
        /// </summary>
        private UiTranslationItem _listContainsItemsDeleteMessage = new UiTranslationItem
        {
            Text = "The advanced labels list contains {0} items — what next?\n  Clear the list and continue, keep items and continue, or cancel?",
            Title = "Keep or Remove Existing Items?",
            Buttons = new System.Collections.Generic.Dictionary<string, string>
            {
                { "ClearListButton", "Clear List" },
                { "KeepItemsButton", "Keep Items" },
                { "CancelButton", "Cancel" }
            }
        };
        /// <summary>
        /// Upgrade prompt for Advanced Mode in editions that lack it.
        /// </summary>
        public UiTranslationItem NoAdvancedModeInHomeAndStandardEditionsMessage
        {
            get => _noAdvancedModeInHomeAndStandardEditionsMessage;
            set
            {
                if (_noAdvancedModeInHomeAndStandardEditionsMessage == value)
                    return;
                _noAdvancedModeInHomeAndStandardEditionsMessage = value;
                OnPropertyChanged(nameof(NoAdvancedModeInHomeAndStandardEditionsMessage));
            }
        }
        /// <summary>
        /// The blank line inside the initializer has no effect. The text carries {PN}.
        /// </summary>
        private UiTranslationItem _noAdvancedModeInHomeAndStandardEditionsMessage = new UiTranslationItem
        {

            Text = "Advanced Mode is not available in the Home and Standard Editions of {PN}. Please upgrade your license to use Advanced Mode.",
            Title = "Upgrade Required"
        };
        /// <summary>
        /// Bare "No" caption with only Text.
        /// </summary>
        public UiTranslationItem NoButton
        {
            get => _noButton;
            set
            {
                if (_noButton == value)
                    return;
                _noButton = value;
                OnPropertyChanged(nameof(NoButton));
            }
        }
        /// <summary>
        /// Kept apart from NoToAllButton, so translating one does not cover the other.
        /// </summary>
        private UiTranslationItem _noButton = new UiTranslationItem
        {
            Text = "No"

        };
        /// <summary>
        /// The name lacks the Message suffix most members have. Callers bind to it by this exact
        /// name.
        /// </summary>
        public UiTranslationItem NoPaperTemplateSelected
        {
            get => _noPaperTemplateSelected;
            set
            {
                if (_noPaperTemplateSelected == value)
                    return;
                _noPaperTemplateSelected = value;
                OnPropertyChanged(nameof(NoPaperTemplateSelected));
            }
        }
        /// <summary>
        /// Has no slots. The Title names the missing template.
        /// </summary>
        private UiTranslationItem _noPaperTemplateSelected = new UiTranslationItem
        {
            Text = "There is currently no paper template selected. Please select a paper template to continue.",
            Title = "No Template Selected"
        };
        /// <summary>
        /// Caption for a "No to All" choice. It has only Text.
        /// </summary>
        public UiTranslationItem NoToAllButton
        {
            get => _noToAllButton;
            set
            {
                if (_noToAllButton == value)
                    return;
                _noToAllButton = value;
                OnPropertyChanged(nameof(NoToAllButton));
            }
        }
        /// <summary>
        /// A separate item from the plain NoButton caption.
        /// </summary>
        private UiTranslationItem _noToAllButton = new UiTranslationItem
        {
            Text = "No to All"
        };
        /// <summary>
        /// Bare "OK" caption with only Text.
        /// </summary>
        public UiTranslationItem OkButton
        {
            get => _okButton;
            set
            {
                if (_okButton == value)
                    return;
                _okButton = value;
                OnPropertyChanged(nameof(OkButton));
            }
        }
        /// <summary>
        /// Like the other button items, it sets no Title.
        /// </summary>
        private UiTranslationItem _okButton = new UiTranslationItem
        {
            Text = "OK"
        };
        /// <summary>
        /// Warning that the chosen printer has not been calibrated, offering three ways forward.
        /// </summary>
        public UiTranslationItem PrinterNotCalibratedMessage
        {
            get => _printerNotCalibratedMessage;
            set
            {
                if (_printerNotCalibratedMessage == value)
                    return;
                _printerNotCalibratedMessage = value;
                OnPropertyChanged(nameof(PrinterNotCalibratedMessage));
            }
        }
        /// <summary>
        /// {0} takes the printer name inside single quotes. The Buttons map holds three keyed
        /// captions; its "CancelButton" entry is independent of the standalone CancelButton
        /// property.
        /// </summary>
        private UiTranslationItem _printerNotCalibratedMessage = new UiTranslationItem
        {
            Text = "The selected printer '{0}' hasn't been calibrated yet. Calibration ensures that all printed labels and their barcodes fit on the document.",
            Title = "Printer Calibration Needed",
            Buttons = new System.Collections.Generic.Dictionary<string, string>
            {
                { "CalibrateButton", "Calibrate Printer Now" },
                { "ContinueButton", "Continue Without Calibration" },
                { "CancelButton", "Cancel" }
            }
        };
        /// <summary>
        /// Generic print failure. It has no slots, so no error detail is shown through this text.
        /// </summary>
        public UiTranslationItem PrintingFailedMessage
        {
            get => _printingFailedMessage;
            set
            {
                if (_printingFailedMessage == value)
                    return;
                _printingFailedMessage = value;
                OnPropertyChanged(nameof(PrintingFailedMessage));
            }
        }
        /// <summary>
        /// Has a fixed Text and Title, with nothing to format.
        /// </summary>
        private UiTranslationItem _printingFailedMessage = new UiTranslationItem
        {
            Text = "An error occurred while printing your document.",
            Title = "Printing Failed"
        };
        /// <summary>
        /// Progress text with no Title.
        /// </summary>
        public UiTranslationItem ProcessingPageMessage
        {
            get => _processingPageMessage;
            set
            {
                if (_processingPageMessage == value)
                    return;
                _processingPageMessage = value;
                OnPropertyChanged(nameof(ProcessingPageMessage));
            }
        }
        /// <summary>
        /// {0} is the current page and {1} the total. For example, 2 and 5 give "Processing page 2
        /// of 5...".
        /// </summary>
        private UiTranslationItem _processingPageMessage = new UiTranslationItem
        {
            Text = "Processing page {0} of {1}..."
        };
        /// <summary>
        /// Shown when sending feedback fails. It offers a manual fallback as a yes/no question.
        /// </summary>
        public UiTranslationItem SendFeedbackFailedMessage
        {
            get => _sendFeedbackFailedMessage;
            set
            {
                if (_sendFeedbackFailedMessage == value)
                    return;
                _sendFeedbackFailedMessage = value;
                OnPropertyChanged(nameof(SendFeedbackFailedMessage));
            }
        }
        /// <summary>
        /// Has no slots. The optional logs are mentioned only in the wording.
        /// </summary>
        private UiTranslationItem _sendFeedbackFailedMessage = new UiTranslationItem
        {
            Text = "An error occurred while sending your feedback. Would you like to download a file containing your feedback and logs (if selected) so you can send it manually by email?",
            Title = "Sending Feedback Failed"
        };
        /// <summary>
        /// Upgrade prompt for a document that uses a custom template.
        /// </summary>
        public UiTranslationItem TemplateHasNoValidSignatureMessage
        {
            get => _templateHasNoValidSignatureMessage;
            set
            {
                if (_templateHasNoValidSignatureMessage == value)
                    return;
                _templateHasNoValidSignatureMessage = value;
                OnPropertyChanged(nameof(TemplateHasNoValidSignatureMessage));
            }
        }

        /// <summary>
        /// Contains {PN}, so the same replacement rule applies as for the other signature prompts.
        /// </summary>
        private UiTranslationItem _templateHasNoValidSignatureMessage = new UiTranslationItem
        {
            Text = "This document uses a custom template. Custom templates are available in the Professional and Enterprise Editions of {PN}. Please change the template or upgrade your license to use custom templates.",
            Title = "Upgrade Required"
        };

        /// <summary>
        /// Read-only prompt for templates.
        /// </summary>
        public UiTranslationItem TemplateIsReadOnlyCloneFirstMessage
        {
            get => _templateIsReadOnlyCloneFirstMessage;
            set
            {
                if (_templateIsReadOnlyCloneFirstMessage == value)
                    return;
                _templateIsReadOnlyCloneFirstMessage = value;
                // Literal name; must stay equal to TemplateIsReadOnlyCloneFirstMessage.
                OnPropertyChanged("TemplateIsReadOnlyCloneFirstMessage");
            }
        }

        private UiTranslationItem _templateIsReadOnlyCloneFirstMessage = new UiTranslationItem
        {
            Text = "The selected template is read-only and cannot be edited. Please clone the template first.",
            Title = "Template Must Be Cloned Before Editing"
        };
        /// <summary>
        /// Update download failure, phrased as a question about a manual download.
        /// </summary>
        public UiTranslationItem UpdateDownloadErrorMessage
        {
            get => _updateDownloadErrorMessage;
            set
            {
                if (_updateDownloadErrorMessage == value)
                    return;
                _updateDownloadErrorMessage = value;
                OnPropertyChanged(nameof(UpdateDownloadErrorMessage));
            }
        }
        /// <summary>
        /// Has no slots; the Title names the failed step.
        /// </summary>
        private UiTranslationItem _updateDownloadErrorMessage = new UiTranslationItem
        {
            Text = "An error occurred while downloading the update. Do you want to download it manually?",
            Title = "Download Failed"
        };

        /// <summary>
        /// Update extraction failure, phrased as a question about opening the update manually.
        /// </summary>
        public UiTranslationItem UpdateExtractErrorMessage
        {
            get => _updateExtractErrorMessage;
            set
            {
                if (_updateExtractErrorMessage == value)
                    return;
                _updateExtractErrorMessage = value;
                OnPropertyChanged(nameof(UpdateExtractErrorMessage));
            }
        }
        /// <summary>
        /// Has no slots. Its Title differs from the download failure's so the two steps can be told
        /// apart.
        /// </summary>
        private UiTranslationItem _updateExtractErrorMessage = new UiTranslationItem
        {
            Text = "An error occurred while extracting the update. Do you want to open it manually?",
            Title = "Extraction Failed"
        };
        /// <summary>
        /// Holds only Text.
        /// </summary>
        public UiTranslationItem UpgradeRequiredMessage
        {
            get => _upgradeRequiredMessage;
            set
            {
                if (_upgradeRequiredMessage == value)
                    return;
                _upgradeRequiredMessage = value;
                OnPropertyChanged(nameof(UpgradeRequiredMessage));
            }
        }
        /// <summary>
        /// Same words as the Title of the upgrade prompts, but a distinct item, so each must be
        /// translated separately.
        /// </summary>
        private UiTranslationItem _upgradeRequiredMessage = new UiTranslationItem
        {
            Text = "Upgrade Required"
        };
        /// <summary>
        /// Bare "Yes" caption with only Text.
        /// </summary>
        public UiTranslationItem YesButton
        {
            get => _yesButton;
            set
            {
                if (_yesButton == value)
                    return;
                _yesButton = value;
                OnPropertyChanged(nameof(YesButton));
            }
        }
        /// <summary>
        /// Spacing around = differs from the other initializers but does not change the value.
        /// </summary>
        private UiTranslationItem _yesButton = new UiTranslationItem
        {
            Text= "Yes"
        };
        /// <summary>
        /// Shown when an image file is larger than allowed.
        /// </summary>
        public UiTranslationItem ImageFileExceedsSizeMessage
        {
            get => _imageFileExceedsSizeMessage;
            set
            {
                if (_imageFileExceedsSizeMessage == value)
                    return;
                _imageFileExceedsSizeMessage = value;
                OnPropertyChanged(nameof(ImageFileExceedsSizeMessage));
            }
        }

        /// <summary>
        /// Shown when an image file's type is not accepted.
        /// </summary>
        public UiTranslationItem ImageFileNotAllowedMessage
        {
            get => _imageFileNotAllowedMessage;
            set
            {
                if (_imageFileNotAllowedMessage == value)
                    return;
                _imageFileNotAllowedMessage = value;
                OnPropertyChanged(nameof(ImageFileNotAllowedMessage));
            }
        }

        /// <summary>
        /// Fallback message for any other failure when opening an image.
        /// </summary>
        public UiTranslationItem ImageFileUnknownErrorMessage
        {
            get => _imageFileUnknownErrorMessage;
            set
            {
                if (_imageFileUnknownErrorMessage == value)
                    return;
                _imageFileUnknownErrorMessage = value;
                OnPropertyChanged(nameof(ImageFileUnknownErrorMessage));
            }
        }

        /// <summary>
        /// {0} takes the limit as display text, units included. For example, "5 MB" gives "...which
        /// is 5 MB." The text already ends with a period, so the argument should not add one.
        /// </summary>
        private UiTranslationItem _imageFileExceedsSizeMessage = new UiTranslationItem
        {
            Text = "The selected file exceeds the maximum allowed file size, which is {0}.",
            Title = "File size exceeded"
        };
        /// <summary>
        /// {0} takes the list of accepted formats as one string. For example, "PNG, JPEG" is placed
        /// before the closing period.
        /// </summary>
        private UiTranslationItem _imageFileNotAllowedMessage = new UiTranslationItem
        {
            Text = "The selected file cannot be used. Please use one of the following image formats: {0}.",
            Title = "File type not allowed"
        };
        /// <summary>
        /// Has no slots. Its Title is used for failures that the two image messages above do not
        /// cover.
        /// </summary>
        private UiTranslationItem _imageFileUnknownErrorMessage = new UiTranslationItem
        {
            Text = "An error occured while opening the selected file. Please try again or choose another file.",
            Title = "Unknown error"
        };
    }
}
