// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SecureCommunicationProps (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISecureCommunicationProps : IARObject
    {
        string AuthAlgorithm { get; }
        bool AuthAlgorithmSpecified { get; }
        AsrInt AuthInfoTxLength { get; }
        bool AuthInfoTxLengthSpecified { get; }
        AsrInt AuthenticationRetries { get; }
        bool AuthenticationRetriesSpecified { get; }
        AsrInt DataId { get; }
        bool DataIdSpecified { get; }
        AsrInt FreshnessTimestampTimePeriodFactor { get; }
        bool FreshnessTimestampTimePeriodFactorSpecified { get; }
        AsrInt FreshnessValueId { get; }
        bool FreshnessValueIdSpecified { get; }
        AsrInt FreshnessValueLength { get; }
        bool FreshnessValueLengthSpecified { get; }
        AsrInt FreshnessValueTxLength { get; }
        bool FreshnessValueTxLengthSpecified { get; }
        bool UseFreshnessTimestamp { get; }
        bool UseFreshnessTimestampSpecified { get; }
    }
}
