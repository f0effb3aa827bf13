namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Function Bus namespaces.
    /// </summary>
    public interface IFunctionBusNamespaceFilter : ISymbolFilter
    {
    }
}
