namespace Vector.SymbolAccess
{
    /// <summary>
    /// Control variable namespace symbol.
    /// </summary>
    public interface IControlVariableNamespaceItem : ISymbolItem
    {
    }
}
