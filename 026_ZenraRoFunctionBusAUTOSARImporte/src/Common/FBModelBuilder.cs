/*
 * Fills a function-bus library part with content mapped from a list of AUTOSAR models, for the
 * communication and/or SWC layers chosen in the import parameters. BuildFBModel first checks four
 * namespace names. It then creates root namespaces for each selected layer, copies their final
 * names into the caller's adapted parameters and hands them to the shared FBModelFactory.
 * Communication mapping runs next, as adaptive or classic. Its map from system signals to created
 * communication objects is passed to the SWC mapper, and empty namespaces are deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.SWC;
using ZenraRo.FunctionBus.AUTOSARImporter.COM;
using ZenraRo.FunctionBus.Persistency;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    class FBModelBuilder
    {
        /// <summary>
        /// For the communication layer, only the first model's domain picks adaptive versus
        /// classic, and only that model feeds the adaptive mapper, so the list must not be empty
        /// when that layer is selected.
        /// </summary>
        private List<IAUTOSAR> mASRModels { get; set; }

        /// <summary>
        /// Yields null when no library parameters were given; the factory built in the constructor
        /// receives this value.
        /// </summary>
        private IFunctionBusLibrary mFBLibrary
        {
            get
            {
                if (mLibraryParams != null)
                    return mLibraryParams.FBLibrary;
                return null;
            }
        }

        private LibraryParameters mLibraryParams { get; set; }
        private ImportParameters mImportParams { get; set; }
        private ImportResult mResult { get; set; }
        private FBModelFactory mModelFactory { get; set; }

        public FBModelBuilder(List<IAUTOSAR> asrModels, ImportParameters importParameters, LibraryParameters libraryParameters, ImportResult result)
        {
            mASRModels = asrModels;
            mImportParams = importParameters;
            mLibraryParams = libraryParameters;
            mResult = result;

            mModelFactory = new FBModelFactory(mFBLibrary);
        }

        /// <summary>
        /// Namespace and layer errors are added to the constructor's result, while the mappers
        /// report to the result passed here; adaptedImportParameters receives the namespace names
        /// actually used.
        /// </summary>
        internal void BuildFBModel(ImportResult result, ref ImportParameters adaptedImportParameters)
        {
            // Define the layer importing from the AUTOSAR Model.
            Boolean comLayerSelected = mImportParams.IsCommunicationLayerSelected();
            Boolean swcLayerSelected = mImportParams.IsSwcLayerSelected();

            INamespace rootTypesCOM = null;
            INamespace rootTypesSWC = null;
            INamespace rootObjectsCOM = null;
            INamespace rootObjectsSWC = null;
            
            //Check namespaces are valid ( not empty )
            if (string.IsNullOrWhiteSpace(mImportParams.NameSpaceDataTypesCOM) ||
                 string.IsNullOrWhiteSpace(mImportParams.NameSpaceDataObjectsCOM) ||
                 string.IsNullOrWhiteSpace(mImportParams.NameSpaceDataTypesSWC) ||
                 string.IsNullOrWhiteSpace(mImportParams.NameSpaceDataObjectsSWC))
                {
                    mResult.AddImportError("Invalid Namespaces defined");
                    return;
                }

            #region Create Top Level Namespaces

            /**
            * Create rootNamespaces for COM and SWC layers.
            *  
            */
            if (comLayerSelected)
            {
                // The created namespace's Name, not the requested string, is copied back to the
                // adapted parameters.
                rootTypesCOM = mModelFactory.CreateUniqueNamespace(mImportParams.NameSpaceDataTypesCOM, null);
                rootTypesCOM.Part = mLibraryParams.LibraryPart;

                adaptedImportParameters.NameSpaceDataTypesCOM = rootTypesCOM.Name;

                rootObjectsCOM = mModelFactory.CreateUniqueNamespace(mImportParams.NameSpaceDataObjectsCOM, null);
                rootObjectsCOM.Part = mLibraryParams.LibraryPart;

                adaptedImportParameters.NameSpaceDataObjectsCOM = rootObjectsCOM.Name;

                mModelFactory.RootNsDataObjectsCOM = rootObjectsCOM;
                mModelFactory.RootNsDataTypesCOM = rootTypesCOM;
            }
            if (swcLayerSelected)
            {
                // A separate SWC namespace is made unless both layers are selected and the names
                // match; e.g. COM and SWC types both "Types" gives one shared namespace.
                if (!comLayerSelected || mImportParams.NameSpaceDataTypesCOM != mImportParams.NameSpaceDataTypesSWC)
                {
                    rootTypesSWC = mModelFactory.CreateUniqueNamespace(mImportParams.NameSpaceDataTypesSWC, null);
                    rootTypesSWC.Part = mLibraryParams.LibraryPart;
                    adaptedImportParameters.NameSpaceDataTypesSWC = rootTypesSWC.Name;
                }
                else
                { 
                    rootTypesSWC = rootTypesCOM;
                    adaptedImportParameters.NameSpaceDataTypesSWC = rootTypesCOM.Name;
                }

                if (!comLayerSelected || mImportParams.NameSpaceDataObjectsCOM != mImportParams.NameSpaceDataObjectsSWC)
                {
                    rootObjectsSWC = mModelFactory.CreateUniqueNamespace(mImportParams.NameSpaceDataObjectsSWC, null);
                    rootObjectsSWC.Part = mLibraryParams.LibraryPart;
                    adaptedImportParameters.NameSpaceDataObjectsSWC = rootObjectsSWC.Name;
                }
                else
                {
                    rootObjectsSWC = rootObjectsCOM;
                    adaptedImportParameters.NameSpaceDataObjectsSWC = rootObjectsCOM.Name;
                }
                mModelFactory.RootNsDataObjectsSWC = rootObjectsSWC;
                mModelFactory.RootNsDataTypesSWC = rootTypesSWC;
            }
            #endregion

            // Set on the static property, so it applies beyond this factory instance.
            FBModelFactory.DummyServiceFEPName = mImportParams.DummyServiceFEPName;
            FBDataTypeConverter dataTypeConverter = new FBDataTypeConverter(result, mASRModels);
            // Stays empty on the adaptive path or when the communication layer is off, so the SWC
            // mapper then gets no signal links.
            Dictionary<ISystemSignal, List<ICommunicationObject>> addedCOsBasedOnArSystemSignal = new Dictionary<ISystemSignal, List<ICommunicationObject>>();
            if (comLayerSelected)
            {
                if (ModelUtils.IsAdaptiveDomain(mASRModels.First().Domain))
                {
                    IAUTOSAR asrModel = mASRModels.First();
                    var fbModelMapper = new FBModelMapperCommunicationAdaptive(mFBLibrary, mModelFactory, dataTypeConverter, asrModel, result);

                    // The channel-based mapping is used only if at least one cluster has a
                    // channel; otherwise mapping is service-interface based.
                    if (mImportParams.Clusters.Count > 0 && mImportParams.Clusters.Any(c => c.Channels.Any()))
                    {
                        fbModelMapper.BuildFBModelFromAdaptiveCommunicationChannelBased(rootTypesCOM, rootObjectsCOM, mLibraryParams.LibraryPart, mImportParams);
                    }
                    else
                    {
                        fbModelMapper.BuildFBModelFromAdaptiveCommunicationServiceInterfaceBased(rootTypesCOM, rootObjectsCOM, mLibraryParams.LibraryPart, mImportParams);
                    }
                }
                else
                {
                    #region Communication Importer
                    FBModelMapperCommunication fbModelMapperCom = new FBModelMapperCommunication(mFBLibrary, mModelFactory, dataTypeConverter, mASRModels, result);
                    fbModelMapperCom.BuildFBModelFromCommunication(rootTypesCOM, rootObjectsCOM, mLibraryParams.LibraryPart, mImportParams);
                    // Keeps the classic mapper's system-signal-to-communication-object map for the
                    // SWC step below.
                    addedCOsBasedOnArSystemSignal = fbModelMapperCom.AddedCOsBasedOnArSystemSignal;
                    #endregion
                }
            }

            // Runs after the communication step because it consumes the map filled there.
            if (swcLayerSelected)
            {
                #region SWC Importer
                FBModelMapperSWC fbModelMapperSWC = new FBModelMapperSWC(mFBLibrary, mModelFactory, dataTypeConverter, mASRModels, mImportParams, addedCOsBasedOnArSystemSignal);
                fbModelMapperSWC.BuildFBModelFromSWCs(rootTypesSWC, rootObjectsSWC);
                #endregion
            }

            // With neither layer selected, no namespaces are created, only this error is added,
            // and cleanup below still runs.
            if (!swcLayerSelected && !comLayerSelected)
            {
                mResult.AddImportError("Unknown AutosarLayer type!");
            }

            // Runs on every path that passes the namespace check, removing namespaces left empty
            // in the library part.
            mModelFactory.DeleteEmptyNamespaces(mLibraryParams.LibraryPart);
        }

    }
}
