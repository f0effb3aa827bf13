namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Ethernet services.
    /// </summary>
    public interface IServiceFilter : ISymbolFilter
    {
    }
}
