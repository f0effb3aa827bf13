namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus struct data type symbol.
    /// </summary>
    public interface IFunctionBusStructDataTypeItem : IFunctionBusCompositeDataTypeItem
    {
    }
}
