namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic environment data.
    /// </summary>
    public interface ICANdelaEnvDataFilter : ISymbolFilter
    {
    }
}
