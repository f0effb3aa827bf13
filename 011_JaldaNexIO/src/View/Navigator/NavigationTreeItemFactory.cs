/*
 * Turns an IIOConfiguration into the tree's bound row list, one TreeListItem per entry and in the
 * same order. Name comes from the entry's runtime interface, Channel is "DAIO" plus the 1-based
 * position, and Mode is the integer of ConfigType.
 */
using System.ComponentModel;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.IOPiggy;

namespace JaldaNex.IO.View.Navigator
{
    internal class NavigationTreeItemFactory
    {
        private static void CreateItem(IConfig item, int itemIndex, BindingList<TreeListItem> results)
        {
            var treeListItem = new TreeListItem()
            {
                Name = GetDeviceName(item),
                Channel = "DAIO"+(itemIndex+1),
                Mode = (int)item.ConfigType,
            };

            results.Add(treeListItem);
        }

        public static BindingList<TreeListItem> CreateItems(IIOConfiguration config)
        {
            var results = new BindingList<TreeListItem>();

            for (int index = 0; index < config.Count; index++)
            {
                var item = config[index];
                CreateItem(item, index, results);
            }

            return results;
        }

        private static string GetDeviceName(IConfig item)
        {
            // The interface checks run in order and the first match wins. Types matching none of
            // them are named "Unknown".
            if (item is JaldaNex.IO.IOCab.IIOCabConfig)
            {
                return "IOcab";
            }
            if (item is IIOPiggyConfig)
            {
                return "IOpiggy";
            }
            if (item is JaldaNex.IO.VN1630IO.IVN1630IOConfig)
            {
                var cfg = item as JaldaNex.IO.VN1630IO.IVN1630IOConfig;
                // Variant is used as an index into Variants, so an out-of-range value throws.
                return VN1600Variants.Variants[cfg.Variant].DisplayName;
            }

            return "Unknown";
        }
    }
}
