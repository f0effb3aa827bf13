namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for parameter namespaces.
    /// </summary>
    public interface IParameterNamespaceFilter : ISymbolFilter
    {
    }
}
