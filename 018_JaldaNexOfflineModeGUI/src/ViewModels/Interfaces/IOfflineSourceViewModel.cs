/*
 * Presents one offline source for display: naming, time span, format, creator, sizes and counts as
 * ready-made strings, plus channel infos, splitting info and miscellaneous string pairs. It links
 * back to the IOfflineSource model and its metadata, carries target ids, grouping and the active
 * state, and raises PropertyChanged through INotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    public interface IOfflineSourceViewModel : INotifyPropertyChanged
    {
        string FileTitle { get; }

        string FileName { get; }

        string MeasurementStart { get; }

        string MeasurementEnd { get; }

        string FormatShortName { get; }

        string FileFormat { get; }

        string FileCreatorId { get; }

        string NumberOfObjects { get; }

        string FileSize { get; }

        string UncompressedSize { get; }

        /// <summary>
        /// IsInvalid and IsActive can be set from outside; IsActive and IsCompressed are nullable
        /// bools with three states.
        /// </summary>
        bool IsInvalid { get; set; }

        string FormatVersion { get; }

        string CreatorApplicationName { get; }

        string CreatorApplicationVersion { get; }

        string CreatorUserName { get; }

        bool? IsCompressed { get; }

        string Comment { get; }

        IEnumerable<IChannelInfoViewModel> ChannelInfos { get; }

        ISplittingInfo FileSplittingInfo { get; }

        IEnumerable<Tuple<string, string>> MiscData { get; }

        string GroupName { get; }

        string RecorderId { get; }

        string IndexField { get; }


        IOfflineSource Model { get; }


        string CurrentTargetId { get; set; }

        string DisplayTargetId { get; set; }


        IOfflineSourceMetadata Metadata { get; set; }


        /// <summary>
        /// Id and ParentId are typed as IOfflineSourceViewModel, so a parent link refers to another
        /// view model object; only ParentId can be set.
        /// </summary>
        IOfflineSourceViewModel Id { get; }

        IOfflineSourceViewModel ParentId { get; set; }

        string GroupId { get; }

        bool? IsActive { get; set; }
    }
}
