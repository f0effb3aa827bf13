namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus integer data type symbol.
    /// </summary>
    public interface IFunctionBusIntegerDataTypeItem : IFunctionBusSimpleDataTypeItem
    {
    }
}
