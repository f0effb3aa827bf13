namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus function end point symbol.
    /// </summary>
    public interface IFunctionBusFunctionFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
    }
}
