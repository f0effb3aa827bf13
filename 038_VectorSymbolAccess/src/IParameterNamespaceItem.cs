namespace Vector.SymbolAccess
{
    /// <summary>
    /// Parameter namespace symbol.
    /// </summary>
    public interface IParameterNamespaceItem : ISymbolItem
    {
    }
}
