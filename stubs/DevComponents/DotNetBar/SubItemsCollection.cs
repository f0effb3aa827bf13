// Stand-in for DevComponents.DotNetBar.SubItemsCollection (third-party DotNetBar): the items of a container,
// telling its owner when one is added or removed.
using System;
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : Collection<BaseItem>
    {
        public SubItemsCollection(BaseItem owner)
        {
            Owner = owner;
        }

        public BaseItem Owner { get; }

        internal event Action<BaseItem, bool> Changed;

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(item, true);
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            Changed?.Invoke(item, false);
        }
    }
}
