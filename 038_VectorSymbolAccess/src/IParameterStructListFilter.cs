namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for parameter struct lists.
    /// </summary>
    public interface IParameterStructListFilter : ISymbolFilter
    {
    }
}
