/*
 * Declares the enumerations for modes, columns, rows, entry actions and command types used across
 * the stress module. None of them carries behaviour. Each numbers its members from zero in
 * declaration order, so the first member is the value of any field left uninitialised.
 */
namespace ZenraRo.LIN.StressIG {

    internal enum BaudrateMode {
        Automatic,
        Manual,
        Disabled
    }

    internal enum CANwinEvent {
        DbChange,
        GlobalOptionsChange,
        LinHWChange,
        ChannelAttachmentChanged,
        NetworkNameChanged,
        ChannelConfigurationChanged
    }

    internal enum CSType {
        Automatic,
        Predefined,
        Manual
    }

    /// <summary>
    /// ColDiagDataCount equals 4, the number of members before it, so it can size column arrays or
    /// bound loops; a column inserted above it raises the count.
    /// </summary>
    internal enum ColDiagData {
        Field,
        RawValue,
        SymbolicValue,
        Select,
        ColDiagDataCount
    }

    /// <summary>
    /// HeaderLength takes 0, so SyncBreak through ParityBits are 1 to 6 here but 0 to 5 in
    /// HeaderComponentType; converting between the two by integer rather than by name shifts each
    /// by one.
    /// </summary>
    internal enum ColHeaderData {
        HeaderLength,
        SyncBreak,
        SyncDel,
        SyncByte,
        Interbyte,
        PIDByte,
        ParityBits
    }

    internal enum ColRespData {
        Unit,
        RespLength,
        RespSpace
    }

    /// <summary>
    /// ColSignalDataCount equals 6, counting Name through Info.
    /// </summary>
    internal enum ColSignalData {
        Name,
        RawValue,
        PhysValue,
        Offset,
        Length,
        Info,
        ColSignalDataCount
    }

    internal enum ColumnsCsData {
        CsType,
        CsModel,
        CsValue
    }

    internal enum ColumnsEntries {
        Serial,
        Action,
        FrameId,
        FrameName,
        LengthExp,
        LengthTrans,
        Header,
        Response,
        Channel
    }

    /// <summary>
    /// InvalidAction is 0, so default(EntryAction) reads as invalid.
    /// </summary>
    internal enum EntryAction {
        InvalidAction,
        SendFrame,
        SendFrameError,
        SendHeader,
        SendHeaderError,
        SetResponse,
        SetResponseError,
        ResetResponse
    }

    internal enum EntryViews {
        RawData,
        SignalsData,
        HeaderData,
        ResponseData,
        BaudrateData
    }

    internal enum HeaderComponentPart {
        Value,
        TransmissionFlag
    }

    internal enum HeaderComponentType {
        SyncBreak,
        SyncDel,
        SyncByte,
        Interbyte,
        PIDByte,
        ParityBits
    }

    internal enum HeaderLengthStress {
        NotStressed,
        TooShort,
        TooLong
    }

    internal enum LINChecksumModel {
        Classic,
        Enhanced
    }

    internal enum LinProtocolVersionType {
        LIN_1_x,
        LIN_2_x,
        J2602
    }

    /// <summary>
    /// NO_SUPPORT is 2 here but 4 in ReconfVersion, although the first two names match, so the two
    /// enums cannot be cast into each other for that member.
    /// </summary>
    internal enum NodeProtocolVersion {
        LIN_2_0,
        LIN_2_1_And_Higher,
        NO_SUPPORT
    }

    internal enum OnlineHelpPage {
        Main,
        DiagCmdSelection,
        DiagFrameSelection,
        DiagNADSelection,
        DiagPCISelection,
        DiagPIDSelection,
        DiagSupplierIdSelection
    }

    internal enum PCIType {
        SF,
        FF,
        CF,
        Invalid
    }

    /// <summary>
    /// Each command is followed by its response variants, but ReadByID has three positive ones, so
    /// groups differ in size: ReadByID is 15, ReadByID_Neg 19, and UnknownCommand 26.
    /// </summary>
    internal enum ReconfCommandType {
        AssignNAD,
        AssignNAD_Pos,
        AssignNAD_Neg,
        AssignFrameID,
        AssignFrameID_Pos,
        AssignFrameID_Neg,
        AssignFrameIDRange,
        AssignFrameIDRange_Pos,
        AssignFrameIDRange_Neg,
        ConditionalChangeNAD,
        ConditionalChangeNAD_Pos,
        ConditionalChangeNAD_Neg,
        DataDump,
        DataDump_Pos,
        DataDump_Neg,
        ReadByID,
        ReadByID_0_Pos,
        ReadByID_1_Pos,
        ReadByID_16_31_Pos,
        ReadByID_Neg,
        SaveConfiguration,
        SaveConfiguration_Pos,
        SaveConfiguration_Neg,
        TargetedReset,
        TargetedReset_Pos,
        TargetedReset_Neg,
        UnknownCommand
    }

    internal enum ReconfVersion {
        LIN_2_0,
        LIN_2_1_And_Higher,
        J2602,
        ISO17987,
        NO_SUPPORT
    }

    /// <summary>
    /// HeaderRow takes 0, so each RawByteN has the value N, and RowDiagDataCount is 9.
    /// </summary>
    internal enum RowDiagData {
        HeaderRow,
        RawByte1,
        RawByte2,
        RawByte3,
        RawByte4,
        RawByte5,
        RawByte6,
        RawByte7,
        RawByte8,
        RowDiagDataCount
    }

    /// <summary>
    /// Bits is 0, so an unset unit defaults to bits rather than None.
    /// </summary>
    internal enum TimingUnits {
        Bits,
        Milliseconds,
        None
    }
}
