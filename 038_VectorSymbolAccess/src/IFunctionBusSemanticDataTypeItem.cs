namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus semantic data type symbol.
    /// </summary>
    public interface IFunctionBusSemanticDataTypeItem : ISymbolItem
    {
    }
}
