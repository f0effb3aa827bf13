/*
 * Base for value items anchored at a functional end point. It holds the end point, derives Role
 * from it through VSymbolAccessUtils.GetFEPRole, and answers false to the service-oriented,
 * field-oriented and mapped-semantic-signal questions. Each of these getters throws
 * ObjectDisposedException once the protected mIsDisposed flag is set. Derived classes read that
 * flag, and reach the end point through GetFunctionBusFunctionalEndPoint. Their Dispose overrides
 * run first and then chain here, where the end point is cleared before VFunctionBusValueEntityItem
 * is disposed.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal abstract class VFunctionBusFunctionalEndPointValueEntityItemBase : VFunctionBusValueEntityItem
    {
        /// <summary>
        /// Shared with derived classes and set by Dispose in both branches; the getters below check
        /// it before using the end point.
        /// </summary>
        protected bool mIsDisposed;
        private IFunctionalEndPoint mFunctionBusFunctionalEndPoint;

        public VFunctionBusFunctionalEndPointValueEntityItemBase(IFunctionalEndPoint functionalEndPoint, string name, string path, VValueEntityType valueEntityType)
            : base(name, path, valueEntityType)
        {
            mIsDisposed = false;
            mFunctionBusFunctionalEndPoint = functionalEndPoint;
            // A null end point leaves success false, and the finally then calls
            // VFunctionBusValueEntityItem's Dispose(true) directly before the
            // ArgumentNullException propagates. In that case no derived constructor body runs.
            var success = false;
            try
            {
                if (functionalEndPoint == null)
                {
                    throw new ArgumentNullException("functionalEndPoint");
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
                return VSymbolAccessUtils.GetFEPRole(mFunctionBusFunctionalEndPoint);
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
                // A fixed answer for end points; only the disposal check can make this getter
                // throw.
                return false;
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
                return false;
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
                return false;
            }
        }

        internal virtual IFunctionalEndPoint GetFunctionBusFunctionalEndPoint()
        {
            return mFunctionBusFunctionalEndPoint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the reference and setting the flag inside try means the base Dispose in
                // finally still runs if either step throws.
                try
                {
                    //
                    // remove all references
                    //
                    mFunctionBusFunctionalEndPoint = null;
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
