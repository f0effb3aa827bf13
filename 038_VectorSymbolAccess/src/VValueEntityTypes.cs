/*
 * Bit flags for combining entity kinds in one value; SignalGroup and the port kinds of
 * VValueEntityType have no flag here.
 */
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity kinds a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VValueEntityTypes
    {
        /// <summary>
        /// Zero selects no kind; test for a kind with a bitwise AND against its flag.
        /// </summary>
        None = 0,
        Signal = 0x1,
        Pdu = 0x2,
        PduSignal = 0x4,
        PduState = 0x8,
        PduFEP = 0x10,
        PduFEPSignal = 0x20,
        Field = 0x40,
        FieldFEP = 0x80,
        FunctionCall = 0x100,
        FunctionReturn = 0x200,
        FunctionDefaults = 0x400,
        EventFEP = 0x800,
        EventState = 0x1000,
        ServiceAPState = 0x2000,
        ServiceFEPState = 0x4000,
    }
}
