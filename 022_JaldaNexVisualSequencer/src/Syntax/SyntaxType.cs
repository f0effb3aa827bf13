using System;

namespace JaldaNex.VisualSequencer.Syntax
{
    // as part of an operand type, describes the kind of value type the operand is (doesn't know about / evaluate a range)
    enum SyntaxType
    {
        /// <summary>
        /// The comments on the groups below state that the first member of each group must stay
        /// first, so new members go after the existing first entry of their group.
        /// </summary>
        Unknown,
        Integer,
        IntegerRange,
        UInt,
        UIntRange,
        Float,
        FloatRange,
        Hexdump,
        String,

        // additional environment variable types (have to be first of their kind)
        EnvVarInteger,
        EnvVarFloat,
        EnvVarString,

        // additional system variable types (have to be first of their kind)
        SysVarFloat,
        SysVarFloatMember,
        SysVarInteger,
        SysVarIntegerMember,
        SysVarInt64,
        SysVarInt64Member,
        SysVarUInt,
        SysVarUIntMember,
        SysVarUInt64,
        SysVarUInt64Member,
        SysVarStringMember,

        // additional CAN signal types (have to be first of their kind)
        CANSignalInteger,
        CANSignalFloat,
        CANMessage,
        CANRawMessage,
        CANRawMessageDlc,
        CANRawMessageByte,
        CANChannel,

        // additional LIN signal types (have to be first of their kind)
        LINSignalInteger,                             
        LINSignalFloat,                
        LINMessage,
        LINChannel,
        LINSchedulerTable,

        /// <summary>
        /// FilePath stands on its own between the LIN group and the GMLAN group.
        /// </summary>
        FilePath,

        // additional GMLAN signal types (have to be first of their kind)
        GMLANSignalInteger,
        GMLANSignalFloat,
        GMLANMessage,

        // additional A429 signal types (have to be first of their kind)
        A429Message,
        A429RawMessage,
        A429RawMessageByte,
        A429RawMessageGap,
        A429SignalInteger,
        A429SignalFloat

    }
}
