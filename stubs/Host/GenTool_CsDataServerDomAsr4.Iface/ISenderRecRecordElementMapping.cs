// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SenderRecRecordElementMapping (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISenderRecRecordElementMapping : IARObject
    {
        IARRef<ISystemSignal> SystemSignal { get; }
        bool SystemSignalSpecified { get; }
        IARRef<IApplicationRecordElement> ApplicationRecordElement { get; }
        bool ApplicationRecordElementSpecified { get; }
    }
}
