// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SdClientConfig (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISdClientConfig : IARObject
    {
        IInitialSdDelayConfig InitialFindBehavior { get; }
        bool InitialFindBehaviorSpecified { get; }
        IRequestResponseDelay RequestResponseDelay { get; }
        bool RequestResponseDelaySpecified { get; }
        AsrInt ClientServiceMajorVersion { get; }
        bool ClientServiceMajorVersionSpecified { get; }
        AsrInt ClientServiceMinorVersion { get; }
        bool ClientServiceMinorVersionSpecified { get; }
        AsrInt Ttl { get; }
        bool TtlSpecified { get; }
        IReferrable Parent { get; }
    }
}
