/*
 * Central names and enumerations for reading AFDX data from the database. The string fields are
 * attribute names and attribute values that are compared as text. The enums classify FS values and
 * the outcome of checking a signal value. The database access class uses the bus type name and its
 * AFDX value to pick networks.
 */
using System;

namespace JaldaNex.AFDX.IG.COMdbAccess
{
    public static class AFDXDBConst
    {
        /// <summary>
        /// Because these are static readonly rather than const, the strings are read at run time,
        /// so other assemblies see changed values without being rebuilt.
        /// </summary>
        public static readonly string AttrBusType = "BusType";
        public static readonly string AttrDestinationIP = "AfdxVLdestIP";
        public static readonly string AttrFDSAddress = "AfdxFDSaddr";
        public static readonly string AttrFDSName = "AfdxFDSname";
        public static readonly string AttrFSAddress = "AfdxFSaddr";
        public static readonly string AttrSignalType = "AfdxSignalType";
        public static readonly string AttrSourceIP = "AfdxVLsrcIP";
        public static readonly string AttrSourceUDPPort = "AfdxVLsrcUDP";
        public static readonly string AttrDestUDPPort = "AfdxVLdestUDP";
        public static readonly string AttrValBusTypeAFDX = "AFDX";
        public static readonly string AttrVLID = "AfdxVLid";
        public static readonly string AttrMsgTxRate = "AfdxMsgTxRate";
        public static readonly string AttrVLPortType = "AfdxVLportType";

        public static readonly string EnumValVLPortTypeSAP = "SAP";
        public static readonly string EnumValSigTypeBoolean = "Boolean";
        public static readonly string EnumValSigTypeEnumerate = "Enumerate";
        public static readonly string EnumValSigTypeFloat = "Float";
        public static readonly string EnumValSigTypeInteger = "Integer";
        public static readonly string EnumValSigTypeOpaque = "Opaque";
        public static readonly string EnumValSigTypeStatus = "Status";
        public static readonly string EnumValSigTypeString = "String";

        /// <summary>
        /// Each nonzero member fills a separate two-bit field: 3 is bits 0-1, 12 is bits 2-3 and 48
        /// is bits 4-5, so no two overlap.
        /// </summary>
        public enum FSValues
        {
            ND = 0,
            NO = 3,
            FT = 12,
            NCD = 48
        }

        /// <summary>
        /// Valid state: valueEmpty, valueNull, valueOk
        /// Error state: invalid syntax, min/max violation, max length violation
        /// </summary>
        public enum SignalValueState
        {
            /// <summary>
            /// With no explicit values the members run from 0 to 7, so an unset SignalValueState
            /// defaults to InvalidSyntax rather than to an OK state.
            /// </summary>
            InvalidSyntax,
            ValueEmpty,
            ValueNull,
            ValueOK,
            MinBoundViolation,
            MaxBoundViolation,
            MaxLengthViolation,
            ValueNotInEnumeration
        }

        /// <summary>
        /// All AFDX static signals consist of 2 information bytes (the length byte) that should not be modified by simulation nodes
        /// </summary>
        public static readonly UInt32 AFDXSignalLengthInfoByteCount = 2;

    }
}
