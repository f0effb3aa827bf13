using System.Linq;

namespace JaldaNex.A429.IG.Persistency
{
    /// <summary>
    /// A429 parity calculation mode. Choose between odd, even or disabled parity
    /// </summary>
    public enum A429ParityCalcMode
    {
        /// <summary>
        /// Undefined parity. Nothing enabled. Avoid this for proper configurations
        /// </summary>
        Undefined,

        /// <summary>
        /// Default parity from OEM configuration is chosen
        /// </summary>
        Default,

        /// <summary>
        /// Use even parity calculation instead of OEM defined one
        /// </summary>
        Even,

        /// <summary>
        /// Use odd parity calculation instead of OEM defined one
        /// </summary>
        Odd,

        /// <summary>
        /// Do not perform parity calculation
        /// </summary>
        Disabled
    }
}
