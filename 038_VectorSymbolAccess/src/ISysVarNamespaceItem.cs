namespace Vector.SymbolAccess
{
    /// <summary>
    /// System variable namespace symbol.
    /// </summary>
    public interface ISysVarNamespaceItem : ISymbolItem
    {
    }
}
