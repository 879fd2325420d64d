/*
 * Holds the color picker's current color, its ColorState and a chosen history entry, and raises
 * change notifications for bindings. Choosing a history entry copies it into Color, so picking
 * from the history list also updates the active color.
 */
using System.Windows.Media;
using TLS.Classes.ViewModels.Shared;
using TLS.Components.ColorPicker.Models;

namespace TLS.Classes.ViewModels
{
    public class ColorPickerViewModel : BaseViewModel
    {
        private Color _color;
        private ColorState _colorState;
        private Color _selectedHistoryColor;

        public Color Color
        {
            get => _color;
            set
            {
                if (_color == value) return;
                _color = value;
                OnPropertyChanged();
            }
        }
        public ColorState ColorState
        {
            get => _colorState;
            set
            {
                // This setter has no equality check, so every assignment raises a notification.
                _colorState = value; 
                OnPropertyChanged();
            } 
        }
        public List<Color> ColorHistory => UserSettings.ColorPickerHistory;
        public Color SelectedHistoryColor
        {
            get => _selectedHistoryColor; 
            set
            {
                if (_selectedHistoryColor == value) return;
                _selectedHistoryColor = value; 
                // This assignment goes through Color's setter, which stays silent when the value
                // is already the same.
                Color = _selectedHistoryColor; 
                OnPropertyChanged();
            } 
        }
    }
}
