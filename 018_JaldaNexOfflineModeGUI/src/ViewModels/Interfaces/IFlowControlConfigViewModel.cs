/*
 * Edits flow control: the time range mode, the merge mode, skipping up to the first event, and the
 * time range bounds, both raw and normalized.
 */
using JaldaNex.OfflineMode.GUI.Models;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IFlowControlConfigViewModel : IEditableViewModel
    {
        TimeRangeMode TimeRangeMode { get; set; }

        OfflineSourceMergeMode OfflineSourceMergeMode { get; set; }

        long? TimeRangeStart { get; set; }

        long? TimeRangeEnd { get; set; }

        /// <summary>
        /// The normalized bounds are nullable ints, beside the nullable long raw bounds;
        /// MeasurementStart and MeasurementEnd are read-only.
        /// </summary>
        int? NormalizedTimeRangeStart { get; set; }

        int? NormalizedTimeRangeEnd { get; set; }

        long? MeasurementStart { get; }

        long? MeasurementEnd { get; }

        bool SkipTimeUpToFirstEvent { get; set; }

        bool IsTimeRangeSelectionAllowed { get; }

        bool IsWallClockTimeHandlingAllowed { get; }
    }
}
