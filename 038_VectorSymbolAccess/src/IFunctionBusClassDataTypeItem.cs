namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus class data type symbol.
    /// </summary>
    public interface IFunctionBusClassDataTypeItem : IFunctionBusCompositeDataTypeItem
    {
    }
}
