// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element DataTypeMap (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IDataTypeMap : IARObject
    {
        IARRef<IApplicationDataType> ApplicationDataType { get; }
        bool ApplicationDataTypeSpecified { get; }
        IARRef<IImplementationDataType> ImplementationDataType { get; }
        bool ImplementationDataTypeSpecified { get; }
    }
}
