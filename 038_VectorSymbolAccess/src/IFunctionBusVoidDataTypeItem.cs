namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus void data type symbol.
    /// </summary>
    public interface IFunctionBusVoidDataTypeItem : IFunctionBusDataTypeItem
    {
    }
}
