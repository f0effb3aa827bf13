using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VC2XSignalItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VC2XSignalItem
    {
        internal VC2XSignalItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual uint SortOrder
        {
            get { return Data.Get<uint>("SortOrder"); }
        }
    }
}
