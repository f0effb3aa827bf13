// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipServiceInterfaceDeployment (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipServiceInterfaceDeployment : IServiceInterfaceDeployment
    {
        ISpecializedMetaCollectionInstance<ISomeipEventGroup> EventGroupList { get; }
        AsrInt ServiceInterfaceId { get; }
        bool ServiceInterfaceIdSpecified { get; }
        ISomeipServiceVersion ServiceInterfaceVersion { get; }
        bool ServiceInterfaceVersionSpecified { get; }
    }
}
