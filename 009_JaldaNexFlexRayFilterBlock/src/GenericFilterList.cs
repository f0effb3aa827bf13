/*
 * Extends Collection<T> with notifications for adds, removes and property changes. AddFilter and
 * RemoveFilter change the collection first and then raise OnFilterAdded or OnFilterRemoved.
 * FirePropertyChanged lets callers announce a change to an item.
 */
using System;
using System.Collections.ObjectModel;

namespace JaldaNex.FlexRay.FilterBlock
{
    class GenericFilterList<T> : Collection<T>
    {
        public delegate void FilterPropertyChangedHandler(object sender, T data, String property);
        public delegate void FilterAddedHandler(object sender, T data);
        public delegate void FilterRemovedHandler(object sender, T data);
         
        public event FilterPropertyChangedHandler OnFilterPropertyChanged;
        public event FilterAddedHandler OnFilterAdded;
        public event FilterRemovedHandler OnFilterRemoved;

        /// <summary>
        /// Handlers receive String.Empty as the property name when no specific property is given.
        /// </summary>
        public void FirePropertyChanged(T item)
        {
            if (OnFilterPropertyChanged != null)
                OnFilterPropertyChanged(this, item, String.Empty);
        }

        public void FirePropertyChanged(T item, String property)
        {
            if (OnFilterPropertyChanged != null)
                OnFilterPropertyChanged(this, item, property);
        }

        /// <summary>
        /// Plain Add and Remove inherited from Collection&lt;T&gt; raise no event; only AddFilter
        /// and RemoveFilter notify subscribers.
        /// </summary>
        public virtual void AddFilter(T item)
        {
            Add(item);
            if (OnFilterAdded != null)
                OnFilterAdded(this, item);
        }

        public virtual void RemoveFilter(T item)
        {
            // The result of Remove is ignored, so OnFilterRemoved is raised even when no matching
            // item was found.
            Remove(item);
            if (OnFilterRemoved != null)
                OnFilterRemoved(this, item);
        }

        /// <summary>
        /// Accepts only 0 through Count - 1. With 3 items, 2 is valid and 3 is not, and an empty
        /// list accepts no index.
        /// </summary>
        public bool ValidIndex(int index)
        {
            return ((index >= 0) && (index < Count));
        }

    }
}
