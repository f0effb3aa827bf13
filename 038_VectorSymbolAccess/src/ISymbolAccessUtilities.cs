namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus questions about host selection items.
    /// </summary>
    public interface ISymbolAccessUtilities
    {
        VFEPRole GetFunctionBusFunctionalEndPointRole(JaldaNex.SymbolSelectionItem item);
        bool IsFunctionBusValueEntity(JaldaNex.SymbolSelectionItem item);
    }
}
