/*
 * Abstract list of event group members that takes its element storage, handle and serialization
 * from its base classes. Both constructors only forward to the base. On receive, the collection
 * base reads the element list before the object base reads the handle, which matches the order
 * SerializeData writes them in.
 */
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{
    /// <summary>
    /// A lis type used for list based functiony objects
    /// </summary>
    internal abstract class EventGroupMemberListImpl : EventGroupMemberObjectBase
    , IList<IEventGroupMember>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventGroupMember>
    , ListImplTagForCounting
    {


        #region Methods

      

        #endregion



        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected EventGroupMemberListImpl( BinaryReadArchive archive ) : base( archive )
        {
          
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected EventGroupMemberListImpl( ) : base( )
        {

        }
        /// <summary>
        /// Explicit implementation for the non-editing list interface; it indexes the same
        /// mElements as the editing GetElement, so both views stay identical.
        /// </summary>
        IEventGroupMember IList<IEventGroupMember>.GetElement(uint index)
        {
            // The uint is cast to int; any index not below Size, such as 2 on a two-element list,
            // makes the List indexer throw ArgumentOutOfRangeException.
            return this.mElements[(int)index];
        }


        #endregion


        #region Utility functions


        #endregion

        #region Serialization
        #endregion
    }                            
}
