using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaVariantAccess: the variants kept in memory.
    /// </summary>
    unsafe internal partial class VCANdelaVariantAccess
    {
        public virtual IList<ICANdelaVariant> CANdelaVariants
        {
            get { return mVariants ?? (mVariants = new List<ICANdelaVariant>()); }
        }
    }
}
