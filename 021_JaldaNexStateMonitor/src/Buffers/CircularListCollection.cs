using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Buffers
{
    /// <summary>
    /// Ring buffer of fixed capacity. Until the first wrap the items stay in order at indexes
    /// 0..Count-1. After the wrap the write index splits the list, and the oldest item sits at the
    /// write index.
    /// </summary>
    internal class CircularListCollection<T> : ISamplingCollection<T>
    {
        private int mWriteIndex;
        private int mCapacity;
        private object mSyncObject;
        private List<T> mElements;
        private bool mRingPufferOverwriteOccured;
        private T mDeletedItem;
        private bool mAllowOverflow;


        /// <summary>
        /// Creates a new instance of the CircularListCollection class.
        /// 
        /// Please be aware that the overflow flag should be set to <code>true</code> ONLY if the temporal order 
        /// of the added <see cref="T"/> instances is guranteed (i.e. they are added in the order you expect them to 
        /// be iterated later).
        /// See the usage of <see cref="ReplaceLastItem"/> method to replace last T item in case of interpolation.
        /// </summary>
        /// <param name="capacity">Initial capacity of the list.</param>
        /// <param name="allowOverflow">Set this flag if you want to overwrite old items in case of capacity overflow.</param>
        /// <exception cref="T:System.ArgumentException"><paramref name="capacity"/> is negative.</exception>
        public CircularListCollection(int capacity, bool allowOverflow)
        {
            if (capacity < 0)
            {
                throw new System.ArgumentException("Capacity must be greater than or equal to zero.", "capacity");
            }

            mAllowOverflow = allowOverflow;
            Reset(capacity);

            mSyncObject = new object();
        }

        public T DeletedItem
        {
            get
            {
                return mDeletedItem;
            }
        }

        public T this[int index]
        {
            get
            {
                return mElements[index];
            }
            private set
            {
                mElements[index] = value;
            }
        }

        public bool AllowOverflow
        {
            get { return mAllowOverflow; }
            set { mAllowOverflow = value; }
        }

        public T OldestElement
        {
            get
            {
                if (mElements.Count == 0)
                {
                    throw new IndexOutOfRangeException("Collection is empty! mElements.Count == 0");
                }

                if (mRingPufferOverwriteOccured)
                {
                    // Right after a wrap-around write the index equals capacity, so the oldest
                    // item is back at 0.
                    return (mWriteIndex == mCapacity) ?
                        mElements[0] :
                        mElements[mWriteIndex];
                }
                else
                {
                    return mElements[0];
                }
            }
        }

        public T NewestElement
        {
            get
            {
                if (mElements.Count == 0)
                {
                    throw new IndexOutOfRangeException("Collection is empty! mElements.Count == 0");
                }

                if (!mRingPufferOverwriteOccured)
                {
                    return mElements[mElements.Count - 1];
                }

                // After a wrap the newest item is always just before the write index, since Put
                // increments the index after each write.
                return mElements[mWriteIndex - 1];
            }
        }

        public bool Full
        {
            get { return mRingPufferOverwriteOccured || mElements.Count == mCapacity; }
        }

        #region IEnumerable<T> Members
        public IEnumerator<T> GetEnumerator()
        {
            return GetEnumeratorInternal();
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumeratorInternal();
        }
        #endregion

        #region ISamplingCollection<T> Members

        public void Add(T item)
        {
            Put(item);
        }

        public bool AddWithResult(T item)
        {
            return Put(item);
        }


        /// <summary>
        /// Get all T instances starting at given start value until end value in the given interval. The values
        /// are sorted in ascending order and the selection is performed with the given comparer.
        /// </summary>
        /// <param name="itemLower"></param>
        /// <param name="itemUpper"></param>
        /// <param name="comparer"></param>
        public List<T> SearchElements(T itemLower, T itemUpper, IComparer<T> comparer)
        {
            // If no wrap has happened, or the write index sits at the end, the list is already in
            // order and one search is enough.
            if (mWriteIndex == mCapacity || !mRingPufferOverwriteOccured)
            {
                return Search.SearchSubSet(itemLower, itemUpper, comparer, mElements);
            }
            else
            {
                List<T> first = Search.SearchSubSet(itemLower, itemUpper,
                                                    comparer,
                                                    mElements.GetRange(0, mWriteIndex));

                List<T> second = Search.SearchSubSet(itemLower, itemUpper,
                                                     comparer,
                                                     mElements.GetRange(mWriteIndex, mElements.Count - mWriteIndex));
                // The tail part past the write index holds older items, so it goes first to keep
                // the result in ascending order.
                second.AddRange(first);
                return second;
            }
        }

        private bool Put(T item)
        {
            // Without overflow a full buffer rejects the item and returns false, so AddWithResult
            // tells the caller it was not stored.
            if (!mAllowOverflow && mElements.Count == mCapacity)
                return false;

            // Write index at capacity: wrap to slot 0 and overwrite the oldest item, keeping it as
            // DeletedItem.
            if (mWriteIndex == mCapacity)
            {
                mWriteIndex = 0;
                mRingPufferOverwriteOccured = true;
                mDeletedItem = mElements[mWriteIndex];
                mElements[mWriteIndex] = item;
            }
            else if (mWriteIndex > 0 && mElements.Count == mCapacity)
            {
                mDeletedItem = mElements[mWriteIndex];
                mElements[mWriteIndex] = item;
            }
            else
            {
                // While filling, DeletedItem is just the item added, since nothing was
                // overwritten.
                mElements.Add(item);
                mDeletedItem = mElements[mWriteIndex];
            }

            mWriteIndex++;
            return true;
        }

        /// <summary>
        /// Iterates from oldest to newest: it starts at the write index after a wrap, or at 0 when
        /// the index equals Count.
        /// </summary>
        private IEnumerator<T> GetEnumeratorInternal()
        {
            int i = mWriteIndex;
            if (mWriteIndex == mElements.Count)
            {
                i = 0;
            }

            for (int k = 0; k < mElements.Count; k++)
            {
                if (i == mCapacity)
                {
                    i = 0;
                }
                yield return mElements[i];
                i++;
            }
        }

        internal void AddRange(T[] values)
        {
            mElements.AddRange(values);
            mWriteIndex = mElements.Count;
        }

        public List<T> CreateSortedList()
        {
            // The lock only guards the copy made here. Put, Clear and the other writers do not
            // take it.
            lock (mSyncObject)
            {
                List<T> internalList = new List<T>(mElements);
                LinearizeCollection(internalList, mWriteIndex, mRingPufferOverwriteOccured);
                return internalList;
            }
        }

        /// <summary>
        /// In this case we want to work with the internalList instead of this circular collection
        /// so we disable the ring puffer access and linearize the collection
        /// </summary>
        internal void SwitchToLinearMode()
        {
            // After this the items sit at 0..Count-1 in time order, and the write index is moved
            // to Count.
            this.LinearizeCollection(this.mElements, this.mWriteIndex, this.mRingPufferOverwriteOccured);
            this.mWriteIndex = this.mElements.Count;
            this.mRingPufferOverwriteOccured = false;
            mDeletedItem = default(T);
        }

        private void LinearizeCollection(List<T> source, int writeIndex, bool overwriteOccured)
        {
            // Moves the older part, from writeIndex on, to the front. For example with capacity 5
            // and writeIndex 2, [f,g,c,d,e] becomes [c,d,e,f,g].
            if (overwriteOccured && source.Count > 0 && writeIndex > 0)
            {
                List<T> tmp = source.GetRange(0, writeIndex);
                source.RemoveRange(0, writeIndex);
                source.AddRange(tmp);
            }
        }

        internal void ReplaceLastItem(T val)
        {
            if (mElements.Count > 0)
            {
                // Replaces the newest item in place, for interpolated values, and clears
                // DeletedItem since nothing was evicted.
                mElements[mWriteIndex - 1] = val;
                mDeletedItem = default(T);
            }
        }

        internal void Reverse()
        {
            this.mElements.Reverse();
        }

        public bool Overflowed
        {
            get { return mRingPufferOverwriteOccured; }
        }

        public int Count
        {
            get { return mElements.Count; }
        }

        public List<T> Elements
        {
            get { return mElements; }
        }
        
        /// <summary>
        /// Reset to inital state without deallocating the internal list.
        /// </summary>
        public void Clear()
        {
            mElements.Clear();
            mWriteIndex = 0;
            mRingPufferOverwriteOccured = false;
        }
        
        /// <summary>
        /// Reset to inital state with deallocating the internal list.
        /// </summary>
        /// <param name="maxSize"></param>
        public void Reset(int maxSize)
        {
            // Allocates a new list, so anyone holding the old Elements reference keeps the old
            // contents.
            mCapacity = maxSize;
            mElements = new List<T>(maxSize);
            mRingPufferOverwriteOccured = false;
            mWriteIndex = 0;
        }

        #endregion
    }
}
