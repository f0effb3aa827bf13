namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus field end point symbol.
    /// </summary>
    public interface IFunctionBusFieldFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
    }
}
