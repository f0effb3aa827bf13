using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VEthernetPDUItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VEthernetPDUItem
    {
        internal VEthernetPDUItem(VNativeItem data)
            : base(data)
        {
        }

        public virtual IList<string> EventGroups
        {
            get { return Data.Get<IList<string>>("EventGroups"); }
        }
    }
}
