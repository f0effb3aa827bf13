using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JaldaNex.CAN.FilterBlock
{
  /// <summary>
  /// Collection class storing filter instances.
  /// </summary>
  /// <typeparam name="T">Type of the filter instances in this list.</typeparam>
  class GenericFilterList<T>: Collection<T>
  {
    #region Predefined delegate types
    /// <summary>
    /// Predefined delegate for property changed event handler.
    /// </summary>
    /// <param name="sender">Event sender reference.</param>
    /// <param name="data">Data reference.</param>
    /// <param name="property">Relevant property text.</param>
    public delegate void FilterPropertyChangedHandler(object sender, T data, string property);

    /// <summary>
    /// Predefined delegate for filter added event handler.
    /// </summary>
    /// <param name="sender">Event sender reference.</param>
    /// <param name="data">Data reference.</param>
    public delegate void FilterAddedHandler(object sender, T data);

    /// <summary>
    /// Predefined delegate for filter removed event handler.
    /// </summary>
    /// <param name="sender">Event sender reference.</param>
    /// <param name="data">Data reference.</param>
    public delegate void FilterRemovedHandler(object sender, T data);
    #endregion

    #region Events
    /// <summary>
    /// Filter collection event for property changed.
    /// </summary>
    public event FilterPropertyChangedHandler OnFilterPropertyChanged;

    /// <summary>
    /// Filter collection event for filter added.
    /// </summary>
    public event FilterAddedHandler OnFilterAdded;

    /// <summary>
    /// Filter collection event for filter removed.
    /// </summary>
    public event FilterRemovedHandler OnFilterRemoved;
    #endregion

    #region Methods
    /// <summary>
    /// Fires an event that a property of the given filter item has changed.
    /// </summary>
    /// <param name="item">Filter item.</param>
    public void FirePropertyChanged(T item)
    {
      // Reading the delegate twice lets a handler removed from another thread between the check
      // and the call cause a null reference; a local copy avoids this.
      if (OnFilterPropertyChanged != null)
      {
        // An empty string means no specific property, so listeners should refresh the whole item.
        OnFilterPropertyChanged(this, item, string.Empty);
      }
    }

    /// <summary>
    /// Fires an event that a property of the given filter item has changed.
    /// </summary>
    /// <param name="item">Filter item.</param>
    /// <param name="property">Relevant property text.</param>
    public void FirePropertyChanged(T item, string property)
    {
      if (OnFilterPropertyChanged != null)
      {
        OnFilterPropertyChanged(this, item, property);
      }
    }

    /// <summary>
    /// Adds a filter to the collection.
    /// </summary>
    /// <param name="item">Filter item to add.</param>
    public virtual void AddFilter(T item)
    {
      // Duplicates are allowed, so the same filter can be added and announced more than once.
      this.Add(item);
      if (OnFilterAdded != null)
      {
        OnFilterAdded(this, item);
      }
    }

    /// <summary>
    /// Removes a filter from the collection.
    /// </summary>
    /// <param name="item">Filter item to remove.</param>
    public virtual void RemoveFilter(T item)
    {
      // The removed event fires even when the item was not in the list, because the result of
      // Remove is ignored; handlers cannot assume it was present.
      this.Remove(item);
      if (OnFilterRemoved != null)
      {
        OnFilterRemoved(this, item);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the given index is within the collection.
    /// </summary>
    /// <param name="index">Position index.</param>
    /// <returns>True if the index lies within the collection.</returns>
    public bool ValidIndex(int index)
    {
      // For an empty list every index, including zero, is invalid.
      return index >= 0 && index < this.Count;
    }
    #endregion
  }
}
