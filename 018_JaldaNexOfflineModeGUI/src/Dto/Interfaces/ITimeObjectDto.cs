namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored time value.
    /// </summary>
    public interface ITimeObjectDto : IDto
    {
        long Time { get; set; }

        TimeMode Mode { get; set; }
    }
}
