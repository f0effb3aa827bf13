namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Ribbon property LedBandLength
    /// </summary>
    public interface IRibbonPropertyLEDBandLength
    {
        /// <summary>
        /// LED band length as a float, with its hint text.
        /// </summary>
        float LedBandLength { get; set; }
        string LedBandLengthHint { get; }
    }
}
