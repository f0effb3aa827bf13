using System;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// Meta data provider, which works with <see cref="IUnknownOfflineSource">unknown offline sources</see>
    /// </summary>
    class UnknownSourceMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// Sets the metadata for the given source. Does nothing in this implementation.
        /// </summary>
        /// <param name="offlineSource">The source to set metadata for.</param>
        /// <param name="metadata">The metadata to set.</param>
        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
        }

        /// <summary>
        /// Gets metadata for the given source. Always null in this implementation.
        /// </summary>
        /// <param name="offlineSource">The source to get metadata for.</param>
        /// <returns>metadata, wrapped as  <see cref="IOfflineSourceMetadata"/> interface, or null if metadata could not be retrieved.</returns>
        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            // Callers of GetMetadata must therefore handle null for unknown sources.
            return null;
        }

        /// <summary>
        /// Gets the start time of measurement. Always null in this implementation.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <returns>The measurement start time (in UTC format) or null if measurement start could not be retrieved</returns>
        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            return null;
        }

        /// <summary>
        /// Tries to get the start time of measurement. Always null in this implementation.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <param name="measurementTime">The measurement start time (in UTC format)</param>
        /// <returns>
        ///  <c>true</c> in case of success, <c>false</c> in case of failure.
        /// </returns>
        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementTime)
        {
            // The out value must be assigned even though this provider never supplies a start
            // time.
            measurementTime = null;
            return false;
        }

        /// <summary>
        /// Returns true, if the metadata provider supports the given offline source and it has
        /// the type of the supported format.
        /// </summary>
        /// <param name="offlineSource">offline source, to check</param>
        /// <returns>True, if the given offline source is supported</returns>
        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            // Only the runtime type of the source decides the match, not the file's contents or
            // its extension; a null source simply yields false.
            return offlineSource is IUnknownOfflineSource;
        }

        /// <summary>
        /// Cancel the metadata retrieval. Does nothing in this implementation.
        /// </summary>
        public void CancelGetMetadata()
        {
            // nothing to do here
        }

    }
}
