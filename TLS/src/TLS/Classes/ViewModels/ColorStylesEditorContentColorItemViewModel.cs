/*
 * Holds one character's colors for a color style editor. It reads and writes that character's
 * background, foreground and border colors in the ColorStyle's ColorsByContent dictionary,
 * converting between System.Drawing colors in storage and WPF colors for display. When the
 * character has no color of its own, the brushes fall back to the style's defaults. Setting a
 * color to null clears the stored color. Setting a real color creates the dictionary and the
 * character's entry as needed. Each command passes the character on to the matching command of the
 * parent settings view model.
 */
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using TLS.Classes.ColorStyles;
using SWM = System.Windows.Media;
using SD = System.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels
{
    public class ColorStylesEditorContentColorItemViewModel : BaseViewModel
    {
        #region Private fields

        /// <summary>
        /// Setters and clear methods write directly into this style's ColorsByContent, so anything
        /// else holding the same style object sees the change.
        /// </summary>
        private readonly ColorStyle _colorStyle;
        /// <summary>
        /// Only used to reach its per-character commands, which receive Content as their parameter.
        /// </summary>
        private readonly ColorStylesEditorSettingsViewModel _parentViewModel;
        private bool _isSelected;

        #endregion
        #region Constructor

        public ColorStylesEditorContentColorItemViewModel(char content, ColorStyle colorStyle, ColorStylesEditorSettingsViewModel parentViewModel)
        {
            Content = content;
            _colorStyle = colorStyle;
            _parentViewModel = parentViewModel;
        }

        #endregion
        #region Public Properties

        public char Content { get; }

        /// <summary>
        /// Each read builds a new brush from the resolved display color. The setters and clear
        /// methods raise change notifications for these brushes, so bound views read them again.
        /// </summary>
        public Brush BackgroundBrush => new SolidColorBrush(BackgroundColorForDisplay);
        public Brush ForegroundBrush => new SolidColorBrush(ForegroundColorForDisplay);
        public Brush BorderBrush => new SolidColorBrush(BorderColorForDisplay);

        /// <summary>
        /// Returns the character's own background if one is stored. Otherwise it returns the style
        /// default converted with ToSWMColor, so the brush always has a color even when
        /// BackgroundColor is null.
        /// </summary>
        private Color BackgroundColorForDisplay
        {
            get
            {
                if (BackgroundColor.HasValue)
                    return BackgroundColor.Value;
                return _colorStyle.GetDefaultBackgroundColor().ToSWMColor();
            }
        }

        private Color ForegroundColorForDisplay
        {
            get
            {
                if (ForegroundColor.HasValue)
                    return ForegroundColor.Value;
                return _colorStyle.GetDefaultForegroundColor().ToSWMColor();
            }
        }

        private Color BorderColorForDisplay
        {
            get
            {
                if (BorderColor.HasValue)
                    return BorderColor.Value;
                return _colorStyle.GetDefaultBorderColor().ToSWMColor();
            }
        }

        public Color? BackgroundColor
        {
            get
            {
                // When no key matches, FirstOrDefault yields a default pair whose Value is null. A
                // missing dictionary or missing character therefore gives null through the ?.
                // chain instead of throwing.
                var colorForContent = _colorStyle.ColorsByContent?.FirstOrDefault(item => item.Key == Content).Value;
                return colorForContent?.BackgroundColor?.ToSWMColor();

            }
            set
            {
                // Null is not stored as a value. It is routed to ClearBackgroundColor, which nulls
                // the stored background so the display falls back to the style default.
                if (value == null)
                {
                    ClearBackgroundColor();
                    return;
                }
                // Example: the first color set on a style with no ColorsByContent creates the
                // dictionary. It then adds an empty ColorStyleTriple for this character and fills
                // in only its background, leaving foreground and border null.
                _colorStyle.ColorsByContent ??= new System.Collections.Generic.Dictionary<char, ColorStyleTriple>();
                if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                    _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
                _colorStyle.ColorsByContent[Content].BackgroundColor = value.Value.ToSDColor();
                // Both names are raised because BackgroundBrush is computed from BackgroundColor
                // and would otherwise show the old color.
                OnPropertyChanged(nameof(BackgroundColor));
                OnPropertyChanged(nameof(BackgroundBrush));
            }
        }

        public Color? ForegroundColor
        {
            get
            {
                var colorForContent = _colorStyle.ColorsByContent?.FirstOrDefault(item => item.Key == Content).Value;
                return colorForContent?.ForegroundColor?.ToSWMColor();

            }
            set
            {
                if (value == null)
                {
                    ClearForegroundColor();
                    return;
                }
                // Same lazy creation of the dictionary and the character's entry as the background
                // setter, so the three setters can run in any order.
                _colorStyle.ColorsByContent ??= new System.Collections.Generic.Dictionary<char, ColorStyleTriple>();
                if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                    _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
                _colorStyle.ColorsByContent[Content].ForegroundColor = value.Value.ToSDColor();
                OnPropertyChanged(nameof(ForegroundColor));
                OnPropertyChanged(nameof(ForegroundBrush));
            }
        }

        public Color? BorderColor
        {
            get
            {
                var colorForContent = _colorStyle.ColorsByContent?.FirstOrDefault(item => item.Key == Content).Value;
                return colorForContent?.BorderColor?.ToSWMColor();
            }
            set
            {
                if (value == null)
                {
                    ClearBorderColor();
                    return;
                }
                _colorStyle.ColorsByContent ??= new System.Collections.Generic.Dictionary<char, ColorStyleTriple>();
                if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                    _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
                _colorStyle.ColorsByContent[Content].BorderColor = value.Value.ToSDColor();
                OnPropertyChanged(nameof(BorderColor));
                OnPropertyChanged(nameof(BorderBrush));
            }
        }

        /// <summary>
        /// The equality guard skips the change notification when the value is unchanged.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// A new DelegateCommand is created on every read of the property. It forwards Content so
        /// the parent command knows which character to act on.
        /// </summary>
        public ICommand SetBackgroundColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.SetContentBackgroundColorCommand.Execute(Content);
        });

        public ICommand ClearBackgroundColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.ClearContentBackgroundColorCommand.Execute(Content);
        });

        public ICommand SetTextColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.SetContentTextColorCommand.Execute(Content);
        });

        public ICommand ClearTextColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.ClearContentTextColorCommand.Execute(Content);
        });

        public ICommand SetBorderColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.SetContentBorderColorCommand.Execute(Content);
        });

        public ICommand ClearBorderColorCommand => new DelegateCommand(() =>
        {
            _parentViewModel.ClearContentBorderColorCommand.Execute(Content);
        });

        #endregion
        #region Private Methods

        /// <summary>
        /// When the style has no dictionary there is nothing to clear, so it returns without any
        /// notification. If the character has no entry, an empty triple is added before its
        /// background is nulled, so clearing can add an entry to the dictionary.
        /// </summary>
        private void ClearBackgroundColor()
        {
            if (_colorStyle.ColorsByContent == null)
                return;
            if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
            _colorStyle.ColorsByContent[Content].BackgroundColor = null;
            OnPropertyChanged(nameof(BackgroundColor));
            OnPropertyChanged(nameof(BackgroundBrush));
        }

        /// <summary>
        /// Follows the same rules as ClearBackgroundColor, but for the foreground color. Here the
        /// brush is notified before the color.
        /// </summary>
        private void ClearForegroundColor()
        {
            if (_colorStyle.ColorsByContent == null)
                return;
            if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
            _colorStyle.ColorsByContent[Content].ForegroundColor = null;
            OnPropertyChanged(nameof(ForegroundBrush));
            OnPropertyChanged(nameof(ForegroundColor));
        }

        /// <summary>
        /// Follows the same rules as ClearBackgroundColor, but for the border color. Afterwards
        /// BorderColor reads null and BorderBrush shows the style's default border.
        /// </summary>
        private void ClearBorderColor()
        {
            if (_colorStyle.ColorsByContent == null)
                return;
            if (!_colorStyle.ColorsByContent.ContainsKey(Content) || _colorStyle.ColorsByContent[Content] == null)
                _colorStyle.ColorsByContent[Content] = new ColorStyleTriple();
            _colorStyle.ColorsByContent[Content].BorderColor = null;
            OnPropertyChanged(nameof(BorderBrush));
            OnPropertyChanged(nameof(BorderColor));
        }

        #endregion
    }
}
