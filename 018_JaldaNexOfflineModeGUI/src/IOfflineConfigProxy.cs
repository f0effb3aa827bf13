using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// What the host does for the offline mode window: legacy data, break-condition editor,
    /// folder parsing, time stamps of recorded files and configured channels. The host implements it.
    /// </summary>
    public interface IOfflineConfigProxy
    {
        IBreakCondition GetBreakConditions();

        bool LetUserEditBreakConditions();

        IEnumerable<IOfflineSource> GetOfflineSourcesFromFolder(string directory);

        void WriteDataModelToLegacyData(IOfflineConfigDataModel dataModel);

        IOfflineConfigDataModel ReadDataModelFromLegacyData(IOfflineConfigDataModel dataModel);

        Dictionary<BusType, int> GetConfiguredChannels();

        void DiscardConfigurationChanges();

        bool TryGetAsciiLogFileMeasurementStart(string fileName, out DateTime measurementStart);

        bool GetLastTimestamp(string fileName, out long timestamp);

        bool CancelGetLastTimestamp();

        Tuple<DateTime?, DateTime?> GetImageSequenceStartEnd(string directoryName, string pattern);

        /// <summary>
        /// Gets the providers of binary log formats other than BLF, by file extension (without
        /// the dot); the value names the provider for the binary log library.
        /// </summary>
        Dictionary<string, string> GetBinLogExternalProviders();
    }
}
