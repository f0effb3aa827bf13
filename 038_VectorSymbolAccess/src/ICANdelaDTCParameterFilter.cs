namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic trouble code parameters.
    /// </summary>
    public interface ICANdelaDTCParameterFilter : ISymbolFilter
    {
    }
}
