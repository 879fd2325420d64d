/*
 * Holds the colors of one numbered position inside a shared ColorStyle and exposes them to a row
 * of the color style editor. Background, foreground and border colors are read from and written to
 * the style's ColorsByPosition dictionary, converting with ToSWMColor and ToSDColor. When a
 * position has no color, the brushes fall back to the style's defaults. Assigning null clears a
 * color but keeps the position's entry. The row's commands pass Position to the matching commands
 * on the parent settings view model.
 */
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using TLS.Classes.ColorStyles;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels
{
    public class ColorStylesEditorPositionColorItemViewModel : BaseViewModel
    {
        #region Private readonly fields
        /// <summary>
        /// Edits go straight into this style's ColorsByPosition, so any other code that holds the
        /// same ColorStyle sees them at once.
        /// </summary>
        private readonly ColorStyle _colorStyle;
        /// <summary>
        /// Only the row commands use this; the parent's commands receive this row's Position as
        /// their parameter.
        /// </summary>
        private readonly ColorStylesEditorSettingsViewModel _parentViewModel;
        #endregion

        #region Constructor
        // position - does not change
        public ColorStylesEditorPositionColorItemViewModel(int position, ColorStyle colorStyle, ColorStylesEditorSettingsViewModel parentViewModel)
        {
            Position = position;
            _colorStyle = colorStyle;
            _parentViewModel = parentViewModel;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Used as the dictionary key for every read and write, so one row always addresses the
        /// same entry.
        /// </summary>
        public int Position { get; }

        //used for the color column preview
        public Brush BackgroundBrush =>
            new SolidColorBrush(BackgroundColorForDisplay);

        public Brush ForegroundBrush =>
            new SolidColorBrush(ForegroundColorForDisplay);


        public Brush BorderBrush =>
            new SolidColorBrush(BorderColorForDisplay);

        // Helper properties that return non-nullable colors for display purposes
        private Color BackgroundColorForDisplay =>
            BackgroundColor ?? _colorStyle.GetDefaultBackgroundColor().ToSWMColor();

        private Color ForegroundColorForDisplay =>
            ForegroundColor ?? _colorStyle.GetDefaultForegroundColor().ToSWMColor();

        private Color BorderColorForDisplay =>
            BorderColor ?? _colorStyle.GetDefaultBorderColor().ToSWMColor();

        //used for the color column
        public Color? BackgroundColor
        {
            get
            {
                // If the key is missing, FirstOrDefault returns a default pair whose Value is
                // null, and the ?. chain turns that into null. A null dictionary or a null triple
                // also gives null, which the display properties replace with the defaults.
                return
                    _colorStyle.ColorsByPosition?.FirstOrDefault(item => item.Key == Position).Value?.BackgroundColor?
                        .ToSWMColor();
            }
            set
            {
                // A null assignment, for example from a cleared picker, is sent to the clear path
                // instead of being stored.
                if (value == null)
                {
                    ClearBackgroundColor();
                    return;
                }

                // The dictionary is created only on the first real color assignment.
                _colorStyle.ColorsByPosition ??= [];

                // A triple is created when the key is absent or maps to null, so the indexer below
                // never dereferences null.
                if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                    _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();

                _colorStyle.ColorsByPosition[Position].BackgroundColor = value.Value.ToSDColor();

                // Both names are raised because BackgroundBrush is derived from BackgroundColor
                // through BackgroundColorForDisplay.
                OnPropertyChanged(nameof(BackgroundColor));
                OnPropertyChanged(nameof(BackgroundBrush));
            }
        }

        //used for the color column
        public Color? ForegroundColor
        {
            get
            {
                return
                    _colorStyle.ColorsByPosition?.FirstOrDefault(item => item.Key == Position).Value?.ForegroundColor?
                        .ToSWMColor();
            }
            set
            {
                if (value == null)
                {
                    ClearForegroundColor();
                    return;
                }

                // Same lazy creation and triple guarantee as the background setter, applied to the
                // foreground slot.
                _colorStyle.ColorsByPosition ??= [];

                if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                    _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();

                _colorStyle.ColorsByPosition[Position].ForegroundColor = value.Value.ToSDColor();

                OnPropertyChanged(nameof(ForegroundColor));
                OnPropertyChanged(nameof(ForegroundBrush));
            }
        }

        //used for the color column
        public Color? BorderColor
        {
            get
            {
                return
                    _colorStyle.ColorsByPosition?.FirstOrDefault(item => item.Key == Position).Value?.BorderColor?
                        .ToSWMColor();
            }
            set
            {
                if (value == null)
                {
                    ClearBorderColor();
                    return;
                }

                // Same lazy creation and triple guarantee as the background setter, applied to the
                // border slot.
                _colorStyle.ColorsByPosition ??= [];

                if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                    _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();

                _colorStyle.ColorsByPosition[Position].BorderColor = value.Value.ToSDColor();

                OnPropertyChanged(nameof(BorderColor));
                OnPropertyChanged(nameof(BorderBrush));
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Returning early on an unchanged value keeps repeated assignments from raising
                // change notifications.
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        #endregion

        #region Commands
        public ICommand SetBackgroundColorCommand
        {
            get
            {
                // The getter builds a new DelegateCommand each time it is read. The command holds
                // no state of its own and only forwards to the parent.
                return new DelegateCommand(
                    delegate ()
                    {
                        _parentViewModel.SetPositionBackgroundColorCommand.Execute(Position);
                    }
                );
            }
        }

        //used for the Clear button
        public ICommand ClearBackgroundColorCommand
        {
            get
            {
                return new DelegateCommand(
                    delegate ()
                    {
                        // Clearing goes through the parent command rather than calling
                        // ClearBackgroundColor here, so the parent decides how the clear is
                        // applied.
                        _parentViewModel.ClearPositionBackgroundColorCommand.Execute(Position);
                    }
                );
            }
        }

        public ICommand SetTextColorCommand
        {
            get
            {
                return new DelegateCommand(
                    delegate ()
                    {
                        _parentViewModel.SetPositionTextColorCommand.Execute(Position);
                    }
                );
            }
        }

        //used for the Clear button
        public ICommand ClearTextColorCommand
        {
            get
            {
                return new DelegateCommand(
                    delegate ()
                    {
                        _parentViewModel.ClearPositionTextColorCommand.Execute(Position);
                    }
                );
            }
        }

        public ICommand SetBorderColorCommand
        {
            get
            {
                return new DelegateCommand(
                    delegate ()
                    {
                        _parentViewModel.SetPositionBorderColorCommand.Execute(Position);
                    }
                );
            }
        }

        //used for the Clear button
        public ICommand ClearBorderColorCommand
        {
            get
            {
                return new DelegateCommand(
                    delegate ()
                    {
                        _parentViewModel.ClearPositionBorderColorCommand.Execute(Position);
                    }
                );
            }
        }
        #endregion

        #region Private methods
        private void ClearBackgroundColor()
        {
            // With no dictionary there is nothing stored to clear, so this returns without raising
            // any notification.
            if (_colorStyle.ColorsByPosition == null) return;
            // Clearing a position that has no entry creates an empty triple first. Afterwards the
            // key exists and all of its colors are null.
            if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();

            // Only the background slot is nulled; the foreground and border colors stored for this
            // position stay as they are.
            _colorStyle.ColorsByPosition[Position].BackgroundColor = null;

            OnPropertyChanged(nameof(BackgroundColor));
            OnPropertyChanged(nameof(BackgroundBrush));
        }

        private void ClearForegroundColor()
        {
            if (_colorStyle.ColorsByPosition == null) return;
            if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();
            
            _colorStyle.ColorsByPosition[Position].ForegroundColor = null;

            // Notification order differs from the setter, but both names are raised, so the color
            // column and the preview refresh together.
            OnPropertyChanged(nameof(ForegroundBrush));
            OnPropertyChanged(nameof(ForegroundColor));
        }

        private void ClearBorderColor()
        {
            // Mirrors ClearBackgroundColor for the border slot, including the early return when
            // the dictionary is null.
            if (_colorStyle.ColorsByPosition == null) return;
            if (!_colorStyle.ColorsByPosition.ContainsKey(Position) || _colorStyle.ColorsByPosition[Position] == null)
                _colorStyle.ColorsByPosition[Position] = new ColorStyleTriple();

            _colorStyle.ColorsByPosition[Position].BorderColor = null;

            OnPropertyChanged(nameof(BorderBrush));
            OnPropertyChanged(nameof(BorderColor));
        }
        #endregion
    }
}
