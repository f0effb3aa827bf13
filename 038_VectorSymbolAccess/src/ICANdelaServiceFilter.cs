namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic services.
    /// </summary>
    public interface ICANdelaServiceFilter : ISymbolFilter
    {
    }
}
