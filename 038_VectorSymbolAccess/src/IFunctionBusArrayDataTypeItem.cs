namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus array data type symbol.
    /// </summary>
    public interface IFunctionBusArrayDataTypeItem : IFunctionBusDataTypeItem
    {
    }
}
