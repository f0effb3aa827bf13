namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for diagnostic classes.
    /// </summary>
    public interface ICANdelaClassFilter : ISymbolFilter
    {
    }
}
