// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element CompuMethod (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ICompuMethod : IPackageableElement
    {
        ICompu CompuInternalToPhys { get; }
        bool CompuInternalToPhysSpecified { get; }
        IARRef<IUnit> Unit { get; }
        bool UnitSpecified { get; }
    }
}
