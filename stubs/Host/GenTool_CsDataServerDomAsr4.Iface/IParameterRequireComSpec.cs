// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ParameterRequireComSpec (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IParameterRequireComSpec : IRPortComSpec
    {
        IValueSpecification InitValue { get; }
        bool InitValueSpecified { get; }
        IARRef<IAutosarDataPrototype> Parameter { get; }
        bool ParameterSpecified { get; }
    }
}
