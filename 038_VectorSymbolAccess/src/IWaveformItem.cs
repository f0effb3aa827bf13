namespace Vector.SymbolAccess
{
    /// <summary>
    /// Waveform symbol.
    /// </summary>
    public interface IWaveformItem : ISymbolItem
    {
    }
}
