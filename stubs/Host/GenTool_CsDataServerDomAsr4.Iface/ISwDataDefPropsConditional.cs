// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SwDataDefPropsConditional (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISwDataDefPropsConditional : IARObject
    {
        IARRef<IBaseType> BaseType { get; }
        bool BaseTypeSpecified { get; }
        IARRef<ICompuMethod> CompuMethod { get; }
        bool CompuMethodSpecified { get; }
        IARRef<IImplementationDataType> ImplementationDataType { get; }
        bool ImplementationDataTypeSpecified { get; }
        IARRef<IUnit> Unit { get; }
        bool UnitSpecified { get; }
    }
}
