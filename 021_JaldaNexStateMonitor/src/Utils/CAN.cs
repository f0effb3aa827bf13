using Vector.COMdbLib;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// This class collects useful CAN specific utility methods
    /// </summary>
    internal sealed class CAN
    {
        #region Types

        #region Internal types

        /// <summary>
        /// This type describes the different CAN network types
        /// </summary>
        internal enum CANProtocolType
        {
            Undefined,
            CAN,
            GMLan,
            J1939
        }

        #endregion

        #endregion

        #region "Ctor"

        /// <summary>
        /// hidden default CTor
        /// </summary>
        private CAN() { }

        #endregion

        #region (static) Methods

        #region Internal methods

        /// <summary>
        /// Determines the CAN protocol type of the given database network.
        /// </summary>
        /// <param name="dbNetwork">Database network</param>
        /// <returns>The protocol type, or <b>Undefined</b> if the network is no CAN bus.</returns>
        internal static CANProtocolType GetCANProtocolType(IDBNetwork dbNetwork)
        {
            // A missing network and a network that is not a CAN bus both give Undefined, so
            // callers need no null check.
            if (null == dbNetwork)
            {
                return CANProtocolType.Undefined;
            }

            ICANBus CAN = dbNetwork as ICANBus;
            if (null == CAN)
            {
                return CANProtocolType.Undefined;
            }

            // The GMLan check runs first, so a bus matching both the GMLan and J1939 tests is
            // reported as GMLan.
            if (IsGMLan(CAN))
            {
                return CANProtocolType.GMLan;
            }
            else if (IsJ1939(CAN))
            {
                return CANProtocolType.J1939;
            }

            // Any CAN bus that matches neither special variant is treated as plain CAN.
            return CANProtocolType.CAN;
        }

        #endregion

        #region Private (Helper) methods

        /// <summary>
        /// This method checks whether the specified CAN-ID is an extended or a std. CAN-ID
        /// </summary>
        /// <param name="canId">CAN-Id</param>
        /// <returns><b>True</b> if the CAN-ID is an extended one, otherwise <b>false</b></returns>
        private static bool IsExtended(uint canId)
        {
            // The top bit of the identifier marks an extended ID, so 0x80000123 is extended and
            // 0x123 is standard.
            return (canId & 0x80000000) != 0;
        }

        /// <summary>
        /// Check if the CANBus is a GMLan bus
        /// </summary>
        /// <param name="canBus">CANBus to check</param>
        /// <returns><b>true</b> if GM lan network, otherwise <b>false</b></returns>
        private static bool IsGMLan(ICANBus canBus)
        {
            double temp = 0;
            // A missing or unreadable attribute counts as "not GMLan" instead of raising an error.
            if (AttributeResult.AttributeResult_NoError == canBus.Attributes.GetNumberValue("UseGMParameterIDs", ref temp))
            {
                if (0 != temp)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if the CANBus is a J1939 bus
        /// </summary>
        /// <param name="canBus">CANBus to check</param>
        /// <returns><b>true</b> if J1939, otherwise <b>false</b></returns>
        private static bool IsJ1939(ICANBus canBus)
        {
            double temp = 0;
            string strTemp = string.Empty;

            // Any of three attributes is enough to mark J1939: a J1939PGN or IsNMEA value of at
            // least 1, or a matching ProtocolType string.
            if (AttributeResult.AttributeResult_NoError == canBus.Attributes.GetNumberValue("J1939PGN", ref temp))
            {
                if (temp >= 1)
                {
                    return true;
                }
            }

            if (AttributeResult.AttributeResult_NoError == canBus.Attributes.GetNumberValue("IsNMEA", ref temp))
            {
                if (temp >= 1)
                {
                    return true;
                }
            }

            if (AttributeResult.AttributeResult_NoError == canBus.Attributes.GetStringValue("ProtocolType", ref strTemp))
            {
                // The string comparison is ordinal, so it is case sensitive and "j1939" does not
                // match.
                if (string.CompareOrdinal("J1939", strTemp) == 0 || string.CompareOrdinal("NMEA2000", strTemp) == 0 || string.CompareOrdinal("ISO11783", strTemp) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #endregion
    }
}
