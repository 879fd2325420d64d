/*
 * Holds the replaceable texts of the messages window, each starting with an English default. Each
 * setter stores a new item and calls the inherited OnPropertyChanged only when a different
 * instance arrives. The three properties share this pattern and don't depend on each other or on
 * call order.
 */
using System.Runtime.CompilerServices;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class MessagesWindowLocalization: BaseLocalization
    {
        private UiTranslationItem _title = new UiTranslationItem { Text = "Messages" };
        public UiTranslationItem Title
        {
            get => _title;
            set
            {
                // The check compares identity, not text. Assigning the current instance again does
                // nothing, while a new item with equal Text still replaces it and notifies.
                if (ReferenceEquals(_title, value))
                {
                    return;
                }
                _title = value;
                OnPropertyChanged();
            }
        }




        private UiTranslationItem _dismissButton = new UiTranslationItem { Text = "Got it" };

        public UiTranslationItem DismissButton
        {
            get => _dismissButton;
            set
            {
                if (ReferenceEquals(_dismissButton, value))
                {
                    return;
                }
                // The field is stored before notifying, so a listener that reads DismissButton
                // inside the handler already sees the new item.
                _dismissButton = value;
                OnPropertyChanged();
            }
        }



        private UiTranslationItem _deleteButton = new UiTranslationItem { Text = "Delete" };

        public UiTranslationItem DeleteButton
        {
            get => _deleteButton;
            set
            {
                if (ReferenceEquals(_deleteButton, value))
                {
                    return;
                }
                _deleteButton = value;
                OnPropertyChanged();
            }
        }


    }

}
