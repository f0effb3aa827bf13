/*
 * Reads measurement-file metadata through an injected IBinLogService and maps it onto an
 * IOfflineSourceMetadata object; writing metadata is not supported. GetMetadata opens the file
 * twice: first for a fixed statistics record (start and last object time, object count, sizes,
 * creator version), then for a list of XML fragments that are merged under one synthetic root. The
 * statistics fill the metadata object first, and the XML parse steps then add or overwrite fields,
 * so the splitting step can fall back on timestamps already set. Every path whose extension is not
 * .asc counts as this format. Overloads taking a file-based source unwrap its FileName and
 * delegate to the string overloads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// Serves file-based sources only: the getters reject other sources with ArgumentException,
    /// while IsSourceOfExpectedFormat just reports false for them.
    /// </summary>
    internal class FallbackBinlogMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// The colons are quoted so they are written literally rather than as the culture's time
        /// separator; used to build a fallback configuration id from the measurement start.
        /// </summary>
        private const string IsoDateFormat = "yyyy-MM-dd HH':'mm':'ss";
        /// <summary>
        /// Used for every file access; the constructor rejects null, so later calls never
        /// dereference a missing service.
        /// </summary>
        private readonly IBinLogService mBinLogService;
        /// <summary>
        /// Copied into FormatName of every metadata object GetMetadata returns; may be null.
        /// </summary>
        protected readonly string mDescription;
        /// <summary>
        /// Passed unchanged to every OpenFile call on the service; not readonly, so derived types
        /// can replace it after construction.
        /// </summary>
        protected string mExternalProviderId;

        /// <summary>
        /// For derived types: chains to the public constructor with no external provider id.
        /// </summary>
        protected FallbackBinlogMetadataProvider(IBinLogService binLogService, string description = null)
            : this(binLogService, null, description) { }

        public FallbackBinlogMetadataProvider(IBinLogService binLogService, string externalProviderId = null, string description = null)
        {
            if (binLogService == null)
            {
                throw new ArgumentNullException(nameof(binLogService));
            }

            mBinLogService = binLogService;
            mExternalProviderId = externalProviderId;
            mDescription = description;
        }

        #region Implementation of IMetadataProvider

        /// <summary>
        /// Setting meta data is not supported, because it cannot be written to the file.
        /// </summary>
        public virtual void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            // We cannot set data to a file
            throw new NotSupportedException();
        }

        /// <summary>
        /// Accepts only IFileBasedOfflineSource instances and forwards their FileName to the string
        /// overload, which does the validation, format check and reading.
        /// </summary>
        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // A null FileName reaches the string overload and raises ArgumentNullException there.
            return GetMetadata(((IFileBasedOfflineSource)offlineSource).FileName);
        }

        /// <summary>
        /// Gets the measurement start.
        /// </summary>
        /// <param name="offlineSource">The offline source.</param>
        /// <returns>The measurement start time or <c>null</c>, if the timestamp can't be read</returns>
        /// <exception cref="ArgumentNullException"><paramref name="offlineSource"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"> offline source is no source of expected type <see cref="IFileBasedOfflineSource"/></exception>
        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? splittingStart;
            // Unlike the string overload, read failures give a null result here, because
            // TryGetMeasurementStart swallows the known I/O-related exceptions and leaves the out
            // value null.
            TryGetMeasurementStart(offlineSource, out splittingStart);
            return splittingStart;
        }

        /// <summary>
        /// Gets the measurement start.
        /// </summary>
        /// <param name="offlineSource">The offline source.</param>
        /// <returns>The measurement start time or <c>null</c>, if the timestamp can't be read</returns>
        /// <exception cref="ArgumentNullException"><paramref name="offlineSource"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">File name empty.</exception>
        /// <exception cref="FileNotFoundException">File could not be found at location <paramref name="offlineSource"/>.</exception>
        /// <exception cref="FileOpenException">The file could not be opened.</exception>
        /// <exception cref="FileFormatException">File format is incorrect.</exception>
        /// <exception cref="IOException">Metadata could not be loaded.</exception>
        public virtual DateTime? GetMeasurementStart(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.FileNameNotSpecified), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Only the statistics record is read; the extended XML metadata is not opened, and no
            // format check is made, so .asc paths are also attempted.
            BinLogSimpleMetadata simpleMetadata = GetMetadataFromBinLog(offlineSource);
            // Returns null when the stored system time cannot be converted, so a readable file can
            // still yield no start.
            return BinLogHelper.TryConvertBinLogSystemTimeToDateTime(simpleMetadata.mMeasurementStartTime);
        }

        /// <summary>
        /// Tries to get the measurement start.
        /// </summary>
        /// <param name="offlineSource">The offline source.</param>
        /// <param name="measurementStart">Measurement start.</param>
        /// <returns>True if the starttime could be read, false otherwise</returns>
        /// <exception cref="ArgumentNullException"><paramref name="offlineSource"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">File name empty.</exception>
        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Assigned before the try block because an out parameter must be set on every path,
            // including the catch blocks that return false.
            measurementStart = default(DateTime?);

            try
            {
                // Only the exception types caught below map to false; an ArgumentException for a
                // whitespace-only file name, or any other exception type, still reaches the
                // caller.
                measurementStart = GetMeasurementStart(((IFileBasedOfflineSource)offlineSource).FileName);

                return true;
            }
            catch (ArgumentNullException)
            {
                // The file name is null
                return false;
            }
            catch (FileNotFoundException)
            {
                // Must stay ahead of the IOException handler, because FileNotFoundException
                // derives from IOException and the compiler rejects a derived-type catch placed
                // after its base.
                return false;
            }
            catch (FileOpenException)
            {
                return false;
            }
            catch (Services.Data.FileFormatException)
            {
                return false;
            }
            catch (IOException)
            {
                // We do not know the reason for this exception
                return false;
            }
        }

        /// <summary>
        /// Validates the path, rejects .asc files with InvalidOperationException, then builds the
        /// result in a fixed order: statistics first, then XML parse steps that may overwrite those
        /// values or depend on them.
        /// </summary>
        public virtual IOfflineSourceMetadata GetMetadata(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.FileNameNotSpecified), GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!IsSourceOfExpectedFormat(offlineSource))
            {
                throw new InvalidOperationException(ExceptionTexts.SpecifiedFileIsNotOfExpectedFormat);
            }

            BinLogSimpleMetadata simpleMetadata = GetMetadataFromBinLog(offlineSource);
            // Also reads the file length from disk, so the file must still exist when this runs.
            IOfflineSourceMetadata completeMetadata = InitLogFileMetadataWithSimpleMetadata(offlineSource, simpleMetadata);

            // Opens the file a second time; an XmlException from a malformed fragment is not
            // caught here and reaches the caller.
            XElement extendedMetadataDocument = GetExtendedMetadataFromBinLog(offlineSource);

            // Application
            ParseApplicationName(extendedMetadataDocument, completeMetadata);
            // Runs after the statistics step and replaces the version built from the numeric
            // major, minor and build fields only when exactly one application version string
            // parses.
            ParseApplicationVersion(extendedMetadataDocument, completeMetadata);

            // User
            ParseUserName(extendedMetadataDocument, completeMetadata);

            // Channels
            ParseChannelConfiguration(extendedMetadataDocument, completeMetadata);

            // Splitting
            ParseSplittingInformation(extendedMetadataDocument, completeMetadata);

            // All other properties
            ParseUnhandledProperties(extendedMetadataDocument, completeMetadata);

            completeMetadata.FormatName = mDescription;

            return completeMetadata;
        }

        /// <summary>
        /// Unlike the other source overloads, a non-file source gives false instead of an
        /// exception; only null throws.
        /// </summary>
        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                return false;
            }

            return IsSourceOfExpectedFormat(((IFileBasedOfflineSource)offlineSource).FileName);
        }

        public virtual bool IsSourceOfExpectedFormat(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Path.GetExtension includes the dot, so "run.ASC" yields ".ASC" and is rejected
            // whatever its case, while "run.blf" or a path with no extension is accepted.
            return !string.Equals(".asc", Path.GetExtension(offlineSource), StringComparison.InvariantCultureIgnoreCase);
        }

        public virtual void CancelGetMetadata()
        {
            // No-op, because there is no threading involved
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Gets the metadata part from a BinLog file, everything except application name and data channel list.
        /// </summary>
        private BinLogSimpleMetadata GetMetadataFromBinLog(string filePath)
        {
            // Handed to the service, which fills its fields; it is returned only when the service
            // reports success.
            BinLogSimpleMetadata simpleMetadata = new BinLogSimpleMetadata();

            // Open file for reading to ensure that it is closed properly afterwards
            using (FileHandle fileHandle = mBinLogService.OpenFile(filePath, BinLogFileAccessRights.Read, mExternalProviderId))
            {
                // Fetch metadata immediately after opening, because it might change upon closing
                if (!mBinLogService.GetFileStatistics(fileHandle, simpleMetadata))
                {
                    // Thrown inside the using block, so the handle is still disposed before the
                    // exception leaves; TryGetMeasurementStart maps it to false.
                    throw new IOException(string.Format(ExceptionTexts.CannotReadMetadata, filePath));
                }
            }

            return simpleMetadata;
        }

        /// <summary>
        /// Inits meta data with info from BinLog meta data
        /// </summary>
        private IOfflineSourceMetadata InitLogFileMetadataWithSimpleMetadata(string filePath, BinLogSimpleMetadata simpleMetadata)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // FileInfo.Length is the size on disk, which can differ from the uncompressed size the
            // service reports; it throws FileNotFoundException if the path no longer exists.
            long fileSize = fileInfo.Length;

            // Unconvertible timestamps become null instead of throwing, and an unrecorded
            // uncompressed size becomes null via ConvertOptionalNumber.
            IOfflineSourceMetadata metadata = new OfflineSourceMetadata
            {
                CreatorApplicationId = simpleMetadata.mApplicationID,
                UncompressedFileSize = ConvertOptionalNumber(simpleMetadata.mUncompressedFileSize),
                CreatorApplicationVersion = new Version((int)simpleMetadata.mApplicationMajor, (int)simpleMetadata.mApplicationMinor, (int)simpleMetadata.mApplicationBuild),
                FileSize = fileSize,
                MeasurementStart = BinLogHelper.TryConvertBinLogSystemTimeToDateTime(simpleMetadata.mMeasurementStartTime),
                LastTimeStamp = BinLogHelper.TryConvertBinLogSystemTimeToDateTime(simpleMetadata.mLastObjectTime),
                NumberOfEvents = (long)simpleMetadata.mObjectCount
            };

            return metadata;
        }

        /// <summary>
        /// Treats 0 and any value that does not fit in a long as not recorded: 4096 gives 4096, 0
        /// gives null, and 2^63 gives null because it exceeds Int64.MaxValue.
        /// </summary>
        private long? ConvertOptionalNumber(UInt64 fileSize)
        {
            if (fileSize == UInt64.MinValue || fileSize == UInt64.MaxValue || fileSize > Int64.MaxValue)
            {
                return null;
            }

            return (long)fileSize;
        }

        /// <summary>
        /// Get the extended metadata from a BinLog file, which is a XML structure. This function concatenates the single XML elements to a whole XML document.
        /// </summary>
        /// <returns>The complete extended metadata that was stored in one log file.</returns>
        private XElement GetExtendedMetadataFromBinLog(string filePath)
        {
            IEnumerable<string> xmls;

            using (FileHandle fileHandle = mBinLogService.OpenFile(filePath, BinLogFileAccessRights.Read, mExternalProviderId))
            {
                // The service returns one XML string per stored metadata block, each a document
                // with its own root element.
                xmls = mBinLogService.GetExtendedMetadata(fileHandle);
            }

            // Gathering every fragment under this synthetic element lets the parse steps run a
            // single Descendants query across all fragments at once.
            XElement root = new XElement("Root");

            // Whitespace-only text nodes are dropped, no resolver is set so external resources are
            // not fetched, and entity expansion beyond 10,000,000 characters makes the reader
            // throw an XmlException.
            var readerSettings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                DtdProcessing = DtdProcessing.Parse,
                MaxCharactersFromEntities = 10000000,
                XmlResolver = null
            };

            foreach (string range in xmls)
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(range), readerSettings))
                {
                    // XElement.Load takes the fragment's root element; a fragment that is not
                    // well-formed throws and aborts the whole metadata read.
                    root.Add(XElement.Load(reader));
                }
            }

            return root;
        }
        #endregion

        #region Extended metadata parsing

        private void ParseApplicationName(XContainer extendedMetadataDocument, IOfflineSourceMetadata metadata)
        {
            // Matches application elements in every fragment; the name is set only when exactly
            // one exists, so zero or several leave it unchanged, and a missing name attribute
            // casts to null and is assigned as null.
            IEnumerable<string> applicationNames = from conf in extendedMetadataDocument.Descendants("application")
                                                   select (string)conf.Attribute("name");

            // Materialized once so the count and the indexing do not each re-run the query over
            // the XML.
            var applicationNamesList = applicationNames as IList<string> ?? applicationNames.ToList();

            if (applicationNamesList.Count == 1)
            {
                metadata.CreatorApplicationName = applicationNamesList[0];
            }
        }

        private void ParseApplicationVersion(XContainer extendedMetadataDocument, IOfflineSourceMetadata metadata)
        {
            IEnumerable<string> applicationNames = from conf in extendedMetadataDocument.Descendants("application")
                                                   select (string)conf.Attribute("version");

            var applicationNamesList = applicationNames as IList<string> ?? applicationNames.ToList();

            Version parsedVersion;
            // A version such as "1.2.3" parses; a missing attribute or text like "v1" fails
            // TryParse and keeps the version from the statistics record.
            if (applicationNamesList.Count == 1 && Version.TryParse(applicationNamesList[0], out parsedVersion))
            {
                metadata.CreatorApplicationVersion = parsedVersion;
            }
        }

        private void ParseUserName(XContainer extendedMetadataDocument, IOfflineSourceMetadata metadata)
        {
            // Same rule as the application name: set only when exactly one user element exists.
            IEnumerable<string> userNames = from conf in extendedMetadataDocument.Descendants("user")
                                            select (string)conf.Attribute("name");

            var applicationNamesList = userNames as IList<string> ?? userNames.ToList();

            if (applicationNamesList.Count == 1)
            {
                metadata.CreatorUserName = applicationNamesList[0];
            }
        }

        /// <summary>
        /// Builds one ChannelMetadata per channel element that has type, network and number
        /// attributes, and always replaces ChannelInfos, with an empty list when none qualify.
        /// </summary>
        private void ParseChannelConfiguration(XContainer extendedMetadataDocument, IOfflineSourceMetadata metadata)
        {
            IEnumerable<XElement> channels = from conf in extendedMetadataDocument.Descendants("channel")
                                             select conf;

            var channelList = new List<IChannelMetadata>();

            // Iterate over the XML elements for each channel, not over the channels themselves
            foreach (XElement channel in channels)
            {
                XAttribute type = channel.Attribute("type");
                XAttribute network = channel.Attribute("network");
                XAttribute number = channel.Attribute("number");

                // Channels missing any of the three attributes are dropped entirely rather than
                // filled with defaults.
                if (type == null || number == null || network == null)
                {
                    continue;
                }

                BusType busType;

                // Matching ignores case, so "can" and "CAN" give the same member; an unknown type
                // name still yields a channel, with BusType.None.
                if (!Enum.TryParse(type.Value, true, out busType))
                {
                    busType = BusType.None;
                }

                int parsedNumber;
                int? channelNumber = null;
                // A non-numeric number attribute leaves the channel number null instead of
                // dropping the channel.
                if (int.TryParse(number.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedNumber))
                {
                    channelNumber = parsedNumber;
                }

                // The database list is null when the channel has no databases element, and empty
                // when that element has no usable entries.
                var channelMetadata = new ChannelMetadata(busType, channelNumber, network.Value, ParseDatabases(channel.Element("databases")));

                // Parse extended properties. Very optional!
                var extendedProperties = channel.Element("channel_properties");

                // Without channel_properties, the transmission mode and extended properties stay
                // as ChannelMetadata initializes them.
                if (extendedProperties != null)
                {
                    // Takes the text of every e element whose name attribute is exactly
                    // "Direction", compared case-sensitively.
                    IEnumerable<string> directions = from elem in extendedProperties.Elements("e")
                                                     let xAttr = elem.Attribute("name")
                                                     where xAttr != null
                                                     where (string)xAttr == "Direction"
                                                     select elem.Value;

                    var directionsList = directions as IList<string> ?? directions.ToList();

                    // Exactly one Direction entry is needed; "Rx" maps to Receive, "Tx" to Send,
                    // and any other text, such as "RxTx" or an empty value, to SendAndReceive.
                    if (directionsList.Count == 1)
                    {
                        switch (directionsList[0])
                        {
                            case "Rx":
                                channelMetadata.TransmissionMode = TransmissionMode.Receive;
                                break;
                            case "Tx":
                                channelMetadata.TransmissionMode = TransmissionMode.Send;
                                break;
                            default:
                                channelMetadata.TransmissionMode = TransmissionMode.SendAndReceive;
                                break;
                        }
                    }
                    else
                    {
                        // Direction could not be parsed or parsing returned inconsistent results
                        channelMetadata.TransmissionMode = TransmissionMode.Unspecified;
                    }

                    // All other named entries are grouped under one "ExtendedProperties" node;
                    // Direction is excluded so it is not reported twice.
                    IEnumerable<XElement> otherProperties = from elem in extendedProperties.Elements("e")
                                                            let xAttr = elem.Attribute("name")
                                                            where xAttr != null
                                                            where (string)xAttr != "Direction"
                                                            select elem;

                    IList<IHierarchicalKeyValuePair> properties = ParseExtendedProperties(otherProperties).ToList();

                    var otherPropertiesPair = new HierarchicalKeyValuePair("ExtendedProperties", "Root", properties);

                    channelMetadata.ExtendedProperties = otherPropertiesPair;
                }

                channelList.Add(channelMetadata);
            }

            metadata.ChannelInfos = channelList;
        }

        /// <summary>
        /// Turns each named element into a key/value pair with desc appended to the key and unit to
        /// the value in parentheses: name "Baud", desc "rate", text "500", unit "kbit" gives key
        /// "Baud (rate)" and value "500 (kbit)". Unnamed elements are skipped and order is kept.
        /// </summary>
        private IList<IHierarchicalKeyValuePair> ParseExtendedProperties(IEnumerable<XElement> extendedProperties)
        {
            var properties = new List<IHierarchicalKeyValuePair>();

            foreach (XElement property in extendedProperties)
            {
                var name = property.Attribute("name");

                if (name != null)
                {
                    string propName = name.Value;
                    XAttribute desc = property.Attribute("desc");

                    if (desc != null)
                    {
                        propName = string.Format("{0} ({1})", propName, desc.Value);
                    }

                    // XElement.Value concatenates all descendant text, so nested child elements
                    // are flattened into one string.
                    string propValue = property.Value;
                    XAttribute unit = property.Attribute("unit");

                    if (unit != null)
                    {
                        propValue = string.Format("{0} ({1})", propValue, unit.Value);
                    }

                    properties.Add(new HierarchicalKeyValuePair(propName, propValue));
                }
            }

            return properties;
        }

        private IEnumerable<Tuple<string, string>> ParseDatabases(XContainer element)
        {
            if (element == null)
            {
                return null;
            }

            var databases = new List<Tuple<string, string>>();

            // Only direct database children of the databases element are read.
            foreach (XElement database in element.Elements("database"))
            {
                XAttribute fileXAttr = database.Attribute("file");
                XAttribute fileXPath = database.Attribute("path");
                string file = string.Empty;
                string path = string.Empty;

                if (fileXAttr != null)
                {
                    file = (string)fileXAttr;
                }

                if (fileXPath != null)
                {
                    path = (string)fileXPath;
                }

                // Entries without a non-blank file name are dropped; a missing path becomes an
                // empty string, so a kept entry never holds null.
                if (!string.IsNullOrWhiteSpace(file))
                {
                    databases.Add(Tuple.Create(file, path));
                }
            }

            return databases;
        }

        /// <summary>
        /// Depends on MeasurementStart and LastTimeStamp set from the statistics record, so it must
        /// run after InitLogFileMetadataWithSimpleMetadata.
        /// </summary>
        private void ParseSplittingInformation(XContainer extendedMetadata, IOfflineSourceMetadata completeMetadata)
        {
            // Configuration
            IEnumerable<string> configurationIds = from measurement in extendedMetadata.Descendants("measurement")
                                                   select (string)measurement.Attribute("uuid");

            var configurationIdsList = configurationIds as IList<string> ?? configurationIds.ToList();

            string configurationId = null;

            // A uuid is used only when exactly one measurement element exists; a missing or blank
            // uuid also falls through to the time-based id below.
            if (configurationIdsList.Count == 1)
            {
                configurationId = configurationIdsList.First();
            }

            if (string.IsNullOrWhiteSpace(configurationId))
            {
                // The fallback id is the measurement start formatted with IsoDateFormat, or an
                // empty string when the start is unknown.
                configurationId = completeMetadata.MeasurementStart.HasValue
                                      ? completeMetadata.MeasurementStart.Value.ToString(IsoDateFormat, CultureInfo.InvariantCulture)
                                      : string.Empty;
            }

            // Block ID
            IEnumerable<string> blockIds = from measurement in extendedMetadata.Descendants("block")
                                           select (string)measurement.Attribute("uuid");

            var blockIdsList = blockIds as IList<string> ?? blockIds.ToList();

            // Stays empty unless exactly one block element exists; a lone block without a uuid
            // assigns null.
            string blockId = string.Empty;

            if (blockIdsList.Count == 1)
            {
                blockId = blockIdsList.First();
            }

            // Split number
            IEnumerable<long?> splitNumbers = from measurement in extendedMetadata.Descendants("sequence")
                                              select TryParseLong((string)measurement.Attribute("index"));

            var splitNumbersList = splitNumbers as IList<long?> ?? splitNumbers.ToList();

            long splitNumber;

            // Needs exactly one sequence element with an integer index; otherwise the split number
            // falls back to the ticks of the last timestamp, or 0 when that is unknown.
            if (splitNumbersList.Count() == 1 && splitNumbersList.First().HasValue)
            {
                splitNumber = splitNumbersList.First().Value;
            }
            else
            {
                splitNumber = completeMetadata.LastTimeStamp.HasValue ? completeMetadata.LastTimeStamp.Value.Ticks : 0;
            }

            // Taken from the last object timestamp, not the measurement start, and 0 when that
            // timestamp could not be converted.
            long startTicks = completeMetadata.LastTimeStamp.HasValue ? completeMetadata.LastTimeStamp.Value.Ticks : 0;

            // Build the splitting information
            var splittingInfo = new SplittingInfo(configurationId, blockId, startTicks, splitNumber);
            completeMetadata.FileSplittingInfo = splittingInfo;
        }

        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " -3 " gives
        /// -3; null, "x" or values outside the long range give null.
        /// </summary>
        private static long? TryParseLong(string text)
        {
            long value;
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (long?)null;
        }

        private void ParseUnhandledProperties(XContainer extendedMetadata, IOfflineSourceMetadata completeMetadata)
        {
            // Only direct children of the synthetic root are examined, so just fragments whose top
            // element is an e element with a name are collected.
            IEnumerable<XElement> allProperties = from elem in extendedMetadata.Elements("e")
                                                  let xAttr = elem.Attribute("name")
                                                  where xAttr != null
                                                  select elem;

            IList<IHierarchicalKeyValuePair> unknownProperties = ParseExtendedProperties(allProperties);
            // Always replaces MiscData, with an empty child list when no such fragments exist.
            completeMetadata.MiscData = new HierarchicalKeyValuePair("ExtendedProperties", "Root", unknownProperties);
        }
        #endregion
    }
}
