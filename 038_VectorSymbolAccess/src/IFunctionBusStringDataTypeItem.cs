namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus string data type symbol.
    /// </summary>
    public interface IFunctionBusStringDataTypeItem : IFunctionBusSimpleDataTypeItem
    {
    }
}
