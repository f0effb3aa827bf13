/*
 * Extends Collection<T> with AddFilter, InsertFilter and RemoveFilter, which change the collection
 * first and then raise the matching event. FirePropertyChanged lets the owner report that an item
 * changed in place. Calling the base Add, Insert or Remove directly changes the list without
 * raising any event.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JaldaNex.J1587.FilterBlock
{
  internal class GenericFilterList<T> : Collection<T>
  {
      public delegate void FilterAddedHandler(object sender, T data);
      public event FilterAddedHandler OnFilterAdded;

      public delegate void FilterRemovedHandler(object sender, T data);
      public event FilterRemovedHandler OnFilterRemoved;

      public delegate void FilterPropertyChangedHandler(object sender, T data);
      public event FilterPropertyChangedHandler OnFilterPropertyChanged;

      public void FirePropertyChanged(T item)
      {
          if (OnFilterPropertyChanged != null)
          {
              OnFilterPropertyChanged(this, item);
          }
      }
      
      public virtual void InsertFilter(T item, int insertafter)
      {
          this.Insert(insertafter, item);

          if (OnFilterAdded != null)
          {
              // only directly fire an event here!!!
              OnFilterAdded(this, item);
          }
      }

      public virtual void AddFilter(T item)
      {
          this.Add(item);

          if (OnFilterAdded != null)
          {
              // only directly fire an event here!!!
              OnFilterAdded(this, item);
          }
      }

      /// <summary>
      /// The result of Remove is ignored, so OnFilterRemoved is raised even when the item was not
      /// in the list.
      /// </summary>
      public virtual void RemoveFilter(T item)
      {
          this.Remove(item);

          if (OnFilterRemoved != null)
          {
              // only directly fire an event here!!!
              OnFilterRemoved(this, item);
          }
      }

      /// <summary>
      /// With Count 3, only 0 to 2 are valid. Insert also accepts Count, so this check is stricter
      /// than an insert position needs.
      /// </summary>
      public bool ValidIndex(int index)
      {
          return (index >= 0 && index < Count);
      }
  }
}
