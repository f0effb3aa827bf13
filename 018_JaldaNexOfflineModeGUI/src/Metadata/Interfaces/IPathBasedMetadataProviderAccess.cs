using System;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Reads metadata straight from a file path.
    /// </summary>
    public interface IPathBasedMetadataProviderAccess
    {
        IOfflineSourceMetadata GetMetadata(string path);

        DateTime? GetMeasurementStart(string path);
    }
}
