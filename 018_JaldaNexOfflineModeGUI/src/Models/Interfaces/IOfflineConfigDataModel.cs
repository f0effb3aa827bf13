/*
 * Declares the editable offline configuration: the root source group, merge mode, time range and
 * its mode, break settings and channel mappings. The whole model can be deep-cloned through
 * IDeepCloneable.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    public interface IOfflineConfigDataModel : IDeepCloneable<IOfflineConfigDataModel>
    {
        IOfflineSourceRootGroup RootGroup { get; set; }

        OfflineSourceMergeMode OfflineSourceMergeMode { get; set; }

        /// <summary>
        /// TimeRange and ChannelMappings have only getters, so callers change the objects they
        /// return rather than replacing them.
        /// </summary>
        ISingleTimeRangeSelection TimeRange { get; }

        TimeRangeMode TimeRangeMode { get; set; }

        bool BreakOnCondition { get; set; }

        IList<IChannelMapping> ChannelMappings { get; }

        TimeSpan BreakpointOffset { get; set; }

        BreakpointHandlingMode BreakpointOffsetMode { get; set; }

        void UpdateEarliestMeasurementTimeAndUpdateTimeRangeIfAppropriate();
    }
}
