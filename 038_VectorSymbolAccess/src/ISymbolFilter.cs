namespace Vector.SymbolAccess
{
    /// <summary>
    /// Common part of every symbol filter.
    /// </summary>
    public interface ISymbolFilter : System.IDisposable
    {
    }
}
