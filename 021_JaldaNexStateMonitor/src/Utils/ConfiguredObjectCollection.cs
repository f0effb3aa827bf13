/*
 * Keeps the ordered list of monitored signals and raises CollectionChanged after adds, inserts,
 * moves and removals. Additions report ItemsAdded, while moves and removals report Reset.
 * Disposing the collection disposes every signal it holds and empties the list.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;
using System.Collections.Generic;
using JaldaNex.Serialization;
using System.Collections.ObjectModel;

namespace JaldaNex.StateMonitor.Utils
{
    internal class ConfiguredObjectCollection : IDisposable, IEnumerable<IMonitoredSignal>
    {
        #region Events

        internal event EventHandler<CollectionChangedEventArgs> CollectionChanged;

        #endregion

        #region private members

        /// <summary>
        /// Items returns this list itself. Changes made through Items raise no CollectionChanged.
        /// </summary>
        private List<IMonitoredSignal> mItems;  // items
        private bool _disposed;

        #endregion

        #region public methods

        internal ConfiguredObjectCollection()
        {
            mItems = new List<IMonitoredSignal>();
        }

        #endregion

        #region Properties

        internal List<IMonitoredSignal> Items
        {
            get
            {
                return mItems;
            }
        }

        internal int Count
        {
            get
            {
                return mItems.Count;
            }
        }

        internal IMonitoredSignal this[int index]
        {
            get
            {
                return mItems[index];
            }
        }

        #endregion


        #region Methods

        internal bool Contains(IMonitoredSignal value)
        {
            return mItems.Contains(value);
        }


        /// <summary>
        /// A null item is skipped with no event.
        /// </summary>
        internal void AddItem(IMonitoredSignal item)
        {
            if (item == null)
                return;
            mItems.Add(item);
            OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedEventArgs.ChangeAction.ItemsAdded));
        }

        /// <summary>
        /// The event is raised only if the count actually grew, so adding an empty sequence stays
        /// silent.
        /// </summary>
        internal void AddItems(IEnumerable<IMonitoredSignal> collection)
        {
            int beforeCount = mItems.Count;
            mItems.AddRange(collection);
            int afterCount = mItems.Count;
            if (beforeCount != afterCount)
            {
                OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedEventArgs.ChangeAction.ItemsAdded));
            }

        }

        /// <summary>
        /// The index must point at an existing element, from 0 to Count - 1. An index equal to
        /// Count, which would append, is ignored without an event, and so is an empty list. Use
        /// AddItems to append.
        /// </summary>
        internal void InsertItems(int index, IEnumerable<IMonitoredSignal> collection)
        {
            if (index >= 0 && mItems.Count > index)
            {
                mItems.InsertRange(index, collection);
                OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedEventArgs.ChangeAction.ItemsAdded));
            }
        }

        /// <summary>
        /// The items are collected first and then removed by value, so the indexes stay valid while
        /// they are gathered. newIndex is applied to the list after removal. Example: A,B,C,D with
        /// indexes {0} and newIndex 2 leaves B,C,D, then inserting gives B,C,A,D. A negative or
        /// too-large newIndex appends the moved items to the end.
        /// </summary>
        internal void MoveItems(int newIndex, int[] indexCollection)
        {
            if (indexCollection.Length == 0)
                return;

            // A single item moved onto its own index is a no-op and raises no event.
            if (newIndex >= 0 && indexCollection.Length == 1 && indexCollection[0] == newIndex)
                return;

            List<IMonitoredSignal> movedItems = new List<IMonitoredSignal>(indexCollection.Length);
            foreach (int index in indexCollection)
            {
                movedItems.Add(mItems[index]);
            }

            foreach (IMonitoredSignal item in movedItems)
            {
                mItems.Remove(item);
            }

            if (newIndex >= 0 && mItems.Count > newIndex)

                mItems.InsertRange(newIndex, movedItems);
            else
                mItems.AddRange(movedItems);
            
            OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedEventArgs.ChangeAction.Reset));
        }

        private void OnCollectionChanged(CollectionChangedEventArgs  args)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, args);
            }

        }

        /// <summary>
        /// Reset is raised whenever the list passed in is non-empty, even if none of its items were
        /// in the collection.
        /// </summary>
        internal void Remove(List<IMonitoredSignal> removedItems)
        {
            if (removedItems.Count > 0)
            {
                foreach (IMonitoredSignal item in removedItems)
                {
                    mItems.Remove(item);
                }

                OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedEventArgs.ChangeAction.Reset));
            }
        }

        /// <summary>
        /// Returns a filtered snapshot wrapped read-only. Later changes to the collection or to an
        /// item's Active flag are not reflected in it.
        /// </summary>
        internal ReadOnlyCollection<IMonitoredSignal> GetActiveItems()
        {
            return new ReadOnlyCollection<IMonitoredSignal>(
                mItems.FindAll(
                delegate(IMonitoredSignal item)
                        {
                            return item.Active;
                        }));

        }


        #endregion


        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Signals are disposed only on the explicit Dispose path. The finalizer only sets the
        /// flag, and later calls do nothing once _disposed is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    foreach (IMonitoredSignal item in mItems)
                    {
                        item.Dispose();
                    }

                    mItems.Clear();
                }
                this._disposed = true;
            }
        }

        ~ConfiguredObjectCollection()
        {
            this.Dispose(false);
        }


        #region IEnumerable<IMonitoredSignal> Members

        public IEnumerator<IMonitoredSignal> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        #endregion
    }
}
