using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.OfflineMode.GUI.Helpers;
using Vector.WinFormsMvvm;


namespace JaldaNex.OfflineMode.GUI.Views
{   
    /// <summary>
    /// Class to provide the context menu to the channel mapping grid control.
    /// </summary>
    internal class ChannelMappingContextMenu : GridContextMenuBase<ChannelMappingContextMenuItemKey>
    {
        /// <summary>
        /// Default ctor of this type.
        /// </summary>
        /// <param name="gridView">Instance of the grid view this context menu belongs to.</param>
        public ChannelMappingContextMenu(GridView gridView)
            : base(gridView)
        { }


        /// <summary>
        /// Creates the items of this menu.
        /// </summary> 
        protected override void CreateItems()
        {
            // Clear all existing items
            Items.Clear();
 
            // Add all normal items
            Items.Add(CreateMenuItemViaEnum(ChannelMappingContextMenuItemKey.RemoveMapping, ImageResources.DeleteChannelMapping, false));
            Items.Add(CreateMenuItemViaEnum(ChannelMappingContextMenuItemKey.RemoveAllMappings, ImageResources.DeleteAllChannelMapping, false));
        }
    }
}
