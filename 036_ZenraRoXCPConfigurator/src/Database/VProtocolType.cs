/*
 * Derives a consistent set of protocol, bus and XCP transport variant from either a
 * protocol-and-bus pair or a single XCP transport value. Combinations the mapping does not cover
 * are corrected to a CAN-based form. Both constructors resolve all three values up front, and the
 * three values are read-only afterwards, so an instance keeps its protocol and bus once built;
 * only InstanceName stays writable.
 */
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// Abstract base; subclasses pick which of the two constructor forms fixes the protocol and
    /// bus.
    /// </summary>
    internal abstract class VProtocolType
    {
        //---------------------------------------------------------------------
        // Fields
        //---------------------------------------------------------------------
        #region Field 'mProtocolType'

        private ProtocolType mProtocolType;

        #endregion

        #region Field 'mBusType'

        private BusType mBusType;

        #endregion

        #region Field 'mXcpType'

        /// <summary>
        /// Combined protocol-and-bus value, set by the constructors so it agrees with mProtocolType
        /// and mBusType for every case they map.
        /// </summary>
        private XcpType mXcpType;

        #endregion

        //---------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------
        #region Constructor 'VProtocolType'

        public VProtocolType(ProtocolType protocolType, BusType busType)
        {
            this.mProtocolType = protocolType;
            this.mBusType = busType;
            // CCP is only mapped to CAN, so any bus passed in is overridden: for example, (CCP,
            // FlexRay) becomes CAN with CcpOnCan.
            if (mProtocolType == ProtocolType.CCP)
            {
                mBusType = BusType.CAN;
                mXcpType = XcpType.CcpOnCan;
            }
            else if (mProtocolType == ProtocolType.XCP)
            {
                if (mBusType == BusType.CAN)
                {
                    mXcpType = XcpType.XcpOnCan;
                }
                else if (mBusType == BusType.FlexRay)
                {
                    mXcpType = XcpType.XcpOnFlexRay;
                }
                else if (mBusType == BusType.IP)
                {
                    mXcpType = XcpType.XcpOnEthernet;
                }
                else if (mBusType == BusType.LIN)
                {
                    mXcpType = XcpType.XcpOnLin;
                }
                else
                {
                    // An XCP bus outside CAN, FlexRay, IP and LIN is replaced by CAN, so the bus
                    // field and XcpOnCan stay in step.
                    mBusType = BusType.CAN;
                    mXcpType = XcpType.XcpOnCan;
                }
            }
        }

        #endregion

        #region Constructor 'VProtocolType'

        /// <summary>
        /// Inverse of the first constructor: each listed transport value fixes its bus and
        /// protocol, for example XcpOnEthernet gives IP and XCP.
        /// </summary>
        public VProtocolType(XcpType xcpType)
        {
            mXcpType = xcpType;
            if (mXcpType == XcpType.CcpOnCan)
            {
                mBusType = BusType.CAN;
                mProtocolType = ProtocolType.CCP;
            }
            else if (mXcpType == XcpType.XcpOnCan)
            {
                mBusType = BusType.CAN;
                mProtocolType = ProtocolType.XCP;
            }
            else if (mXcpType == XcpType.XcpOnEthernet)
            {
                mBusType = BusType.IP;
                mProtocolType = ProtocolType.XCP;
            }
            else if (mXcpType == XcpType.XcpOnFlexRay)
            {
                mBusType = BusType.FlexRay;
                mProtocolType = ProtocolType.XCP;
            }
            else if (mXcpType == XcpType.XcpOnLin)
            {
                mBusType = BusType.LIN;
                mProtocolType = ProtocolType.XCP;
            }
            else
            {
                // Any other transport value falls back to XcpOnCan on CAN, overwriting the value
                // that was passed in.
                mBusType = BusType.CAN;
                mXcpType = XcpType.XcpOnCan;
            }
        }


        #endregion

        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------
        #region Property 'ProtocolType'

        public ProtocolType ProtocolType
        {
            get
            {
                return mProtocolType;
            }
        }

        #endregion

        #region Property 'BusType'

        public BusType BusType
        {
            get
            {
                return mBusType;
            }
        }

        #endregion

        #region Property 'XcpType'

        public XcpType XcpType
        {
            get
            {
                return mXcpType;
            }
        }

        #endregion

        #region Property 'InstanceName'

        /// <summary>
        /// Free-form name with no checks; it plays no part in the protocol and bus mapping.
        /// </summary>
        public string InstanceName { get; set; }

        #endregion
    }
}
