namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus simple data type symbol.
    /// </summary>
    public interface IFunctionBusSimpleDataTypeItem : IFunctionBusDataTypeItem
    {
    }
}
