namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Ethernet service events.
    /// </summary>
    public interface IServiceEventFilter : ISymbolFilter
    {
    }
}
