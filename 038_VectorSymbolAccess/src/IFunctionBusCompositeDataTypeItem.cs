namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus composite data type symbol.
    /// </summary>
    public interface IFunctionBusCompositeDataTypeItem : IFunctionBusDataTypeItem
    {
    }
}
