namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for control variable namespaces.
    /// </summary>
    public interface IControlVariableNamespaceFilter : ISymbolFilter
    {
    }
}
