/*
 * Keeps an ordered list of property-list items that belong to this container, and reports both
 * list changes and the items' own property changes. Reads and changes of mInnerList take
 * mListLock, and ListChanged events are raised from the callers only after that lock is released.
 * An item that enters the list, by insert, indexer set or deserialization, gets
 * ContainerItemPropertyChanged subscribed and its Parent set to this container. RemoveAt and Clear
 * unsubscribe it again. Serialization writes a count and one numbered entry per item, and the
 * deserialization constructor reads them back in the same index order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
	[ Serializable ]
	internal abstract class SerializablePropertyListContainer< T > : CloneableObject,
	                                                                 IDisposable,
	                                                                 ISerializable,
	                                                                 IPropertyListContainer< T >
		where T : IPropertyList
	{
		#region Loading, Saving and Cloning

		protected SerializablePropertyListContainer()
		{
		}

		/// <summary>
		/// This constructor is called upon deserialization of objects of this type.
		/// </summary>
		/// <param name="info">Contains the information saved in <i>GetObjectData</i>.</param>
		/// <param name="context">The streaming context.</param>
		protected SerializablePropertyListContainer( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// lock_object stays null until the Enter argument is evaluated, so the finally block
			// only calls Exit once a lock object was assigned.
			object lock_object = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				// Restores the layout written by GetObjectData: "ElementCount" and then
				// "Element_0" up to "Element_{count-1}". For example, a count of 2 reads
				// "Element_0" and "Element_1".
				int element_count = info.GetInt32( "ElementCount" );
				for ( int element_index = 0; element_index < element_count; ++element_index )
				{
					var item = ( T ) info.GetValue( String.Format( "Element_{0}", element_index ), typeof( T ) );
					// Restored items are wired up like inserted ones, but no ItemAdded event is
					// raised, because no handlers can be attached during construction.
					item.PropertyChanged += ContainerItemPropertyChanged;
					item.Parent           = this;
					mInnerList.Insert( element_index, item );
				}
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
		}

		/// <summary>
		/// Called by the runtime environment to save the serializable data of this object.
		/// </summary>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// A disposed container throws here instead of writing a half-empty state.
			ThrowDisposedExceptionIfAlreadyDisposed();
			object lock_object = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				// The count is written under the same lock as the elements, so the stored count
				// and the numbered entries stay consistent with each other.
				info.AddValue( "ElementCount", mInnerList.Count );
				for ( int element_index = 0; element_index < mInnerList.Count; ++element_index )
				{
					info.AddValue( String.Format( "Element_{0}", element_index ), mInnerList[ element_index ] );
				}
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			// Base data is added after the list entries, once the lock is released.
			base.GetObjectData( info, context );
		}

		#endregion

		#region Read-Only Properties

		/// <summary>
		/// For lists we define "all" properties to be read-only. This way, lists will always be
		/// able to add or remove items, even if the underlying network is write-protected.
		/// </summary>
		public override bool IsPropertyReadOnly( string propertyName )
		{
			return true;
		}

		#endregion

		#region System Event Firing

		/// <summary>
		/// The three raisers differ only in ListChangedType. Callers invoke them after leaving
		/// mListLock, so a handler that reads the list does not run while the lock is held.
		/// </summary>
		protected void OnItemAdded( T item, int index )
		{
			if ( mListChangedHandler != null )
			{
				mListChangedHandler( this, new PropertyListContainerChangedEventArgs( ListChangedType.ItemAdded, index, item ));
			}
		}

		protected void OnItemRemoved( T item, int index )
		{
			if ( mListChangedHandler != null )
			{
				mListChangedHandler( this, new PropertyListContainerChangedEventArgs( ListChangedType.ItemDeleted, index, item ));
			}
		}

		protected void OnItemChanged( T item, int index )
		{
			if ( mListChangedHandler != null )
			{
				mListChangedHandler( this, new PropertyListContainerChangedEventArgs( ListChangedType.ItemChanged, index, item ));
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clearing on explicit dispose unsubscribes every item and raises one ItemDeleted per
		/// item. This runs before base.Dispose, while the container still accepts Clear.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				Clear();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Enumerator

		private IEnumerator< T > GetEnumeratorInternal()
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			// The enumerator is built on the container itself, not on a snapshot of mInnerList.
			return new SerializablePropertyListContainerEnumerator< T >( this );
		}

		#endregion

		#region Library Internal

		/// <summary>
		/// Add calls this with index -1 and appendToEnd true, so index is ignored. Insert passes
		/// its index with appendToEnd false.
		/// </summary>
		private void InsertItem( int index, T item, bool appendToEnd )
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			if ( item == null )
			{
				throw new ArgumentNullException( "item" );
			}
			// With appendToEnd the position is the current count, so a list of 3 items appends at
			// index 3.
			int insert_at_index = appendToEnd ? mInnerList.Count : index;
			object lock_object  = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				// Valid positions run from 0 to Count inclusive; Count means append. A 3-item list
				// accepts 0..3, and 4 or -1 throw without changing anything.
				if ( ( insert_at_index >= 0 ) && ( insert_at_index <= mInnerList.Count ) )
				{
					// The handler is attached before the item enters the list. Parent is set after
					// the insert.
					item.PropertyChanged += ContainerItemPropertyChanged;
					mInnerList.Insert( insert_at_index, item );
					item.Parent = this;
				}
				else
				{
					throw new ArgumentOutOfRangeException( "index" );
				}
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			// The event reports the position that was actually used, which for an append is the
			// old count.
			OnItemAdded( item, insert_at_index );
		}

		private void ContainerItemPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Senders that are no longer in the list give -1 and are ignored.
			int item_index = IndexOf( ( T ) sender );
			if ( item_index >= 0 )
			{

				ExtendedPropertyChangedEventArgs extendedPropertyChangedEventArgs = e as ExtendedPropertyChangedEventArgs;
				// Re-raises the change under an index-prefixed name, so "Name" on the item at
				// index 2 becomes "[2].Name". The old value is passed only when the sender used
				// ExtendedPropertyChangedEventArgs. Plain PropertyChangedEventArgs count as
				// modifying the configuration.
				OnPropertyChanged( String.Format( "[{0}].{1}", item_index, e.PropertyName ),
				                   extendedPropertyChangedEventArgs != null ? extendedPropertyChangedEventArgs.OldPropertyValue : null,
				                   true,
				                   extendedPropertyChangedEventArgs == null || extendedPropertyChangedEventArgs.ModifiesConfiguration );
			}
		}

		#endregion

		#region IPropertyListContainer< T > Members

		public int IndexOf( T item )
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			object lock_object = null;
			int index;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				index = mInnerList.IndexOf( item );
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			return index;
		}

		public void Insert( int index, T item )
		{
			InsertItem( index, item, false );
		}

		public void RemoveAt( int index )
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			T item;
			object lock_object = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				// Unlike insert, only existing positions 0..Count-1 are valid here.
				if ( ( index >= 0 ) && ( index < mInnerList.Count ) )
				{
					item = mInnerList[ index ];
					mInnerList.RemoveAt( index );
					item.PropertyChanged -= ContainerItemPropertyChanged;
				}
				else
				{
					throw new ArgumentOutOfRangeException( "index" );
				}
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			// The removed item and its former index are reported once the lock is released.
			OnItemRemoved( item, index );
		}

		public T this[ int index ]
		{
			get
			{
				ThrowDisposedExceptionIfAlreadyDisposed();
				object lock_object = null;
				try
				{
					System.Threading.Monitor.Enter( lock_object = mListLock );
					if ( ( index >= 0 ) && ( index < mInnerList.Count ) )
					{
						return mInnerList[ index ];
					}
				}
				finally
				{
					if ( lock_object != null )
					{
						System.Threading.Monitor.Exit( lock_object );
					}
				}
				// Reached only when the index check fails. The return inside try leaves through
				// the finally, so the lock is released on both paths.
				throw new IndexOutOfRangeException();
			}

			set
			{
				ThrowDisposedExceptionIfAlreadyDisposed();
				// Null is rejected before the lock, so a null never replaces an item.
				if ( value == null )
				{
					throw new ArgumentNullException();
				}

				T item;
				object lock_object = null;
				try
				{
					System.Threading.Monitor.Enter( lock_object = mListLock );
					if ( ( index >= 0 ) && ( index < mInnerList.Count ) )
					{
						// The old item is unsubscribed before it is swapped out, so it stops
						// reporting to this list. The new item gets Parent set, as on
						// insert.
						mInnerList[ index ].PropertyChanged -= ContainerItemPropertyChanged;
						mInnerList[ index ] = value;
						mInnerList[ index ].PropertyChanged += ContainerItemPropertyChanged;
						item = mInnerList[ index ];
						item.Parent = this;
					}
					else
					{
						throw new IndexOutOfRangeException();
					}
				}
				finally
				{
					if ( lock_object != null )
					{
						System.Threading.Monitor.Exit( lock_object );
					}
				}
				// A replacement raises ItemChanged, not a delete and add pair.
				OnItemChanged( item, index );
			}
		}

		#endregion

		#region IList< T > Members

		public void Add( T item )
		{
			// The -1 is a placeholder; InsertItem computes the real position from the count.
			InsertItem( -1, item, true );
		}

		public void Clear()
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			Dictionary< int, T > removed_items = new Dictionary< int, T >();
			object lock_object                 = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				// Removing from the end keeps the lower indices valid. For 3 items it removes
				// index 2, then 1, then 0, and records each item under the index it had.
				for ( int index = mInnerList.Count - 1; index >= 0; --index )
				{
					var item = mInnerList[ index ];
					mInnerList.RemoveAt( index );
					item.PropertyChanged -= ContainerItemPropertyChanged;
					removed_items.Add( index, item );
				}
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			// Events are raised after the lock is released, one ItemDeleted per removed item. An
			// empty list raises none.
			foreach ( KeyValuePair< int, T > removedItem in removed_items )
			{
				OnItemRemoved( removedItem.Value, removedItem.Key );
			}
		}

		public bool Contains( T item )
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			object lock_object = null;
			bool contains_item;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				contains_item = mInnerList.Contains( item );
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
			return contains_item;
		}

		public void CopyTo( T[] array, int arrayIndex )
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			object lock_object = null;
			try
			{
				System.Threading.Monitor.Enter( lock_object = mListLock );
				mInnerList.CopyTo( array, arrayIndex );
			}
			finally
			{
				if ( lock_object != null )
				{
					System.Threading.Monitor.Exit( lock_object );
				}
			}
		}

		public int Count
		{
			get
			{
				ThrowDisposedExceptionIfAlreadyDisposed();
				object lock_object = null;
				int   count;
				try
				{
					System.Threading.Monitor.Enter( lock_object = mListLock );
					count = mInnerList.Count;
				}
				finally
				{
					if ( lock_object != null )
					{
						System.Threading.Monitor.Exit( lock_object );
					}
				}
				return count;
			}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove( T item )
		{
			// The lookup and the removal take the lock separately. A missing item returns false
			// without raising an event.
			int index = IndexOf( item );
			if ( index < 0 )
			{
				return false;
			}
			RemoveAt( index );
			return true;
		}

		public IEnumerator< T > GetEnumerator()
		{
			return GetEnumeratorInternal();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumeratorInternal();
		}

		#endregion

		#region IBindingList Members

		public void AddIndex( PropertyDescriptor property )
		{
			throw new NotSupportedException();
		}

		public object AddNew()
		{
			// Needs a public parameterless constructor on T. Activator.CreateInstance throws if T
			// has none.
			T item = ( T ) Activator.CreateInstance( typeof( T ) );
			if ( item == null )
			{
				throw new InvalidOperationException( "Creation of class instance failed." );
			}
			// The new item goes through Add, so it is appended, parented and announced by
			// ItemAdded before it is returned.
			Add( item );
			return item;
		}

		public bool AllowEdit
		{
			get { return true; }
		}

		public bool AllowNew
		{
			get { return true; }
		}

		public bool AllowRemove
		{
			get { return true; }
		}

		public void ApplySort( PropertyDescriptor property, ListSortDirection direction )
		{
			throw new NotSupportedException();
		}

		public int Find( PropertyDescriptor property, object key )
		{
			throw new NotSupportedException();
		}

		public bool IsSorted
		{
			get { return false; }
		}

		public event ListChangedEventHandler ListChanged
		{
			add
			{
				// Subscribing uses a compare-and-swap loop instead of a lock. If another thread
				// changed the handler between the read and the exchange, CompareExchange returns
				// that newer value, and the loop combines again from it.
				ListChangedEventHandler current_handler = mListChangedHandler;
				ListChangedEventHandler previous_handler;
				do
				{
					previous_handler = current_handler;
					ListChangedEventHandler combined_handler = ( ListChangedEventHandler ) Delegate.Combine( previous_handler, value );
					current_handler = System.Threading.Interlocked.CompareExchange( ref mListChangedHandler, combined_handler, previous_handler );
				} while ( current_handler != previous_handler );
			}

			remove
			{
				// Unsubscribing uses the same retry loop as add, with Delegate.Remove in place of
				// Delegate.Combine.
				ListChangedEventHandler current_handler = mListChangedHandler;
				ListChangedEventHandler previous_handler;
				do
				{
					previous_handler = current_handler;
					ListChangedEventHandler reduced_handler = ( ListChangedEventHandler ) Delegate.Remove( previous_handler, value );
					current_handler = System.Threading.Interlocked.CompareExchange( ref mListChangedHandler, reduced_handler, previous_handler );
				} while ( current_handler != previous_handler );
			}
		}

		public void RemoveIndex( PropertyDescriptor property )
		{
			throw new NotSupportedException();
		}

		public void RemoveSort()
		{
			throw new NotSupportedException();
		}

		public ListSortDirection SortDirection
		{
			get { throw new NotSupportedException(); }
		}

		public PropertyDescriptor SortProperty
		{
			get { throw new NotSupportedException(); }
		}

		public bool SupportsChangeNotification
		{
			get { return true; }
		}

		public bool SupportsSearching
		{
			get { return false; }
		}

		public bool SupportsSorting
		{
			get { return false; }
		}

		#endregion

		#region IList Members

		public int Add( object value )
		{
			try
			{
				// A value of another type throws InvalidCastException, and that is caught below.
				// Both that case and a null value return -1 as the IList "not added" result.
				T item = ( T ) value;
				if ( item == null )
				{
					return -1;
				}
				Add( item );
				// Count is read after the append, so the result is the new item's index, for
				// example 3 when the list held 3 items.
				return Count - 1;
			}
			catch ( InvalidCastException )
			{
				return -1;
			}
		}

		public bool Contains( object value )
		{
			// Unlike Add(object), the object overloads from here down let InvalidCastException
			// escape for values of the wrong type.
			return Contains( ( T ) value );
		}

		public int IndexOf( object value )
		{
			return IndexOf( ( T ) value );
		}

		public void Insert( int index, object value )
		{
			Insert( index, ( T ) value );
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public void Remove( object value )
		{
			Remove( ( T ) value );
		}

		object System.Collections.IList.this[ int index ]
		{
			get { return this[ index ]; }
			set { this[ index ] = ( T ) value; }
		}

		#endregion


		#region ICollection Members

		public void CopyTo( Array array, int index )
		{
			// The cast requires an actual T[]. Other array types throw InvalidCastException.
			CopyTo( ( T[] ) array, index );
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			// mListLock is never exposed through SyncRoot, so outside code cannot take the
			// container's lock.
			get { return null; }
		}

		#endregion

		#region Members

		/// <summary>
		/// Changed only through the compare-and-swap loops in the ListChanged accessors.
		/// </summary>
		private ListChangedEventHandler mListChangedHandler;
		private readonly List< T >      mInnerList           = new List< T >();
		/// <summary>
		/// Guards mInnerList. Held only while the list is read or changed, never while events are
		/// raised.
		/// </summary>
		private readonly object         mListLock            = new object();

		#endregion
	}
}
