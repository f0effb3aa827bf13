// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ProvidedServiceInstance (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IProvidedServiceInstance : IAbstractServiceInstance
    {
        AsrInt ServiceIdentifier { get; }
        bool ServiceIdentifierSpecified { get; }
        AsrInt InstanceIdentifier { get; }
        bool InstanceIdentifierSpecified { get; }
        AsrInt MajorVersion { get; }
        bool MajorVersionSpecified { get; }
        AsrInt MinorVersion { get; }
        bool MinorVersionSpecified { get; }
        ISpecializedMetaCollectionInstance<IEventHandler> EventHandlerList { get; }
        ISdServerConfig SdServerConfig { get; }
        bool SdServerConfigSpecified { get; }
    }
}
