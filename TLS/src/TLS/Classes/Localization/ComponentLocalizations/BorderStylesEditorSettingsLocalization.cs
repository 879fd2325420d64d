/*
 * Holds the texts for the per-edge and per-corner controls of the border-style settings, plus
 * labels for corner shapes, line properties and the color Select and Clear buttons. Each property
 * returns its field; when it receives a different object, it stores that object and raises
 * PropertyChanged through BaseLocalization with the property's own name.
 * BorderStylesEditorLocalization creates one of these for each of its instances and exposes it as
 * BorderStylesEditorSettings. Notifications from this class are raised on this object, not on that
 * parent.
 */
using System.Runtime.CompilerServices;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class BorderStylesEditorSettingsLocalization : BaseLocalization
    {
        /// <summary>
        /// The four edge buttons and the four corner buttons each carry both a Text and a ToolTip.
        /// The shape, line and color labels further down set Text only, with the single exception
        /// of the line color label.
        /// </summary>
        private UiTranslationItem _bottomBorderButton = new UiTranslationItem()
        {
            Text = "Bottom Border",
            ToolTip = "Change settings of the bottom border"
        };

        private UiTranslationItem _bottomLeftCornerButton = new UiTranslationItem()
        {
            Text = "Bottom Left Corner",
            ToolTip = "Change settings of the bottom left corner"
        };

        private UiTranslationItem _bottomRightCornerButton = new UiTranslationItem()
        {
            Text = "Bottom Right Corner",
            ToolTip = "Change settings of the bottom right corner"
        };

        private UiTranslationItem _cornerSizeLabel = new UiTranslationItem()
        {
            Text = "Corner Size"
        };

        private UiTranslationItem _cornerStyleLabel = new UiTranslationItem()
        {
            Text = "Corner Style"
        };

        /// <summary>
        /// The two cropmark labels and the Cross, Dot and Line labels are text-only items that set
        /// neither ToolTip nor Context.
        /// </summary>
        private UiTranslationItem _cropmarkInsideOutLabel = new UiTranslationItem()
        {
            Text = "Cropmark Inside-Out"
        };

        private UiTranslationItem _cropmarkOutsideInLabel = new UiTranslationItem()
        {
            Text = "Cropmark Outside-In"
        };

        private UiTranslationItem _crossLabel = new UiTranslationItem()
        {
            Text = "Cross"
        };

        private UiTranslationItem _dotLabel = new UiTranslationItem()
        {
            Text = "Dot"
        };

        private UiTranslationItem _leftBorderButton = new UiTranslationItem()
        {
            Text = "Left Border",
            ToolTip = "Change settings of the left border"
        };

        /// <summary>
        /// The only label in this class that sets a ToolTip, and its text is the longest here. The
        /// tooltip describes a fallback to the color style's default border color, but nothing in
        /// this class performs that fallback; it only holds the wording.
        /// </summary>
        private UiTranslationItem _lineColorLabel = new UiTranslationItem()
        {
            Text = "Line Color",
            ToolTip = "If this color is set, it will be used preferably. If the color is not set, the default border color from the selected color style will be used."
        };

        private UiTranslationItem _lineLabel = new UiTranslationItem()
        {
            Text = "Line"
        };

        private UiTranslationItem _lineStyleLabel = new UiTranslationItem()
        {
            Text = "Line Style"
        };

        private UiTranslationItem _lineWidthLabel = new UiTranslationItem()
        {
            Text = "Line Width"
        };

        private UiTranslationItem _rightBorderButton = new UiTranslationItem()
        {
            Text = "Right Border",
            ToolTip = "Change settings of the right border"
        };

        /// <summary>
        /// Select and Clear are short captions with no ToolTip, kept as separate items so each can
        /// be replaced on its own.
        /// </summary>
        private UiTranslationItem _selectColorButton = new UiTranslationItem()
        {
            Text = "Select"
        };

        private UiTranslationItem _clearColorButton = new UiTranslationItem()
        {
            Text = "Clear"
        };

        private UiTranslationItem _topBorderButton = new UiTranslationItem()
        {
            Text = "Top Border",
            ToolTip = "Change settings of the top border"
        };

        private UiTranslationItem _topLeftCornerButton = new UiTranslationItem()
        {
            Text = "Top Left Corner",
            ToolTip = "Change settings of the top left corner"
        };

        private UiTranslationItem _topRightCornerButton = new UiTranslationItem()
        {
            Text = "Top Right Corner",
            ToolTip = "Change settings of the top right corner"
        };

        /// <summary>
        /// The eight edge and corner properties below follow the reading order of a three-by-three
        /// frame without its centre: top-left, top, top-right, left, right, bottom-left, bottom,
        /// bottom-right.
        /// </summary>
        public UiTranslationItem SelectColorButton
        {
            get => _selectColorButton;
            set
            {
                // Reassigning the item already held returns without notifying, so repeated loads
                // of the same object cause no extra refresh.
                if (_selectColorButton == value) return;
                _selectColorButton = value;
                OnPropertyChanged();
            }
        }
        
        public UiTranslationItem ClearColorButton
        {
            get => _clearColorButton;
            set
            {
                if (_clearColorButton == value) return;
                _clearColorButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem TopLeftCornerButton
        {
            get => _topLeftCornerButton;
            set
            {
                // Only replacing the item raises TopLeftCornerButton. Editing Text or ToolTip on
                // the held item is not relayed by this class.
                if (_topLeftCornerButton == value) return;
                _topLeftCornerButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem TopBorderButton
        {
            get => _topBorderButton;
            set
            {
                if (_topBorderButton == value) return;
                _topBorderButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem TopRightCornerButton
        {
            get => _topRightCornerButton;
            set
            {
                if (_topRightCornerButton == value) return;
                _topRightCornerButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem LeftBorderButton
        {
            get => _leftBorderButton;
            set
            {
                if (_leftBorderButton == value) return;
                _leftBorderButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem RightBorderButton
        {
            get => _rightBorderButton;
            set
            {
                if (_rightBorderButton == value) return;
                _rightBorderButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem BottomLeftCornerButton
        {
            get => _bottomLeftCornerButton;
            set
            {
                // A null is stored like any other value; the getter then returns null.
                if (_bottomLeftCornerButton == value) return;
                _bottomLeftCornerButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem BottomBorderButton
        {
            get => _bottomBorderButton;
            set
            {
                if (_bottomBorderButton == value) return;
                _bottomBorderButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem BottomRightCornerButton
        {
            get => _bottomRightCornerButton;
            set
            {
                if (_bottomRightCornerButton == value) return;
                _bottomRightCornerButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// From here on the properties are labels for corner and line settings; none of their
        /// default items carries a ToolTip except LineColorLabel's.
        /// </summary>
        public UiTranslationItem CornerStyleLabel
        {
            get => _cornerStyleLabel;
            set
            {
                if (_cornerStyleLabel == value) return;
                _cornerStyleLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem LineLabel
        {
            get => _lineLabel;
            set
            {
                if (_lineLabel == value) return;
                _lineLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem CrossLabel
        {
            get => _crossLabel;
            set
            {
                if (_crossLabel == value) return;
                _crossLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem DotLabel
        {
            get => _dotLabel;
            set
            {
                // The notification name comes from CallerMemberName, so renaming this property
                // also renames the event argument that listeners match on.
                if (_dotLabel == value) return;
                _dotLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem CropmarkInsideOutLabel
        {
            get => _cropmarkInsideOutLabel;
            set
            {
                if (_cropmarkInsideOutLabel == value) return;
                _cropmarkInsideOutLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem CropmarkOutsideInLabel
        {
            get => _cropmarkOutsideInLabel;
            set
            {
                if (_cropmarkOutsideInLabel == value) return;
                _cropmarkOutsideInLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem CornerSizeLabel
        {
            get => _cornerSizeLabel;
            set
            {
                if (_cornerSizeLabel == value) return;
                _cornerSizeLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem LineWidthLabel
        {
            get => _lineWidthLabel;
            set
            {
                if (_lineWidthLabel == value) return;
                _lineWidthLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem LineStyleLabel
        {
            get => _lineStyleLabel;
            set
            {
                if (_lineStyleLabel == value) return;
                _lineStyleLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing this item replaces the caption and the long tooltip together, because both
        /// live in the same UiTranslationItem.
        /// </summary>
        public UiTranslationItem LineColorLabel
        {
            get => _lineColorLabel;
            set
            {
                // Compared by ==, so only a different object, or one the operator does not deem
                // equal, gets past this line to be stored and announced.
                if (_lineColorLabel == value) return;
                _lineColorLabel = value;
                OnPropertyChanged();
            }
        }
    }
}
