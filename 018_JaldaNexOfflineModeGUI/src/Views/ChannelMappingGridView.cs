using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// The grid view of the channel mappings; it reports the selected mappings.
    /// </summary>
    internal class ChannelMappingGridView : GridView
    {
        public ChannelMappingGridView()
        {
            SelectionChanged += (sender, e) => SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
            FocusedRowChanged += (sender, e) => SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when the selection changed.
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// The selected mappings (the focused one when nothing is selected).
        /// </summary>
        public IEnumerable<IChannelMapping> SelectedItems
        {
            get
            {
                List<IChannelMapping> selected = GetSelectedRows().Select(GetRow).OfType<IChannelMapping>().ToList();
                if (selected.Count == 0 && GetFocusedRow() is IChannelMapping focused)
                {
                    selected.Add(focused);
                }

                return selected;
            }
        }
    }
}
