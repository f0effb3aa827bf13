// Stand-in for the host's configuration of a user-defined generator (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The page, grid, delay, sampling and interpolation of a user-defined curve.
    /// </summary>
    public struct UserDefinedConfigInfo
    {
        public double XStart;
        public double YStart;
        public double XEnd;
        public double YEnd;
        public double XGrid;
        public double YGrid;
        public long Delay;
        public bool Sampling;
        public InterpolationType Interpolation;
        public bool ConfDlgInitialized;
    }
}
