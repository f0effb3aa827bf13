namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for parameter structs.
    /// </summary>
    public interface IParameterStructFilter : ISymbolFilter
    {
    }
}
