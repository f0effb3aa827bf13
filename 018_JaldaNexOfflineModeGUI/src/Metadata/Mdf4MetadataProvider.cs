namespace JaldaNex.OfflineMode.GUI.Metadata
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Vector.Mdf4LibDotNet;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using JaldaNex.OfflineMode.GUI.Resources;
    using JaldaNex.OfflineMode.GUI.Services.Interfaces;
    using Interfaces;

    /// <summary>
    /// Provides a meta-data provider able to extract file metadata from file of type mdf.
    /// </summary>
    internal class Mdf4MetadataProvider : FallbackBinlogMetadataProvider
    {
        #region Attributes

        /// <summary>
        /// Describes how the beginning of an MDF v4.0 file looks like.
        /// </summary>
        private readonly char[] mExpectedFileBeginning;

        /// <summary>
        /// Reference to the mdf file manager.
        /// </summary>
        private readonly IFileManager mFileManager;
        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mdf4MetadataProvider"/> class.
        /// </summary>
        /// <param name="binLogService">Reference to the binlog transformation service.</param>
        /// <param name="externalProviderId">The external provider id delegated from the binlogs transformation service.</param>
        /// <param name="fileManager">Reference to the mdf file manager</param>
        /// <param name="description">Description of this provider, i.e., what does it provide meta-data of?</param>
        public Mdf4MetadataProvider(IBinLogService binLogService, string externalProviderId, IFileManager fileManager, string description = null)
            : base(binLogService, description)
        {
            if (externalProviderId == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => externalProviderId));
            }

            if (String.IsNullOrWhiteSpace(externalProviderId))
            {
                throw new ArgumentException(String.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => externalProviderId));
            }

            if (fileManager == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileManager));
            }

            mExternalProviderId = externalProviderId;
			// The file must start with the eight characters "MDF" followed by five spaces; each
			// char is compared with one byte read from the file.
			mExpectedFileBeginning = new [] { 'M', 'D', 'F', ' ', ' ', ' ', ' ', ' '};
            mFileManager = fileManager;
        }
        
        #endregion Constructors

        #region Methods
        
        /// <summary>
        /// Checks whether a given file is of the expected format.
        /// </summary>
        /// <param name="offlineSource">File to check for format adherence.</param>
        /// <returns>True if the given file seems to be in the correct format.</returns>
        /// <exception cref="ArgumentNullException">offlineSource must not be null.</exception>
        /// <exception cref="ArgumentException">offlineSource must not be empty.</exception>
        /// <exception cref="System.IO.IOException">I/O error while accessing the specified file.</exception>
        public override bool IsSourceOfExpectedFormat(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (String.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(String.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // With an empty signature there would be nothing to compare, so the file is treated as
            // not matching.
            if (mExpectedFileBeginning.Length == 0)
            {
                return false;
            }

            try
            {
                // Check whether the mdf file differs from MDF v4.0 standard beginning.
                using (FileStream stream = File.OpenRead(offlineSource))
                {
                    byte[] buffer = new byte[mExpectedFileBeginning.Length];

                    // A file shorter than the signature leaves the remaining buffer bytes at zero,
                    // and zero never equals 'M', 'D', 'F' or a space, so such files are rejected.
                    stream.Read(buffer, 0, buffer.Length);

                    // This finds any position i where the byte read differs from the expected
                    // character.
                    if (mExpectedFileBeginning.Where((t, i) => buffer[i] != t).Any())
                    {
                        return false;
                    }
                }

                // Check whether the mdf file is not any of MDF v2.0, MDF v3.0 or of type MDF v4.0 which cannot
                // contain any CAN bus log data.
                using (IFile mdfFile = mFileManager.OpenFile(offlineSource))
                {
                    // The library reports versions as integers, so 400 stands for 4.00; lower
                    // versions are rejected even though they share the same signature.
                    if (mdfFile.GetFormatInfo().GetVersionNumber() < 400)
                    {
                        return false;
                    }

                    // An MDF4 file that contains no bus events is not a source for this provider.
                    if (!mdfFile.ContainsBusEvent())
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file or a library error, is rethrown as
                // IOException with the path, which matches the documented contract.
                throw new IOException(String.Format(ExceptionTexts.CouldNotReadFromFile, offlineSource), ex);
            }

            return true;
        }

        /// <summary>
        /// Retrieves the file metadata of a provided file with file extension .mdf.
        /// </summary>
        /// <param name="offlineSource">The mdf file to retrieve metadata from.</param>
        /// <returns>The file metadata from the given file.</returns>
        public override IOfflineSourceMetadata GetMetadata(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (String.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(String.Format(ExceptionTexts.FileNameNotSpecified), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // The base class fills the common fields first, and the MDF-specific values below
            // overwrite them.
            IOfflineSourceMetadata completeMetadata = base.GetMetadata(offlineSource);

            try
            {
                // Each parser writes into the same metadata object, and the first one that throws
                // stops the rest, because every error here is turned into IOException.
                using (IFile mdfFile = mFileManager.OpenFile(offlineSource))
                {
                    ParseFileFormatVersion(mdfFile, completeMetadata);
                    ParseCreatorInfo(mdfFile.GetCreatorInfo(), completeMetadata);
                    ParseFileComment(mdfFile.GetComment(), completeMetadata);
                    ParseAttachementCount(mdfFile, completeMetadata);
                    ParseSplittingInfo(mdfFile, completeMetadata);
                }
            }
            catch (Exception ex)
            {
                throw new IOException(ExceptionTexts.CannotReadMetadata, ex);
            }

            // FormatName is set after parsing, so this provider's description is always the final
            // value.
            completeMetadata.FormatName = mDescription;

            return completeMetadata;
        }

        /// <summary>
        /// Retrieves the splitting info from an mdf4 file.
        /// </summary>
        /// <param name="mdfFile">The measurement data file the metadata shall be retrieved of.</param>
        /// <param name="completMetadata">The complete metadata structure to store the retrieved splitting information in.</param>
        private static void ParseSplittingInfo(IFile mdfFile, IOfflineSourceMetadata completMetadata)
        {
            // err is passed by ref to every library call; each call sets it, so checking it right
            // after that call is what decides whether its result is valid.
            ErrorCode err = ErrorCode.GeneralError;
            string currMeasUuid = String.Empty, currBlockUuid = String.Empty;
            // If there is no "Recorder.FileIndex" field, the order stays -1 and the UUIDs stay
            // empty strings; a SplittingInfo is still created.
            long currFileIndex = -1;
            int? currFileNumber = null;

            ulong noOfCommentFields = mdfFile.GetAdditionalCommentFieldCount();
            for (ulong fieldIdx = 0; fieldIdx < noOfCommentFields; fieldIdx++)
            {
                string fieldName = mdfFile.GetAdditionalCommentFieldName(fieldIdx,ref err);
                if (err != ErrorCode.NoError)
                {
                    // A field whose name or value cannot be read is skipped rather than ending the
                    // scan.
                    continue;
                }

                string fieldValue = mdfFile.GetAdditionalCommentFieldValue(fieldIdx, ref err);
                if (err != ErrorCode.NoError)
                {
                    continue;
                }

                // Field names are compared exactly, case included, and when a name appears more
                // than once the last value is kept.
                switch (fieldName)
                {
                    case "Measurement.UUID":
                        currMeasUuid = fieldValue;
                        break;
                    case "Block.UUID":
                        currBlockUuid = fieldValue;
                        break;
                    case "Recorder.FileIndex":
                        // Both parse calls throw on text that is not an integer, and the Int32
                        // parse also throws above int.MaxValue; GetMetadata then wraps that as
                        // IOException. For example, "3" gives an order of 3 and a file number of
                        // 3.
                        currFileIndex = Int64.Parse(fieldValue, CultureInfo.InvariantCulture);
                        currFileNumber = Int32.Parse(fieldValue, CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }

            string measurementId = currMeasUuid;
            string blockId = currBlockUuid;
            long orderField = currFileIndex;
            int? fileNumber = currFileNumber;
            // The measurement UUID becomes GroupId and the block UUID becomes RecorderId, so files
            // split within one measurement share a group.
            ISplittingInfo splittingInfo = new SplittingInfo(measurementId, blockId, orderField, fileNumber);
            completMetadata.FileSplittingInfo = splittingInfo;
        }

        #region File level metadata

        /// <summary>
        /// Checks whether the file has one or more attachments.
        /// </summary>
        /// <param name="mdfFile">The measurement input file to check for attachments.</param>
        /// <param name="completeMetadata">The complete metadata structure to store the attachment information in.</param>
        private void ParseAttachementCount(IFile mdfFile, IOfflineSourceMetadata completeMetadata)
        {
            ulong attachmentCount = mdfFile.GetAttachmentCount();
            // Attachments are recorded only as a yes flag, with no count. Setting this replaces
            // any MiscData the base class set, and with no attachments MiscData is left unchanged.
            if (attachmentCount > 0)
            {
                // store file metadata
                completeMetadata.MiscData = new HierarchicalKeyValuePair(Texts.FileHasAttachements, Texts.Yes, null);
            }
        }

        /// <summary>
        /// Parses the comment of the file.
        /// </summary>
        /// <param name="fileComment">The file comment to retrieve metadata from.</param>
        /// <param name="completeMetadata">The complete metadata structure to store the comment in.</param>
        private void ParseFileComment(IComment fileComment, IOfflineSourceMetadata completeMetadata)
        {
            // A file without a comment leaves Comment as the base class set it.
            if (fileComment == null)
            {
                return;
            }

            completeMetadata.Comment = fileComment.GetText();
        }

        #endregion File level metadata

        #region General metadata

        /// <summary>
        /// Parses the creator informations.
        /// </summary>
        /// <param name="creatorInfo">The creator information retrieved from the mdf file.</param>
        /// <param name="completeMetadata">The complete metadata structure to store the value in.</param>
        private void ParseCreatorInfo(ICreatorInfo creatorInfo, IOfflineSourceMetadata completeMetadata)
        {
            // procees creator information
            completeMetadata.CreatorApplicationName = creatorInfo.GetToolName();
            // creatorInfo is used without a null check, so a file without creator information
            // fails here and the failure surfaces as IOException.
            completeMetadata.CreatorUserName = creatorInfo.GetUserName();

            string versionString = creatorInfo.GetToolVersion();

            // An empty tool version leaves CreatorApplicationVersion unchanged. Text that
            // Version.Parse does not accept, such as "8" or "8.4 SP2", throws, and the whole
            // metadata read then fails.
            if (!String.IsNullOrEmpty(versionString))
            {
                completeMetadata.CreatorApplicationVersion = Version.Parse(versionString);
            }
        }

        /// <summary>
        /// Parses the file format version.
        /// </summary>
        /// <param name="mdfFile">The mdf file to extract metadata from.</param>
        /// <param name="metadata">The metadata structure to store the version in.</param>
        private void ParseFileFormatVersion(IFile mdfFile, IOfflineSourceMetadata metadata)
        {
            // Version.Parse needs at least major.minor, for example "4.10"; any other format
            // string makes GetMetadata fail.
            metadata.FormatVersion = Version.Parse(mdfFile.GetFormatInfo().GetVersionString());
        }
        #endregion General metadata

        #endregion Methods
    }
}
