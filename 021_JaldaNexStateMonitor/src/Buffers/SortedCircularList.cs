/*
 * Holds items in a List in insertion order, capped at mMaxLength plus a 1000-item block; once that
 * limit is reached, each Add first drops the oldest 1000 items. Nothing is sorted here: GetRange
 * and GetElementIndexAt binary-search with the caller's comparer, so items must be added in that
 * comparer's ascending order. mWriteIndex counts adds and wraps to zero at the limit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.StateMonitor.Buffers
{
    public class SortedCircularList<T> : ICollection<T>, IEnumerable<T>
    {
        private const int mBlockSize = 1000;
        private int mWriteIndex;
        private int mMaxLength;
        private List<T> mElements;

        public SortedCircularList(int maxLength)
        {
            mMaxLength = maxLength;
            mElements = new List<T>(maxLength);
            mWriteIndex = 0;
        }

        internal int MaxLength
        {
            get { return mMaxLength; }
            set { mMaxLength = value; }
        }

        public List<T> Elements
        {
            get { return mElements; }
        }

        public bool Empty
        {
            get { return mElements.Count == 0; }
        }

        public bool Full
        {
            get
            {
                // True only while Count equals mMaxLength + mBlockSize exactly, for example 6000
                // for mMaxLength 5000; the next Add then trims.
                return mElements.Count == (mMaxLength + mBlockSize) && mElements.Count > 0;
            }
        }

        public T this[int index]
        {
            get
            {
                return mElements[index];
            }
            set
            {
                mElements[index] = value;
            }
        }

        #region IEnumerable<T> Members

        private IEnumerator<T> GetEnumeratorInternal()
        {
            return (IEnumerator<T>)mElements.GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return (IEnumerator<T>)mElements.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mElements.GetEnumerator();
        }

        #endregion

        #region ICollection<T> Members
        public void Add(T item)
        {
            try
            {
                // mWriteIndex wraps to zero at the limit; it never selects a slot, because items
                // are always appended.
                if (mWriteIndex == (mMaxLength + mBlockSize))
                {
                    mWriteIndex = 0;
                }

                if (mElements.Count < (mMaxLength + mBlockSize))
                {
                    mElements.Add(item);
                }
                else
                {
                    // The trim happens in one step: with mMaxLength 5000, a list of 6000 drops its
                    // first 1000 items and then appends, leaving 5001.
                    mElements.RemoveRange(0, mBlockSize);
                    mElements.Add(item);
                }
                mWriteIndex++;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and then rethrown, so the caller still
                // receives it.
                MessageBox.Show(ex.ToString());
                throw;
            }

        }

        public void Clear()
        {
            mElements.Clear();
            mWriteIndex = 0;
        }

        public bool Contains(T item)
        {
            return mElements.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            mElements.CopyTo(array, arrayIndex);
        }


        public int Count
        {
            get { return mElements.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            return RemoveFromElements(item);
        }

        /// <summary>
        /// Removes the first item equal to item under default equality; on success the write index
        /// steps back one, otherwise nothing changes and false is returned.
        /// </summary>
        private bool RemoveFromElements(T item)
        {
            if (mElements.Remove(item))
            {

                // if its completely filled we are missing a "free" block so we have to move the write index to the beginning
                // at this point we known that the last block is full
                if (mElements.Count == (mMaxLength + mBlockSize))
                {
                    mWriteIndex = mMaxLength + mBlockSize - 1;
                }
                else
                {
                    // otherwise we can just move it back. this will also handle the case that we are about to remove the last item
                    mWriteIndex--;
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        internal T DeletedItem()
        {
            // Returns the item at index 999, the last of the leading block that Add drops on its
            // next trim; the list needs at least 1000 items.
            return this[mBlockSize - 1];
        }

        internal List<T> GetRange(T itemLower, T itemUpper, IComparer<T> comparer)
        {
            int lowerindex = mElements.BinarySearch(itemLower, comparer);

            if (lowerindex < 0)
            {
                lowerindex = ~lowerindex; //bitwise complement
            }

            int upperindex = mElements.BinarySearch(itemUpper, comparer);

            if (upperindex < 0)
            {
                upperindex = ~upperindex;
            }

            // Widen the range by one on each side so the neighbours just outside the bounds are
            // included; for example, with 10,20,30,40,50 and bounds 25 and 35, indices 2 and 3
            // become 1 and 4, giving 20 through 50.
            if (lowerindex > 0)
            {
                lowerindex--;
            }

            if (upperindex < mElements.Count - 1)
            {
                upperindex++;
            }

            if (upperindex < mElements.Count && (upperindex - lowerindex) + 1 > 0)
            {
                return mElements.GetRange(lowerindex, (upperindex - lowerindex) + 1);
            }
            else
            {
                // Reached when the upper bound lies past the last item (index equal to Count);
                // everything from lowerindex to the end is returned.
                return mElements.GetRange(lowerindex, mElements.Count - lowerindex);
            }
        }

        /// <summary>
        /// Returns the index of an exact match, otherwise the index of the last item before
        /// itemLower, or 0 if itemLower precedes all items; in 10,20,30, the value 25 gives 1.
        /// Returns -1 only for an empty list.
        /// </summary>
        internal int GetElementIndexAt(T itemLower, IComparer<T> comparer)
        {
            int lowerindex = mElements.BinarySearch(itemLower, comparer);

            if (lowerindex < 0)
            {
                lowerindex = ~lowerindex; //bitwise complement

                if (lowerindex > 0)
                {
                    lowerindex--;
                }
            }
            if (lowerindex < mElements.Count && mElements.Count > 0)
            {
                return lowerindex;
            }

            return -1;
        }
    }
}
