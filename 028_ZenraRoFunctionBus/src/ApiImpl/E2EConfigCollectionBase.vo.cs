using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;
using System;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A base struct class fiir classes that write values to a lsit
    /// </summary>
    internal abstract class E2EConfigCollectionBase : SerializableBase
    , System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IE2EConfig>
    , System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IE2EConfig>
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
        /// <returns>IE2EConfig element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself.Will raise exception if index is out of bounds.
        /// </returns>
        public virtual ZenraRo.FunctionBus.Editing.IE2EConfig GetElement( uint index )
        {            
            // An index above int.MaxValue turns negative in the cast, so it fails with the same
            // out-of-range exception as any index at or past Size.
            return mElements[(int)index];
        }

        
        
        
        
        /// <summary>
        /// Removes every element and leaves Size at 0. Subclasses override this to drop data
        /// derived from the elements.
        /// </summary>
        public virtual void Clear()
        {
            mElements.Clear();
        }
        
        
        /// <param name="element">IE2EConfig element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself.
        /// </param>
        public virtual void AddElement( ZenraRo.FunctionBus.Editing.IE2EConfig element )
        {
            // Null and duplicate elements are accepted. A duplicate is stored again and counts
            // toward Size.
            mElements.Add(element);
        }
        
        
        /// <summary>
        /// Removes first element that is equal to given 'element'.  If given element is not in list, nothing happens.
        /// </summary>
        /// <param name="element">IE2EConfig element of the list. Elements are are returned in the order as they were added. There is no implied order based on the element's data itself. Given element will be searched in the list and the first element equal
        /// to the given element will be removed. If given element is not in list, no action is performed.
        /// </param>
        public virtual void RemoveElement( ZenraRo.FunctionBus.Editing.IE2EConfig element )
        {
            
            // The bool returned by List.Remove is discarded, so a missing element leaves the list
            // unchanged and gives no signal. Matching uses the element's Equals, and only the
            // first equal entry goes.
            mElements.Remove(element);
        }
        

        /// <summary>
        /// This is the public enumerator over the editing element type. The non-generic IEnumerable
        /// path goes through it too.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IE2EConfig> GetEnumerator()
        {
            return new EditingE2eConfigEnumerator(this);
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected E2EConfigCollectionBase( BinaryReadArchive archive )
        {
            // The element list is read first, before anything a derived receive constructor reads.
            // This must match SerializeData, which writes the list first.
            archive.Get( ref mElements );
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected E2EConfigCollectionBase( )
        {
            // A newly created list starts empty and is never null, so Size and Clear work straight
            // away.
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IE2EConfig>( );
        }

        #endregion

        #region Data members

        /// <summary>
        /// List of elements.
        /// </summary>
        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IE2EConfig> mElements;
    
        #endregion



        #region Serialization
        

        /// <summary>
        /// Send the VO to the given writer
        /// </summary>
        protected override void SerializeData( BinaryWriteArchive archive )
        {
            // The list is written first. Derived classes call this before adding their own fields,
            // so the read order in the constructors stays the same.
            archive.Add(mElements);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the editing enumerator, so both walk the same
        /// elements.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        { 
            return GetEnumerator( ); 
        }


        /// <summary>
        /// This explicit implementation serves callers that only see the read-only element type. It
        /// is backed by a separate enumerator class over the same list.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IE2EConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IE2EConfig>.GetEnumerator()
        {
            return new E2eConfigEnumerator(this);
        }

        #endregion
    }                            
}
