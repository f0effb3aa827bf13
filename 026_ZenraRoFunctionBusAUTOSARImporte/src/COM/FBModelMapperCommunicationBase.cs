/*
 * Shared base for mappers that turn AUTOSAR models into FunctionBus communication objects. The
 * constructor keeps the helper objects and a non-empty list of source models, which every later
 * lookup walks. Derived mappers call InitImportObjectsAndNamespaces first; it picks the Ethernet
 * clusters and channels enabled in the import parameters and creates the root Timings and
 * Participants namespaces. MapMethodParameters turns operation arguments into FB parameters.
 * MapFEP creates endpoints plus participants for connectors whose owner has the requested type,
 * and CompleteServiceFEPs adds dummy service FEPs named after the system of the model holding each
 * service's recorded AUTOSAR path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

using GenTool_CsDataServerDomAsr4.Iface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// This class provides common functions for the model mapping classes of FunctionBus.AUTOSARImporter.Com
    /// </summary>
    internal class FBModelMapperCommunicationBase
    {
        protected readonly IFunctionBusLibrary mFBLibrary;
        protected readonly FBModelFactory mModelFactory;
        protected readonly FBDataTypeConverter mDataTypeConverter;
        protected readonly ImportResult mImportResult;
        protected readonly List<IAUTOSAR> mAsrModels;
        protected readonly LayerType mLayer;
        protected INamespace RootNsTimings
        {
            get;
            private set;
        }

        /// <summary>
        /// FBModelMapper base constructor
        /// </summary>
        protected FBModelMapperCommunicationBase(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, FBDataTypeConverter dataTypeConverter, List<IAUTOSAR> asrModels, ImportResult result)
        {
            // An empty list is rejected the same way as null, so every loop over mAsrModels sees
            // at least one model.
            if (asrModels == null || !asrModels.Any())
            {
                throw new ArgumentNullException("asrModels");
            }
            mFBLibrary = fbLibrary;
            mModelFactory = modelFactory;
            mDataTypeConverter = dataTypeConverter;
            mAsrModels = asrModels;
            mImportResult = result;
        }

        /// <summary>
        /// Initializes member variables that are used during creation of FB-Objects in FB-Model
        /// </summary>
        protected Dictionary<IEthernetCluster, List<IEthernetPhysicalChannel>> InitImportObjectsAndNamespaces(INamespace nsDataTypes, INamespace nsDataObjects, ILibraryPart part, ImportParameters importParams)
        {
            // create dictionary for import EthCluster-EthChannel
            Dictionary<IEthernetCluster, List<IEthernetPhysicalChannel>> dictClusterTopChannels
                                        = new Dictionary<IEthernetCluster, List<IEthernetPhysicalChannel>>();
            List<IEthernetCluster> aClustersAllModels = new List<IEthernetCluster>();
            foreach (IAUTOSAR modelAsr in mAsrModels)
            {
                // Clusters from all models are gathered into one list through the ref argument
                // before any filtering.
                ModelUtils.FindEthernetClusters(modelAsr.ArPackageList, ref aClustersAllModels);
            }
            // Distinct drops repeats by the cluster type's default equality, so a cluster found
            // more than once is only processed once.
            aClustersAllModels = aClustersAllModels.Distinct().ToList();
            // Only clusters flagged for import are used, matched by ShortName, so a cluster of
            // that name is picked up from each model that holds one.
            foreach (IClusterInfo ClusterInfo in importParams.Clusters.Where(x => x.EnabledForImport))
            {
                foreach (IEthernetCluster cluster in aClustersAllModels.Where(c => c.ShortName == ClusterInfo.ShortName))
                {
                    // Guards against Add throwing when two enabled cluster entries share a short
                    // name; the first entry's channel selection wins.
                    if (!dictClusterTopChannels.ContainsKey(cluster))
                    {
                        List<IEthernetPhysicalChannel> aConnectorsAllModels = ModelUtils.GetPhysicalChannels(cluster);
                        List<IEthernetPhysicalChannel> clusterChannelsToImport = new List<IEthernetPhysicalChannel>();
                        foreach (IChannelInfo channelInfo in ClusterInfo.Channels.Where(x => x.EnabledForImport))
                        {
                            // The Contains check keeps a channel from being added twice when two
                            // enabled channel entries carry the same short name.
                            foreach (IEthernetPhysicalChannel topChannel in aConnectorsAllModels.Where(c => c.ShortName == channelInfo.ShortName && !clusterChannelsToImport.Contains(c)))
                            {
                                clusterChannelsToImport.Add(topChannel);
                            }
                        }
                        // Clusters with no matching channel are left out, so callers only see
                        // clusters with at least one channel. Example: enabled channels A and B,
                        // but the cluster only has A, gives an entry holding [A]; if neither
                        // matches, there is no entry.
                        if (clusterChannelsToImport.Count > 0)
                        {
                            dictClusterTopChannels.Add(cluster, clusterChannelsToImport);
                        }
                    }
                }
            }

            // RootNsTimings is only set here, so derived code reading it before this call gets
            // null.
            RootNsTimings = mModelFactory.CreateUniqueNamespace("Timings", null);
            RootNsTimings.ChangePart(part);
            INamespace rootNsParticipants = mModelFactory.CreateUniqueNamespace("Participants", null);
            rootNsParticipants.ChangePart(part);
            // The Participants namespace is handed to the factory rather than kept in a field
            // here.
            mModelFactory.RootNsParticipants = rootNsParticipants;

            return dictClusterTopChannels;
        }

        /// <summary>
        /// Maps and creates FB-Parameters of an ASR-ClientServerInterface in the FB-Model
        /// </summary>
        protected ZenraRo.FunctionBus.Editing.IParameter[] MapMethodParameters(IClientServerOperation clientServerOperation)
        {
            int nNumFbArgs = clientServerOperation.ArgumentList.Count;
            // The array length equals the argument count and each slot is filled by the same
            // index.
            ZenraRo.FunctionBus.Editing.IParameter[] parameterArray = new ZenraRo.FunctionBus.Editing.IParameter[nNumFbArgs];

            for (int i = 0; i < nNumFbArgs; i++)
            {
                IArgumentDataPrototype clientServerParam = clientServerOperation.ArgumentList.ElementAt(i);

                ParameterDirection direction;
                // An argument without a specified direction is treated as an input parameter.
                if (clientServerParam.DirectionSpecified)
                {
                    direction = EnumMapper.MapParameterDirection(clientServerParam.Direction);
                }
                else
                {
                    direction = ParameterDirection.In;
                }
                //Map data types
                IAutosarDataType dataType = clientServerParam.Type.ResolveLink<IAutosarDataType>();
                ISemanticDataType semanticDataType = mDataTypeConverter.GetType(dataType, mModelFactory, mModelFactory.RootNsDataTypesCOM, false);
                // If the data type cannot be converted, an 8-bit integer type from the predefined
                // factory is used instead, so every parameter still gets a type.
                if (semanticDataType == null)
                {
                    IIntegerDataType defaultType = mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 8u);
                    semanticDataType = mDataTypeConverter.CreateSemanticDataType(defaultType);
                }

                // Uniqueness is checked against the slots filled so far, while later slots are
                // still null. Example: two arguments both named x get two different names.
                string paramName = mModelFactory.CreateUniqueNameInFBObjectList(clientServerParam.ShortName, parameterArray.ToList());

                var parameter = mModelFactory.CreateFunctionParameter(paramName, semanticDataType, direction);
                parameterArray[i] = parameter;
            }
            return parameterArray;
        }

        /// <summary>
        /// Maps and creates FEP objects for a COM CommunicationObject
        /// </summary>
        protected FEPType MapFEP<ConnectorOwnerType, FEPType>(ICommunicationConnector commConnector, ICommunicationObject fbCO, bool isSource)
            where FEPType : IFunctionalEndPoint
        {
            IIdentifiable commConnectorOwner = commConnector.Owner as IIdentifiable;
            // If the owner is not of ConnectorOwnerType, the default value is returned (null for a
            // reference type), so callers must check the result.
            if (!(commConnectorOwner is ConnectorOwnerType))
            {
                return default(FEPType);
            }

            //Check if there is already a FEP for this pairing
            if (mModelFactory.FEPAlreadyDefined(fbCO, isSource, commConnectorOwner.ShortName))
            {
                return default(FEPType);
            }

            //Create FunctionalEndPoint (FEP)
            FEPType fep = mModelFactory.CreateFEP<FEPType>(fbCO,
                                                            commConnectorOwner.ShortName,
                                                            commConnectorOwner.GetDesc(),
                                                            isSource,
                                                            mLayer,
                                                            null,
                                                            FEPState.Active,
                                                            commConnector.AsrPath);

            //Create Participant (AP)
            mModelFactory.MapParticipant(commConnectorOwner.ShortName, fep);

            return fep;
        }

        /// <summary>
        /// Complete COM ServiceFEPs (those have Service attribute)
        /// </summary>
        protected void CompleteServiceFEPs(IEnumerable<IService> fbServices)
        {
            foreach (IService fbService in fbServices)
            {
                // The system short name passed here is null when no model matches the service's
                // recorded path.
                mModelFactory.CreateDummyFEPs<IServiceFEP>(fbService, true, mLayer, GetSystemShortNameOfModelWithPathOfInfoInCo(fbService), FEPState.Active, true);
            }
        }

        /// <summary>
        /// From ICommunicationObject extract the model with the path for finding corresponding origin object
        /// and return the ShortName of the SystemDescription shortName for the model
        /// </summary>
        protected string GetSystemShortNameOfModelWithPathOfInfoInCo(ICommunicationObject co)
        {
            // The result is null when there is no info, when no model holds the path, or when the
            // matching model has no system.
            List<IAUTOSAR> models = GetModelFromCoInfo(co);
            if (models == null || !models.Any())
            {
                return null;
            }
            // If several models hold the path, the first one in mAsrModels order decides the name.
            ISystem system = models.First().GetSystem();
            if (system == null)
            {
                return null;
            }
            return system.ShortName;
        }

        private List<IAUTOSAR> GetModelFromCoInfo(ICommunicationObject co)
        {
            // No additional info gives null, while info without a provider gives an empty list;
            // the caller treats both as no model.
            if (!co.AdditionalInfo.Any())
            {
                return null;
            }
            IAutosarImporterProvider importerProvider = co.AdditionalInfo.OfType<IAutosarImporterProvider>().FirstOrDefault();
            if (importerProvider == null)
            {
                return new List<IAUTOSAR>();
            }
            string asrPath = importerProvider.AutosarInfo;
            // The path stored in the provider's AutosarInfo is looked up in every source model.
            return GetModelsWithPath(asrPath);
        }

        private List<IAUTOSAR> GetModelsWithPath(string asrPath)
        {
            // Keeps each model whose Find on the path returns a non-empty collection, in the
            // original order of mAsrModels.
            return mAsrModels
                    .Select(model => new {
                        model,
                        coll = model.Find(asrPath)
                    })
                    .Where(a => a.coll != null && a.coll.Any())
                    .Select(a => a.model)
                    .ToList();
        }

    }
}
