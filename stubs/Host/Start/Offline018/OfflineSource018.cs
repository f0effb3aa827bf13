// Host stand-in for part 018: the host's offline source (a file, or an image sequence folder) that the host replays; it
// keeps its targets, its active flag and its times. The kinds are LogFileSource018, VideoSource018 and
// ImageSequenceSource018.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public abstract class OfflineSource018 : IOfflineSource
    {
        protected OfflineSource018(string fileName, string id)
        {
            FileName = fileName;
            Id = id ?? Guid.NewGuid().ToString();
            mTargetIds.CollectionChanged += (sender, e) => CurrentTargetsChanged?.Invoke(this, e);
        }

        protected OfflineSource018(string directoryName, string pattern, string id)
            : this(Path.Combine(directoryName, pattern), id)
        {
            DirectoryName = directoryName;
            Pattern = pattern;
        }

        public string FileName { get; }

        public string DirectoryName { get; }

        public string Pattern { get; }

        public string Id { get; }

        public string FullName
        {
            get { return DirectoryName ?? FileName; }
        }

        public string DisplayName
        {
            get { return Path.GetFileName(FileName); }
        }

        public long? MeasurementStart { get; set; }

        public long? LastTimeStamp { get; set; }

        public bool IsActive
        {
            get { return mIsActive; }
            set
            {
                if (mIsActive != value)
                {
                    mIsActive = value;
                    IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public IList<string> CurrentTargetIds
        {
            get { return mTargetIds; }
        }

        public event NotifyCollectionChangedEventHandler CurrentTargetsChanged;

        public event EventHandler IsActiveChanged;

        public IOfflineSource DeepClone()
        {
            OfflineSource018 clone = CreateClone();
            clone.IsActive = IsActive;
            clone.MeasurementStart = MeasurementStart;
            clone.LastTimeStamp = LastTimeStamp;
            foreach (string target in mTargetIds)
            {
                clone.CurrentTargetIds.Add(target);
            }
            return clone;
        }

        protected abstract OfflineSource018 CreateClone();

        public override string ToString()
        {
            return FullName;
        }

        private readonly ObservableCollection<string> mTargetIds = new ObservableCollection<string>();
        private bool mIsActive = true;
    }
}
