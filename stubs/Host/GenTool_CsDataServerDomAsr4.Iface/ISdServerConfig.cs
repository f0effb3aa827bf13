// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SdServerConfig (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISdServerConfig : IARObject
    {
        IInitialSdDelayConfig InitialOfferBehavior { get; }
        bool InitialOfferBehaviorSpecified { get; }
        double OfferCyclicDelay { get; }
        bool OfferCyclicDelaySpecified { get; }
        IRequestResponseDelay RequestResponseDelay { get; }
        bool RequestResponseDelaySpecified { get; }
        AsrInt ServerServiceMajorVersion { get; }
        bool ServerServiceMajorVersionSpecified { get; }
        AsrInt ServerServiceMinorVersion { get; }
        bool ServerServiceMinorVersionSpecified { get; }
        AsrInt Ttl { get; }
        bool TtlSpecified { get; }
        IReferrable Parent { get; }
    }
}
