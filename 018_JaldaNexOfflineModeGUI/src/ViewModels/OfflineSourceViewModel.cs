/*
 * Presents one offline source as a list row. The file name, target assignment and active flag come
 * straight from the source model. The remaining columns are formatted from a metadata object that
 * stays null until it is assigned, and until then they read as null, with ChannelInfos and
 * MiscData as empty sequences. Change events from the model are forwarded as property-change
 * notifications. Assigning Metadata raises one notification for every column derived from it, so
 * all of them redraw together. A row can sit under a group row through ParentId, and GroupName
 * takes its text from there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Shows one offline source in the list: its name, its metadata once read, its target and
    /// whether it is active.
    /// </summary>
    internal class OfflineSourceViewModel : ViewModelBase, IOfflineSourceViewModel
    {
        public OfflineSourceViewModel(IOfflineSource offlineSourceModel, IGuiStrings guiStringReader)
        {
            // The model is required because every state and target property reads through it. The
            // string reader may be null, in which case FileCreatorId falls back to the raw id.
            if (offlineSourceModel == null)
            {
                throw new ArgumentNullException("offlineSourceModel");
            }

            Model = offlineSourceModel;
            mGuiStrings = guiStringReader;
            Model.IsActiveChanged += (sender, e) => NotifyPropertyChanged(() => IsActive);
            // DisplayTargetId only mirrors CurrentTargetId, so a target change must be announced
            // under both names.
            Model.CurrentTargetsChanged += (sender, e) =>
            {
                NotifyPropertyChanged(() => CurrentTargetId);
                NotifyPropertyChanged(() => DisplayTargetId);
            };
        }

        #region IOfflineSourceViewModel

        public virtual string FileTitle
        {
            get { return Model.DisplayName ?? string.Empty; }
        }

        public string FileName
        {
            get { return Model.FullName; }
        }

        public string MeasurementStart
        {
            get { return FormatDate(mMetadata != null ? mMetadata.MeasurementStart : null); }
        }

        public string MeasurementEnd
        {
            // The end shown is the metadata's last time stamp. Both dates use the current
            // culture's general date-and-time pattern "G", or null when a date is absent.
            get { return FormatDate(mMetadata != null ? mMetadata.LastTimeStamp : null); }
        }

        public virtual string FormatShortName
        {
            get { return string.Empty; }
        }

        public string FileFormat
        {
            get { return mMetadata != null ? mMetadata.FormatName : null; }
        }

        public string FileCreatorId
        {
            get
            {
                if (mMetadata == null)
                {
                    return null;
                }

                string text;
                // The looked-up text is used as a format string, with the creator version as its
                // {0} argument. If no reader is set or the id has no text, the id's own ToString
                // is shown instead.
                if (mGuiStrings != null && mGuiStrings.TryGetString(mMetadata.CreatorApplicationId, out text))
                {
                    return string.Format(CultureInfo.CurrentCulture, text, mMetadata.CreatorApplicationVersion);
                }

                return mMetadata.CreatorApplicationId.ToString();
            }
        }

        public string NumberOfObjects
        {
            // N0 groups the count without decimals, so 1234567 becomes 1,234,567 under an English
            // culture.
            get { return mMetadata != null && mMetadata.NumberOfEvents.HasValue ? mMetadata.NumberOfEvents.Value.ToString("N0", CultureInfo.CurrentCulture) : null; }
        }

        public string FileSize
        {
            get { return mMetadata != null ? FormatSize(mMetadata.FileSize) : null; }
        }

        public string UncompressedSize
        {
            get { return mMetadata != null && mMetadata.UncompressedFileSize.HasValue ? FormatSize(mMetadata.UncompressedFileSize.Value) : null; }
        }

        public bool IsInvalid
        {
            get { return mIsInvalid; }
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                mIsInvalid = value;
                NotifyPropertyChanged(() => IsInvalid);
            }
        }

        public string FormatVersion
        {
            get { return mMetadata != null && mMetadata.FormatVersion != null ? mMetadata.FormatVersion.ToString() : null; }
        }

        public string CreatorApplicationName
        {
            get { return mMetadata != null ? mMetadata.CreatorApplicationName : null; }
        }

        public string CreatorApplicationVersion
        {
            get { return mMetadata != null && mMetadata.CreatorApplicationVersion != null ? mMetadata.CreatorApplicationVersion.ToString() : null; }
        }

        public string CreatorUserName
        {
            get { return mMetadata != null ? mMetadata.CreatorUserName : null; }
        }

        public bool? IsCompressed
        {
            get { return mMetadata != null ? mMetadata.IsCompressed : null; }
        }

        public string Comment
        {
            get { return mMetadata != null ? mMetadata.Comment : null; }
        }

        public IEnumerable<IChannelInfoViewModel> ChannelInfos
        {
            get
            {
                if (mMetadata == null || mMetadata.ChannelInfos == null)
                {
                    return Enumerable.Empty<IChannelInfoViewModel>();
                }

                // A new list of new channel view models is built on every read, so two reads never
                // return the same objects.
                return mMetadata.ChannelInfos.Select(channel => (IChannelInfoViewModel)new ChannelInfoViewModel(channel)).ToList();
            }
        }

        public ISplittingInfo FileSplittingInfo
        {
            get { return mMetadata != null ? mMetadata.FileSplittingInfo : null; }
        }

        public IEnumerable<Tuple<string, string>> MiscData
        {
            // Turns the misc data tree into key/value pairs. No metadata or no tree gives an empty
            // sequence.
            get { return Flatten(mMetadata != null ? mMetadata.MiscData : null); }
        }

        public string GroupName
        {
            // For a group row this is the first child's GroupId, or that child's file title when
            // it has none.
            get { return ParentId != null ? ParentId.FileTitle : null; }
        }

        public string RecorderId
        {
            get { return FileSplittingInfo != null ? FileSplittingInfo.RecorderId : null; }
        }

        public string IndexField
        {
            get { return FileSplittingInfo != null && FileSplittingInfo.IndexField.HasValue ? FileSplittingInfo.IndexField.Value.ToString(CultureInfo.CurrentCulture) : null; }
        }

        public IOfflineSource Model { get; private set; }

        /// <summary>
        /// The first target the source is assigned to; setting it replaces the assignment (null or
        /// empty removes it).
        /// </summary>
        public string CurrentTargetId
        {
            // Only the first of the model's target ids is shown, and null when there is none.
            get { return Model.CurrentTargetIds.FirstOrDefault(); }
            set
            {
                // An unchanged value returns early, so no notifications are raised.
                if (value == CurrentTargetId)
                {
                    return;
                }

                // Clearing first replaces every assigned target, not only the first one. At most
                // one target remains afterwards.
                Model.CurrentTargetIds.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    Model.CurrentTargetIds.Add(value);
                }

                NotifyPropertyChanged(() => CurrentTargetId);
                NotifyPropertyChanged(() => DisplayTargetId);
            }
        }

        public string DisplayTargetId
        {
            get { return CurrentTargetId; }
            set { CurrentTargetId = value; }
        }

        public IOfflineSourceMetadata Metadata
        {
            get { return mMetadata; }
            set
            {
                // GroupName is not in the notified list because it depends on the parent row, not
                // on the metadata.
                mMetadata = value;
                // Each shown value is reported by name: a list of these rows takes an empty name
                // for a reset of the whole list.
                foreach (string name in MetadataPropertyNames)
                {
                    NotifyPropertyChanged(name);
                }
            }
        }

        /// <summary>
        /// The tree list key of this row: the view model itself.
        /// </summary>
        public IOfflineSourceViewModel Id
        {
            get { return this; }
        }

        /// <summary>
        /// The group row this row is shown under, or null at the top level.
        /// </summary>
        public IOfflineSourceViewModel ParentId { get; set; }

        public string GroupId
        {
            get { return FileSplittingInfo != null ? FileSplittingInfo.GroupId : null; }
        }

        public virtual bool? IsActive
        {
            get { return Model.IsActive; }
            set
            {
                // Null is ignored, as is a value equal to the model's. Only a real change reaches
                // the model and raises a notification, so a group set to null leaves rows of this
                // type unchanged.
                if (value.HasValue && value.Value != Model.IsActive)
                {
                    Model.IsActive = value.Value;
                    NotifyPropertyChanged(() => IsActive);
                }
            }
        }

        #endregion

        internal static IEnumerable<Tuple<string, string>> Flatten(IHierarchicalKeyValuePair root)
        {
            // Walks depth-first, each child before its own descendants, and leaves out the root's
            // own pair. For example, a root with children A (holding A1) and B gives A, A1, B. A
            // null Children list counts as empty.
            var result = new List<Tuple<string, string>>();
            if (root == null)
            {
                return result;
            }

            foreach (IHierarchicalKeyValuePair child in root.Children ?? new List<IHierarchicalKeyValuePair>())
            {
                result.Add(Tuple.Create(child.Key, child.Value));
                result.AddRange(Flatten(child));
            }

            return result;
        }

        private static string FormatDate(DateTime? date)
        {
            return date.HasValue ? date.Value.ToString("G", CultureInfo.CurrentCulture) : null;
        }

        private static string FormatSize(long size)
        {
            // Rounds up to whole kilobytes of 1024 bytes: 0 gives 0 KB, 1 and 1024 give 1 KB, and
            // 1025 gives 2 KB. N0 adds group separators.
            return string.Format(CultureInfo.CurrentCulture, "{0:N0} KB", (size + 1023) / 1024);
        }

        /// <summary>
        /// Names raised when Metadata is assigned. A new column derived from the metadata must be
        /// added here, or it keeps showing its old value after the metadata changes.
        /// </summary>
        private static readonly string[] MetadataPropertyNames =
        {
            "Metadata", "MeasurementStart", "MeasurementEnd", "FileFormat", "FileCreatorId", "NumberOfObjects", "FileSize",
            "UncompressedSize", "FormatVersion", "CreatorApplicationName", "CreatorApplicationVersion", "CreatorUserName",
            "IsCompressed", "Comment", "ChannelInfos", "FileSplittingInfo", "MiscData", "RecorderId", "IndexField", "GroupId"
        };

        private readonly IGuiStrings mGuiStrings;
        /// <summary>
        /// Null until assigned, and every metadata-derived getter checks it first.
        /// </summary>
        private IOfflineSourceMetadata mMetadata;
        private bool mIsInvalid;
    }
}
