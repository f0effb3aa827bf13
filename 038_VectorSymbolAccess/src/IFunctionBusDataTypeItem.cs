namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus data type symbol.
    /// </summary>
    public interface IFunctionBusDataTypeItem : ISymbolItem
    {
    }
}
