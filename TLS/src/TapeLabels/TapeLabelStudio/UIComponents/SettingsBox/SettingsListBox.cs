using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TapeLabelStudio.UIComponents.SettingsBox
{
    /// <summary>
    /// List box whose items (added to Items or coming from the DataSource) are all of type T.
    /// </summary>
    public class SettingsListBox<T> : ListBox
    {
        /// <summary>
        /// The items as T in Items order, so Settings[i] is the item drawn at index i.
        /// </summary>
        [Browsable(false)]
        public List<T> Settings => Items.Cast<T>().ToList();

        /// <summary>
        /// The selected items as T, in list order.
        /// </summary>
        [Browsable(false)]
        public List<T> SelectedSettings => SelectedItems.Cast<T>().ToList();

        /// <summary>
        /// The first selected item, or default when nothing (or no T) is selected. Setting selects
        /// that item; a value the list does not hold leaves the selection as it is. Null clears
        /// it, except that a box bound to a DataSource under Mono keeps its current item.
        /// </summary>
        public T SelectedSetting
        {
            get => SelectedItem is T setting ? setting : default;
            set => SelectedItem = value;
        }
    }
}
