namespace Vector.SymbolAccess
{
    /// <summary>
    /// One entry of a value table.
    /// </summary>
    public interface IValueTableEntry : ISymbolItem
    {
    }
}
