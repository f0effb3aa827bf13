// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipProvidedEventGroup (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipProvidedEventGroup : IIdentifiable
    {
        AsrInt MulticastThreshold { get; }
        bool MulticastThresholdSpecified { get; }
    }
}
