namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    /// <summary>
    /// The stored state of one column of the offline source list.
    /// </summary>
    public interface IColumnState
    {
        string FieldName { get; set; }

        bool Visible { get; set; }

        int VisibleIndex { get; set; }

        int Width { get; set; }
    }
}
