using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;
using System;



namespace ZenraRo.FunctionBus.ApiImpl 
{
        
    


    /// <summary>
    /// A lis type used for list based functiony objects
    /// </summary>
    internal abstract class EventGroupConfigListImpl : EventGroupConfigObjectBase
    , IObjectList<IEventGroupConfig>
    , Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IEventGroupConfig>
    {

    #region Members



    /// <summary>
    /// Dictionary of elements mapped by Name.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList> mElementsByName;
    

    /// <summary>
    /// This dictionary maps the IDs to elements.
    /// </summary>
    private System.Collections.Generic.Dictionary<System.UInt64, ZenraRo.FunctionBus.Editing.IEventGroupConfig> mElementsById;


    /// <summary>
    /// This dictionary maps the Path strings to elements.
    /// </summary>
    private System.Collections.Generic.Dictionary<System.String, ZenraRo.FunctionBus.Editing.IEventGroupConfig> mElementsByPath;

    #endregion

    #region Methods


        /// <param name=element>Element to add.</param>
        public override void AddElement( ZenraRo.FunctionBus.Editing.IEventGroupConfig element )
        {
            // Each lookup dictionary is dropped on every change and rebuilt on the next Find call,
            // so lookups reflect the list as it is then.
            base.AddElement(element);
            mElementsById = null;
            mElementsByPath = null;
            mElementsByName = null;
        }

        /// <summary>
        /// Drops all lookup dictionaries along with the elements, so no cached sub-list or index
        /// still holds removed elements.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            mElementsById = null;
            mElementsByPath = null;
            mElementsByName = null;
        }

        /// <param name=element>Element to remove.</param>
        public override void RemoveElement( ZenraRo.FunctionBus.Editing.IEventGroupConfig element )
        {
            // The caches are cleared even when the element was not present. The next lookup simply
            // rebuilds them.
            base.RemoveElement(element);
            mElementsById = null;
            mElementsByPath = null;
            mElementsByName = null;
        }

        /// <param name="path"> Path of the element to find.
        /// </param>
        /// <returns> The element with the given path or <c>null</c> if this element does not exist.</returns>
        public virtual ZenraRo.FunctionBus.Editing.IEventGroupConfig FindElement( System.String path )
        {
            // Returns null when no element has the given path. An empty list also yields null.
            ZenraRo.FunctionBus.Editing.IEventGroupConfig retVal = null;

            // The path dictionary is built at most once between changes. The lock keeps two
            // callers from building it at the same time.
            lock(mLockObject)
            {
                if(mElementsByPath == null)
                {
                    CreateElementsByPath( );
                }
            }

            retVal = null;
            // If several elements share a path, the one added last is found, because the builder
            // overwrites earlier entries.
            mElementsByPath.TryGetValue(path, out retVal);
            return retVal;
        }

        /// <param name="elementId"> Id of the element to find.
        /// </param>
        /// <returns> The element with the given ID or <c>null</c> if this element does not exist.</returns>
        public virtual ZenraRo.FunctionBus.Editing.IEventGroupConfig FindElement( System.UInt64 elementId )
        {
            // Returns null when no element has the given id.
            ZenraRo.FunctionBus.Editing.IEventGroupConfig retVal = null;

            lock(mLockObject)
            {
                if(mElementsById == null)
                {
                    CreateElementsById( );
                }
            }

            retVal = null;
            // If several elements share an id, the one added last wins, for the same reason as
            // paths.
            mElementsById.TryGetValue(elementId, out retVal);
            return retVal;
        }

        /// <param name="name"> Name of the element to find.
        /// </param>
        /// <returns> The list of elements with the given name or an empty list.</returns>
        public virtual ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.Editing.IEventGroupConfig> FindElements( System.String name )
        {
            // Name lookups build one sub-list per name on demand instead of indexing all names at
            // once.
            lock(mLockObject)
            {
                if(mElementsByName == null)
                {
                    mElementsByName = new System.Collections.Generic.Dictionary<string, EventGroupConfigList>();
                }

                // A name with no matches still gets an empty sub-list, which is cached and
                // returned rather than null.
                if(!mElementsByName.ContainsKey( name ))
                {
                    CreateSubListForName( name );
                }
            }

            // The returned sub-list is a separate EventGroupConfigList holding the same element
            // references in list order.
            return mElementsByName[name];
        }


