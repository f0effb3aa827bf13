namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus PDU end point symbol.
    /// </summary>
    public interface IFunctionBusPDUFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
    }
}
