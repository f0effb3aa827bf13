namespace Vector.SymbolAccess
{
    /// <summary>
    /// System variable interface symbol.
    /// </summary>
    public interface ISysVarInterfaceItem : ISymbolItem
    {
    }
}
