// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipSdServerServiceInstanceConfig (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipSdServerServiceInstanceConfig : IPackageableElement
    {
        IInitialSdDelayConfig InitialOfferBehavior { get; }
        bool InitialOfferBehaviorSpecified { get; }
        double OfferCyclicDelay { get; }
        bool OfferCyclicDelaySpecified { get; }
        IRequestResponseDelay RequestResponseDelay { get; }
        bool RequestResponseDelaySpecified { get; }
        AsrInt ServiceOfferTimeToLive { get; }
        bool ServiceOfferTimeToLiveSpecified { get; }
    }
}
