/*
 * Keys for the context menu entries of channel mappings.
 */
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Views
{
    enum ChannelMappingContextMenuItemKey
    {
        None,

        /// <summary>
        /// MapToString links each entry to a key in Texts; None carries no such attribute.
        /// </summary>
        [MapToString("RemoveChannelMappingMenuItem", typeof (Texts))] RemoveMapping,

        [MapToString("RemoveAllChannelMappingsMenuItem", typeof (Texts))] RemoveAllMappings
    }
}
