using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{
    /// <summary>
    /// A lis type used for list based functiony objects
    /// </summary>
    internal abstract class E2EConfigListImpl : HandleObjectBase
    , IList<IE2EConfig>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IE2EConfig>
    , ListImplTagForCounting
    {



        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected E2EConfigListImpl( BinaryReadArchive archive ) : base( archive )
        {
          
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected E2EConfigListImpl( ) : base( )
        {

        }
        /// <summary>
        /// The read-only interface view returns the same stored element as the editing GetElement.
        /// It casts the index the same way, so it has the same out-of-range behaviour.
        /// </summary>
        IE2EConfig IList<IE2EConfig>.GetElement(uint index)
        {
            return this.mElements[(int)index];
        }


        #endregion
    }                            
}
