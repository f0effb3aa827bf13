namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic trouble code data.
    /// </summary>
    public interface ICANdelaDTCDataFilter : ISymbolFilter
    {
    }
}
