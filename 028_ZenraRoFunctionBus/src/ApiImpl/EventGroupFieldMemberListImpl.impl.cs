/*
 * Abstract list of event group field members whose element storage, handle and serialization all
 * come from its base classes; the concrete list class derives from it. Both constructors only
 * forward to the base. On receive, the collection base reads the element list first and the object
 * base then reads the handle, the same order in which SerializeData writes them.
 */
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{
    /// <summary>
    /// A lis type used for list based functiony objects
    /// </summary>
    internal abstract class EventGroupFieldMemberListImpl : EventGroupFieldMemberObjectBase
    , IList<IEventGroupFieldMember>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventGroupFieldMember>
    , ListImplTagForCounting
    {


        #region Methods

      

        #endregion



        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected EventGroupFieldMemberListImpl( BinaryReadArchive archive ) : base( archive )
        {
          
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected EventGroupFieldMemberListImpl( ) : base( )
        {

        }
        /// <summary>
        /// Explicit implementation for callers holding the non-editing list interface; it reads the
        /// same mElements as the editing GetElement, so both views always see identical elements.
        /// </summary>
        IEventGroupFieldMember IList<IEventGroupFieldMember>.GetElement(uint index)
        {
            // The uint index is cast to int, so an index at or past Size (for example 3 on a list
            // of 3) makes the List indexer throw ArgumentOutOfRangeException.
            return this.mElements[(int)index];
        }


        #endregion


        #region Utility functions


        #endregion

        #region Serialization
        #endregion
    }                            
}
