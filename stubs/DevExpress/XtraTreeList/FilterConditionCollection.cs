// Stand-in for DevExpress.XtraTreeList.FilterConditionCollection (third-party DevExpress): the tree re-filters its nodes when it changes.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList
{
    public class FilterConditionCollection : Collection<FilterCondition>
    {
        /// <summary>Raised after the conditions changed.</summary>
        public event EventHandler Changed;

        protected override void InsertItem(int index, FilterCondition item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
