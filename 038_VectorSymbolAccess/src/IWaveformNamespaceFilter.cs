namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for waveform namespaces.
    /// </summary>
    public interface IWaveformNamespaceFilter : ISymbolFilter
    {
    }
}
