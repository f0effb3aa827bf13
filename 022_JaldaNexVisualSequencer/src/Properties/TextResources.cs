/*
 * Exposes the embedded texts by key: each property asks one shared ResourceManager, created on
 * first use for the TextResources resource of this assembly, for the string stored under its key
 * in Culture. No text is cached here, so a changed Culture or thread UI culture takes effect on
 * the next read. A key absent from every culture in the fallback chain yields null, and an entry
 * that is not a string throws InvalidCastException. The property names repeat the keys, but only
 * the literal passed to GetString decides what is read.
 */
using System.Globalization;
using System.Resources;

namespace JaldaNex.VisualSequencer.Properties
{
    /// <summary>
    /// The part's texts, read from the embedded TextResources.resx.
    /// </summary>
    internal static class TextResources
    {
        /// <summary>
        /// Null until ResourceManager is first read; from then on every property shares this one
        /// manager and the resource sets it has loaded.
        /// </summary>
        private static ResourceManager sResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first read; the resource data itself is loaded by the manager when the
                // first string is asked for.
                if (sResourceManager == null)
                {
                    // The base name must be the full name of the embedded TextResources resource;
                    // a mismatch surfaces as MissingManifestResourceException on the first
                    // GetString, not here.
                    sResourceManager = new ResourceManager("JaldaNex.VisualSequencer.Properties.TextResources", typeof(TextResources).Assembly);
                }
                return sResourceManager;
            }
        }

        /// <summary>
        /// Null means the current UI culture of the calling thread; a set value applies to all
        /// texts at once and overrides the thread's culture for these lookups only.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string CommandComboBox_Title
        {
            // With a null Culture, GetString resolves against the thread's UI culture at call
            // time, so two threads with different cultures can read different texts from the same
            // property.
            get { return ResourceManager.GetString("CommandComboBox_Title", Culture); }
        }

        internal static string ConfigDialog_OnBoard_Debug_1
        {
            // The _1 and _2 texts are separate keys read independently, so a translation may
            // provide one and fall back to the neutral text for the other.
            get { return ResourceManager.GetString("ConfigDialog_OnBoard_Debug_1", Culture); }
        }

        internal static string ConfigDialog_OnBoard_Debug_2
        {
            get { return ResourceManager.GetString("ConfigDialog_OnBoard_Debug_2", Culture); }
        }

        internal static string ConfigDialog_OnBoard_NoIL_1
        {
            // NoIL_1 and NoIL_2 work like the Debug pair: two independent keys, so their order on
            // screen is set by the caller, not by the resource file.
            get { return ResourceManager.GetString("ConfigDialog_OnBoard_NoIL_1", Culture); }
        }

        internal static string ConfigDialog_OnBoard_NoIL_2
        {
            get { return ResourceManager.GetString("ConfigDialog_OnBoard_NoIL_2", Culture); }
        }

        internal static string ConfigDialog_OnBoard_WarningCaption
        {
            // The caption is its own entry; nothing in this class ties it to the texts shown with
            // it.
            get { return ResourceManager.GetString("ConfigDialog_OnBoard_WarningCaption", Culture); }
        }

        internal static string Configured_Key
        {
            // Configured_Key and Configured_Key_None are distinct keys; which one is shown is
            // decided where they are read, not here.
            get { return ResourceManager.GetString("Configured_Key", Culture); }
        }

        internal static string Configured_Key_None
        {
            get { return ResourceManager.GetString("Configured_Key_None", Culture); }
        }

        internal static string CtxMnu_Activate
        {
            // Each CtxMnu entry reads its own key; adding a menu text needs a new entry in the
            // resource file and a matching property, since the key literal is the only link.
            get { return ResourceManager.GetString("CtxMnu_Activate", Culture); }
        }

        internal static string CtxMnu_ActivateAll
        {
            // Activate and ActivateAll are different keys; the longer text is not derived from the
            // shorter one.
            get { return ResourceManager.GetString("CtxMnu_ActivateAll", Culture); }
        }

        internal static string CtxMnu_ClearBreakpoint
        {
            get { return ResourceManager.GetString("CtxMnu_ClearBreakpoint", Culture); }
        }

        internal static string CtxMnu_Copy
        {
            get { return ResourceManager.GetString("CtxMnu_Copy", Culture); }
        }

        internal static string CtxMnu_Cut
        {
            get { return ResourceManager.GetString("CtxMnu_Cut", Culture); }
        }

        internal static string CtxMnu_Deactivate
        {
            get { return ResourceManager.GetString("CtxMnu_Deactivate", Culture); }
        }

        internal static string CtxMnu_DeactivateAll
        {
            // The Deactivate texts follow the same rule; each menu text is translated as a whole
            // entry.
            get { return ResourceManager.GetString("CtxMnu_DeactivateAll", Culture); }
        }

        internal static string CtxMnu_Delete
        {
            get { return ResourceManager.GetString("CtxMnu_Delete", Culture); }
        }

        internal static string CtxMnu_Insert
        {
            get { return ResourceManager.GetString("CtxMnu_Insert", Culture); }
        }

        internal static string CtxMnu_Paste
        {
            get { return ResourceManager.GetString("CtxMnu_Paste", Culture); }
        }

        internal static string CtxMnu_SetBreakpoint
        {
            get { return ResourceManager.GetString("CtxMnu_SetBreakpoint", Culture); }
        }

        internal static string EditError_CANalyzerFun
        {
            // Entries whose keys name a condition, like the EditError ones, are still plain text;
            // this class checks no condition and applies no formatting.
            get { return ResourceManager.GetString("EditError_CANalyzerFun", Culture); }
        }

        internal static string EditError_CANoePex
        {
            get { return ResourceManager.GetString("EditError_CANoePex", Culture); }
        }

        internal static string EditError_OnBoardMeasurementRunning
        {
            get { return ResourceManager.GetString("EditError_OnBoardMeasurementRunning", Culture); }
        }

        internal static string EditError_SequenceRunning
        {
            // Read at the moment it is needed, so the text follows the culture active at that
            // time, not the one at start-up.
            get { return ResourceManager.GetString("EditError_SequenceRunning", Culture); }
        }

        internal static string ExecMode_OnBoard
        {
            // ExecMode_OnBoard and ExecMode_Standard are independent entries; any list filled from
            // them keeps the language that was current when it was filled.
            get { return ResourceManager.GetString("ExecMode_OnBoard", Culture); }
        }

        internal static string ExecMode_Standard
        {
            get { return ResourceManager.GetString("ExecMode_Standard", Culture); }
        }

        internal static string FileExtension
        {
            // Returned exactly as stored; this class adds no dot or wildcard, so any such
            // characters must be in the entry itself.
            get { return ResourceManager.GetString("FileExtension", Culture); }
        }

        internal static string FileIOError
        {
            // A single message key; no arguments are passed here, so any details are combined by
            // the caller.
            get { return ResourceManager.GetString("FileIOError", Culture); }
        }

        internal static string FileOpenFilter_ASCFiles
        {
            // Each FileOpenFilter entry is read on its own; joining several into one dialog filter
            // is left to the caller.
            get { return ResourceManager.GetString("FileOpenFilter_ASCFiles", Culture); }
        }

        internal static string FileOpenFilter_AllFiles
        {
            get { return ResourceManager.GetString("FileOpenFilter_AllFiles", Culture); }
        }

        internal static string FileOpenFilter_CSVFiles
        {
            get { return ResourceManager.GetString("FileOpenFilter_CSVFiles", Culture); }
        }

        internal static string FileOpenFilter_SendLists
        {
            get { return ResourceManager.GetString("FileOpenFilter_SendLists", Culture); }
        }

        internal static string FileOpenFilter_Sequences
        {
            get { return ResourceManager.GetString("FileOpenFilter_Sequences", Culture); }
        }

        internal static string FileOpenFilter_TXTFiles
        {
            get { return ResourceManager.GetString("FileOpenFilter_TXTFiles", Culture); }
        }

        internal static string Form_Title
        {
            // Read on every access, so a window that stores the returned title keeps the old
            // language after Culture changes.
            get { return ResourceManager.GetString("Form_Title", Culture); }
        }

        internal static string GeneralError_Title
        {
            // The three General*_Title keys differ only in their middle word; a typo in any
            // literal makes that property return null rather than fail.
            get { return ResourceManager.GetString("GeneralError_Title", Culture); }
        }

        internal static string GeneralHint_Title
        {
            // A missing Hint title returns null, and the null is passed on as is; no fallback to
            // another title key happens here.
            get { return ResourceManager.GetString("GeneralHint_Title", Culture); }
        }

        internal static string GeneralWarning_Title
        {
            get { return ResourceManager.GetString("GeneralWarning_Title", Culture); }
        }

        internal static string IllegalInput
        {
            // IllegalInput and IllegalInputTitle are joined without an underscore, unlike
            // IllegalInput_FileName and IllegalInput_TriggerKey; the literals must stay exactly as
            // the stored keys.
            get { return ResourceManager.GetString("IllegalInput", Culture); }
        }

        internal static string IllegalInputTitle
        {
            get { return ResourceManager.GetString("IllegalInputTitle", Culture); }
        }

        internal static string IllegalInput_FileName
        {
            get { return ResourceManager.GetString("IllegalInput_FileName", Culture); }
        }

        internal static string IllegalInput_TriggerKey
        {
            get { return ResourceManager.GetString("IllegalInput_TriggerKey", Culture); }
        }

        internal static string ImportAskForUserConfirmation
        {
            // Import texts are looked up like all others; the lookup does not know whether a text
            // holds placeholders, so any formatting happens outside.
            get { return ResourceManager.GetString("ImportAskForUserConfirmation", Culture); }
        }

        internal static string Import_ErroneousFile
        {
            get { return ResourceManager.GetString("Import_ErroneousFile", Culture); }
        }

        internal static string Import_LinesImported
        {
            get { return ResourceManager.GetString("Import_LinesImported", Culture); }
        }

        internal static string NameDisplay_Auto
        {
            // The NameDisplay entries are six independent keys; their order here carries no
            // meaning for the lookup.
            get { return ResourceManager.GetString("NameDisplay_Auto", Culture); }
        }

        internal static string NameDisplay_Default
        {
            get { return ResourceManager.GetString("NameDisplay_Default", Culture); }
        }

        internal static string NameDisplay_Level1
        {
            // Level1 to Level3 are three keys, not one text with a number inserted; each needs its
            // own translation.
            get { return ResourceManager.GetString("NameDisplay_Level1", Culture); }
        }

        internal static string NameDisplay_Level2
        {
            get { return ResourceManager.GetString("NameDisplay_Level2", Culture); }
        }

        internal static string NameDisplay_Level3
        {
            get { return ResourceManager.GetString("NameDisplay_Level3", Culture); }
        }

        internal static string NameDisplay_MoreObjectInfo
        {
            get { return ResourceManager.GetString("NameDisplay_MoreObjectInfo", Culture); }
        }

        internal static string RawMessageConfigDialogTitle
        {
            // The RawMessage title and error texts use separate keys, so each can be translated
            // and fall back on its own.
            get { return ResourceManager.GetString("RawMessageConfigDialogTitle", Culture); }
        }

        internal static string RawMessageConfigError_InvalidA429Label
        {
            get { return ResourceManager.GetString("RawMessageConfigError_InvalidA429Label", Culture); }
        }

        internal static string RawMessageConfigError_InvalidChannel
        {
            get { return ResourceManager.GetString("RawMessageConfigError_InvalidChannel", Culture); }
        }

        internal static string RawMessageConfigError_InvalidID
        {
            get { return ResourceManager.GetString("RawMessageConfigError_InvalidID", Culture); }
        }

        internal static string RawMessageConfigError_InvalidSelector
        {
            get { return ResourceManager.GetString("RawMessageConfigError_InvalidSelector", Culture); }
        }

        internal static string RunError_CANalyzerFun
        {
            // RunError entries, like the EditError ones, are only fetched; nothing here decides
            // when they apply.
            get { return ResourceManager.GetString("RunError_CANalyzerFun", Culture); }
        }

        internal static string RunError_OnlineMode
        {
            get { return ResourceManager.GetString("RunError_OnlineMode", Culture); }
        }

        internal static string Selector_AllData
        {
            // A single entry; the neutral resources must contain it, or cultures without it get
            // null.
            get { return ResourceManager.GetString("Selector_AllData", Culture); }
        }

        internal static string StatusStrip_DebugMode
        {
            // The StatusStrip texts are read afresh on each access, so a status bar refreshed
            // after a Culture change shows the new language.
            get { return ResourceManager.GetString("StatusStrip_DebugMode", Culture); }
        }

        internal static string StatusStrip_RunState_Paused
        {
            // The three RunState keys are separate entries; mapping a state to one of them is left
            // to the caller.
            get { return ResourceManager.GetString("StatusStrip_RunState_Paused", Culture); }
        }

        internal static string StatusStrip_RunState_Running
        {
            // Running, Paused and Stopped share the RunState part of their keys only by
            // convention.
            get { return ResourceManager.GetString("StatusStrip_RunState_Running", Culture); }
        }

        internal static string StatusStrip_RunState_Stopped
        {
            get { return ResourceManager.GetString("StatusStrip_RunState_Stopped", Culture); }
        }

        internal static string StatusStrip_ValidationState_Editing
        {
            get { return ResourceManager.GetString("StatusStrip_ValidationState_Editing", Culture); }
        }

        internal static string StatusStrip_ValidationState_Invalid
        {
            // The three ValidationState texts are fetched the same way as the RunState ones.
            get { return ResourceManager.GetString("StatusStrip_ValidationState_Invalid", Culture); }
        }

        internal static string StatusStrip_ValidationState_Runnable
        {
            get { return ResourceManager.GetString("StatusStrip_ValidationState_Runnable", Culture); }
        }

        internal static string SyntaxType_A429Message
        {
            // The SyntaxType entries form one family of keys; each property maps to exactly one,
            // with no shared prefix handling or fallback between them.
            get { return ResourceManager.GetString("SyntaxType_A429Message", Culture); }
        }

        internal static string SyntaxType_A429RawMessage
        {
            get { return ResourceManager.GetString("SyntaxType_A429RawMessage", Culture); }
        }

        internal static string SyntaxType_A429RawMessageByte
        {
            get { return ResourceManager.GetString("SyntaxType_A429RawMessageByte", Culture); }
        }

        internal static string SyntaxType_A429RawMessageGap
        {
            get { return ResourceManager.GetString("SyntaxType_A429RawMessageGap", Culture); }
        }

        internal static string SyntaxType_A429SignalFloat
        {
            get { return ResourceManager.GetString("SyntaxType_A429SignalFloat", Culture); }
        }

        internal static string SyntaxType_A429SignalInteger
        {
            get { return ResourceManager.GetString("SyntaxType_A429SignalInteger", Culture); }
        }

        internal static string SyntaxType_CANChannel
        {
            // Like every property here, the key literal must match the resource file exactly,
            // since lookups are case-sensitive by default.
            get { return ResourceManager.GetString("SyntaxType_CANChannel", Culture); }
        }

        internal static string SyntaxType_CANMessage
        {
            get { return ResourceManager.GetString("SyntaxType_CANMessage", Culture); }
        }

        internal static string SyntaxType_CANRawMessage
        {
            get { return ResourceManager.GetString("SyntaxType_CANRawMessage", Culture); }
        }

        internal static string SyntaxType_CANRawMessageByte
        {
            get { return ResourceManager.GetString("SyntaxType_CANRawMessageByte", Culture); }
        }

        internal static string SyntaxType_CANRawMessageDlc
        {
            // Dlc is its own key next to the byte variant; neither is built from the plain raw
            // message key.
            get { return ResourceManager.GetString("SyntaxType_CANRawMessageDlc", Culture); }
        }

        internal static string SyntaxType_CANSignalFloat
        {
            get { return ResourceManager.GetString("SyntaxType_CANSignalFloat", Culture); }
        }

        internal static string SyntaxType_CANSignalInteger
        {
            get { return ResourceManager.GetString("SyntaxType_CANSignalInteger", Culture); }
        }

        internal static string SyntaxType_EnvVarFloat
        {
            get { return ResourceManager.GetString("SyntaxType_EnvVarFloat", Culture); }
        }

        internal static string SyntaxType_EnvVarInteger
        {
            get { return ResourceManager.GetString("SyntaxType_EnvVarInteger", Culture); }
        }

        internal static string SyntaxType_EnvVarString
        {
            get { return ResourceManager.GetString("SyntaxType_EnvVarString", Culture); }
        }

        internal static string SyntaxType_FilePath
        {
            get { return ResourceManager.GetString("SyntaxType_FilePath", Culture); }
        }

        internal static string SyntaxType_Float
        {
            // A missing SyntaxType key returns null rather than a generic text; no default is
            // substituted in this class.
            get { return ResourceManager.GetString("SyntaxType_Float", Culture); }
        }

        internal static string SyntaxType_FloatRange
        {
            get { return ResourceManager.GetString("SyntaxType_FloatRange", Culture); }
        }

        internal static string SyntaxType_GMLANMessage
        {
            get { return ResourceManager.GetString("SyntaxType_GMLANMessage", Culture); }
        }

        internal static string SyntaxType_GMLANSignalFloat
        {
            get { return ResourceManager.GetString("SyntaxType_GMLANSignalFloat", Culture); }
        }

        internal static string SyntaxType_Hexdump
        {
            get { return ResourceManager.GetString("SyntaxType_Hexdump", Culture); }
        }

        internal static string SyntaxType_Integer
        {
            get { return ResourceManager.GetString("SyntaxType_Integer", Culture); }
        }

        internal static string SyntaxType_IntegerRange
        {
            // Range texts are separate from their single-value counterparts, Integer and Float,
            // and resolve on their own.
            get { return ResourceManager.GetString("SyntaxType_IntegerRange", Culture); }
        }

        internal static string SyntaxType_LINChannel
        {
            get { return ResourceManager.GetString("SyntaxType_LINChannel", Culture); }
        }

        internal static string SyntaxType_LINMessage
        {
            get { return ResourceManager.GetString("SyntaxType_LINMessage", Culture); }
        }

        internal static string SyntaxType_LINSchedulerTable
        {
            get { return ResourceManager.GetString("SyntaxType_LINSchedulerTable", Culture); }
        }

        internal static string SyntaxType_LINSignalFloat
        {
            get { return ResourceManager.GetString("SyntaxType_LINSignalFloat", Culture); }
        }

        internal static string SyntaxType_LINSignalInteger
        {
            get { return ResourceManager.GetString("SyntaxType_LINSignalInteger", Culture); }
        }

        internal static string SyntaxType_String
        {
            get { return ResourceManager.GetString("SyntaxType_String", Culture); }
        }

        internal static string SyntaxType_SysVarFloat
        {
            get { return ResourceManager.GetString("SyntaxType_SysVarFloat", Culture); }
        }

        internal static string SyntaxType_SysVarInteger
        {
            // Last of the SyntaxType family; entries added to the resource file need a matching
            // property here to be reachable by name.
            get { return ResourceManager.GetString("SyntaxType_SysVarInteger", Culture); }
        }

        internal static string Tooltip_NoDebugMode
        {
            // Tooltip texts are fetched per read, so a tooltip built before a Culture change keeps
            // its old text until built again.
            get { return ResourceManager.GetString("Tooltip_NoDebugMode", Culture); }
        }

        internal static string Tooltip_NoMeasurement
        {
            get { return ResourceManager.GetString("Tooltip_NoMeasurement", Culture); }
        }

        internal static string Tooltip_Step
        {
            get { return ResourceManager.GetString("Tooltip_Step", Culture); }
        }

        internal static string Validation_ColumnSeparator_DecimalSeparator
        {
            // The Validation entries start here; each is a fixed lookup, and the values themselves
            // are not checked for content or length.
            get { return ResourceManager.GetString("Validation_ColumnSeparator_DecimalSeparator", Culture); }
        }

        internal static string Validation_CommandMayNotBePrecededByCommand
        {
            // Returned unformatted; whether a validation text expects inserted values is not
            // visible to this class, so the caller owns any string.Format call.
            get { return ResourceManager.GetString("Validation_CommandMayNotBePrecededByCommand", Culture); }
        }

        internal static string Validation_CommandNestingNotAllowed
        {
            get { return ResourceManager.GetString("Validation_CommandNestingNotAllowed", Culture); }
        }

        internal static string Validation_CommandWithoutPrecedingCommand
        {
            get { return ResourceManager.GetString("Validation_CommandWithoutPrecedingCommand", Culture); }
        }

        internal static string Validation_CommandWithoutSubsequentCommand
        {
            get { return ResourceManager.GetString("Validation_CommandWithoutSubsequentCommand", Culture); }
        }

        internal static string Validation_Command_Invalid
        {
            // The Command_ group reads its own keys; as elsewhere, a text missing in all cultures
            // reads as null.
            get { return ResourceManager.GetString("Validation_Command_Invalid", Culture); }
        }

        internal static string Validation_Command_Missing
        {
            get { return ResourceManager.GetString("Validation_Command_Missing", Culture); }
        }

        internal static string Validation_Command_NoKey
        {
            get { return ResourceManager.GetString("Validation_Command_NoKey", Culture); }
        }

        internal static string Validation_DecimalPlaces
        {
            get { return ResourceManager.GetString("Validation_DecimalPlaces", Culture); }
        }

        internal static string Validation_ErrorHint_Export
        {
            // The ErrorHint entries are independent; changing one in a translation leaves the
            // others on their own fallback path.
            get { return ResourceManager.GetString("Validation_ErrorHint_Export", Culture); }
        }

        internal static string Validation_ErrorHint_General
        {
            get { return ResourceManager.GetString("Validation_ErrorHint_General", Culture); }
        }

        internal static string Validation_ErrorHint_Generate
        {
            get { return ResourceManager.GetString("Validation_ErrorHint_Generate", Culture); }
        }

        internal static string Validation_ErrorHint_InvalidOnBoardConfig
        {
            get { return ResourceManager.GetString("Validation_ErrorHint_InvalidOnBoardConfig", Culture); }
        }

        internal static string Validation_ExpectedType
        {
            // Validation_ExpectedType and its Hexdump variant are two separate keys, not a base
            // text plus a suffix.
            get { return ResourceManager.GetString("Validation_ExpectedType", Culture); }
        }

        internal static string Validation_ExpectedType_Hexdump
        {
            get { return ResourceManager.GetString("Validation_ExpectedType_Hexdump", Culture); }
        }

        internal static string Validation_FileDoesNotExist
        {
            get { return ResourceManager.GetString("Validation_FileDoesNotExist", Culture); }
        }

        internal static string Validation_ForbiddenName
        {
            get { return ResourceManager.GetString("Validation_ForbiddenName", Culture); }
        }

        internal static string Validation_InvalidByteIndex
        {
            // The A429 variant is a distinct key, not a culture of the other; both are resolved
            // the same way.
            get { return ResourceManager.GetString("Validation_InvalidByteIndex", Culture); }
        }

        internal static string Validation_InvalidByteIndexA429
        {
            get { return ResourceManager.GetString("Validation_InvalidByteIndexA429", Culture); }
        }

        internal static string Validation_InvalidCanId
        {
            get { return ResourceManager.GetString("Validation_InvalidCanId", Culture); }
        }

        internal static string Validation_InvalidChannel
        {
            get { return ResourceManager.GetString("Validation_InvalidChannel", Culture); }
        }

        internal static string Validation_InvalidGap
        {
            get { return ResourceManager.GetString("Validation_InvalidGap", Culture); }
        }

        internal static string Validation_InvalidLabel
        {
            get { return ResourceManager.GetString("Validation_InvalidLabel", Culture); }
        }

        internal static string Validation_InvalidLength
        {
            // Entries with similar names, like InvalidLength and InvalidStringLength, are not
            // linked; each needs its own text in the resource file.
            get { return ResourceManager.GetString("Validation_InvalidLength", Culture); }
        }

        internal static string Validation_InvalidOperator
        {
            get { return ResourceManager.GetString("Validation_InvalidOperator", Culture); }
        }

        internal static string Validation_InvalidStringLength
        {
            get { return ResourceManager.GetString("Validation_InvalidStringLength", Culture); }
        }

        internal static string Validation_InvalidStringSymbols
        {
            get { return ResourceManager.GetString("Validation_InvalidStringSymbols", Culture); }
        }

        internal static string Validation_InvalidValue
        {
            get { return ResourceManager.GetString("Validation_InvalidValue", Culture); }
        }

        internal static string Validation_Invalid_LINScheduleTable
        {
            get { return ResourceManager.GetString("Validation_Invalid_LINScheduleTable", Culture); }
        }

        internal static string Validation_Object_InvalidType
        {
            get { return ResourceManager.GetString("Validation_Object_InvalidType", Culture); }
        }

        internal static string Validation_Object_Missing
        {
            // The Object_ and Operand_ pairs each split into Missing and InvalidType keys read
            // independently.
            get { return ResourceManager.GetString("Validation_Object_Missing", Culture); }
        }

        internal static string Validation_Operand_InvalidType
        {
            get { return ResourceManager.GetString("Validation_Operand_InvalidType", Culture); }
        }

        internal static string Validation_Operand_Missing
        {
            get { return ResourceManager.GetString("Validation_Operand_Missing", Culture); }
        }

        internal static string Validation_OperatorMissing
        {
            get { return ResourceManager.GetString("Validation_OperatorMissing", Culture); }
        }

        internal static string Validation_SymbolicMessage_Ambiguous
        {
            // The Symbolic entries are grouped only by name; each property performs one
            // independent lookup with the same Culture.
            get { return ResourceManager.GetString("Validation_SymbolicMessage_Ambiguous", Culture); }
        }

        internal static string Validation_SymbolicMessage_NoTxNode
        {
            get { return ResourceManager.GetString("Validation_SymbolicMessage_NoTxNode", Culture); }
        }

        internal static string Validation_SymbolicMessage_Unknown
        {
            get { return ResourceManager.GetString("Validation_SymbolicMessage_Unknown", Culture); }
        }

        internal static string Validation_SymbolicSignal_Ambiguous
        {
            get { return ResourceManager.GetString("Validation_SymbolicSignal_Ambiguous", Culture); }
        }

        internal static string Validation_SymbolicSignal_NoTxNode
        {
            get { return ResourceManager.GetString("Validation_SymbolicSignal_NoTxNode", Culture); }
        }

        internal static string Validation_SymbolicSysVar_AnlyzOnly
        {
            get { return ResourceManager.GetString("Validation_SymbolicSysVar_AnlyzOnly", Culture); }
        }

        internal static string Validation_SymbolicSysVar_Readonly
        {
            get { return ResourceManager.GetString("Validation_SymbolicSysVar_Readonly", Culture); }
        }

        internal static string Validation_SymbolicSysVar_ValueTypeNotSupported
        {
            // The longest keys are spelled out in full; a shortened literal would not match and
            // would return null.
            get { return ResourceManager.GetString("Validation_SymbolicSysVar_ValueTypeNotSupported", Culture); }
        }

        internal static string Validation_ValidLength
        {
            get { return ResourceManager.GetString("Validation_ValidLength", Culture); }
        }

        internal static string Validation_ValidTypes
        {
            get { return ResourceManager.GetString("Validation_ValidTypes", Culture); }
        }

        internal static string Validation_ValidValueRange
        {
            // The Valid texts are plain lookups like the error texts above; nothing here pairs a
            // range text with its error.
            get { return ResourceManager.GetString("Validation_ValidValueRange", Culture); }
        }

        internal static string Waiting_For
        {
            // The Waiting_For family reads three keys; the bare Waiting_For is its own entry, not
            // a prefix of the others.
            get { return ResourceManager.GetString("Waiting_For", Culture); }
        }

        internal static string Waiting_For_Key
        {
            get { return ResourceManager.GetString("Waiting_For_Key", Culture); }
        }

        internal static string Waiting_For_Message
        {
            // Like every accessor, it goes through the shared manager, so whichever of these is
            // read first in a process also creates that manager.
            get { return ResourceManager.GetString("Waiting_For_Message", Culture); }
        }
    }
}
