namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus float data type symbol.
    /// </summary>
    public interface IFunctionBusFloatDataTypeItem : IFunctionBusSimpleDataTypeItem
    {
    }
}
