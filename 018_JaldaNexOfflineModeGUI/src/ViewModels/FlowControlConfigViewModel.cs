/*
 * Keeps one time range selection for the offline sources in two linked forms and writes it back to
 * the data model's TimeRange as time objects. The first form is the raw start and end values. The
 * second is a normalized scale from 0 to 1,000,000 across the measurement length. Measurement
 * bounds come from the root source and change with the merge mode and time range mode; fallback
 * constants are used when the root source gives no values. Every range setter routes through one
 * of the two "AtOnce" helpers. Each helper stores both normalized values and the raw value, builds
 * the model's time object and notifies all four range properties. The constructor loads the
 * model's current range and then subscribes to model changes. After that, new measurement bounds,
 * breakpoint mode changes and range edits made on the model flow back into this view model.
 */
namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    using System;
    using System.Linq;
    using System.Numerics;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using JaldaNex.OfflineMode.GUI.Models;
    using JaldaNex.OfflineMode.GUI.Models.Interfaces;
    using JaldaNex.OfflineMode.GUI.Services.Interfaces;
    using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
    using Vector.WinFormsMvvm;

    /// <summary>
    /// The ViewModel of the Flow control configuration of the offline sources.
    /// </summary>
    internal class FlowControlConfigViewModel : ViewModelBase, IFlowControlConfigViewModel, IEditableViewModel
    {
        /// <summary>
        /// Top of the normalized scale: 0 is the measurement start, and this value is the full
        /// measurement length.
        /// </summary>
        private const long NormalizedMaxValue = 1000000;
        /// <summary>
        /// Used as the measurement start when the root source has none.
        /// </summary>
        private const long FallbackMeasurementStart = 1;
        /// <summary>
        /// Used as the measurement end when the root source has no measurement start. The span
        /// between the two fallbacks is also used when a start exists but no last timestamp does.
        /// </summary>
        private const long FallbackMeasurementEnd = 100000000000000;
        private readonly IOfflineConfigDataModel mOfflineConfigDataModel;
        private readonly ITimeObjectFactory mTimeObjectFactory;
        private readonly IOfflineSource mRootSource;
        /// <summary>
        /// In wall-clock mode the range values are absolute; in the other modes they are offsets
        /// that count from zero.
        /// </summary>
        private long? mTimeRangeStart;
        private long? mTimeRangeEnd;
        /// <summary>
        /// Normalized counterparts of the range, kept within 0 to NormalizedMaxValue, or null when
        /// a bound or the range value is unknown.
        /// </summary>
        private int? mNormalizedTimeRangeStart;
        private int? mNormalizedTimeRangeEnd;
        private bool mIsTimeRangeSelectionAllowed;
        private bool mIsWallClockTimeHandlingAllowed;
        private bool mIsEditable;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowControlConfigViewModel"/> class.
        /// </summary>
        /// <param name="offlineConfigDataModel">The OfflineConfiguration DataModel.</param>
        /// <param name="timeObjectFactory">The timeObjectFactory</param>
        /// <exception cref="ArgumentNullException">Thrown if the offlineConfigDataModel/timeObjectFactory is null.</exception>
        public FlowControlConfigViewModel(IOfflineConfigDataModel offlineConfigDataModel, ITimeObjectFactory timeObjectFactory)
        {
            if (offlineConfigDataModel == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigDataModel));
            }

            if (timeObjectFactory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => timeObjectFactory));
            }

            mOfflineConfigDataModel = offlineConfigDataModel;
            // The root source supplies MeasurementStart and LastTimeStamp, which all bound
            // calculations below read.
            mRootSource = offlineConfigDataModel.RootGroup;
            mTimeObjectFactory = timeObjectFactory;
            IsEditable = true;

            // Must run after every field is assigned, because loading the range reads the model,
            // the factory and the root source.
            InitializeWithModel();
        }

        /// <summary>
        /// Gets or sets how source are merged
        /// </summary>
        public OfflineSourceMergeMode OfflineSourceMergeMode
        {
            get
            {
                return mOfflineConfigDataModel.OfflineSourceMergeMode;
            }

            set
            {
                // MeasurementStart switches between the root source start and 0 depending on the
                // merge mode. A change therefore moves both bounds, and the normalized values are
                // recomputed against them.
                if (value != mOfflineConfigDataModel.OfflineSourceMergeMode)
                {
                    mOfflineConfigDataModel.OfflineSourceMergeMode = value;
                    UpdateNormalizedTimeRange();
                    NotifyPropertyChanged(() => OfflineSourceMergeMode);
                    NotifyPropertyChanged(() => MeasurementStart);
                    NotifyPropertyChanged(() => MeasurementEnd);
                }
            }
        }

        /// <summary>
        /// Gets or sets how the time range is specified
        /// </summary>
        public TimeRangeMode TimeRangeMode
        {
            get
            {
                return mOfflineConfigDataModel.TimeRangeMode;
            }

            set
            {
                if (TimeRangeMode == value)
                {
                    return;
                }

                // Old mode and old start are captured before the model changes, because
                // MeasurementStart depends on TimeRangeMode. The old start is needed to turn
                // absolute wall-clock values back into offsets.
                var oldMode = TimeRangeMode;
                var oldStart = MeasurementStart ?? 0;
                mOfflineConfigDataModel.TimeRangeMode = value;
                // The view gets the full span as offsets, and then the model range is cleared to
                // null, which stands for the whole measurement. For example, bounds 100 and 600
                // give a start of 0 and an end of 500.
                if (TimeRangeMode == TimeRangeMode.EntireRange)
                {
                    if (MeasurementStart.HasValue && MeasurementEnd.HasValue)
                    {
                        TimeRangeEnd = MeasurementEnd.Value - MeasurementStart;
                        TimeRangeStart = 0L;
                    }

                    mOfflineConfigDataModel.TimeRange.End = null;
                    mOfflineConfigDataModel.TimeRange.Start = null;
                }
                else if (oldMode == TimeRangeMode.EntireRange)
                {
                    // Without both bounds there is nothing to derive the range from, so the range
                    // values stay as they were; the new mode is already stored in the model.
                    if (!MeasurementStart.HasValue || !MeasurementEnd.HasValue)
                    {
                        return;
                    }

                    // Wall-clock mode takes the bounds themselves; the other modes take offsets
                    // from 0 up to the measurement length.
                    if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)
                    {
                        TimeRangeEnd = MeasurementEnd.Value;
                        TimeRangeStart = MeasurementStart.Value;
                    }
                    else
                    {
                        TimeRangeEnd = MeasurementEnd.Value - MeasurementStart;
                        TimeRangeStart = 0L;
                    }
                }
                else if (oldMode == TimeRangeMode.RangeSpecifiedByWallclockTime && TimeRangeMode != TimeRangeMode.RangeSpecifiedByWallclockTime)
                {
                    // Absolute values become offsets by subtracting the old start, clamped at 0.
                    // For example, with an old start of 1000, the range 1200–1500 becomes 200–500.
                    var startRelative = mTimeRangeStart - oldStart;
                    TimeRangeStart = startRelative < 0 ? 0 : startRelative;
                    var endRelative = mTimeRangeEnd - oldStart;
                    TimeRangeEnd = endRelative < 0 ? 0 : endRelative;
                    
                    // Rewrites both model time objects with the new offsets in Relative mode and
                    // keeps the current normalized values.
                    UpdateTimeRangeStartAndNormalizedTimeRangeStartAndEndAtOnce(NormalizedTimeRangeStart, NormalizedTimeRangeEnd, mTimeRangeStart);
                    UpdateTimeRangeEndAndNormalizedTimeRangeStartAndEndAtOnce(NormalizedTimeRangeStart, NormalizedTimeRangeEnd, mTimeRangeEnd);
                }
                else if (oldMode != TimeRangeMode.RangeSpecifiedByWallclockTime && TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)
                {
                    // The helpers turn the stored offsets into absolute values by adding
                    // MeasurementStart, provided the sum does not pass MeasurementEnd, and store
                    // them as Absolute time objects.
                    UpdateTimeRangeStartAndNormalizedTimeRangeStartAndEndAtOnce(NormalizedTimeRangeStart, NormalizedTimeRangeEnd, mTimeRangeStart);
                    UpdateTimeRangeEndAndNormalizedTimeRangeStartAndEndAtOnce(NormalizedTimeRangeStart, NormalizedTimeRangeEnd, mTimeRangeEnd);
                }

                // Both bounds depend on TimeRangeMode, so they are notified along with the mode
                // itself.
                NotifyPropertyChanged(() => MeasurementStart);
                NotifyPropertyChanged(() => MeasurementEnd);
                NotifyPropertyChanged(() => TimeRangeMode);
            }
        }

        /// <summary>
        /// Gets or sets the restricted time range start.
        /// </summary>
        public long? TimeRangeStart
        {
            get
            {
                return mTimeRangeStart;
            }

            set
            {
                if (value == mTimeRangeStart)
                {
                    return;
                }

                // Keeps the start at or below the end by pushing the end up. A null end compares
                // false, so it is left alone.
                if ((value != null) && (value > mTimeRangeEnd))
                {
                    mTimeRangeEnd = value;
                }

                var relativeStart = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, value);
                var relativeEnd = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, mTimeRangeEnd);
                // In EntireRange the normalized values stay pinned to the full scale whatever
                // value is set.
                if (TimeRangeMode == TimeRangeMode.EntireRange)
                {
                    relativeStart = 0;
                    relativeEnd = (int)NormalizedMaxValue;
                }

                UpdateTimeRangeStartAndNormalizedTimeRangeStartAndEndAtOnce(
                    relativeStart,
                    relativeEnd,
                    value);
            }
        }

        /// <summary>
        /// Gets or sets the restricted time range end.
        /// </summary>
        public long? TimeRangeEnd
        {
            get
            {
                return mTimeRangeEnd;
            }

            set
            {
                if (value == mTimeRangeEnd)
                {
                    return;
                }

                // Mirror of the start setter: an end below the start pulls the start down with it.
                if ((value != null) && (value < mTimeRangeStart))
                {
                    mTimeRangeStart = value;
                }

                var relativeStart = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, mTimeRangeStart);
                var relativeEnd = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, value);
                if (TimeRangeMode == TimeRangeMode.EntireRange)
                {
                    relativeStart = 0;
                    relativeEnd = (int)NormalizedMaxValue;
                }

                UpdateTimeRangeEndAndNormalizedTimeRangeStartAndEndAtOnce(
                    relativeStart,
                    relativeEnd,
                    value);
            }
        }

        /// <summary>
        /// Gets or sets the normalized time range start (0-1,000,000).
        /// </summary>
        public int? NormalizedTimeRangeStart
        {
            get
            {
                return mNormalizedTimeRangeStart;
            }

            set
            {
                if (mNormalizedTimeRangeStart != value)
                {
                    // Converts the normalized value to an offset from the measurement start. A
                    // value outside 0 to 1,000,000 throws ArgumentOutOfRangeException from the
                    // conversion.
                    var containerValue = CalculateTimeValueFromNormalizedValue(
                        MeasurementStart,
                        MeasurementEnd,
                        value);
                    // Wall-clock values are absolute, so the measurement start is added to the
                    // offset.
                    if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime && MeasurementStart != null)
                    {
                        containerValue = containerValue + MeasurementStart;
                    }

                    UpdateTimeRangeStartAndNormalizedTimeRangeStartAndEndAtOnce(
                        value,
                        mNormalizedTimeRangeEnd,
                        containerValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the normalized time range end (0-1,000,000).
        /// </summary>
        public int? NormalizedTimeRangeEnd
        {
            get
            {
                return mNormalizedTimeRangeEnd;
            }

            set
            {
                if (mNormalizedTimeRangeEnd != value)
                {
                    // Same conversion as for the start. For example, with bounds 1000 and 5000,
                    // the value 250,000 gives an offset of 1000.
                    var containerValue = CalculateTimeValueFromNormalizedValue(
                        MeasurementStart,
                        MeasurementEnd,
                        value);
                    if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime && MeasurementStart != null)
                    {
                        containerValue = containerValue + MeasurementStart;
                    }

                    UpdateTimeRangeEndAndNormalizedTimeRangeStartAndEndAtOnce(
                        mNormalizedTimeRangeStart,
                        value,
                        containerValue);
                }
            }
        }

        /// <summary>
        /// Gets the measurement start.
        /// </summary>
        /// <value>
        /// The measurement start.
        /// </value>
        public long? MeasurementStart
        {
            get
            {
                // Sorted or wall-clock mode uses the real start, or the fallback of 1 when the
                // root source has none. Otherwise values count from 0.
                return ((OfflineSourceMergeMode == OfflineSourceMergeMode.Sorted) || (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)) ? mRootSource.MeasurementStart ?? FallbackMeasurementStart : (long?)0L;
            }
        }

        /// <summary>
        /// Gets the measurement end.
        /// </summary>
        public long? MeasurementEnd
        {
            get
            {
                if (mRootSource.MeasurementStart != null)
                {
                    if (mRootSource.LastTimeStamp != null)
                    {
                        // With unsorted sources in wall-clock mode, the last timestamp is treated
                        // as an offset and shifted by MeasurementStart.
                        if ((OfflineSourceMergeMode == OfflineSourceMergeMode.Unsorted) && (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime))
                        {
                            return mRootSource.LastTimeStamp.HasValue && MeasurementStart.HasValue ? (long?)mRootSource.LastTimeStamp + MeasurementStart : (long?)null;
                        }
                        else
                        {
                            return mRootSource.LastTimeStamp;
                        }
                    }
                }

                // With a start but no last timestamp, the fallback span is added to
                // MeasurementStart. With no root start at all, the fallback end is used.
                return mRootSource.MeasurementStart != null
                    ? MeasurementStart.HasValue ? (long?)MeasurementStart + (FallbackMeasurementEnd - FallbackMeasurementStart) : (long?)null
                    : FallbackMeasurementEnd;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the time up to the first event is skipped.
        /// </summary>
        public bool SkipTimeUpToFirstEvent
        {
            get
            {
                return mOfflineConfigDataModel.RootGroup.SkipTimeUpToFirstEvent;
            }

            set
            {
                // No change check is made, so every assignment notifies.
                mOfflineConfigDataModel.RootGroup.SkipTimeUpToFirstEvent = value;
                NotifyPropertyChanged(() => SkipTimeUpToFirstEvent);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a time range selection is allowed in the current state.
        /// </summary>
        public bool IsTimeRangeSelectionAllowed
        {
            get
            {
                return mIsTimeRangeSelectionAllowed;
            }

            private set
            {
                if (value != mIsTimeRangeSelectionAllowed)
                {
                    mIsTimeRangeSelectionAllowed = value;
                    NotifyPropertyChanged(() => IsTimeRangeSelectionAllowed);
                }   
            }
        }

        /// <summary>
        /// Gets a value indicating whether the wall clock time handling is allowed.
        /// </summary>
        public bool IsWallClockTimeHandlingAllowed
        {
            get
            {
                return mIsWallClockTimeHandlingAllowed;
            }

            private set
            {
                // Whenever the setter receives false, even if the flag is already false, the merge
                // mode is forced to Unsorted and wall-clock mode falls back to EntireRange.
                if (!value)
                {
                    OfflineSourceMergeMode = OfflineSourceMergeMode.Unsorted;
                    if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)
                    {
                        TimeRangeMode = TimeRangeMode.EntireRange;
                    }
                }

                if (value != mIsWallClockTimeHandlingAllowed)
                {
                    mIsWallClockTimeHandlingAllowed = value;
                    NotifyPropertyChanged(() => IsWallClockTimeHandlingAllowed);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is editable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return mIsEditable;
            }

            set
            {
                // Notifies on every assignment, including when the value is unchanged.
                mIsEditable = value;
                NotifyPropertyChanged(() => IsEditable);
            }
        }

        #region Private Methods

        /// <summary>
        /// A null model end means the range runs to the measurement end, so the normalized end is
        /// put at the top of the scale. The end is loaded before the start so that the start
        /// setter's comparison against the end has a value.
        /// </summary>
        private void InitializeWithModel()
        {
            if (mOfflineConfigDataModel.TimeRange.End == null)
            {
                NormalizedTimeRangeEnd = (int)NormalizedMaxValue;
            }
            else
            {
                TimeRangeEnd = mOfflineConfigDataModel.TimeRange.End.Time;
            }

            if (mOfflineConfigDataModel.TimeRange.Start == null)
            {
                NormalizedTimeRangeStart = 0;
            }
            else
            {
                TimeRangeStart = mOfflineConfigDataModel.TimeRange.Start.Time;
            }

            // May force the merge mode and time range mode when the root source has no measurement
            // start, so it runs before the allowance check and the normalized recomputation.
            IsWallClockTimeHandlingAllowed = mRootSource.MeasurementStart != null;

            UpdateIsTimeRangeSelectionAllowedViaDataModel(mOfflineConfigDataModel);

            // Recomputes the normalized values after any mode changes made above.
            UpdateNormalizedTimeRange();
            // Subscriptions are made only after the initial range has been written to the model.
            TrySubscribeDataModelChangeNotifications();
        }

        private void TrySubscribeDataModelChangeNotifications()
        {
            // A change in breakpoint offset mode can allow or forbid range selection.
            PropertyChangedHelper.TrySubscribe(() => mOfflineConfigDataModel.BreakpointOffsetMode, () =>
            {
                UpdateIsTimeRangeSelectionAllowedViaDataModel(mOfflineConfigDataModel);
            });

            PropertyChangedHelper.TrySubscribe(() => mRootSource.MeasurementStart, UpdateMeasurementStartDependentProperties);

            PropertyChangedHelper.TrySubscribe(() => mRootSource.LastTimeStamp, UpdateLatestTimeStampDependentProperties);

            // A model start that becomes null keeps the current view value; the setter's equality
            // check then makes the assignment a no-op.
            PropertyChangedHelper.TrySubscribe(() => mOfflineConfigDataModel.TimeRange.Start,
                () => TimeRangeStart = mOfflineConfigDataModel.TimeRange.Start != null ? mOfflineConfigDataModel.TimeRange.Start.Time : TimeRangeStart);

            PropertyChangedHelper.TrySubscribe(() => mOfflineConfigDataModel.TimeRange.End,
                () => TimeRangeEnd = mOfflineConfigDataModel.TimeRange.End != null ? mOfflineConfigDataModel.TimeRange.End.Time : TimeRangeEnd);
        }

        private void UpdateLatestTimeStampDependentProperties()
        {
            NotifyPropertyChanged(() => MeasurementEnd);
            
            // A model with no end has an open range, so the view's end follows the new measurement
            // end. The setter may write a time object into the model, so the model end is reset to
            // null afterwards to keep the range open.
            bool needsNewTimeRangeEnd = mOfflineConfigDataModel.TimeRange.End == null && MeasurementEnd != null;
            if ((needsNewTimeRangeEnd))
            {
                TimeRangeEnd = MeasurementEnd.Value;
                mOfflineConfigDataModel.TimeRange.End = null;
            }

            UpdateNormalizedTimeRange();
        }

        private void UpdateMeasurementStartDependentProperties()
        {
            // Without a root measurement start, the range start is reset to the fallback start.
            if (mRootSource.MeasurementStart == null)
            {
                TimeRangeStart = FallbackMeasurementStart;
            }

            // Clearing the flag may change the merge mode and time range mode, so the bounds are
            // notified and recomputed after it.
            IsWallClockTimeHandlingAllowed = mRootSource.MeasurementStart != null;

            NotifyPropertyChanged(() => MeasurementStart);
            UpdateNormalizedTimeRange();
        }

        /// <summary>
        /// Maps a range value onto the 0–1,000,000 scale and returns null when any input is null.
        /// For example, with Sorted bounds 1000 and 5000, the length is 4000, so the offset 2000
        /// maps to 500,000.
        /// </summary>
        private int? CalculateNormalizedTimeValueFromRelativeValue(long? measurementStart, long? lastTimeStamp, long? pointInMeasurement)
        {
            if ((measurementStart == null) || (lastTimeStamp == null) || (pointInMeasurement == null))
            {
                return null;
            }

            // In unsorted relative mode the start is 0, so the last timestamp alone is the length.
            var measurementLength = OfflineSourceMergeMode == OfflineSourceMergeMode.Sorted || TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime
                                    ? lastTimeStamp - measurementStart
                                    : lastTimeStamp;
                                
            // A zero length would divide by zero, so the result is 0.
            if (measurementLength == 0)
            {
                return 0;
            }

            // A value past the length is taken as absolute in wall-clock mode and shifted back by
            // the start; in other modes it is clamped to the length.
            if ((pointInMeasurement > measurementLength) && (pointInMeasurement != null))
            {
                pointInMeasurement = TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime
                                   ? (long?)pointInMeasurement - measurementStart
                                   : measurementLength;
            }

            if (pointInMeasurement < 0)
            {
                return 0;
            }

            // BigInteger keeps 1,000,000 times a large tick value from overflowing a long, and the
            // result is capped at the top of the scale.
            BigInteger normalizedValue = new BigInteger(NormalizedMaxValue) * new BigInteger((long)pointInMeasurement) / new BigInteger((long)measurementLength);
            return (int)((normalizedValue > NormalizedMaxValue) ? NormalizedMaxValue : normalizedValue);
        }

        /// <summary>
        /// Inverse of the normalized calculation. It returns an offset of length times value
        /// divided by 1,000,000, without adding the start. A zero length returns the start itself.
        /// </summary>
        private long? CalculateTimeValueFromNormalizedValue(long? measurementStart, long? measurementEnd, int? normalizedValue)
        {
            if (!measurementStart.HasValue || !measurementEnd.HasValue || !normalizedValue.HasValue)
            {
                return null;
            }

            if (normalizedValue.Value < 0 || normalizedValue.Value > NormalizedMaxValue)
            {
                throw new ArgumentOutOfRangeException(GeneralUtil.GetMemberName(() => normalizedValue));
            }

            var length = measurementEnd.Value - measurementStart.Value;
            if (length == 0)
            {
                return measurementStart.Value;
            }

            return (long)(new BigInteger(length) * new BigInteger(normalizedValue.Value) / new BigInteger(NormalizedMaxValue));
        }

        private void UpdateNormalizedTimeRange()
        {
            int? relativeStart = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, mTimeRangeStart);
            int? relativeEnd = CalculateNormalizedTimeValueFromRelativeValue(MeasurementStart, MeasurementEnd, mTimeRangeEnd);
            // EntireRange always covers the full scale, and an open model end keeps the normalized
            // end at the top.
            if (TimeRangeMode == TimeRangeMode.EntireRange)
            {
                relativeStart = 0;
                relativeEnd = (int)NormalizedMaxValue;
            }
            else if (mOfflineConfigDataModel.TimeRange.End == null)
            {
                relativeEnd = (int)NormalizedMaxValue;
            }

            UpdateNormalizedTimeRangeStartAndEndAtOnce(relativeStart, relativeEnd);
        }

        private void UpdateIsTimeRangeSelectionAllowedViaDataModel(IOfflineConfigDataModel dataModel)
        {
            // Selecting a range requires breakpoint offsets that are not absolute and at least one source.
            if (((dataModel.BreakpointOffsetMode != BreakpointHandlingMode.BreakAbsolute))
                && (((IOfflineSourceGroup)dataModel.RootGroup).OfflineSources.Any()))
            {
                IsTimeRangeSelectionAllowed = true;
            }
            else
            {
                IsTimeRangeSelectionAllowed = false;
            }
        }

        /// <summary>
        /// Stores both normalized values as given, without checks. In wall-clock mode the value is
        /// made absolute by adding MeasurementStart, or the fallback start, but only when the sum
        /// does not pass MeasurementEnd. For example, with bounds 1000 and 5000, the value 300
        /// becomes 1300, while 4500 is kept because 5500 passes the end. The model's Start becomes
        /// null when the value is null.
        /// </summary>
        private void UpdateTimeRangeStartAndNormalizedTimeRangeStartAndEndAtOnce(
            int? normalizedTimeRangeStart, 
            int? normalizedTimeRangeEnd,
            long? timeRangeStart)
        {
            mNormalizedTimeRangeEnd = normalizedTimeRangeEnd;
            mNormalizedTimeRangeStart = normalizedTimeRangeStart;
            var timeMode = TimeMode.Relative;
            if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)
            {
                var convertedT0Above1 = (MeasurementStart.HasValue ? MeasurementStart.Value : FallbackMeasurementStart) 
                                        + (timeRangeStart.HasValue ? timeRangeStart.Value : 0L);
                if (MeasurementEnd.HasValue)        
                {
                    if (convertedT0Above1 <= MeasurementEnd.Value)
                    {
                        timeRangeStart = convertedT0Above1;
                    }
                }

                timeMode = TimeMode.Absolute;
            }

            mTimeRangeStart = timeRangeStart;
            mOfflineConfigDataModel.TimeRange.Start = timeRangeStart != null ? mTimeObjectFactory.CreateTimeObject(timeRangeStart.Value, timeMode) : null;

            // Any of the four values may have changed, so all of them are notified.
            NotifyPropertyChanged(() => NormalizedTimeRangeEnd);
            NotifyPropertyChanged(() => NormalizedTimeRangeStart);
            NotifyPropertyChanged(() => TimeRangeEnd);
            NotifyPropertyChanged(() => TimeRangeStart);
        }

        /// <summary>
        /// Mirror of the start helper for the end. It also leaves the model end null when the
        /// normalized end is at the top of the scale and the measurement end is known, so the range
        /// stays open and later follows new last timestamps.
        /// </summary>
        private void UpdateTimeRangeEndAndNormalizedTimeRangeStartAndEndAtOnce(
            int? normalizedTimeRangeStart,
            int? normalizedTimeRangeEnd,
            long? timeRangeEnd)
        {
            mNormalizedTimeRangeEnd = normalizedTimeRangeEnd;
            mNormalizedTimeRangeStart = normalizedTimeRangeStart;
            var timeMode = TimeMode.Relative;
            if (TimeRangeMode == TimeRangeMode.RangeSpecifiedByWallclockTime)
            {
                var convertedT1Above1 = (MeasurementStart.HasValue ? MeasurementStart.Value : FallbackMeasurementStart) + (timeRangeEnd.HasValue ? timeRangeEnd.Value : 0L);
                if (MeasurementEnd.HasValue && convertedT1Above1 <= MeasurementEnd.Value)
                {
                    timeRangeEnd = convertedT1Above1;
                }

                timeMode = TimeMode.Absolute;
            }

            mTimeRangeEnd = timeRangeEnd;
            if ((normalizedTimeRangeEnd == NormalizedMaxValue) && (MeasurementEnd != null))
            {
                mOfflineConfigDataModel.TimeRange.End = null;
            }
            else
            {
                mOfflineConfigDataModel.TimeRange.End = timeRangeEnd != null ? mTimeObjectFactory.CreateTimeObject(timeRangeEnd.Value, timeMode) : null;
            }

            NotifyPropertyChanged(() => NormalizedTimeRangeEnd);
            NotifyPropertyChanged(() => NormalizedTimeRangeStart);
            NotifyPropertyChanged(() => TimeRangeEnd);
            NotifyPropertyChanged(() => TimeRangeStart);
        }

        /// <summary>
        /// Touches only the normalized fields; the range values and the model stay as they are.
        /// </summary>
        private void UpdateNormalizedTimeRangeStartAndEndAtOnce(int? normalizedTimeRangeStart, int? normalizedTimeRangeEnd)
        {
            mNormalizedTimeRangeEnd = normalizedTimeRangeEnd;
            mNormalizedTimeRangeStart = normalizedTimeRangeStart;
            
            NotifyPropertyChanged(() => NormalizedTimeRangeEnd);
            NotifyPropertyChanged(() => NormalizedTimeRangeStart);
        }

        #endregion
    }
}
