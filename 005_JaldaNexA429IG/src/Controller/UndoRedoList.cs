using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Controller
{
    /// <summary>
    /// Acceptting generic parameter through "where" to restrict the parameter must be IDispose.
    /// Otherwise maybe I am not sure whether we need to call the Dispose method.
    /// </summary>
    class UndoRedoList<T> : DisposeCheckClass, IDisposable where T : IDisposable
    {
        #region Internal Properties

        /// <summary>
        /// Upper bound on stored entries. Add trims only one entry per call, so lowering this below
        /// the current count does not shrink the list at once.
        /// </summary>
        internal int HistoryLength { get; set; }

        #endregion Internal Properties

        #region Variables

        private List<T> mItems;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Ctor.
        /// </summary>
        internal UndoRedoList()
        {
            HistoryLength = 100;
            // HistoryLength only sets the starting capacity here. Changing it later does not
            // reallocate.
            mItems = new List<T>(HistoryLength);
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Any items exist in the current collection.
        /// </summary>
        /// <returns></returns>
        internal bool Any()
        {
            ThrowDisposedExceptionIfNecessary();
            return mItems.Any();
        }

        /// <summary>
        /// Retrieve the top item. Meanwhile the corresponding time stamp will be removed.
        /// </summary>
        /// <returns></returns>
        internal T Pop()
        {
            ThrowDisposedExceptionIfNecessary();
            // Last() throws InvalidOperationException on an empty list, so callers check Any()
            // first.
            T item = mItems.Last();
            // A popped item leaves the list, so Clear and Dispose no longer dispose it. The caller
            // owns it from here on.
            mItems.RemoveAt((mItems.Count - 1));
            return item;
        }

        /// <summary>
        /// Just get the top item.
        /// </summary>
        /// <returns></returns>
        internal T Peek()
        {
            ThrowDisposedExceptionIfNecessary();
            // Like Pop, this throws on an empty list.
            return mItems.Last();
        }

        /// <summary>
        /// Add a new item to the list.
        /// </summary>
        /// <param name="newItem"></param>
        internal void Add(T newItem)
        {
            ThrowDisposedExceptionIfNecessary();
            mItems.Add(newItem);
            // With the default of 100, the 101st Add disposes the oldest entry at index 0 and
            // drops it.
            if (this.mItems.Count > this.HistoryLength)
            {
                this.mItems[0].Dispose();
                this.mItems.RemoveAt(0);
            }
        }

        /// <summary>
        /// Clear the stack containing all items.
        /// </summary>
        internal void Clear()
        {
            ThrowDisposedExceptionIfNecessary();

            // Every stored item is disposed, not just detached, so no caller may keep using an
            // item that is still in the list.
            foreach (T item in mItems)
            {
                IDisposable iDisposableItem = item;
                iDisposableItem.Dispose();
            }

            mItems.Clear();
        }

        #endregion Internal Methods

        #region Dispose, Destructor

        /// <summary>
        /// Implements IDisposable.Dispose.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) is called because the user has explicity
            // called Dispose() and both managed and unmanaged resources 
            // can be disposed.
            Dispose(true);
            // Call GC.SuppressFinalize to take this object off 
            // the finalization queue and prevent finalization 
            // code for this object from executing a second time. Mainly to improve performance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Lets derived classes override default Dispose behavior. 
        /// Implements the Dispose(bool disposing) method.
        /// </summary>
        /// <param name="disposing">Exists to avoid having to declare a public method Dispose() 
        /// that takes no parameters, all of the functionality must be implemented by 
        /// a public method Dispose(bool) with a Boolean parameter.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Set members of managed reference to null ...
            if (disposing && mItems != null)
            {
                Clear();
                // After this, the other members throw through ThrowDisposedExceptionIfNecessary.
                mItems = null;
            }

            Disposed = true;

        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~UndoRedoList()
        {
        }

        #endregion Dispose, Destructor

        #region Helper Functions

        internal ReadOnlyCollection<T> GetItems()
        {
            // A read-only view over the live list, not a copy, so later Add and Pop calls show
            // through it.
            return new ReadOnlyCollection<T>(mItems);
        }

        #endregion Helper Functions
    }
}
