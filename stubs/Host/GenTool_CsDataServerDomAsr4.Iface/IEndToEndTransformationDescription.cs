// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element EndToEndTransformationDescription (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IEndToEndTransformationDescription : ITransformationDescription
    {
        AsrInt CounterOffset { get; }
        bool CounterOffsetSpecified { get; }
        AsrInt CrcOffset { get; }
        bool CrcOffsetSpecified { get; }
        DataIdModeEnum DataIdMode { get; }
        bool DataIdModeSpecified { get; }
        AsrInt DataIdNibbleOffset { get; }
        bool DataIdNibbleOffsetSpecified { get; }
        AsrInt MaxDeltaCounter { get; }
        bool MaxDeltaCounterSpecified { get; }
        AsrInt MaxErrorStateInit { get; }
        bool MaxErrorStateInitSpecified { get; }
        AsrInt MaxErrorStateInvalid { get; }
        bool MaxErrorStateInvalidSpecified { get; }
        AsrInt MaxErrorStateValid { get; }
        bool MaxErrorStateValidSpecified { get; }
        AsrInt MaxNoNewOrRepeatedData { get; }
        bool MaxNoNewOrRepeatedDataSpecified { get; }
        AsrInt MinOkStateInit { get; }
        bool MinOkStateInitSpecified { get; }
        AsrInt MinOkStateInvalid { get; }
        bool MinOkStateInvalidSpecified { get; }
        AsrInt MinOkStateValid { get; }
        bool MinOkStateValidSpecified { get; }
        AsrInt Offset { get; }
        bool OffsetSpecified { get; }
        EndToEndProfileBehaviorEnum ProfileBehavior { get; }
        bool ProfileBehaviorSpecified { get; }
        string ProfileName { get; }
        bool ProfileNameSpecified { get; }
        AsrInt SyncCounterInit { get; }
        bool SyncCounterInitSpecified { get; }
        AsrInt UpperHeaderBitsToShift { get; }
        bool UpperHeaderBitsToShiftSpecified { get; }
        AsrInt WindowSize { get; }
        bool WindowSizeSpecified { get; }
    }
}
