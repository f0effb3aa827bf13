namespace Vector.SymbolAccess
{
    /// <summary>
    /// System variable symbol; a struct or array member carries its index, a whole variable -1.
    /// </summary>
    public interface ISysVarItem : ISymbolItem
    {
        string Namespace { get; }
        int Index { get; }
        IValueTableAccess ValueTableAccess { get; }
    }
}
