namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic trouble codes.
    /// </summary>
    public interface ICANdelaDTCFilter : ISymbolFilter
    {
    }
}
