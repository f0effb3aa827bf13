/*
 * Wraps a native pointer to a SymbolAccess parameter-struct item behind the managed
 * IParameterStructItem interface. Its members return fixed values: the kParameterStruct symbol
 * type, no icon, IParameterStructItem as the interface type, and no children of any type.
 * GetParameterStructItem passes the stored pointer to internal callers. Dispose calls
 * ReleaseNativeItem on the explicit path and then suppresses finalization.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
    internal unsafe partial class VParameterStructItem : IParameterStructItem
    {
        bool mIsDisposed;
        /// <summary>
        /// Unmanaged pointer to the wrapped native item, which GetParameterStructItem returns
        /// unchanged.
        /// </summary>
        global::SymbolAccess.IParameterStructItem* mParameterStructItem;

        #region .ctor & Dtor

        void InitializeComponent()
        {
        }

        #endregion

        #region IVSymbolItem Members

        public virtual VSymbolType SymbolType
        {
            get { return VSymbolType.kParameterStruct; }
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
            get { return typeof(IParameterStructItem); }
        }

        #endregion

        #region IParameterStructItem Members

        public virtual bool HasChildren(VSymbolType type)
        {
            // The answer is always false, whatever symbol type is asked for.
            return false;
        }

        #endregion

        #region IVInternal Members

        internal virtual global::SymbolAccess.IParameterStructItem* GetParameterStructItem()
        {
            return mParameterStructItem;
        }

        #endregion

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // A call with disposing set to false does nothing here.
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
