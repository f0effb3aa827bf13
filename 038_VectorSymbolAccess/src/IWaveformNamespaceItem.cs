namespace Vector.SymbolAccess
{
    /// <summary>
    /// Waveform namespace symbol.
    /// </summary>
    public interface IWaveformNamespaceItem : ISymbolItem
    {
    }
}
