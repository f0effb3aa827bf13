// Stand-in for DevComponents.DotNetBar.ItemRemovedEventArgs (third-party DotNetBar).
using System;

namespace DevComponents.DotNetBar
{
    public class ItemRemovedEventArgs : EventArgs
    {
        public ItemRemovedEventArgs(BaseItem item)
        {
            Item = item;
        }

        public BaseItem Item { get; }
    }
}
