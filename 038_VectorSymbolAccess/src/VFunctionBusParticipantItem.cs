/*
 * Wraps one function-bus participant as a symbol item. Name, Comment and FullyQualifiedName are
 * read from the wrapped participant, and the other properties return fixed values. All and Any
 * walk the participant tree depth first: they test each end point assigned to a participant, then
 * recurse into its sub-participants, and stop at the first result that settles the answer. Dispose
 * clears the participant reference. After that, the forwarding properties and both filter checks
 * must not be called, because they read the now-null field.
 */
using System;

namespace Vector.SymbolAccess
{
    class VFunctionBusParticipantItem : IFunctionBusParticipantItem
    {
        #region Private members

        /// <summary>
        /// Set only by VDispose and never reset. It is protected so that derived items can see
        /// whether this item is disposed.
        /// </summary>
        protected bool mIsDisposed = false;
        /// <summary>
        /// Read by every forwarding property, by both filter checks and by
        /// GetFunctionBusParticipant. It is cleared to null on disposal.
        /// </summary>
        private ZenraRo.FunctionBus.IParticipant mFunctionBusParticipant = null;

        #endregion

        #region C'tors and D'tors

        public VFunctionBusParticipantItem(ZenraRo.FunctionBus.IParticipant item)
        {
            mFunctionBusParticipant = item;

            // Rejects a null participant with ArgumentNullException, so an item that constructs
            // successfully starts with a non-null field.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
        }

        /// <summary>
        /// Drops the participant reference and sets the flag. A second call returns at once, so
        /// Dispose can be called repeatedly.
        /// </summary>
        void VDispose()
        {
            if (mIsDisposed) 
            {
                return;
            }

            mFunctionBusParticipant = null;
            mIsDisposed = true;
        }

        #endregion

        #region Properties, private methods

        public virtual string UniqueKey
        {  
            get { return System.String.Empty; } 
        }

        public virtual VSymbolType SymbolType
        { 
            get { return VSymbolType.kFunctionBusParticipant; } 
        }
    
        public virtual string Name
        { 
            get { return mFunctionBusParticipant.Name; } 
        }
    
        public virtual string Comment
        { 
            get { return mFunctionBusParticipant.Comment; } 
        }

        public virtual System.Drawing.Icon Icon
        { 
            get { return null; } 
        }
    
        public virtual System.Type InterfaceType
        { 
            get { return typeof(IFunctionBusParticipantItem); } 
        }
    
        public virtual bool HasChildren(VSymbolType type)
        { 
            return false; 
        }
    
        public virtual string DisplayName
        { 
            // Mirrors Name, so the display text is the participant's own name.
            get { return Name; } 
        }
    
        public virtual string FullyQualifiedName
        { 
            // Uses the participant's Path rather than building a qualified name here.
            get { return mFunctionBusParticipant.Path; } 
        }
    
        public virtual int DisplayId
        { 
            get { return 0; } 
        }

        /// <summary>
        /// Returns true only when every assigned end point of item, and of all its nested
        /// sub-participants, passes the filter. A participant with no end points and no
        /// sub-participants yields true. Example: with end points A accepted and B rejected, it
        /// returns false at B without visiting any sub-participant.
        /// </summary>
        private bool All(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.IParticipant item)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            VFunctionBusFunctionalEndPointFilter vFilter = filter as VFunctionBusFunctionalEndPointFilter;

            foreach (ZenraRo.FunctionBus.IFunctionalEndPoint cFep in item.AssignedFEPs)
            {
                // accept only if ALL items are nice
                if (vFilter.Accept(cFep) == false)
                {
                    return false;
                }
            }
            // then check it's sub participants
            foreach (ZenraRo.FunctionBus.IParticipant cSubParticipant in item.SubParticipants)
            {
                // A rejection found at any depth returns false through every recursion level and
                // ends the walk.
                if (!(All(filter, cSubParticipant)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the All check from the wrapped participant as the root of the tree.
        /// </summary>
        public virtual bool All(IFunctionBusFunctionalEndPointFilter filter)
        {
            return All(filter, mFunctionBusParticipant);
        }
    
        /// <summary>
        /// Returns true as soon as any end point in the tree passes, and false when none does or
        /// the tree holds no end points. Example: if all of the root's end points are rejected and
        /// the first sub-participant's first end point is accepted, it returns true without
        /// visiting later siblings.
        /// </summary>
        private bool Any(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.IParticipant item)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            VFunctionBusFunctionalEndPointFilter vFilter = filter as VFunctionBusFunctionalEndPointFilter;

            foreach (ZenraRo.FunctionBus.IFunctionalEndPoint cFep in item.AssignedFEPs)
            {
                // accept only if SOME item is nice
                if( vFilter.Accept(cFep) )
                {
                    return true;
                }
            }
            // then check it's sub participants
            foreach (ZenraRo.FunctionBus.IParticipant cSubParticipant in item.SubParticipants)
            {
                // One accepting end point deep in the tree is enough to return true at every level
                // above it.
                if (Any(filter, cSubParticipant))
                {
                    return true;
                }
            }
            return false;
        }
    
        /// <summary>
        /// Runs the Any check from the wrapped participant as the root of the tree.
        /// </summary>
        public virtual bool Any(IFunctionBusFunctionalEndPointFilter filter)
        { 
            return Any(filter, mFunctionBusParticipant);
        }
    
        /// <summary>
        /// Gives code in the same assembly the raw participant. It returns null once the item is
        /// disposed.
        /// </summary>
        internal virtual ZenraRo.FunctionBus.IParticipant GetFunctionBusParticipant()
        { 
            return mFunctionBusParticipant; 
        }

        #endregion

        #region IDisposable Member

        /// <summary>
        /// provides a destructor equivalent for unmanaged resources cleanup.
        /// </summary>
        /// <param name="isDisposing">true if the method is directly called from Dispose()</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean isDisposing)
        {
            // Only the explicit path (isDisposing true) releases anything; a false argument does
            // nothing.
            if (isDisposing)
            {
                #region " This part is called directly from Disose() (called by the user) "

                VDispose();

                #endregion
            }
        }

        /// <summary>
        /// This dispose method is described in the .NET Framework Developer's Guide (see topic "Overriding Dispose(Boolean)").
        /// Calling this method implicitly calles the non-public Dispose() method first.
        /// After calling Dispose the COM object wrapper cannot be used any more.
        /// </summary>
        public void Dispose()
        {
            // Standar implementation:
            System.GC.SuppressFinalize(this);
            Dispose(true);
        }

        #endregion
    }
}
