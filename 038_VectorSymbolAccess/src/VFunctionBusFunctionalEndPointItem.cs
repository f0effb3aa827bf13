/*
 * Wraps one Function Bus functional end point and exposes its name, path, role, state and type
 * through the item interface. Most values are read live from the wrapped end point, or mapped
 * through VSymbolAccessUtils, on every call. The item for the communication object is created on
 * first request and kept until disposal, and disposal also disposes that item. Dispose may be
 * called any number of times; only the first call releases anything.
 */
using System;
using System.Linq;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Common base of the items that wrap a Function Bus functional end point; lazily builds and owns an item for its
    /// communication object.
    /// </summary>
    internal class VFunctionBusFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
        #region Private members

        /// <summary>
        /// Protected so that derived items can check it; VDispose sets it last, after both
        /// references have been dropped.
        /// </summary>
        protected bool mIsDisposed = false;

        private IFunctionalEndPoint mFunctionBusFunctionalEndPoint = null;
        /// <summary>
        /// Stays null until CommunicationObject is first read; VDispose disposes it and clears it
        /// again.
        /// </summary>
        private IFunctionBusCommunicationObjectItem mCommunicationObjectItem = null;

        #endregion

        #region C'tors & D'tors

        /// <summary>
        /// The end point must be non-null.
        /// </summary>
        public VFunctionBusFunctionalEndPointItem(IFunctionalEndPoint item)
        {
            // The field is assigned before the null check, so a null argument is stored briefly
            // and then the constructor throws, which leaves the object unusable.
            mFunctionBusFunctionalEndPoint = item;
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
        }

        void VDispose()
        {
            // Makes repeated disposal a no-op, so the communication object item is disposed at
            // most once.
            if (mIsDisposed)
            {
                return;
            }
            // The item is disposed only if it implements IDisposable; a null or non-disposable
            // item is simply dropped.
            IDisposable communicationObjectItem = mCommunicationObjectItem as IDisposable;
            if (communicationObjectItem != null)
            {
                communicationObjectItem.Dispose();
            }
            mCommunicationObjectItem = null;
            mFunctionBusFunctionalEndPoint = null;
            mIsDisposed = true;
        }

        #endregion

        #region Properties

        public virtual string UniqueKey
        {
            get { return ("FunctionBus" + "://" + this.FullyQualifiedName); }
        }

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kFunctionBusFunctionalEndPoint; }
        }

        public virtual string Name
        {
            get { return mFunctionBusFunctionalEndPoint.Name; }
        }

        public virtual string Comment
        {
            get { return mFunctionBusFunctionalEndPoint.Comment; }
        }

        public virtual System.Drawing.Icon Icon
        {
            get { return null; }
        }

        public virtual System.Type InterfaceType
        {
            get { return typeof(IFunctionBusFunctionalEndPointItem); }
        }

        public virtual bool HasChildren(VSymbolType type)
        {
            return false;
        }

        public virtual string DisplayName
        {
            get { return Name; }
        }

        public virtual string FullyQualifiedName
        {
            get { return mFunctionBusFunctionalEndPoint.Path; }
        }

        public virtual int DisplayId
        {
            // Always 0, unlike the native-backed items, which read a stored display id.
            get { return 0; }
        }

        public virtual bool IsSourceFEP
        {
            get { return VSymbolAccessUtils.IsSourceFEP(mFunctionBusFunctionalEndPoint); }
        }

        public virtual VFEPRole Role
        {
            get { return VSymbolAccessUtils.GetFEPRole(mFunctionBusFunctionalEndPoint); }
        }

        public virtual VFEPState State
        {
            get { return VSymbolAccessUtils.GetFEPState(mFunctionBusFunctionalEndPoint.State); }
        }

        public virtual VFEPType ObjectType
        {
            get { return VSymbolAccessUtils.GetFEPType(mFunctionBusFunctionalEndPoint.CommunicationObject); }
        }

        public virtual bool HasParticipants
        {
            // True as soon as the end point has one participant; the participant list itself is
            // not copied or kept.
            get { return mFunctionBusFunctionalEndPoint.Participants.Any(); }
        }

        public virtual string CommunicationObjectQualifier
        {
            get { return mFunctionBusFunctionalEndPoint.CommunicationObject.Name; }
        }

        public virtual string NamespaceQualifier
        {
            get
            {
                INamespace functionBusNamespace = mFunctionBusFunctionalEndPoint.CommunicationObject.Namespace;
                // A communication object without a namespace yields an empty string rather than
                // null.
                return (functionBusNamespace != null) ? functionBusNamespace.Path : string.Empty;
            }
        }

        /// <summary>
        /// Created on first access with the end point's role and side, then the same instance is returned until
        /// disposal.
        /// </summary>
        public virtual IFunctionBusCommunicationObjectItem CommunicationObject
        {
            get
            {
                // The first read creates the item; every later read returns that same instance
                // until VDispose clears it.
                if (mCommunicationObjectItem == null)
                {
                    // The end point's role and side are cast to VCORole and VCOSide by their
                    // numeric values, so the two pairs of enums must use matching numbers.
                    mCommunicationObjectItem = VSymbolAccessItemFactory.Create(
                        mFunctionBusFunctionalEndPoint.CommunicationObject
                        , (VCORole)VSymbolAccessUtils.GetFEPRole(mFunctionBusFunctionalEndPoint)
                        , (VCOSide)VSymbolAccessUtils.GetFEPSide(mFunctionBusFunctionalEndPoint));
                }
                return mCommunicationObjectItem;
            }
        }

        internal virtual IFunctionalEndPoint GetFunctionBusFunctionalEndPoint()
        {
            return mFunctionBusFunctionalEndPoint;
        }

        #endregion

        #region IDisposable Member

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean isDisposing)
        {
            // Only an explicit Dispose releases anything; a call with false does nothing.
            if (isDisposing)
            {
                VDispose();
            }
        }

        public void Dispose()
        {
            // Finalization is suppressed before disposal, so this object never reaches its
            // finalizer after an explicit Dispose.
            System.GC.SuppressFinalize(this);
            Dispose(true);
        }

        #endregion
    }
}
