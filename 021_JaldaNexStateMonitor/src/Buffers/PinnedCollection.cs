/*
 * Holds samples in a single growable list that only gets appended to, read by index or at either
 * end, enumerated and range-searched. Old samples are never dropped, so Overflowed is constant.
 * Elements hands out the same list the other members use, so changes made through it show up
 * everywhere.
 */
using System.Collections;
using System.Collections.Generic;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Buffers
{
    internal class PinnedCollection<T> : ISamplingCollection<T>
    {
        #region functions

        internal PinnedCollection(IEnumerable<T> source)
        {
            // Copies the source into a new list, so later changes to the source are not seen here.
            mElements = new List<T>(source);
        }

        internal PinnedCollection(int capacity)
        {
            // Capacity only pre-sizes the list; Count still starts at zero.
            mElements = new List<T>(capacity);
        }

        #endregion


        #region ISamplingCollection Members

        #region element access

        public T this[int index]
        {
            get { return mElements[index]; }
            private set { mElements[index] = value; }
        }

        public T FirstElement
        {
            get
            {
                // Empty case throws IndexOutOfRangeException here instead of the
                // ArgumentOutOfRangeException the list indexer would give.
                if (mElements.Count == 0)
                    throw new System.IndexOutOfRangeException("Collection is empty! mElements.Count == 0");
                return mElements[0];                
            }
        }

        public T LastElement
        {
            get
            {
                if (mElements.Count == 0)
                    throw new System.IndexOutOfRangeException("Collection is empty! mElements.Count == 0");
                return mElements[ mElements.Count-1 ];
            }
        }

        #endregion

        #region modifierss

        public void AddRange(IEnumerable<T> set)
        {
            mElements.AddRange(set);
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator<T> GetEnumerator()
        {
            return mElements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mElements.GetEnumerator();
        }

        #endregion


        #region properties

        public bool Overflowed
        {
            get
            {
                // AddRange grows the list rather than discarding elements, so nothing is ever lost
                // to overflow.
                return false;
            }
        }

        public void Clear()
        {
            mElements.Clear();
        }

        /// <summary>
        /// The number of elements in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return mElements.Count;
            }
        }

        /// <summary>
        /// the list of elements in the collection
        /// </summary>
        public List<T> Elements
        {
            get
            {
                // The live list is returned, not a copy.
                return mElements;
            }
        }

        #endregion


        public void Reset(int capacity)
        {
            // Clearing first matters: setting Capacity below Count throws, but with Count at zero
            // any non-negative capacity is accepted, for example Reset(8) on 20 elements.
            mElements.Clear();
            mElements.Capacity = capacity;
        }

        #region searching

        public List<T> SearchElements(T itemLower, T itemUpper, IComparer<T> comparer)
        {
            return JaldaNex.StateMonitor.Utils.Search.SearchSubSet<T>(
                itemLower, itemUpper,
                comparer,
                mElements);
        }

        #endregion


        #endregion


        #region fields


        private List<T> mElements;

        #endregion
    }
}
