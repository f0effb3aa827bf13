#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using JaldaNex.OfflineMode.GUI.Dto;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

#endregion

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// A serializer service for the overall model.
    /// </summary>
    internal class OverallModelSerializerService : IOverallModelSerializerService
    {
        #region - Constructors -

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="legacyDataService">
        /// A service for converting legacy data models to current ones.
        /// </param>
        /// <param name="overallModelFactory">
        /// A factory producing an overall model out of its components.
        /// </param>
        /// <param name="dataModelFactory">
        /// A factory producing a configuration data model out of its child collections.
        /// </param>
        /// <param name="dataModelTypes">
        /// A collection of all concrete data model types (except the root).
        /// </param>
        /// <param name="overallModellMapper">
        /// A mapper mapping DTO overall models to view-model overall models and vice versa.
        /// </param>
        /// <param name="metadataProvider">
        /// The metadata provider.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="legacyDataService"/>, <paramref name="overallModelFactory"/>,  
        /// <paramref name="dataModelFactory"/>,  <paramref name="dataModelTypes"/>, 
        /// <paramref name="overallModellMapper"/> or
        /// <paramref name="metadataProvider"/>  is null.
        /// </exception>
        public OverallModelSerializerService(ILegacyDataService legacyDataService,
            IOverallModelFactory overallModelFactory,
            IOfflineConfigDataModelFactory dataModelFactory,
            IEnumerable<Type> dataModelTypes,
            IDtoModelMapper<IOfflineConfigOverallModel> overallModellMapper,
            IMetadataProvider metadataProvider)
        {
            #region Check incoming variables

            // All six dependencies are used on every deserialize or serialize call, so missing
            // ones are rejected up front.
            if (legacyDataService == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => legacyDataService));                
            }

            if (overallModelFactory == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => overallModelFactory));                     
            }

            if (dataModelFactory == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => dataModelFactory));                     
            }

            if (dataModelTypes == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => dataModelTypes));                     
            }

            if (overallModellMapper == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => overallModellMapper));                     
            }

            if (metadataProvider == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => metadataProvider));
            }

            #endregion
            
            mLegacyDataService = legacyDataService;
            mOverallModelFactory = overallModelFactory;
            mDataModelFactory = dataModelFactory;
            mDataModelTypes = dataModelTypes;
            mOverallModelMapper = overallModellMapper;
            mMetadataProvider = metadataProvider;
        }

        #endregion

        #region - Interface IOverallModelSerializerService -

        /// <summary>
        /// Gets the serialized overall model.
        /// </summary>
        /// <param name="overallModel">
        /// The overall model to serialize.
        /// </param>
        /// <returns>
        /// The serialized overall model.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="overallModel"/> is null.
        /// </exception>
        public string GetSerializedOverallModel(IOfflineConfigOverallModel overallModel)
        {
            #region Check incoming variables

            if (overallModel == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => overallModel));   
            }

            #endregion

            // Map the overall model to the DTO representation.
            IDto overallModelDto = mOverallModelMapper.MapToDto(overallModel);
            
            // The known data model types let polymorphic members round-trip; int.MaxValue removes
            // the object count limit, and the resolver handles offline source types that are not
            // in the list. The same settings must be used when reading in
            // DeserializeAndCombineOverallModel, or saved text may fail to load.
            DataContractSerializer serializer = new DataContractSerializer(
                typeof(OfflineConfigOverallModelDto), mDataModelTypes, int.MaxValue, false, false,
                null, new UnknownOfflineSourceResolver());

            // Empty indent characters with "\n" newlines put each element on its own line without
            // leading spaces, so the text stays the same regardless of platform newline settings.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = string.Empty,
                NewLineChars = "\n"
            };
            
            // The writer must be disposed before rewinding so that all buffered XML is flushed
            // into the stream.
            MemoryStream stream = new MemoryStream();
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
            {
                serializer.WriteObject(xmlWriter, overallModelDto);
            }

            // Rewind stream and read it.
            stream.Seek(0, SeekOrigin.Begin);

            // The reader takes over the memory stream and disposes it together with itself.
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return streamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Gets the overall model out of the serialized overall model.
        /// </summary>
        /// <param name="serializedOverallModel">
        /// A serialized version of the overall model
        /// </param>
        /// <returns>
        /// The overall model.
        /// </returns>
        public IOfflineConfigOverallModel DeserializeAndCombineOverallModel(string serializedOverallModel)
        {
            // Get data model from legacy registry info. The new approach may override some/all of 
            // those information afterwards. 
            IOfflineConfigDataModel legacyDataModel =
                mLegacyDataService.ReadDataModelFromLegacyData(mDataModelFactory.CreateDataModel());
            
            // Legacy data is read on every call, also when serialized data exists, because parts
            // of the result are always taken from it.
            IOfflineConfigOverallModel overallModel;

            // The serialized overall model can be empty at first time.
            if (string.IsNullOrEmpty(serializedOverallModel) == false)
            {
                // Deserialize DTO-representation.
                DataContractSerializer serializer = new DataContractSerializer(
                    typeof(OfflineConfigOverallModelDto), mDataModelTypes, int.MaxValue, false, false,
                    null, new UnknownOfflineSourceResolver());

                MemoryStream memStream = new MemoryStream();
                IOfflineConfigOverallModelDto deserializedOverallModel;
                // The text is written into a stream so the serializer can read it; the writer's
                // default UTF-8 encoding is what the reader then decodes.
                using (StreamWriter writer = new StreamWriter(memStream))
                {
                    writer.Write(serializedOverallModel);
                    writer.Flush();

                    memStream.Seek(0, SeekOrigin.Begin);
                    // Malformed or foreign XML throws here and is not caught.
                    deserializedOverallModel = (IOfflineConfigOverallModelDto)serializer.ReadObject(memStream);
                }

                // Map overall model DTO to non-DTO representation.
                overallModel = mOverallModelMapper.MapToObject(deserializedOverallModel);
                
                // In case the overall model was empty we have to override it with legacy reg-data.
                // Reason is the overall model is tried to deserialize, instead of nothing to combine.

                // We currently migrate the data model related stuff only from legacy data. 
                // Application data model is not by legacy data so we migrate this.
                OfflineSourceMergeMode mergeMode = overallModel.DataModel.OfflineSourceMergeMode;                
                // Skip-time is taken from the legacy data, not from the deserialized model.
                bool skipTimeUpToFirstEvent = legacyDataModel.RootGroup.SkipTimeUpToFirstEvent;
                IOfflineSourceRootGroup newRootGroup = null; 
                if (overallModel.DataModel.RootGroup != null)
                {
                    // The deserialized root group is cloned so it stays intact when the data model
                    // is replaced by the legacy one below.
                    newRootGroup = overallModel.DataModel.RootGroup.DeepClone();
                }

                // Channel mappings are copied to a list before the data model is swapped, so later
                // changes to the mapping collection do not affect this snapshot.
                List<IChannelMapping> userDefinedMappings =
                    legacyDataModel.ChannelMappings.ToList();

                // Start and end are cloned from the legacy range because the TimeObject values are
                // replaced below.
                ITimeObject start = legacyDataModel.TimeRange.Start != null ?
                    legacyDataModel.TimeRange.Start.DeepClone() : null;
                ITimeObject end = legacyDataModel.TimeRange.End != null ?
                    legacyDataModel.TimeRange.End.DeepClone() : null;

                // Re-create overall model.
                overallModel.DataModel = legacyDataModel;
                overallModel.DataModel.OfflineSourceMergeMode = mergeMode;
                // If the stored model had no root group, the legacy root group is kept.
                overallModel.DataModel.RootGroup = newRootGroup ?? overallModel.DataModel.RootGroup;
                overallModel.DataModel.RootGroup.SkipTimeUpToFirstEvent = skipTimeUpToFirstEvent;

                // Check file validity and update startup times.
                foreach (IOfflineSource source in overallModel.DataModel.RootGroup.OfflineSources)
                {
                    IFileBasedOfflineSource fileSource = source as IFileBasedOfflineSource;
                    // A missing file keeps its place in the group but loses its target links, and
                    // it gets no measurement start update.
                    if (fileSource != null && File.Exists(fileSource.FileName) == false)
                    {
                        // File not found anymore, we have to remove all links to an ECU in order to keep the labeling
                        // inside the main window unchanged.
                        fileSource.CurrentTargetIds.Clear();
                        continue;
                    }

                    DateTime? fileStart;
                    if (mMetadataProvider.TryGetMeasurementStart(source, out fileStart) == true && fileStart != null)
                    {
                        // The start is stored as DateTime ticks; a failed lookup or a null value
                        // leaves the previous MeasurementStart unchanged.
                        source.MeasurementStart = fileStart.Value.Ticks;
                    }
                }

                // Migrate relative time and wall-clock-time information.                
                IOfflineSource rootSource = overallModel.DataModel.RootGroup;
                // The root group is itself an offline source, so its MeasurementStart is used as
                // the base for converting wall-clock limits.
                if (rootSource != null)
                {
                    if (overallModel.DataModel.TimeRangeMode 
                            == TimeRangeMode.RangeSpecifiedByWallclockTime)
                    {
                        long? rootFileSourceStart = rootSource.MeasurementStart;
                        if (rootFileSourceStart != null && start != null && start.Mode == TimeMode.WallClockTime)
                        {
                            // A wall-clock start is shifted by the root measurement start and
                            // marked relative: for example, a Time of 1100 with a root start of
                            // 1000 becomes 100.
                            start = new TimeObject(start.Time - rootSource.MeasurementStart.Value, TimeMode.RelativeTime);
                        }
                    }

                    if (overallModel.DataModel.TimeRangeMode 
                            == TimeRangeMode.RangeSpecifiedByWallclockTime)
                    {
                        long? rootFileSourceStart = rootSource.MeasurementStart;
                        if (rootFileSourceStart != null && end != null && end.Mode == TimeMode.WallClockTime)
                        {
                            // The end is converted the same way; when either value is missing, the
                            // original TimeObject is kept unchanged.
                            end = new TimeObject(end.Time - rootSource.MeasurementStart.Value, TimeMode.RelativeTime);
                        }
                    }
                }

                // Re-add time range and exception handling.
                overallModel.DataModel.TimeRange.Start = start;
                overallModel.DataModel.TimeRange.End = end;

                // Re-add user defined mappings.
                foreach (IChannelMapping mapping in userDefinedMappings)
                {
                    // Legacy mappings are appended only if the combined model does not already
                    // contain them according to its own equality, so re-running the merge does not
                    // duplicate them.
                    if (overallModel.DataModel.ChannelMappings.Contains(mapping) == false)
                    {
                        overallModel.DataModel.ChannelMappings.Add(mapping);
                    }
                }
            }
            else
            {
                // Create overall model out of view-model Remarks
                overallModel = mOverallModelFactory.CreateOverallModel(legacyDataModel);
            }

            return overallModel;
        }

        #endregion

        #region - Fields -

        readonly ILegacyDataService mLegacyDataService;

        readonly IOverallModelFactory mOverallModelFactory;

        readonly IOfflineConfigDataModelFactory mDataModelFactory;

        readonly IEnumerable<Type> mDataModelTypes;

        readonly IDtoModelMapper<IOfflineConfigOverallModel> mOverallModelMapper;

        readonly IMetadataProvider mMetadataProvider;

        #endregion
    }
}
