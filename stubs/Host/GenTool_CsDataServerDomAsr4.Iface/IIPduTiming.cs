// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element IPduTiming (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IIPduTiming : IDescribable
    {
        double MinimumDelay { get; }
        bool MinimumDelaySpecified { get; }
        ITransmissionModeDeclaration TransmissionModeDeclaration { get; }
        bool TransmissionModeDeclarationSpecified { get; }
    }
}
