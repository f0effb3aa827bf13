using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;
using System;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A base struct class fiir classes that write values to a lsit
    /// </summary>
    internal abstract class EventGroupMemberCollectionBase : SerializableBase
    , System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEventGroupMember>
    , System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IEventGroupMember>
    {

    
                
        #region Members

        

        #endregion

        #region Methods

        /// <summary>
        /// Retrieves the value of the  property.
        /// </summary>
        public virtual uint Size
        {
            // Count is never negative, so the cast to uint cannot wrap.
            get
            {
                return (uint)( mElements.Count );
            }
        }

        
        /// <summary>
        /// Element access method.
        /// </summary>
        /// <param name="index">Index (zero-based).</param>
        /// <returns>IEventGroupMember element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself.Will raise exception if index is out of bounds.
        /// </returns>
        public virtual ZenraRo.FunctionBus.Editing.IEventGroupMember GetElement( uint index )
        {            
            // An index above int.MaxValue turns negative in the cast, so it fails with the same
            // out-of-range exception as any index at or past Size.
            return mElements[(int)index];
        }

        
        
        
        
        /// <summary>
        /// Removes every element and leaves Size at 0.
        /// </summary>
        public virtual void Clear()
        {
            mElements.Clear();
        }
        
        
        /// <param name="element">IEventGroupMember element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself.
        /// </param>
        public virtual void AddElement( ZenraRo.FunctionBus.Editing.IEventGroupMember element )
        {
            // Null and duplicate elements are accepted. A duplicate is stored again and counts
            // toward Size.
            mElements.Add(element);
        }
        
        
        /// <summary>
        /// Removes first element that is equal to given 'element'.  If given element is not in list, nothing happens.
        /// </summary>
        /// <param name="element">IEventGroupMember element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself. Given element will be searched in the list and the first element equal
        /// to the given element will be removed. If given element is not in list, no action is performed.
        /// </param>
        public virtual void RemoveElement( ZenraRo.FunctionBus.Editing.IEventGroupMember element )
        {
            
            // The bool returned by List.Remove is discarded, so a missing element is a silent
            // no-op. Only the first entry equal by Equals is removed.
            mElements.Remove(element);
        }
        

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IEventGroupMember> GetEnumerator()
        {
            // This is the public enumerator over the editing element type. The non-generic path
            // forwards here.
            return new EditingEventGroupMemberEnumerator(this);
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected EventGroupMemberCollectionBase( BinaryReadArchive archive )
        {
            // The elements are read before the handle a derived constructor reads, matching
            // SerializeData.
            archive.Get( ref mElements );
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected EventGroupMemberCollectionBase( )
        {
            // A newly created list starts empty and is never null.
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEventGroupMember>( );
        }

        #endregion

        #region Data members

        /// <summary>
        /// List of elements.
        /// </summary>
        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEventGroupMember> mElements;
    
        #endregion



        #region Serialization
        

        /// <summary>
        /// Send the VO to the given writer
        /// </summary>
        protected override void SerializeData( BinaryWriteArchive archive )
        {
            // The elements are written before the derived class adds the handle. The receive order
            // depends on it.
            archive.Add(mElements);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the editing enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        { 
            return GetEnumerator( ); 
        }


        /// <summary>
        /// This explicit implementation serves callers that only see the read-only element type.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IEventGroupMember> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEventGroupMember>.GetEnumerator()
        {
            return new EventGroupMemberEnumerator(this);
        }

        #endregion
    }                            
}
