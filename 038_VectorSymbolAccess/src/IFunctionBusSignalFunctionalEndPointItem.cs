namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus signal end point symbol.
    /// </summary>
    public interface IFunctionBusSignalFunctionalEndPointItem : IFunctionBusFunctionalEndPointItem
    {
    }
}
