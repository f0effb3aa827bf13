/*
 * Holds VNodeSelection items and sets each added item's ParentList to this list. Its change event
 * is raised only by InvokeOnNodeSelectionListChanged, never by adding or removing items.
 */
using System.Collections.ObjectModel;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Represents a collection of VNodeSelection elements
    /// </summary>
    internal class VNodeSelectionList : Collection<VNodeSelection>
    {
        #region Overridden methods

        protected override void InsertItem(int index, VNodeSelection item)
        {
            item.ParentList = this;
            base.InsertItem(index, item);
        }

        #endregion

        #region Delegates

        public delegate void OnNodeSelectionListChangedHandler();
        
        #endregion

        #region Events

        public event OnNodeSelectionListChangedHandler OnNodeSelectionListChanged;

        #endregion

        #region Public methods

        /// <summary>
        /// Does nothing when there are no subscribers; a subscribed VModel reloads all of its data.
        /// </summary>
        public void InvokeOnNodeSelectionListChanged()
        {
            if (OnNodeSelectionListChanged != null)
            {
                OnNodeSelectionListChanged();
            }
        }

        #endregion
    }
}
