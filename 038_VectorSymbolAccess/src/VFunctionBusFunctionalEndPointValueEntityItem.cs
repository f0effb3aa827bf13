/*
 * Exposes a functional end point value entity to the symbol-access layer, answering name, role and
 * communication-style queries by reading the end point returned by the base class's
 * GetFunctionBusFunctionalEndPoint. Every overridden property first checks mIsDisposed and throws
 * ObjectDisposedException once Dispose has run, so none of them may be read after disposal.
 * Dispose only raises that flag and then hands over to the base class.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    internal partial class VFunctionBusFunctionalEndPointValueEntityItem : VFunctionBusFunctionalEndPointValueEntityItemBase, IFunctionBusFunctionalEndPointValueEntityItem
    {
        /// <summary>
        /// Set true by both Dispose paths; each property below tests it before touching the end
        /// point.
        /// </summary>
        protected bool mIsDisposed;

        public VFunctionBusFunctionalEndPointValueEntityItem(IFunctionalEndPoint functionalEndPoint, string name, string path, VValueEntityType valueEntityType)
            : base(functionalEndPoint, name, path, valueEntityType)
        {
            mIsDisposed = false;
        }

        #region IFunctionBusObjectValueAccessItem Members

        public override string FullyQualifiedName
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                // Taken from the end point's own Path, not from the path argument the constructor
                // forwards to the base class.
                return GetFunctionBusFunctionalEndPoint().Path;
            }
        }

        public override VFEPRole Role
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                return VSymbolAccessUtils.GetFEPRole(GetFunctionBusFunctionalEndPoint());
            }
        }

        public override bool IsServiceOriented
        {
            // MarshalAs U1 makes the bool cross interop boundaries as a single byte, as on the
            // other boolean properties here.
            [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                // Unlike the two properties below, this reads the flag straight from the
                // communication object instead of going through VSymbolAccessUtils.
                return GetFunctionBusFunctionalEndPoint().CommunicationObject.IsServiceOriented;
            }
        }

        public override bool IsFieldOriented
        {
            [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                return VSymbolAccessUtils.IsFieldOriented(GetFunctionBusFunctionalEndPoint().CommunicationObject);
            }
        }

        public override bool IsMappedSemanticSignal
        {
            [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                return VSymbolAccessUtils.IsMappedSemanticSignal(GetFunctionBusFunctionalEndPoint().CommunicationObject);
            }
        }

        #endregion

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The flag is set inside try so that the finally block always calls the base
                // Dispose with the same disposing value; the two branches differ only in that
                // value.
                try
                {
                    mIsDisposed = true;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    mIsDisposed = true;
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
