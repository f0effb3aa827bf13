// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element InitialSdDelayConfig (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IInitialSdDelayConfig : IARObject
    {
        double InitialDelayMaxValue { get; }
        bool InitialDelayMaxValueSpecified { get; }
        double InitialDelayMinValue { get; }
        bool InitialDelayMinValueSpecified { get; }
        double InitialRepetitionsBaseDelay { get; }
        bool InitialRepetitionsBaseDelaySpecified { get; }
        AsrInt InitialRepetitionsMax { get; }
        bool InitialRepetitionsMaxSpecified { get; }
    }
}
