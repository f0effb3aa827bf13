/*
 * Reads and writes the metadata of offline sources in one format. IsSourceOfExpectedFormat tells
 * whether a source suits this provider, and TryGetMeasurementStart returns success as a bool with
 * the time as an out value.
 */
using System;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Reads the metadata of offline sources of one format.
    /// </summary>
    public interface IMetadataProvider
    {
        void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata);

        IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource);

        DateTime? GetMeasurementStart(IOfflineSource offlineSource);

        bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart);

        bool IsSourceOfExpectedFormat(IOfflineSource offlineSource);

        void CancelGetMetadata();
    }
}
