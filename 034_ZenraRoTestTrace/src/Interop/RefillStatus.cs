namespace ZenraRo.TestTrace
{
    /// <summary>
    /// State of the view buffer refill.
    /// </summary>
    public enum RefillStatus
    {
        eReady,
        eLoadingData,
        eImportData
    }
}
