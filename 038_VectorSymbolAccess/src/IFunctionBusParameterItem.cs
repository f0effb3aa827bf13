namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus function parameter symbol.
    /// </summary>
    public interface IFunctionBusParameterItem : ISymbolItem
    {
    }
}
