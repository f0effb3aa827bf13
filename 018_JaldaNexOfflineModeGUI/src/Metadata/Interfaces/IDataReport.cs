namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Data read from a source, with a mark whether the source was invalid.
    /// </summary>
    public interface IDataReport<out T>
    {
        bool IsInvalid { get; }

        T Data { get; }
    }
}
