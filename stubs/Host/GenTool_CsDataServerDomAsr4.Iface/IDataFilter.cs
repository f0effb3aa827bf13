// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element DataFilter (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IDataFilter : IARObject
    {
        DataFilterTypeEnum DataFilterType { get; }
        bool DataFilterTypeSpecified { get; }
        AsrInt Mask { get; }
        bool MaskSpecified { get; }
        AsrInt Max { get; }
        bool MaxSpecified { get; }
        AsrInt Min { get; }
        bool MinSpecified { get; }
        AsrInt Offset { get; }
        bool OffsetSpecified { get; }
        AsrInt Period { get; }
        bool PeriodSpecified { get; }
        AsrInt X { get; }
        bool XSpecified { get; }
    }
}
