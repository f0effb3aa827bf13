namespace Vector.SymbolAccess
{
    /// <summary>
    /// The value table of a symbol.
    /// </summary>
    public interface IValueTableAccess
    {
        System.Collections.Generic.IList<IValueTableEntry> ValueTableEntries { get; }
    }
}
