// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ISignalToIPduMapping (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IISignalToIPduMapping : IIdentifiable
    {
        IARRef<IISignal> ISignal { get; }
        bool ISignalSpecified { get; }
        IARRef<IISignalGroup> ISignalGroup { get; }
        bool ISignalGroupSpecified { get; }
        ByteOrderEnum PackingByteOrder { get; }
        AsrInt StartPosition { get; }
        bool StartPositionSpecified { get; }
    }
}
