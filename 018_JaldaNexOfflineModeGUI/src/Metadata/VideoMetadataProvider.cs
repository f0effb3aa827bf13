using System;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using System.IO;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// A metadata provider for video based offline sources
    /// </summary>
    class VideoMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// Reads metadata from the sync file path rather than from the video itself.
        /// </summary>
        private readonly IPathBasedMetadataProviderAccess mVideoSynchMetadataProvider;
        private readonly string mDescription;

        /// <summary>
        /// Constructor of the <see cref="VideoMetadataProvider"/>
        /// </summary>
        /// <param name="videoSynchMetadataProvider">The video synch metadata provider, which is used to retrieve metadata
        ///  from the synchrony file belonging to the respective video file</param>
        /// <param name="description">Format description of the respective video format</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="videoSynchMetadataProvider"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown if <paramref name="description"/> is empty or null</exception>
        public VideoMetadataProvider(IPathBasedMetadataProviderAccess videoSynchMetadataProvider, string description)
        {
            if (videoSynchMetadataProvider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => videoSynchMetadataProvider));
            }

            if (description == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => description));
            }

            // After the null check above, this rejects empty and whitespace-only descriptions,
            // since the description becomes the reported format name.
            if (string.IsNullOrWhiteSpace(description))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => description));
            }

            mVideoSynchMetadataProvider = videoSynchMetadataProvider;
            mDescription = description;
        }

        /// <summary>
        /// Sets metadata for a given offline source.
        /// </summary>
        /// <param name="offlineSource">The source for which the metadata shall be set</param>
        /// <param name="metadata">metadata The metadata to set</param>
        /// <exception cref="NotImplementedException">Always thrown, since setting metadata is not implemented for a video source.</exception>
        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets meta data for a given offline source.
        /// </summary>
        /// <param name="offlineSource">The source for which the metadata shall be retrieved</param>
        /// <returns>The metadata, wrapped by an <see cref="IOfflineSourceMetadata"/> interface, or null if metadata could not be retrieved</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown if <paramref name="offlineSource"/> is not of type <see cref="IVideoOfflineSource"/></exception>
        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IVideoOfflineSource videoOfflineSource = offlineSource as IVideoOfflineSource;
            if (videoOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            // the metadata of a video file is retrieved out of the corresponding
            // video synchronization file, if it exists - otherwise empty metadata is used
            // as fallback value
            string videoSynchFilePath = GetVideoSynchFilePath(videoOfflineSource);
            IOfflineSourceMetadata metadata;
            // If the sync file is missing, empty metadata is used instead of null, so the size and
            // format fields below can always be set.
            if (File.Exists(videoSynchFilePath))
            {
                // video synch file exists
                metadata = mVideoSynchMetadataProvider.GetMetadata(videoSynchFilePath);
            }
            else
            {
                // video synch file does not exist
                metadata = new OfflineSourceMetadata();
            }

            // The size comes from the video, not the sync file, and overwrites any size the sync
            // provider reported. The video is uncompressed, so both size fields are equal.
            long videoFileSize = GetVideoFileSize(videoOfflineSource);
            metadata.FileSize = videoFileSize;
            metadata.UncompressedFileSize = videoFileSize;
            metadata.FormatName = mDescription;
            metadata.FormatVersion = null; // no video file version available
            
            return metadata;
        }

        private long GetVideoFileSize(IVideoOfflineSource videoOfflineSource)
        {
            if (videoOfflineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => videoOfflineSource));
            }

            bool fileExists = File.Exists(videoOfflineSource.FileName);
            if (!fileExists)
            {
                // A missing video reports size 0 instead of throwing.
                return 0;
            }

            FileInfo fileInfo = new FileInfo(videoOfflineSource.FileName);
            return fileInfo.Length;
        }

        /// <summary>
        /// Gets measurement start of an offline source.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <returns>The measurement start time (in UTC format) or null if measurement start could not be retrieved</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown if <paramref name="offlineSource"/> is not of type <see cref="IVideoOfflineSource"/></exception>
        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IVideoOfflineSource videoSource = offlineSource as IVideoOfflineSource;
            if (videoSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? measurementStart;
            // The success flag is ignored; a failure simply shows up as a null start time.
            TryGetMeasurementStart(videoSource, out measurementStart);

            return measurementStart;
        }

        /// <summary>
        /// Tries to get the measurement start of a given offline source.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <param name="measurementStart">The measurement start time (in UTC format)</param>
        /// <returns>
        ///  <c>true</c> in case of success, <c>false</c> in case of failure.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown if <paramref name="offlineSource"/> is not of type <see cref="IVideoOfflineSource"/></exception>
        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IVideoOfflineSource videoSource = offlineSource as IVideoOfflineSource;
            if (videoSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            measurementStart = null;

            // the only method to retrieve a measurement start out of a video file is to
            // retrieve it out of the corresponding video synchronization file
            // we try to get a metadata provider with the video synch format - if it
            // works well, we return the measurement start, if not we return null as fallback value
            string videoSynchFilePath = GetVideoSynchFilePath(videoSource);

            // Without a sync file there is no source for a start time, so false is returned with a
            // null value instead of calling the sync provider.
            if (!System.IO.File.Exists(videoSynchFilePath))
            {
                // video synch file does not exist
                return false;
            }
            
            // video synch file exists
            measurementStart = mVideoSynchMetadataProvider.GetMeasurementStart(videoSynchFilePath);
            // A null returned by the sync provider is treated as failure, so true always comes
            // with a value.
            return measurementStart != null;
        }

        /// <summary>
        /// Returns true, if the given source is a video offline source.
        /// </summary>
        /// <param name="offlineSource">Source to check</param>
        /// <returns>True, if the given source is a video offline source, false otherwise</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="offlineSource"/> is null</exception>
        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Matching is by type only; the presence of a sync file does not affect recognition.
            return offlineSource is IVideoOfflineSource;
        }
        
        /// <summary>
        /// Cancel the metadata retrieval.
        /// </summary>
        public void CancelGetMetadata()
        {
            // nothing to do here
        }

        /// <summary>
        /// Gets the path to the video synchrony file out of the given <see cref="IVideoOfflineSource"/>.
        /// </summary>
        /// <param name="videoOfflineSource">The video offline source</param>
        /// <returns>The path of the video synchrony file</returns>
        private static string GetVideoSynchFilePath(IFileBasedOfflineSource videoOfflineSource)
        {
            // the video synch file name is constructed by changing the extension of the video file
            // to the video synch extension
            string videoSynchFilePath = string.Format("{0}\\{1}{2}", Path.GetDirectoryName(videoOfflineSource.FileName),
                                                      Path.GetFileNameWithoutExtension(videoOfflineSource.FileName),
                                                      Texts.VideoSyncExtension);
            // The directory and file name are joined with a literal backslash. For
            // "C:\rec\cam1.avi" the result is "C:\rec\cam1" followed by the configured sync
            // extension. A bare file name with no directory gives a path that starts with a
            // backslash.
            return videoSynchFilePath;
        }
    }
}
