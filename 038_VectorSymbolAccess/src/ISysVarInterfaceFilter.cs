namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for system variable interfaces.
    /// </summary>
    public interface ISysVarInterfaceFilter : ISymbolFilter
    {
    }
}
