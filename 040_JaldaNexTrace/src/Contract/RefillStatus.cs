namespace JaldaNex.Trace
{
    /// <summary>
    /// The state of the view buffer's refill.
    /// </summary>
    public enum RefillStatus
    {
        eReady,
        eLoadingData,
        eImportData
    }
}
