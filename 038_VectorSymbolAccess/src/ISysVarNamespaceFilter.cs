namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for system variable namespaces by namespace.
    /// </summary>
    public interface ISysVarNamespaceFilter : ISymbolFilter
    {
        string Namespace { get; set; }
    }
}
