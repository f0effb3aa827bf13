/*
 * Sequential values that name exactly one kind per entity.
 */
namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a Function Bus value entity.
    /// </summary>
    public enum VValueEntityType
    {
        None,
        /// <summary>
        /// Numbering follows member order from None = 0, so inserting a member shifts every later
        /// value; the values do not line up with the bits of VValueEntityTypes (Pdu is 3 here but
        /// 0x2 there).
        /// </summary>
        Signal,
        SignalGroup,
        Pdu,
        PduSignal,
        PduState,
        PduFEP,
        PduFEPSignal,
        Field,
        FieldFEP,
        FunctionCall,
        FunctionReturn,
        FunctionDefaults,
        EventFEP,
        EventState,
        ServiceAPState,
        ServiceFEPState,
        EventPort,
        EventPortConnectionState,
        PDUPort,
        SignalGroupEventPort,
        SignalGroupPDUPort,
        SynchronousInvocationPort,
        SynchronousInvocationPortReturn,
        SynchronousInvocationPortDefaultInvocationElements,
    }
}
