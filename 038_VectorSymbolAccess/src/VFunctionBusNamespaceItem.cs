/*
 * Wraps a function bus namespace as a symbol item and answers whether all, or any, functional end
 * points under it pass a filter. Name, comment and path are read from the wrapped namespace. The
 * unique key is built from the path on first use and cached. A disposed flag makes those reads and
 * the queries throw once Dispose has run. The public All and Any validate their inputs and then
 * recurse through private overloads: each namespace examines either its communication objects' end
 * points or its participant trees, depending on the filter, and then each subnamespace. All stops
 * at the first rejected end point, Any at the first accepted one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Vector.SymbolAccess
{
    internal class VFunctionBusNamespaceItem : IFunctionBusNamespaceItem
    {
        /// <summary>
        /// is disposed.
        /// </summary>
        protected bool mIsDisposed;

        /// <summary>
        /// IDispatch reference of the functionBus::namespace object.
        /// </summary>
        private ZenraRo.FunctionBus.INamespace mFunctionBusNamespace;

        /// <summary>
        /// The unique key of the represented object.
        /// </summary>
        private string mUniqueKey;

        /// <summary>
        /// The fields are set before the null check, and a null item throws ArgumentNullException.
        /// mUniqueKey starts empty so that the first UniqueKey read builds it.
        /// </summary>
        public VFunctionBusNamespaceItem(ZenraRo.FunctionBus.INamespace item)
        {
            mIsDisposed = false;
            mFunctionBusNamespace = item;
            mUniqueKey = string.Empty;
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
        }

        /// <summary>
        /// Called from Dispose(true). The flag makes a second call a no-op. Once it is set, Name,
        /// Comment, FullyQualifiedName, All and Any throw ObjectDisposedException.
        /// </summary>
        private void OnDestruction()
        {
            if (!mIsDisposed)
            {
                mFunctionBusNamespace = null;
                mIsDisposed = true;
            }
        }
        private void OnFinalization()
        {

        }

        public virtual string UniqueKey
        {
            get
            {
                if (string.IsNullOrEmpty(mUniqueKey))
                {
                    mUniqueKey = "FunctionBus" + "://" + this.FullyQualifiedName + "::";
                }
                return mUniqueKey;
            }
        }

        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kFunctionBusNamespace;
            }
        }

        public virtual string Name
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusNamespace).Name;
            }
        }

        public virtual string Comment
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusNamespace).Comment;
            }
        }

        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(IFunctionBusNamespaceItem);
            }
        }

        public virtual bool HasChildren(VSymbolType type)
        {
            return false;
        }

        public virtual string DisplayName
        {
            get
            {
                // Delegates to Name, so it also throws after disposal.
                return this.Name;
            }
        }

        public virtual string FullyQualifiedName
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusNamespace).Path;
            }
        }

        public virtual int DisplayId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// checks if all of given functional end points or all of given participant's functional end points match with the filter.
        /// </summary>
        /// <param name="filter">filter object.</param>
        /// <param name="participant">participant object.</param>
        private bool All(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.IParticipant participant)
        {
            // Walks a participant tree depth first. It returns false at the first assigned end
            // point the filter rejects, then checks each sub-participant the same way. A
            // participant with no end points and no sub-participants yields true.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (participant == null)
            {
                throw new ArgumentNullException("participant");
            }

            // The cast result is not checked here. On the All path, the namespace overload has
            // already thrown ArgumentException for any filter that is not a
            // VFunctionBusFunctionalEndPointFilter.
            VFunctionBusFunctionalEndPointFilter myfilter = filter as VFunctionBusFunctionalEndPointFilter;

            foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in participant.AssignedFEPs)
            {
                if (!myfilter.Accept(it))
                {
                    return false;
                }
            }

            foreach (ZenraRo.FunctionBus.IParticipant it in participant.SubParticipants)
            {
                if (!All(filter, it))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// checks if all of given functional end points or all of given functionBus namespace's functional end points match with the filter.
        /// </summary>
        /// <param name="filter">filter object.</param>
        /// <param name="functionBusNamespace">functionBus namespace object.</param>
        private bool All(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.INamespace functionBusNamespace)
        {
            // Checks this namespace's own end points first, then each subnamespace recursively,
            // returning false at the first rejection anywhere. A namespace tree with no end points
            // at all yields true.
            if (functionBusNamespace == null)
            {
                throw new ArgumentNullException("functionBusNamespace");
            }

            VFunctionBusFunctionalEndPointFilter myfilter = filter as VFunctionBusFunctionalEndPointFilter;
            // Only the concrete filter type can be evaluated, because Accept and
            // IsCommunicationObjectBranch belong to it. Any other implementation of the interface
            // is rejected here.
            if (myfilter == null)
            {
                throw new ArgumentException("InvalidArgumentType");
            }

            // The filter decides which end points are examined. For the communication-object
            // branch, these are the source and then the target end points of each communication
            // object; otherwise they are the end points assigned to participants. The other kind
            // is not visited in that namespace.
            if (myfilter.IsCommunicationObjectBranch)
            {
                foreach (ZenraRo.FunctionBus.ICommunicationObject co in functionBusNamespace.CommunicationObjects)
                {
                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in co.SourceFEPs)
                    {
                        if (!myfilter.Accept(it))
                        {
                            return false;
                        }
                    }

                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in co.TargetFEPs)
                    {
                        if (!myfilter.Accept(it))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                foreach (ZenraRo.FunctionBus.IParticipant participant in functionBusNamespace.Participants)
                {
                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in participant.AssignedFEPs)
                    {
                        if (!myfilter.Accept(it))
                        {
                            return false;
                        }
                    }

                    // Descends into the participant's sub-participants. This call also visits the
                    // participant's own assigned end points again, which cannot change the result
                    // because they were all just accepted.
                    if (!All(filter, participant))
                    {
                        return false;
                    }
                }
            }

            // Subnamespaces are walked for both branches, so the filter's branch choice applies at
            // every level of the tree.
            foreach (ZenraRo.FunctionBus.INamespace it in functionBusNamespace.Subnamespaces)
            {
                if (!All(filter, it))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// checks if all of given functional end points match with the filter.
        /// </summary>
        /// <param name="filter">the filter object.</param>
        public virtual bool All(IFunctionBusFunctionalEndPointFilter filter)
        {
            // Public entry point: validates the filter and the disposed state before walking from
            // the wrapped namespace. For example, two participants with one end point each, the
            // first accepted and the second rejected, give false here and true from Any.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (mIsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }

            return this.All(filter, mFunctionBusNamespace);
        }

        /// <summary>
        /// checks if any of given functional end points or any of given participant's functional end points match with the filter.
        /// </summary>
        /// <param name="filter">filter object.</param>
        /// <param name="participant">participant object.</param>
        private bool Any(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.IParticipant participant)
        {
            // Mirror of the participant All: returns true at the first accepted assigned end
            // point, otherwise searches sub-participants depth first. An empty participant tree
            // yields false.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (participant == null)
            {
                throw new ArgumentNullException("participant");
            }

            VFunctionBusFunctionalEndPointFilter myfilter = filter as VFunctionBusFunctionalEndPointFilter;

            foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in participant.AssignedFEPs)
            {
                if (myfilter.Accept(it))
                {
                    return true;
                }
            }

            foreach (ZenraRo.FunctionBus.IParticipant it in participant.SubParticipants)
            {
                if (Any(filter, it))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// checks if any of given functional end points or any of given functionBus namespace's functional end points match with the filter.
        /// </summary>
        /// <param name="filter">filter object.</param>
        /// <param name="functionBusNamespace">functionBus namespace object.</param>
        private bool Any(IFunctionBusFunctionalEndPointFilter filter, ZenraRo.FunctionBus.INamespace functionBusNamespace)
        {
            // Uses the same traversal order as the namespace All, but stops with true at the first
            // end point the filter accepts. It returns false only after every examined end point
            // in the tree was rejected, so an empty tree gives false.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            VFunctionBusFunctionalEndPointFilter myfilter = filter as VFunctionBusFunctionalEndPointFilter;

            if (myfilter.IsCommunicationObjectBranch)
            {
                foreach (ZenraRo.FunctionBus.ICommunicationObject co in functionBusNamespace.CommunicationObjects)
                {
                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in co.SourceFEPs)
                    {
                        if (myfilter.Accept(it))
                        {
                            return true;
                        }
                    }

                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in co.TargetFEPs)
                    {
                        if (myfilter.Accept(it))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                foreach (ZenraRo.FunctionBus.IParticipant participant in functionBusNamespace.Participants)
                {
                    foreach (ZenraRo.FunctionBus.IFunctionalEndPoint it in participant.AssignedFEPs)
                    {
                        if (myfilter.Accept(it))
                        {
                            return true;
                        }
                    }

                    // Searches the participant's sub-participants. The participant's own end
                    // points are visited again, which cannot change the result since none of them
                    // was accepted.
                    if (Any(filter, participant))
                    {
                        return true;
                    }
                }
            }

            foreach (ZenraRo.FunctionBus.INamespace it in functionBusNamespace.Subnamespaces)
            {
                if (Any(filter, it))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// checks if any of given functional end points match with the filter.
        /// </summary>
        /// <param name="filter">the filter object.</param>
        public virtual bool Any(IFunctionBusFunctionalEndPointFilter filter)
        {
            // Public entry point for the search: validates the filter and the disposed state, then
            // starts at the wrapped namespace.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (mIsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }

            return this.Any(filter, mFunctionBusNamespace);
        }

        internal virtual ZenraRo.FunctionBus.INamespace GetFunctionBusNamespace()
        {
            // Returns the wrapped namespace without a disposal check, so after Dispose it returns
            // null.
            return mFunctionBusNamespace;
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool explicitDispose)
        {
            // Only the explicit path clears the reference, through OnDestruction; with false
            // nothing happens.
            if (explicitDispose)
            {
                // dealloc managed objects.
                this.OnDestruction();
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed after the managed cleanup. The flag set by OnDestruction
            // keeps repeated Dispose calls harmless.
            GC.SuppressFinalize(this);
        }
    }
}
