namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Function Bus participants.
    /// </summary>
    public interface IFunctionBusParticipantFilter : ISymbolFilter
    {
    }
}
