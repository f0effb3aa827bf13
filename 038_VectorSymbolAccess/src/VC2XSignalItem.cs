/*
 * Presents a C2X signal symbol through fixed answers: it reports the signal symbol type, no icon,
 * no children and no multiplexor. It names ISignalItem, not IC2XSignalItem, as its interface type.
 * The native signal pointer is kept in a field and returned unchanged by GetC2XSignalItem. Dispose
 * does no cleanup of its own in either branch and only forwards the disposing flag to the base
 * class.
 */
namespace Vector.SymbolAccess
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal partial class VC2XSignalItem : VSignalItem, IC2XSignalItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// Unmanaged pointer to the native signal; GetC2XSignalItem returns it with no disposal
        /// check or null check.
        /// </summary>
        private unsafe global::SymbolAccess.IC2XSignalItem* mC2XSignal;
        private IValueTableAccess mValueTableAccess;
        private List<IMultiplexorValueRange> mMultiplexorValueRanges;
        private bool mDisposeNativeResources;

        public override VSymbolType SymbolType
        {
            get { return VSymbolType.kSignal; }
        }

        public override Icon Icon
        {
            get { return null; }
        }

        public override Type InterfaceType
        {
            get { return typeof (ISignalItem); }
        }

        /// <summary>
        /// Answers false for every symbol type, so a walk over the symbol tree never goes below a
        /// C2X signal.
        /// </summary>
        public override bool HasChildren(VSymbolType type)
        {
            return false;
        }

        public override ISignalItem Multiplexor
        {
            get { return null; }
        }

        unsafe internal virtual global::SymbolAccess.IC2XSignalItem* GetC2XSignalItem()
        {
            return mC2XSignal;
        }
         
        /// <summary>
        /// Both branches pass the same disposing value on, so VSignalItem decides what to release.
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
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    //
                    // do not access managed resources!
                    //
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
