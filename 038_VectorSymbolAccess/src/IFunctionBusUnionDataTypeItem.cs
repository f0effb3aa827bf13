namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus union data type symbol.
    /// </summary>
    public interface IFunctionBusUnionDataTypeItem : IFunctionBusCompositeDataTypeItem
    {
    }
}
