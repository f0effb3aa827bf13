namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Application that wrote a recorded file.
    /// </summary>
    public enum CreatorApplicationId
    {
        Unknown,
        Canalyzer,
        Canoe,
        CanStress,
        CanLog,
        Canape,
        CanCaseXLLog,
        VLConfig,
        BravarexLogger
    }
}
