// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ConsumedServiceInstance (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IConsumedServiceInstance : IAbstractServiceInstance
    {
        IARRef<IProvidedServiceInstance> ProvidedServiceInstance { get; }
        bool ProvidedServiceInstanceSpecified { get; }
        AsrInt ServiceIdentifier { get; }
        bool ServiceIdentifierSpecified { get; }
        AsrInt InstanceIdentifier { get; }
        bool InstanceIdentifierSpecified { get; }
        AsrInt MajorVersion { get; }
        bool MajorVersionSpecified { get; }
        AsrInt MinorVersion { get; }
        bool MinorVersionSpecified { get; }
        ISpecializedMetaCollectionInstance<IConsumedEventGroup> ConsumedEventGroupList { get; }
        ISdClientConfig SdClientConfig { get; }
        bool SdClientConfigSpecified { get; }
    }
}
