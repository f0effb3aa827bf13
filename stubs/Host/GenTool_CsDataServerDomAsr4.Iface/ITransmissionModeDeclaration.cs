// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element TransmissionModeDeclaration (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ITransmissionModeDeclaration : IARObject
    {
        ISpecializedMetaCollectionInstance<ITransmissionModeCondition> TransmissionModeConditionList { get; }
        ITransmissionModeTiming TransmissionModeFalseTiming { get; }
        bool TransmissionModeFalseTimingSpecified { get; }
        ITransmissionModeTiming TransmissionModeTrueTiming { get; }
        bool TransmissionModeTrueTimingSpecified { get; }
    }
}
