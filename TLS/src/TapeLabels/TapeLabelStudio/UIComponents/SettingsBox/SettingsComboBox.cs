using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TapeLabelStudio.UIComponents.SettingsBox
{
    /// <summary>
    /// Drop-down whose items (added to Items or coming from the DataSource) are all of type T.
    /// </summary>
    public class SettingsComboBox<T> : ComboBox
    {
        /// <summary>
        /// The items as T in Items order, so Settings[i] is the item drawn at index i.
        /// </summary>
        [Browsable(false)]
        public List<T> Settings => Items.Cast<T>().ToList();

        /// <summary>
        /// The selected item, or default when nothing (or no T) is selected. Setting selects that
        /// item.
        /// </summary>
        public T SelectedSetting
        {
            get => SelectedItem is T setting ? setting : default;
            set => SelectedItem = value;
        }
    }
}
