using System.Collections.Generic;
using System;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Container for serializable objects. Has some additional functions for manipulating the collection
    /// and raises events when items are added or removed.
    /// </summary>
    /// <typeparam name="T">The type of the stored items.</typeparam>
    [Serializable]
    public class DataCollection<T> : IList<T>,
                                     System.Runtime.Serialization.ISerializable
        where T : class, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Handlers receive the list of affected items. Add and Remove pass a temporary list that
        /// is cleared after the handlers return, so handlers must copy it if they need it later.
        /// </summary>
        public event Action<IList<T>> ItemsAdded;
        public event Action<IList<T>> ItemsRemoved;
        private List<T> mInnerList = new List<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollection&lt;T&gt;"/> class.
        /// </summary>
        public DataCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="count">The count. Is used for setting up the capacity of the collection.</param>
        public DataCollection(int count)
        {
            mInnerList = new List<T>(count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="outerList">The outer list.</param>
        public DataCollection(ICollection<T> outerList)
        {
            mInnerList = new List<T>(outerList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected DataCollection(System.Runtime.Serialization.SerializationInfo info,
                                 System.Runtime.Serialization.StreamingContext context)
        {
            // The type parameter requires ISerializable, but each item is stored and read with
            // GetValue under keys "Item_0", "Item_1" and so on, with "Count" written first.
            if (info == null) {
                throw new NullReferenceException("Serialization info is null !");
            }

            try {
                int count = (int)info.GetValue("Count", typeof(int));
                for (int i = 0; i < count; i++) {
                    T item = (T)info.GetValue("Item_" + i.ToString(), typeof(T));
                    mInnerList.Add(item);
                }
            } catch (Exception e) {
                // Rethrowing with throw e resets the stack trace of the original exception.
                throw e;
            }
        }

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                  System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) {
                throw new NullReferenceException("Serialization info is null !");
            }

            try {
                info.AddValue("Count", mInnerList.Count);
                for (int i = 0; i < mInnerList.Count; i++) {
                    info.AddValue("Item_" + i.ToString(), mInnerList[i]);
                }
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public DataCollection(List<T> items)
        {
            mInnerList = new List<T>(items);
        }

        /// <summary>
        /// Sorts the inner list with the default comparer -> only valid if the type T is comparable.
        /// </summary>
        public void Sort()
        {
            // Throws InvalidOperationException if T does not implement IComparable.
            mInnerList.Sort();
        }

        /// <summary>
        /// Sorts the inner list with the specified comparer.
        /// </summary>
        /// <param name="comparison">The comparison.</param>
        public void Sort(Comparison<T> comparison)
        {
            mInnerList.Sort(comparison);
        }

        /// <summary>
        /// Sorts the inner list with the specified comparer.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        public void Sort(IComparer<T> comparer)
        {
            mInnerList.Sort(comparer);
        }

        /// <summary>
        /// Sorts the elements in a range of elements in the inner list using the specified comparer.
        /// </summary>
        /// <param name="index">The zero-based starting index of the range to sort.</param>
        /// <param name="count">The length of the range to sort. </param>
        /// <param name="comparer"> The comparer implementation to use when comparing elements, or null to use the default comparer.</param>
        public void Sort(Int32 index, Int32 count, IComparer<T> comparer)
        {
            mInnerList.Sort(index, count, comparer);
        }

        /// <summary>
        /// Raises the <see cref="E:ItemsAdded" /> event.
        /// </summary>
        /// <param name="items">The items.</param>
        private void OnItemsAdded(IList<T> items)
        {
            if (ItemsAdded != null)
                ItemsAdded(items);
        }

        /// <summary>
        /// Raises the <see cref="E:ItemsRemoved" /> event.
        /// </summary>
        /// <param name="items">The items.</param>
        private void OnItemsRemoved(IList<T> items)
        {
            if (ItemsRemoved != null)
                ItemsRemoved(items);
        }

        #region IList<T> Members

        /// <summary>
        /// Adds an item to the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="DataCollection&lt;T&gt;"/>.</param>
        public void Add(T item)
        {
            mInnerList.Add(item);

            List<T> list = new List<T>();
            list.Add(item);

            OnItemsAdded(list);
            list.Clear();
        }

        /// <summary>
        /// Adds the given list to the collection.
        /// </summary>
        /// <param name="items">The items to be added to the collection.</param>
        public void AddRange(IList<T> items)
        {
            // Handlers receive the caller's own list, not a copy.
            mInnerList.AddRange(items);
            OnItemsAdded(items);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="DataCollection&lt;T&gt;"/>.</param>
        /// <returns>
        /// true if item was successfully removed from the <see cref="DataCollection&lt;T&gt;"/>; otherwise, false. This method also returns false if item is not found in the original <see cref="DataCollection&lt;T&gt;"/>.
        /// </returns>
        public bool Remove(T item)
        {
            // ItemsRemoved is raised even when the item was not found and nothing was removed.
            bool result = mInnerList.Remove(item);

            List<T> list = new List<T>();
            list.Add(item);

            OnItemsRemoved(list);

            list.Clear();
            return result;
        }

        /// <summary>
        /// Removes the given items from the DataCollection. Disposable items are disposed.
        /// If all items have been removed, they will be sent to the event which
        /// notifies that the items have been removed.
        /// </summary>
        /// <param name="items">The items that should be removed from the DataCollection.</param>
        /// <returns>True if all items were removed. False otherwise.</returns>
        public bool Remove(IList<T> items)
        {
            int counter = 0;
            // Disposable items are disposed before removal and even when they are not in the
            // collection. The event fires only if every item was found; otherwise the found items
            // are still removed and no event is raised.
            foreach (T obj in items) {
                if (obj is IDisposable) {
                    ((IDisposable)obj).Dispose();
                }

                if (mInnerList.Remove(obj)) {
                    counter++;
                }
            }

            if (counter == items.Count) {
                OnItemsRemoved(items);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes all items from the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        public void Clear()
        {
            // Items are copied before clearing so handlers get the removed items; an empty
            // collection raises no event.
            List<T> list = new List<T>(mInnerList);
            mInnerList.Clear();
            
            if (list.Count > 0) {
                OnItemsRemoved(list);
                list.Clear();
            }
        }

        /// <summary>
        /// Determines whether this instance contains the given input.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True if the item is known. False otherwise.</returns>
        public bool Contains(T item)
        {
            return mInnerList.Contains(item);
        }

        /// <summary>
        /// Copies the item into an array.
        /// </summary>
        /// <param name="array">The array into which the items should be copied.</param>
        /// <param name="arrayIndex">The index of the first element in the array to copy.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            mInnerList.CopyTo(array, arrayIndex);
        }

        #endregion IList<T> Members

        #region ICollection<T> Members

        /// <summary>
        /// Gets the number of elements contained in the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        public int Count
        {
            get { return mInnerList.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DataCollection&lt;T&gt;"/> is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            // Reports read-only although Add, Remove and Clear change the list.
            get { return true; }
        }

        #endregion ICollection<T> Members

        #region IEnumerable<T> Members

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        /// <returns>An enumerator for the <see cref="DataCollection&lt;T&gt;"/>.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return mInnerList.GetEnumerator();
        }

        #endregion IEnumerable<T> Members

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An enumerator object that can be used to iterate through the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mInnerList.GetEnumerator();
        }

        #endregion IEnumerable Members

        #region IList<T> Members

        /// <summary>
        /// Determines the index of a specific item in the <see cref="DataCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="DataCollection&lt;T&gt;"/>.</param>
        /// <returns>The index of item if found in the list; otherwise, -1.</returns>
        public int IndexOf(T item)
        {
            return mInnerList.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="DataCollection&lt;T&gt;"/>
        ///  at the specified index.
        /// </summary>
        /// <param name="index">The index at which item should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="DataCollection&lt;T&gt;"/>.</param>
        public void Insert(int index, T item)
        {
            // An index equal to Count appends; any out-of-range index is ignored silently.
            if (index >= 0 && index <= mInnerList.Count) {
                mInnerList.Insert(index, item);
            }
        }

        /// <summary>
        /// Removes the <see cref="DataCollection&lt;T&gt;"/> item at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            if (index >= 0 && index < mInnerList.Count) {
                // Removal goes through Remove(T), so the first equal item is removed, which may
                // not be the one at this index if there are duplicates.
                T item = mInnerList[index];
                Remove(item);
            }
        }

        /// <summary>
        /// Gets or sets the item with the specified index.
        /// </summary>
        public T this[int index]
        {
            get { return mInnerList[index]; }
            // The setter replaces the item without raising either event.
            set { mInnerList[index] = value; }
        }

        /// <summary>
        /// Returns the first item that matches the predicate.
        /// </summary>
        public T Find(Predicate<T> match)
        {
            return mInnerList.Find(match);
        }

        #endregion IList<T> Members
    }
}
