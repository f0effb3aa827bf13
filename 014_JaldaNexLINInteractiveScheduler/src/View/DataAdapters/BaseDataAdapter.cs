using System;
using System.ComponentModel;
using System.Linq;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary>
    /// The rows a tree list shows (its DataSource): a bindable list of row objects that follows the
    /// model through the subclass.
    /// </summary>
    internal abstract class BaseDataAdapter<T> : BindingList<T>, IDisposable where T : BaseTreeListData
    {
        private readonly ExtendedTreeList mTreeList;

        protected BaseDataAdapter(ExtendedTreeList treeList)
        {
            if (treeList == null)
            {
                throw new ArgumentNullException("treeList");
            }
            mTreeList = treeList;
        }

        public ExtendedTreeList TreeList
        {
            get { return mTreeList; }
        }

        /// <summary>
        /// Removes and disposes the rows of the element and of every element below it.
        /// </summary>
        protected void RemoveNetworkTreeItemsOfElement(ITreeListItem element)
        {
            if (element == null)
            {
                return;
            }
            foreach (T row in this.Where(r => IsRowOfElementOrChild(r, element)).ToList())
            {
                Remove(row);
                row.Dispose();
            }
        }

        private static bool IsRowOfElementOrChild(T row, ITreeListItem element)
        {
            return element.FindElementByGuid(row.Guid) != null;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
