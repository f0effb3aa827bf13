namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Ethernet service fields.
    /// </summary>
    public interface IServiceFieldFilter : ISymbolFilter
    {
    }
}
