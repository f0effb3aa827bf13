using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// The data of the offline mode: the sources (root group with its time range and channel
    /// mappings), the merge mode, the time range mode and the break settings.
    /// </summary>
    internal class OfflineConfigDataModel : IOfflineConfigDataModel, IBreakAtTimeProvider, ITimeRangeModeProvider, INotifyPropertyChanged
    {
        public OfflineConfigDataModel(IOfflineSourceRootGroup rootGroup)
        {
            mRootGroup = rootGroup;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IOfflineSourceRootGroup RootGroup
        {
            get { return mRootGroup; }
            set
            {
                mRootGroup = value;
                OnPropertyChanged("RootGroup");
                OnPropertyChanged("TimeRange");
                OnPropertyChanged("ChannelMappings");
            }
        }

        public OfflineSourceMergeMode OfflineSourceMergeMode
        {
            get { return mOfflineSourceMergeMode; }
            set
            {
                mOfflineSourceMergeMode = value;
                // The root group counts its sources' times in the mode the sources are merged in.
                if (mRootGroup != null)
                {
                    mRootGroup.MergeMode = value;
                }
                OnPropertyChanged("OfflineSourceMergeMode");
            }
        }

        /// <summary>
        /// The time range is kept by the root group.
        /// </summary>
        public ISingleTimeRangeSelection TimeRange
        {
            get { return mRootGroup as ISingleTimeRangeSelection; }
        }

        public TimeRangeMode TimeRangeMode
        {
            get { return mTimeRangeMode; }
            set
            {
                mTimeRangeMode = value;
                OnPropertyChanged("TimeRangeMode");
            }
        }

        public bool BreakOnCondition
        {
            get { return mBreakOnCondition; }
            set
            {
                mBreakOnCondition = value;
                OnPropertyChanged("BreakOnCondition");
            }
        }

        /// <summary>
        /// The channel mappings are kept by the root group.
        /// </summary>
        public IList<IChannelMapping> ChannelMappings
        {
            get
            {
                var provider = mRootGroup as IChannelMappingProvider;
                return provider != null ? provider.ChannelMappings : null;
            }
        }

        public TimeSpan BreakpointOffset
        {
            get { return mBreakpointOffset; }
            set
            {
                mBreakpointOffset = value;
                OnPropertyChanged("BreakpointOffset");
            }
        }

        public BreakpointHandlingMode BreakpointOffsetMode
        {
            get { return mBreakpointOffsetMode; }
            set
            {
                mBreakpointOffsetMode = value;
                OnPropertyChanged("BreakpointOffsetMode");
            }
        }

        /// <summary>
        /// Drops a time range that starts before the earliest measurement start of the sources, as
        /// long as the range is given in wall clock time.
        /// </summary>
        public void UpdateEarliestMeasurementTimeAndUpdateTimeRangeIfAppropriate()
        {
            OnPropertyChanged("RootGroup");
            if (TimeRange == null || mRootGroup.MeasurementStart == null || mTimeRangeMode != TimeRangeMode.RangeSpecifiedByWallclockTime)
            {
                return;
            }

            if (TimeRange.Start != null && TimeRange.Start.Time < mRootGroup.MeasurementStart.Value)
            {
                TimeRange.Start = null;
            }
        }

        public IOfflineConfigDataModel DeepClone()
        {
            var rootGroup = mRootGroup != null ? mRootGroup.DeepClone() : null;
            var clone = new OfflineConfigDataModel(rootGroup)
            {
                OfflineSourceMergeMode = OfflineSourceMergeMode,
                TimeRangeMode = TimeRangeMode,
                BreakOnCondition = BreakOnCondition,
                BreakpointOffset = BreakpointOffset,
                BreakpointOffsetMode = BreakpointOffsetMode
            };
            return clone;
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private IOfflineSourceRootGroup mRootGroup;
        private OfflineSourceMergeMode mOfflineSourceMergeMode;
        private TimeRangeMode mTimeRangeMode;
        private bool mBreakOnCondition;
        private TimeSpan mBreakpointOffset;
        private BreakpointHandlingMode mBreakpointOffsetMode;
    }
}
