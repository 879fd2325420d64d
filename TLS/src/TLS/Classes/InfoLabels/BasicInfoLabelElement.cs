/*
 * Tracks two hover flags for an info label element, one for the whole element and one for its plus
 * button, and raises a change notification only when a flag actually flips. Four command
 * properties each set or clear one of those flags. Each read of a command property builds a new
 * DelegateCommand.
 */
using System.Runtime.Serialization;
using TLS.Classes.Helpers;
using TLS.Classes.Json;

namespace TLS.Classes.InfoLabels
{
    [DataContract]
    public abstract class BasicInfoLabelElement : NotifyPropertyChanged
    {
        private bool _isHighlighted;
        private bool _isPlusButtonHighlighted;

        public abstract string DisplayName { get; set; }
        public abstract bool IsEditable { get; }

        public bool IsHighlighted
        {
            get => _isHighlighted;
            set
            {
                // An equality guard stops repeated mouse events from raising redundant
                // PropertyChanged notifications.
                if (_isHighlighted == value) return;
                _isHighlighted = value;
                OnPropertyChanged();
            }
        }

        public bool IsPlusButtonHighlighted
        {
            get => _isPlusButtonHighlighted;
            set
            {
                if (_isPlusButtonHighlighted == value) return;
                _isPlusButtonHighlighted = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter is expression-bodied, so every access creates a fresh command instance rather
        /// than a cached one.
        /// </summary>
        public DelegateCommand MouseEnterCommand => new(() =>
        {
            IsHighlighted = true;
        }, null);

        public DelegateCommand MouseLeaveCommand => new(() =>
        {
            IsHighlighted = false;
        }, null);

        public DelegateCommand MouseEnterOnPlusButtonCommand => new(() =>
        {
            IsPlusButtonHighlighted = true;
        }, null);

        public DelegateCommand MouseLeaveOnPlusButtonCommand => new(() =>
        {
            IsPlusButtonHighlighted = false;
        }, null);
    }
}
