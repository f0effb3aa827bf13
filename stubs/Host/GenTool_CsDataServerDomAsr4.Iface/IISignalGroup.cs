// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ISignalGroup (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IISignalGroup : IPackageableElement
    {
        ISpecializedMetaCollectionInstance<IARRef<IISignal>> ISignalList { get; }
        IARRef<ISystemSignalGroup> SystemSignalGroup { get; }
        bool SystemSignalGroupSpecified { get; }
        ISpecializedMetaCollectionInstance<ITransformationISignalProps> TransformationISignalPropsList { get; }
    }
}
