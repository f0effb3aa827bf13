// Stand-in for the host's Function Bus value entity kinds of a selection record (namespace JaldaNex); members are the ones the parts name.
namespace JaldaNex
{
    /// <summary>
    /// The kind of Function Bus value entity a <see cref="SymbolSelectionItem"/> stands for.
    /// </summary>
    public enum SymbolFBVEType
    {
        kSymbolTypeNone = 0,
        Signal,
        PDU,
        PDUSignal,
        PDUState,
        PDUFEP,
        PDUFEPSignal,
        Field,
        FieldFEP,
        FunctionCall,
        FunctionReturn,
        FunctionDefaults,
        EventFEP,
        EventState,
        ServiceAPState,
        ServiceFEPState,
        FBVEType_Property = 100,
        FBVEType_Symbol = 101,
        FBVEType_BuildIn = 102,
    }
}
