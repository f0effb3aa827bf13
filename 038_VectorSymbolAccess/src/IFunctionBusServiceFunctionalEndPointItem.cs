namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus service end point symbol.
    /// </summary>
    public interface IFunctionBusServiceFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
    }
}
