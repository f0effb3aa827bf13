namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Ethernet service parameters.
    /// </summary>
    public interface IServiceParameterFilter : ISymbolFilter
    {
    }
}
