/*
 * Holds the metadata that several offline source rows share, for display. Every value is a plain
 * auto-property filled in by whoever builds the instance. The setters raise no change
 * notification, so a bound view only sees values that were set before binding or after an explicit
 * refresh. FileTitle and IsActive are virtual, so a derived class can compute them instead.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Shows the metadata several rows have in common; each property is set from outside.
    /// </summary>
    internal class AggregatedOfflineSourceViewModel : ViewModelBase, IOfflineSourceViewModel
    {
        public virtual string FileTitle { get; set; }
        public string FileName { get; set; }
        public string MeasurementStart { get; set; }
        public string MeasurementEnd { get; set; }
        public string FormatShortName { get; set; }
        public string FileFormat { get; set; }
        public string FileCreatorId { get; set; }
        public string NumberOfObjects { get; set; }
        public string FileSize { get; set; }
        public string UncompressedSize { get; set; }
        public bool IsInvalid { get; set; }
        public string FormatVersion { get; set; }
        public string CreatorApplicationName { get; set; }
        public string CreatorApplicationVersion { get; set; }
        public string CreatorUserName { get; set; }
        public bool? IsCompressed { get; set; }
        public string Comment { get; set; }
        public IEnumerable<IChannelInfoViewModel> ChannelInfos { get; set; }
        public ISplittingInfo FileSplittingInfo { get; set; }
        public IEnumerable<Tuple<string, string>> MiscData { get; set; }
        public string GroupName { get; set; }
        public string RecorderId { get; set; }
        public string IndexField { get; set; }
        public IOfflineSource Model { get; set; }
        public string CurrentTargetId { get; set; }
        public string DisplayTargetId { get; set; }
        public IOfflineSourceMetadata Metadata { get; set; }

        public IOfflineSourceViewModel Id
        {
            // The view model is its own identity, so rows are told apart by reference.
            get { return this; }
        }

        /// <summary>
        /// Stays null unless a caller assigns a parent row.
        /// </summary>
        public IOfflineSourceViewModel ParentId { get; set; }
        public string GroupId { get; set; }
        public virtual bool? IsActive { get; set; }
    }
}
