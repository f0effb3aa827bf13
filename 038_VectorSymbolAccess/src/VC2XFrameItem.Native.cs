using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VC2XFrameItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VC2XFrameItem
    {
        internal VC2XFrameItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual uint SortOrder
        {
            get { return Data.Get<uint>("SortOrder"); }
        }
    }
}
