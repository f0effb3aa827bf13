namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for PDU groups.
    /// </summary>
    public interface IPDUGroupFilter : ISymbolFilter
    {
    }
}
