/*
 * Metadata read from an offline source: format and creator details, sizes, event count, time
 * range, comment, channels, splitting info and free-form data. Members whose values a source may
 * lack are nullable.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Metadata read from an offline source.
    /// </summary>
    public interface IOfflineSourceMetadata
    {
        string FormatName { get; set; }

        Version FormatVersion { get; set; }

        string CreatorApplicationName { get; set; }

        CreatorApplicationId CreatorApplicationId { get; set; }

        Version CreatorApplicationVersion { get; set; }

        string CreatorUserName { get; set; }

        bool? IsCompressed { get; set; }

        /// <summary>
        /// Unlike the other sizes and counts, FileSize is not nullable, so it always has a value,
        /// zero by default.
        /// </summary>
        long FileSize { get; set; }

        long? UncompressedFileSize { get; set; }

        long? NumberOfEvents { get; set; }

        DateTime? MeasurementStart { get; set; }

        DateTime? LastTimeStamp { get; set; }

        string Comment { get; set; }

        IEnumerable<IChannelMetadata> ChannelInfos { get; set; }

        ISplittingInfo FileSplittingInfo { get; set; }

        IHierarchicalKeyValuePair MiscData { get; set; }
    }
}
