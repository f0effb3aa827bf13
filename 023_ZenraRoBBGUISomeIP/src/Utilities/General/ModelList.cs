/*
 * Keeps an ordered list of model items and raises events when items are added or removed. Derived
 * lists override Add and Remove to accept only their own item type, then call AddItem and
 * RemoveItem, which change the list and fire the events. Clear routes every item through the
 * derived Remove, so each removal raises ModelItemRemoved. Dispose empties the list and sets it to
 * null, so it should be the last call on an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// This class defines the implementation of the vehicle model list.
    /// </summary>
    internal abstract class ModelList : IModelList
    {
        #region Member

        /// <summary>
        /// Holds items in insertion order; AddItem does not check for duplicates, so the same item
        /// can appear more than once.
        /// </summary>
        protected List<ModelItemBase> mModelItemList;

        #endregion

        #region Events

        /// <summary>
        /// This event is called whenever a modelitem has been added.
        /// </summary>
        public event ModelItemAddedHandler ModelItemAdded;
        public delegate void ModelItemAddedHandler(object sender, ModelItemBase item);

        /// <summary>
        /// This event is called whenever a modelitem has been removed.
        /// </summary>
        public event ModelItemRemovedHandler ModelItemRemoved;
        public delegate void ModelItemRemovedHandler(object sender, ModelItemBase item);

        public event ModelItemChangedHandler ModelItemChanged;
        public delegate void ModelItemChangedHandler(object sender, ModelItemBase item);

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ModelList()
        {
            mModelItemList = new List<ModelItemBase>();
        }

        #region IModelList

        /// <summary>
        /// enumerator support
        /// </summary>
        public System.Collections.Generic.IEnumerator<ModelItemBase> GetEnumerator()
        {
            return mModelItemList.GetEnumerator();
        }

        /// <summary>
        /// enumerator support
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mModelItemList.GetEnumerator();
        }

        /// <summary>
        /// Called whenever the IDisposable.Dispose() method has been called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // When called with false, nothing is touched and the list is kept.
            if (!disposing)
            {
                return;
            }

            if (mModelItemList != null)
            {
                mModelItemList.Clear();
                // After this the field is null, and a second Dispose skips the block because of
                // the null check above.
                mModelItemList = null;
            }
        }

        #endregion IModelList

        /// <summary>
        /// number of modelitems
        /// </summary>
        public int Count
        {
            get
            {
                return mModelItemList.Count;
            }
        }

        protected void AddItem(ModelItemBase item)
        {
            // The item is appended before the event fires, so handlers already see it in the list
            // and in Count.
            mModelItemList.Add(item);

            FireModelItemAdded(this, item);
        }

        protected void RemoveItem(ModelItemBase item)
        {
            // List.Remove deletes only the first match and returns false when the item is absent,
            // so the event fires only when an item was really removed. For example, an item added
            // twice needs two calls.
            if (mModelItemList.Remove(item))
            {
                FireModelItemRemoved(this, item);
            }
        }

        protected virtual void FireModelItemChanged(object sender, ModelItemBase item)
        {
            if (null != ModelItemChanged)
            {
                ModelItemChanged(sender, item);
            }
        }

        protected virtual void FireModelItemAdded(object sender, ModelItemBase item)
        {
            if (null != ModelItemAdded)
            {
                ModelItemAdded(sender, item);
            }
        }

        protected virtual void FireModelItemRemoved(object sender, ModelItemBase item)
        {
            if (null != ModelItemRemoved)
            {
                ModelItemRemoved(sender, item);
            }
        }

        public abstract void Add(ModelItemBase item);

        public abstract void Remove(ModelItemBase item);

        public void Clear()
        {
            // Iterating a copy is needed because each Remove shrinks mModelItemList, and changing
            // a List during its own foreach throws InvalidOperationException.
            List<ModelItemBase> listCopy = mModelItemList.ToList<ModelItemBase>();

            foreach (ModelItemBase modelItem in listCopy)
            {
                this.Remove(modelItem);
            }
        }
    }
}
