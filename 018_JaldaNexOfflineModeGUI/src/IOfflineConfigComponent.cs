using System;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// What the host asks of the offline mode component: the configured sources, modes and
    /// providers, the configuration dialog and the clean-up.
    /// </summary>
    public interface IOfflineConfigComponent
    {
        event EventHandler Modified;

        OfflineSourceMergeMode GetOfflineSourceMergeMode();

        void ShowConfigurationDialog();

        IOfflineSourceRootGroup GetOfflineSourceRootGroup();

        ISingleTimeRangeSelection GetTimeRangeSelection();

        IChannelMappingProvider GetChannelMappingProvider();

        IFileTypeValidator GetFileTypeValidator();

        IBreakAtTimeProvider GetBreakAtTimeProvider();

        ITimeRangeModeProvider GetTimeRangeModeProvider();

        void CleanUp();
    }
}
