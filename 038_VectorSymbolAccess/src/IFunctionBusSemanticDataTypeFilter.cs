namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for Function Bus semantic data types.
    /// </summary>
    public interface IFunctionBusSemanticDataTypeFilter : ISymbolFilter
    {
    }
}
