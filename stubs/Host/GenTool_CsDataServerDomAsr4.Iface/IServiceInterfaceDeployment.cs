// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ServiceInterfaceDeployment (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IServiceInterfaceDeployment : IPackageableElement
    {
        ISpecializedMetaCollectionInstance<ISomeipEventDeployment> EventDeploymentList { get; }
        ISpecializedMetaCollectionInstance<ISomeipFieldDeployment> FieldDeploymentList { get; }
        ISpecializedMetaCollectionInstance<ISomeipMethodDeployment> MethodDeploymentList { get; }
        IARRef<IServiceInterface> ServiceInterface { get; }
    }
}
