using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Specialized;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using Vector.WinFormsMvvm;

namespace  JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// Offline source group
    /// </summary>
    internal class OfflineSourceGroup : IOfflineSourceGroup, IChannelMappingProvider, ISingleTimeRangeSelection
    {
        # region Fields

        /// <summary>
        /// <see cref="OfflineSourceMergeMode"/> mode used by the offline sources within this group
        /// </summary>
        private OfflineSourceMergeMode mMergeMode;

        /// <summary>
        /// Offline sources within this group
        /// </summary>
        private readonly IList<IOfflineSource> mOfflineSources;

        /// <summary>
        /// Stores the value of the MeasurementStart property.
        /// </summary>
        private long? mMeasurementStart;

        /// <summary>
        /// Stores the value of the LastTimeStamp property.
        /// </summary>
        private long? mLastTimeStamp;

        /// <summary>
        /// Stores the value of the IsActive property.
        /// </summary>
        private bool mIsActive;

        /// <summary>
        /// Event that is fired when the collection of current targets of this source has changed.
        /// </summary>
        private NotifyCollectionChangedEventHandler mCurrentTargetsChanged;

        /// <summary>
        /// Event that is fired when the <see cref="IsActive"/> flag is changing.
        /// </summary>
        private EventHandler mIsActiveChanged;

        /// <summary>
        /// The channel mappings
        /// </summary>
        private IList<IChannelMapping> mChannelMappings = new ObservableCollection<IChannelMapping>();

        /// <summary>
        /// Start <see cref="ITimeObject"/>
        /// </summary>
        private ITimeObject mStart;

        /// <summary>
        /// End <see cref="ITimeObject"/>
        /// </summary>
        private ITimeObject mEnd;

        /// <summary>
        /// Event that is fired when a property has changed.
        /// </summary>
        private PropertyChangedEventHandler mPropertyChanged;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineSourceGroup"/> class.
        /// </summary>
        /// <param name="offlineSources">The offline sources.</param>
        /// <param name="id">optional: If set, this id is used; otherwise a new id is generated</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineSources"/>
        /// </exception>
        public OfflineSourceGroup(IEnumerable<IOfflineSource> offlineSources, string id = null)
        {
            mOfflineSources = new ObservableCollection<IOfflineSource>();

            // Any enumerable that is not an IList<IOfflineSource> is rejected as if it were null,
            // so lazy LINQ queries must be materialized first.
            var offlineSouceList = offlineSources as IList<IOfflineSource>;
            if (offlineSouceList == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSources));
            }

            foreach (var source in offlineSouceList)
            {
                Add(source);
            }

            // The id is assigned after all sources are added. A null, empty or whitespace id gets
            // a new GUID string.
            Id = string.IsNullOrWhiteSpace(id) ? Guid.NewGuid().ToString() : id;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Adds the specified offline source.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/>
        /// </exception>
        public void Add(IOfflineSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            // Target changes of every source are forwarded as changes of the group.
            source.CurrentTargetsChanged += RaiseCurrentTargetsChanged;
            // A change of a source's start is reported as a change of the group's
            // MeasurementStart.
            PropertyChangedHelper.TrySubscribe(() => source.MeasurementStart, () => NotifyPropertyChanged(() => MeasurementStart));
            mOfflineSources.Add(source);
        }

        /// <summary>
        /// Removes the specified offline source.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/>
        /// </exception>
        public bool Remove(IOfflineSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            // The handler is detached even when the source is not in the group, in which case
            // false is returned.
            source.CurrentTargetsChanged -= RaiseCurrentTargetsChanged;
            return mOfflineSources.Remove(source);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets or sets the merge mode used by the offline sources within this group.
        /// </summary>
        public OfflineSourceMergeMode MergeMode
        {
            get { return mMergeMode; }
            set
            {
                mMergeMode = value;
                // Stored last time stamps may be absolute or relative to each source's start,
                // depending on the mode. Clearing it makes the next read recompute everything
                // under the new mode.
                mLastTimeStamp = null;
                NotifyPropertyChanged(() => MergeMode);
            }
        }

        /// <summary>
        /// Gets the offline sources within this group.
        /// </summary>
        public IEnumerable<IOfflineSource> OfflineSources { get { return mOfflineSources; } }

        #endregion Properties

        #region IOfflineSource Implementation

        public IOfflineSource DeepClone()
        {
            // ToList both forces cloning of every source now and gives the constructor the IList
            // it requires. The clone keeps the same Id.
            var sourceClones = mOfflineSources.Select(source => source.DeepClone()).ToList();
            var clone = new OfflineSourceGroup(sourceClones, Id);
            InitCloneGroupProperties(clone);
            return clone;
        }

        /// <summary>
        /// Returns the currently supported target ids. These can be single channel and/or network targets.
        /// </summary>
        /// <value>
        /// The supported target ids.
        /// </value>
        public IList<string> CurrentTargetIds { get { return GetTargetIdsFromSources(); } }

        /// <summary>
        /// Unique id that identifies this source
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FullName {
            get
            {
                // The first source stands for the whole group. An empty group yields an empty
                // string.
                return mOfflineSources == null || mOfflineSources.Count <= 0 ? string.Empty : mOfflineSources[0].FullName;
            }
        }

        /// <summary>
        /// Name that is displayed in GUI lists (e.g. measurement setup lists)
        /// </summary>
        public string DisplayName {
            get
            {
                // The first source stands for the whole group. An empty group yields an empty
                // string.
                return mOfflineSources == null || mOfflineSources.Count <= 0 ? string.Empty : mOfflineSources[0].DisplayName;
            }
        }

        /// <summary>
        /// Measurement start (as unix epoch in nanoseconds).
        /// </summary>
        public long? MeasurementStart {
            get
            {
                // Reading this property may update the stored start. The result is the earliest
                // start among the sources and the stored value, or null if all are null.
                var tmp = GetMeasurementStartFromSources();
                return tmp ?? mMeasurementStart;
            }
            set
            {
                mMeasurementStart = value;
                NotifyPropertyChanged(() => MeasurementStart);
            }
        }

        /// <summary>
        /// Last time stamp (as unix epoch in nanoseconds)
        /// </summary>
        public long? LastTimeStamp
        {
            get
            {
                // Reading this property may update the stored value. The result is the largest
                // candidate among the sources and the stored value.
                var tmp = GetLastTimeStampFromSources();
                return tmp ?? mLastTimeStamp;
            }
            set
            {
                mLastTimeStamp = value;
                NotifyPropertyChanged(() => LastTimeStamp);
            }
        }

        /// <summary>
        /// Gets or sets a flag which indicates if the source is activated.
        /// </summary>
        /// <value>
        /// The is active flag.
        /// </value>
        public bool IsActive
        {
            get { return mIsActive; }
            set
            {
                // Both notifications fire on every assignment, even when the value does not
                // change.
                mIsActive = value;
                NotifyPropertyChanged(() => IsActive);
                RaiseIsActiveChanged();
            }
        }

        /// <summary>
        /// Raises the IsActiveChanged event.
        /// </summary>
        private void RaiseIsActiveChanged()
        {
            if (mIsActiveChanged != null)
                mIsActiveChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event that is raised when the collection of current targets of this source has changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CurrentTargetsChanged
        {
            add { mCurrentTargetsChanged += value; }
            remove { mCurrentTargetsChanged -= value; }
        }

        /// <summary>
        /// Event that is raised when the <see cref="IsActive"/> flag has changed.
        /// </summary>
        public event EventHandler IsActiveChanged
        {
            add { mIsActiveChanged += value; }
            remove { mIsActiveChanged -= value; }
        }

        #endregion IOfflineSource Implementation

        #region IOfflineSourceGroup Implementation

        public IList<IChannelMapping> ChannelMappings
        {
            get { return mChannelMappings; }
            set
            {
                // The whole collection is replaced, so anyone holding the old list no longer sees
                // this group's mappings.
                mChannelMappings = value;
                NotifyPropertyChanged(() => ChannelMappings);
            }
        }

        #region Implementation of ISingleTimeRangeSelection

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>
        /// The start.
        /// </value>
        public ITimeObject Start
        {
            get { return mStart; }
            set
            {
                // On this interface type, == compares references. Assigning the same instance
                // raises no notification, while an equal but distinct instance does.
                if (value == mStart)
                    return;
                mStart = value;
                NotifyPropertyChanged(() => Start);
            }
        }

        /// <summary>
        /// Gets or sets the end.
        /// </summary>
        /// <value>
        /// The end.
        /// </value>
        public ITimeObject End
        {
            get { return mEnd; }
            set
            {
                if (value == mEnd)
                    return;
                mEnd = value;
                NotifyPropertyChanged(() => End);
            }
        }

        #endregion Implementation of ISingleTimeRangeSelection
        
        #endregion IOfflineSourceGroup Implementation

        #region IDeepCloneable

        /// <summary>
        /// DeepClone always creates an OfflineSourceGroup, so this cast cannot fail.
        /// </summary>
        IOfflineSourceGroup JaldaNex.IDeepCloneable<IOfflineSourceGroup>.DeepClone()
        {
            return (IOfflineSourceGroup)DeepClone();
        }

        #endregion IDeepCloneable

        #region Calculation Helpers

        /// <summary>
        /// Raises the CurrentTargetsChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void RaiseCurrentTargetsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The group becomes the sender, but the source's event arguments are passed on
            // unchanged.
            if (mCurrentTargetsChanged != null)
                mCurrentTargetsChanged(this, e);
        }

        /// <summary>
        /// Gets the current target ids from offline sources.
        /// </summary>
        private IList<string> GetTargetIdsFromSources()
        {
            var targetIds = new List<string>();
            foreach (var offlineSource in OfflineSources)
            {
                targetIds.AddRange(offlineSource.CurrentTargetIds);
            }
            // The same target may be offered by several sources, so duplicates are removed.
            return targetIds.Distinct().ToList();
        }

        /// <summary>
        /// Updates the measurement start with the calculated value of all offline source measurement starts.
        /// </summary>
        private long? GetMeasurementStartFromSources()
        {
            // The stored start is both the seed and the result and only ever decreases. A value
            // set through the setter wins over any later source start. Example: stored 100 and
            // sources 150 and 120 give 100. Null source starts are skipped once a value exists.
            foreach (var offlineSource in OfflineSources)
            {
                if (mMeasurementStart == null)
                {
                    mMeasurementStart = offlineSource.MeasurementStart;
                }
                else if (offlineSource.MeasurementStart != null && offlineSource.MeasurementStart < mMeasurementStart)
                {
                    mMeasurementStart = offlineSource.MeasurementStart;
                }
            }

            return mMeasurementStart;
        }

        /// <summary>
        /// Updates the last time stamp with the calculated value of all offline source last time stamps.
        /// </summary>
        private long? GetLastTimeStampFromSources()
        {
            foreach (var offlineSource in OfflineSources)
            {
                long? potentialNewLastTimeStamp = null;

                if (mLastTimeStamp == null)
                {
                    potentialNewLastTimeStamp = offlineSource.LastTimeStamp;
                }
                else if (offlineSource.LastTimeStamp != null)
                {
                    potentialNewLastTimeStamp = offlineSource.LastTimeStamp;
                }

                // In synchronized mode a source counts with its duration rather than its absolute
                // end. Example: A starts at 1000 and ends at 5000, so it counts as 4000. B starts
                // at 2000 and ends at 4500, so it counts as 2500. The result is 4000, where
                // unsynchronized mode would give 5000. A source without a start keeps its absolute
                // value.
                if (MergeMode == OfflineSourceMergeMode.TimeStampSynchronized && offlineSource.MeasurementStart != null
                    && potentialNewLastTimeStamp != null)
                {
                    potentialNewLastTimeStamp = offlineSource.LastTimeStamp - offlineSource.MeasurementStart;
                }

                // The stored value only grows. A null candidate never replaces a non-null value,
                // and removing a source does not lower the result. Only setting MergeMode or
                // LastTimeStamp replaces it.
                if (mLastTimeStamp != null && !(potentialNewLastTimeStamp > mLastTimeStamp))
                {
                    continue;
                }

                mLastTimeStamp = potentialNewLastTimeStamp;
            }

            return mLastTimeStamp;
        }

        #endregion Calculation Helpers

        # region Clone Helpers

        protected void InitCloneGroupProperties(IOfflineSourceGroup clone)
        {
            var channelMappingProvider = clone as IChannelMappingProvider;

            if (channelMappingProvider != null)
            {
                foreach (var channelMapping in ChannelMappings)
                {
                    // Mappings are deep-cloned and appended to the clone's existing collection, so
                    // the two groups never share mapping objects.
                    channelMappingProvider.ChannelMappings.Add(channelMapping.DeepClone());
                }
            }

            var singleTimeRangeSelection = clone as ISingleTimeRangeSelection;
            if (singleTimeRangeSelection != null)
            {
                // The selected range is deep-cloned so that editing it on the clone leaves this
                // group unchanged. A null bound stays null.
                singleTimeRangeSelection.Start = Start != null ? Start.DeepClone() : null;
                singleTimeRangeSelection.End = End != null ? End.DeepClone() : null;
            }

            // We don't have to initialize offline sources as they will be initialized by the DeepClone.

            clone.MeasurementStart = MeasurementStart;
            // MergeMode must be set before LastTimeStamp, because the MergeMode setter clears the
            // stored last time stamp. The reverse order would discard the copied value.
            clone.MergeMode = MergeMode;
            clone.LastTimeStamp = LastTimeStamp;
        }

        # endregion Clone Helpers

        #region INotifyPropertyChanged

        /// <summary>
        /// Event that is fired when a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { mPropertyChanged += value; }
            remove { mPropertyChanged -= value; }
        }

        /// <summary>
        /// Handles property changed notification for properties from this (parent) class.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Copying the handler keeps an unsubscribe between the check and the call from causing
            // a null invocation.
            var handler = mPropertyChanged;
            if (handler != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }

        /// <summary>
        /// Handles property changed notification for properties from this (parent) class.
        /// </summary>
        protected void NotifyPropertyChanged(Expression<Func<object>> propertyExpression)
        {
            var propertyName = GeneralUtil.GetMemberName(propertyExpression);
            NotifyPropertyChanged(propertyName);
        }

        #endregion INotifyPropertyChanged
    }
}
