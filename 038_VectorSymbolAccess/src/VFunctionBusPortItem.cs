/*
 * Wraps one function-bus port as a symbol item under a name the caller supplies. Comment, Path and
 * the port flags are forwarded to the wrapped port. Role comes from a shared utility, and Side is
 * derived from the source-port flag. The communication object item is created through the item
 * factory on the first read of CommunicationObject, then cached and owned by this item. Dispose
 * disposes that cached item and drops both references, guarded by a flag so repeated calls do
 * nothing.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    partial class VFunctionBusPortItem  : IFunctionBusPortItem
    {
        #region Private members

        /// <summary>
        /// Set only by VDispose; protected so derived items can check it.
        /// </summary>
        protected bool mIsDisposed = false;

        /// <summary>
        /// Source of Comment, FullyQualifiedName, the port flags, Role and the communication
        /// object. It is cleared on disposal.
        /// </summary>
        private ZenraRo.FunctionBus.IPort mFunctionBusPort = null;
        /// <summary>
        /// Returned by Name and DisplayName. It comes from the constructor, not from the port.
        /// </summary>
        private string mName = null;
        /// <summary>
        /// Null until CommunicationObject is first read, and null again after disposal. This item
        /// disposes it.
        /// </summary>
        private IFunctionBusCommunicationObjectItem mCommunicationObjectItem = null;

        #endregion
        #region C'tors & D'tors

        public VFunctionBusPortItem(ZenraRo.FunctionBus.IPort item, string name)
        {
            mFunctionBusPort = item;
            mName = name;
            mCommunicationObjectItem = null;

            // Both arguments are required, and each null one raises ArgumentNullException with its
            // parameter name.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
        }

        void VDispose()
        {
            if (mIsDisposed)
            {
                return;
            }
            // The cached item is disposed only if it implements IDisposable; it is then dropped
            // either way.
            IDisposable communicationObjectItem = mCommunicationObjectItem as IDisposable;
            if (communicationObjectItem != null)
            {
                communicationObjectItem.Dispose();
            }
            mCommunicationObjectItem = null;
            mFunctionBusPort = null;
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
            get { return VSymbolType.kFunctionBusPort; } 
        }
    
        public virtual string Name
        { 
            get { return mName; } 
        }
    
        public virtual string Comment
        { 
            get { return mFunctionBusPort.Comment; } 
        }

        public virtual System.Drawing.Icon Icon
        { 
            get { return null; } 
        }
    
        public virtual System.Type InterfaceType
        { 
            get { return typeof(IFunctionBusPortItem); } 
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
            get { return mFunctionBusPort.Path; } 
        }
    
        public virtual int DisplayId
        { 
            get { return 0; } 
        }

        public virtual bool IsCollectionPort
        { 
            get { return mFunctionBusPort.IsCollectionPort; } 
        }
    
        public virtual bool IsSourcePort
        { 
            get { return mFunctionBusPort.IsSourcePort; } 
        }

        public virtual VFEPRole Role
        {
            get
            {
                return VSymbolAccessUtils.GetFEPRole(mFunctionBusPort);
            }
        }

        public virtual VFEPSide Side
        {
            get
            {
                // A port whose source flag is true maps to Source; every other port maps to Sink.
                return (mFunctionBusPort.IsSourcePort) ? VFEPSide.Source : VFEPSide.Sink;
            }
        }
    
        public virtual string CommunicationObjectQualifier
        { 
            // Reads the name straight from the port's communication object, without creating the
            // cached item.
            get { return mFunctionBusPort.CommunicationObject.Name; } 
        }
    
        public virtual IFunctionBusCommunicationObjectItem CommunicationObject
        {
            get
            {
                // Built once with role and side None; later reads return the same instance until
                // disposal.
                if (mCommunicationObjectItem == null) 
                {
                    mCommunicationObjectItem = VSymbolAccessItemFactory.Create(mFunctionBusPort.CommunicationObject, VCORole.None, VCOSide.None);
                }
                return mCommunicationObjectItem;
            }
        }
    
        /// <summary>
        /// Gives code in the same assembly the raw port. It returns null once the item is disposed.
        /// </summary>
        internal virtual ZenraRo.FunctionBus.IPort GetFunctionBusPort()
        { 
            return mFunctionBusPort; 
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
            // Only the explicit path (isDisposing true) releases the cached item and the port.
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
