namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus function prototype symbol.
    /// </summary>
    public interface IFunctionBusFunctionPrototypeItem : IFunctionBusDataTypeItem
    {
    }
}
