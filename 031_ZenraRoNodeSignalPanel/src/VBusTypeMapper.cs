/*
 * Translates in both directions between the library's BusType values and a local PersistentBusType
 * enum, through two static Convert overloads chosen by argument type. Each named member maps to
 * its counterpart, with fallbacks for values that have none.
 */
using System;
using JaldaNex;

namespace ZenraRo.NodeSignalPanel
{
    class VBusTypeMapper
    {
        /// <summary>
        /// Members take implicit values 0 through 9 in declaration order, and Wildcard is fixed at
        /// 255. Inserting or reordering a member changes the numbers of those after it.
        /// </summary>
        public enum PersistentBusType
        {
            Invalid,
            CAN,
            VAN,
            LIN,
            MOST,
            FlexRay,
            BEAN,
            J1708,
            TTCAN,
            Ethernet,
            Wildcard = 0xFF
        }

        /// <summary>
        /// Unlisted BusType values and BusWildcard itself both become Wildcard, so the result is
        /// Invalid only when the input was BusInvalid.
        /// </summary>
        public static PersistentBusType Convert(BusType type)
        {
            switch (type)
            {
                case BusType.BusInvalid: 
                    return PersistentBusType.Invalid;
                case BusType.BusCAN: 
                    return PersistentBusType.CAN;
                case BusType.BusVAN: 
                    return PersistentBusType.VAN;
                case BusType.BusLIN: 
                    return PersistentBusType.LIN;
                case BusType.BusMOST: 
                    return PersistentBusType.MOST;
                case BusType.BusFlexRay: 
                    return PersistentBusType.FlexRay;
                case BusType.BusBEAN: 
                    return PersistentBusType.BEAN;
                case BusType.BusJ1708: 
                    return PersistentBusType.J1708;
                case BusType.BusEthernet: 
                    return PersistentBusType.Ethernet;
                case BusType.BusWildcard: 
                    return PersistentBusType.Wildcard;
                default: 
                    return PersistentBusType.Wildcard;
            }
        }

        public static BusType Convert(PersistentBusType type)
        {
            switch (type)
            {
                case PersistentBusType.Invalid: 
                    return BusType.BusInvalid;
                case PersistentBusType.CAN: 
                    return BusType.BusCAN;
                case PersistentBusType.VAN: 
                    return BusType.BusVAN;
                case PersistentBusType.LIN: 
                    return BusType.BusLIN;
                case PersistentBusType.MOST: 
                    return BusType.BusMOST;
                case PersistentBusType.FlexRay: 
                    return BusType.BusFlexRay;
                case PersistentBusType.BEAN: 
                    return BusType.BusBEAN;
                case PersistentBusType.J1708: 
                    return BusType.BusJ1708;
                // TTCAN has no BusType counterpart here and becomes BusInvalid. A round trip TTCAN
                // -> BusInvalid -> Invalid therefore does not return TTCAN.
                case PersistentBusType.TTCAN: 
                    return BusType.BusInvalid;
                case PersistentBusType.Ethernet: 
                    return BusType.BusEthernet;
                case PersistentBusType.Wildcard: 
                    return BusType.BusWildcard;
                // Numeric casts outside the enum, such as (PersistentBusType)42, fall back to
                // BusWildcard.
                default: 
                    return BusType.BusWildcard;
            }
        }
    }
}
