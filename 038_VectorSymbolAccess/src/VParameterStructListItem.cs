/*
 * Wraps a native pointer to a SymbolAccess parameter-struct-list item behind the managed
 * IParameterStructListItem interface. The symbol type is always kParameterStructList and the icon
 * is always null. The interface type is IParameterStructListItem, and HasChildren reports no
 * children for every type. Internal code gets the native pointer through
 * GetParameterStructListItem. Dispose(true) calls ReleaseNativeItem and then tells the GC that no
 * finalizer run is needed.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
    internal unsafe partial class VParameterStructListItem : IParameterStructListItem
    {
        bool mIsDisposed;
        /// <summary>
        /// Native list item behind this wrapper, handed out as is by GetParameterStructListItem.
        /// </summary>
        global::SymbolAccess.IParameterStructListItem* mParameterStructListItem;

        #region .ctor & Dtor

        void InitializeComponent()
        {
        }

        #endregion

        #region IVSymbolItem Members

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kParameterStructList; }
        }

        public virtual Icon Icon
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IVSymbolItemWithInterface Members

        public virtual Type InterfaceType
        {
            get { return typeof(IParameterStructListItem); }
        }

        #endregion

        #region IParameterStructListItem Members

        public virtual bool HasChildren(VSymbolType type)
        {
            // This is a fixed false, so callers never descend below a struct list.
            return false;
        }

        #endregion

        #region IVInternal Members

        internal virtual global::SymbolAccess.IParameterStructListItem* GetParameterStructListItem()
        {
            return mParameterStructListItem;
        }

        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit dispose path calls ReleaseNativeItem.
            if (disposing)
                ReleaseNativeItem();
        }

        public void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
