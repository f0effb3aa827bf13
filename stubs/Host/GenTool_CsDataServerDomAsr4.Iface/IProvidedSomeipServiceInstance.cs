// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ProvidedSomeipServiceInstance (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IProvidedSomeipServiceInstance : IAdaptivePlatformServiceInstance
    {
        AsrInt ServiceInstanceId { get; }
        bool ServiceInstanceIdSpecified { get; }
        ISpecializedMetaCollectionInstance<ISomeipProvidedEventGroup> EventGroupList { get; }
        ISomeipSdServerServiceInstanceConfig SdServerConfig { get; }
        bool SdServerConfigSpecified { get; }
    }
}
