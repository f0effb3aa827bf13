/*
 * Base for value items anchored at a function bus port. It holds the port and derives Role, the
 * orientation flags and the mapped-signal flag from the port and its communication object. Each of
 * these getters throws ObjectDisposedException once the protected mIsDisposed flag is set, which
 * Dispose does in both branches. Derived port items reach the port through GetFunctionBusPort to
 * build their names. Their Dispose overrides chain into this one, which clears the port before
 * disposing VFunctionBusValueEntityItem.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal abstract class VFunctionBusPortValueEntityItemBase : VFunctionBusValueEntityItem
    {
        /// <summary>
        /// Derived classes use this as their disposed guard unless they declare their own flag with
        /// the same name.
        /// </summary>
        protected bool mIsDisposed;
        private IPort mFunctionBusPort;

        public VFunctionBusPortValueEntityItemBase(IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(name, path, valueEntityType)
        {
            mIsDisposed = false;
            mFunctionBusPort = port;
            // A null port leaves success false, so the finally disposes
            // VFunctionBusValueEntityItem directly before the ArgumentNullException reaches the
            // caller. In that case the derived constructor bodies never run.
            var success = false;
            try
            {
                if (port == null)
                {
                    throw new ArgumentNullException("port");
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        public override VFEPRole Role
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                return VSymbolAccessUtils.GetFEPRole(mFunctionBusPort);
            }
        }

        public override bool IsServiceOriented
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                // Reads the answer straight from the port's communication object, whereas the
                // functional end point base always answers false.
                return mFunctionBusPort.CommunicationObject.IsServiceOriented;
            }
        }

        public override bool IsFieldOriented
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                return VSymbolAccessUtils.IsFieldOriented(mFunctionBusPort.CommunicationObject);
            }
        }

        public override bool IsMappedSemanticSignal
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                return VSymbolAccessUtils.IsMappedSemanticSignal(mFunctionBusPort.CommunicationObject);
            }
        }

        internal virtual IPort GetFunctionBusPort()
        {
            return mFunctionBusPort;
        }

        /// <summary>
        /// The port reference is dropped only on the disposing path; the finalizer path only marks
        /// the item disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    //
                    // remove all references
                    //
                    mFunctionBusPort = null;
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
                    //
                    // do not access managed resources!
                    //
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

    }
}
