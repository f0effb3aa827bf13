namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// How the replayed time range is given.
    /// </summary>
    public enum TimeRangeMode
    {
        EntireRange,
        RangeSpecifiedInSeconds,
        RangeSpecifiedInDaysHoursMinutesAndSeconds,
        RangeSpecifiedByWallclockTime
    }
}