        /// <param name="name"> Name of the element to find.
        /// </param>
        /// <returns> The first element with the given name or <c>null</c> if this element does not exist.</returns>
        public virtual ZenraRo.FunctionBus.Editing.IEventGroupConfig FindFirstElement( System.String name )
        {
            // The first match is the earliest-added element with that name; the result is null
            // when none match.
            var tempList = FindElements(name);
            return (tempList.Size > 0) ? tempList.GetElement(0) : null;
        }
        #endregion



        #region Constructors
        /// <summary>
        /// Receive constructor
        /// </summary>
        protected EventGroupConfigListImpl( BinaryReadArchive archive ) : base( archive )
        {
          // Received lists need their own lock object because the receive chain does not run the
          // create constructor.
          mLockObject = new object();
        }

        /// <summary>
        /// lock object used for thread synchronisation
        /// </summary>
        private object mLockObject;
        /// <summary>
        /// Create constructor
        /// </summary>
        protected EventGroupConfigListImpl( ) : base( )
        {
         // Each list has its own lock, so lookups on different lists do not block each other.
         mLockObject = new object();
        }
        /// <summary>
        /// Read-only view of the same stored element, indexed as in GetElement.
        /// </summary>
        ZenraRo.FunctionBus.IEventGroupConfig IList<IEventGroupConfig>.GetElement(uint index)
        {
            return this.mElements[(int)index];
        }
        ZenraRo.FunctionBus.IEventGroupConfig IObjectList<IEventGroupConfig>.FindElement(string path)
        {
            // Forwards to the editing lookup; null is returned for a missing path.
            return FindElement(path);
        }

        ZenraRo.FunctionBus.IEventGroupConfig IObjectList<IEventGroupConfig>.FindElement(ulong elementId)
        {
            // Forwards to the editing lookup; null is returned for a missing id.
            return FindElement(elementId);
        }

        IObjectList<IEventGroupConfig> IObjectList<IEventGroupConfig>.FindElements(string name)
        {
          // The call makes sure the sub-list for this name exists, so the dictionary read that
          // follows finds it.
          FindElements(name);
          return this.mElementsByName[name];
        }

        ZenraRo.FunctionBus.IEventGroupConfig IObjectList<IEventGroupConfig>.FindFirstElement(string name)
        {
            // Forwards to the editing version and keeps its first-added-wins rule.
            return FindFirstElement(name);
        }
        #endregion

        #region Utility functions

        /// <summary>
        /// A linear scan over all elements that keeps insertion order. Name matching is an ordinal
        /// string compare, so case matters.
        /// </summary>
        private ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList CreateSubListForName( System.String name)
        {
            var retVal = new ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList();
            
            foreach ( var tempElement in mElements)
            {
                if(tempElement.Name == name) 
                {
                    retVal.AddElement(tempElement);
                }
            }
            
            
            // Caching the result means later calls with the same name skip the scan until the list
            // changes.
            mElementsByName[name] = retVal;
            return retVal;
        }


        /// <summary>
        /// Builds the id index in one pass. Later entries overwrite earlier ones with the same id.
        /// </summary>
        private void CreateElementsById()
        {
            mElementsById = new System.Collections.Generic.Dictionary<System.UInt64, ZenraRo.FunctionBus.Editing.IEventGroupConfig>();
            
            for (int i = 0; i < mElements.Count; ++i)
            {            
               // A null element in the list would throw here when its Id is read.
               mElementsById[mElements[i].Id] = mElements[i];
            }
        }

        /// <summary>
        /// Builds the path index in one pass. Later entries overwrite earlier ones with the same
        /// path.
        /// </summary>
        private void CreateElementsByPath()
        {
            mElementsByPath = new System.Collections.Generic.Dictionary<string, ZenraRo.FunctionBus.Editing.IEventGroupConfig>();    
            
            for (int i = 0; i < mElements.Count; ++i)
            {            
               // A null Path throws ArgumentNullException as a Dictionary key.
               mElementsByPath[mElements[i].Path] = mElements[i];
            }
        }
        #endregion

        #region Serialization
        #endregion
    }                            
}
