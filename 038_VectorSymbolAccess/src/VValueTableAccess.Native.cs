using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VValueTableAccess: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VValueTableAccess
    {
        private VNativeItem mData;

        internal VValueTableAccess(VNativeItem data)
        {
            mData = data;
        }

        /// <summary>
        /// The in-memory item behind this one.
        /// </summary>
        internal VNativeItem Data
        {
            get { return mData; }
        }

        public virtual System.Collections.Generic.IList<IValueTableEntry> ValueTableEntries
        {
            get { return mData.Get<System.Collections.Generic.IList<IValueTableEntry>>("ValueTableEntries"); }
        }
    }
}
