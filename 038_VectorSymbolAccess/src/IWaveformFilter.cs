namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for waveforms by curve type.
    /// </summary>
    public interface IWaveformFilter : ISymbolFilter
    {
        VWaveformCurveType CurveType { get; set; }
    }
}
