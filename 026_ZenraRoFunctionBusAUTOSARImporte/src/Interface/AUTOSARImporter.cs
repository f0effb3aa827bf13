using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using GenTool_CsDataServerAsrBase;
using GenTool_CsDataServerDomAsr4.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;
using ZenraRo.FunctionBus.AUTOSARImporter.Parser;
using ZenraRo.FunctionBus.AUTOSARImporter.Parser.AnalysisModelExtensions;
using Vector.VTT.AnalysisModel.Asr4;
using IDomain = GenTool_CsDataServerDomAsr4.Iface.IDomain;
using ProtocolType = ZenraRo.FunctionBus.AUTOSARImporter.Interface.ProtocolType;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Implements interface <see cref="IAUTOSARImporter"/>
    /// </summary>
    internal class AUTOSARImporter : IAUTOSARImporter
    {
        /// <summary>
        /// Domains are filled by PreImport and read by Import; Reset disposes them, so a later
        /// Import reports no data until PreImport runs again.
        /// </summary>
        private readonly List<IDomain> _domains = new List<IDomain>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AUTOSARImporter"/> class.
        /// </summary>
        public AUTOSARImporter()
        {
        }

        /// <summary>
        /// Gets the domain Info. Depending on the Autosar version used. (for example, version 4-0, <see cref="IDomain"/>
        /// </summary>
        /// <value>
        /// The domain info.
        /// </value>
        public object Domains
        {
            get { return _domains; }
        }

        /// <summary>
        /// Release all data of an inporter
        /// Called after import and if the import is canceled
        /// </summary>
        public void Reset()
        {
            // Iterates over a copy so the list is not modified while it is walked; each domain is
            // expected to implement IDisposable, otherwise the cast yields null and Dispose
            // throws.
            foreach (IDomain domain in _domains.ToList())
            {
                (domain as IDisposable).Dispose();
            }
            _domains.Clear();
        }

        /// <summary>
        /// Returns null only when the file does not exist; a file without a readable version still
        /// yields an info whose Version is null.
        /// </summary>
        public IAUTOSARFileInfo GetFileInfo(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }

            AUTOSARInfo info = new AUTOSARInfo();
            
            // DTDs are ignored and no external resolver is set, so loading reads only the file
            // itself.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XPathDocument xpathDoc;
            using (XmlReader reader = XmlReader.Create(file, readerSettings))
            {
                xpathDoc = new XPathDocument(reader);
            }
            XPathNavigator xpathNav = xpathDoc.CreateNavigator();
            XmlNamespaceManager nsmanager = CreateNamespaceResolver(xpathNav);

            info.Path = file;

            // a) find version by schemaLocation => looking for the xsi:schemaLocation attribute
            XPathNavigator attribNav = xpathNav.SelectSingleNode("//@*[local-name()='schemaLocation']", nsmanager);
            if (attribNav != null)
            {
                string schemaLocation = attribNav.Value;
                // Only the first schemaLocation attribute anywhere in the document is used.
                info.Version = ReadASR4Version(schemaLocation);
            }

            // b) neither found nor read an version => file not accepted => warning
            return info;
        }

        public List<IAUTOSARFileInfo> GetFileInfos(string[] files)
        {
            List<IAUTOSARFileInfo> fileInfos = new List<IAUTOSARFileInfo>();
            foreach(string file in files)
            {
                fileInfos.Add(GetFileInfo(file));
            }
            return fileInfos;
        }

        /// <summary>
        /// Returns false only for missing files; files with an unsupported version are skipped with
        /// a warning and do not make the result false.
        /// </summary>
        private bool GetValidFileInfos(IEnumerable<string> files, out List<IAUTOSARFileInfo> validFileInfos, ImportResult result = null)
        {
            bool fileStructureValid = true;

            validFileInfos = new List<IAUTOSARFileInfo>();
            foreach (var file in files)
            {
                var fileInfo = GetFileInfo(file);

                if (fileInfo == null)
                {
                    if (result != null)
                    {
                        result.AddImportError("File \"" + file + "\" not found");
                    }
                    fileStructureValid = false;
                }
                else if (fileInfo.Version == null || fileInfo.Version.StartsWith("3") || fileInfo.Version == "00042")
                {
                    if (result != null)
                    {
                        result.AddImportWarning("File \"" + file + "\" is not considered because of unsupported AUTOSAR version " + fileInfo.Version);
                    }
                }
                else
                {
                    validFileInfos.Add(fileInfo);
                }
            }

            return fileStructureValid;
        }

        //create the xml namespace manager from the xml document root element
        private XmlNamespaceManager CreateNamespaceResolver(XPathNavigator docNavigator)
        {
            XPathNavigator nav = docNavigator.Clone();
            // Moves to the root element so the "ar" prefix is bound to the root's namespace.
            nav.MoveToChild(XPathNodeType.Element);

            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(nav.NameTable);
            namespaceManager.AddNamespace("ar", nav.NamespaceURI);

            return namespaceManager;
        }

        /// <summary>
        /// determine AUTOSAR v4 Version by schema location
        /// </summary>
        /// <param name="schemaLocation">xml schema location</param>
        /// <returns>version if it is found, else null</returns>
        private string ReadASR4Version(string schemaLocation)
        {
            //both are valid for a ASR 4.0.3 file -> "4-0-3-00040" or "4_0_3_0_00040"
            //in a AUTOSAR v3 file we try to read the old version definiton -> "2.1"
            string regExpString = @"\d[-_]+\d[-_]+\d";
            // For "4-0-3-00040" or "4_0_3_0_00040" the match is "4-0-3" or "4_0_3", and the first
            // five characters become the version.
            Match matchNewVersion = Regex.Match(schemaLocation, regExpString, RegexOptions.IgnoreCase);
            if (matchNewVersion.Success && matchNewVersion.Value.Length >= 5)
            {
                //first 5 characters of the matched sub-string are version number (ASR 4.0.3 -> 4-0-3)
                return matchNewVersion.Value.Substring(0, 5);
            }

            // Fallback: the last five digits of a match such as "r4.0..._00043" are returned, so
            // the version can also be a five-digit number such as "00043".
            regExpString = @"r4.0.*[_]\d+\d+\d+\d+\d";
            matchNewVersion = Regex.Match(schemaLocation, regExpString, RegexOptions.IgnoreCase);
            if (matchNewVersion.Success && matchNewVersion.Value.Length >= 18)
            {
                //last 5 characters of the matched sub-string are version number (ASR 4.0.3 -> 00043)
                return matchNewVersion.Value.Substring(matchNewVersion.Value.Length - 5, 5);
            }

            return null;
        }

        #region IANAImport Members

        /// <summary>
        ///  Validates the import input files and returns a list of domains (one for each input file).
        /// </summary>
        /// <param name="domains">The domains to import (from a loader.)</param>
        /// <param name="importParameters">The import parameters determined for the given domains</param>
        /// <returns>The Import Result</returns>
        public IImportResult PreImport(IEnumerable<object> domains, out ImportParameters importParameters)
        {
            // Previous domains are dropped without disposing; callers are expected to call Reset
            // first if they own them.
            _domains.Clear();
            ImportResult importResult = new ImportResult();
            importParameters = new ImportParameters();

            // Check domain for datatype
            var domainsAr4 = domains as IEnumerable<IDomain>;
            if (domainsAr4 == null)
            {
                importResult.AddImportError("param: 'domains' has to be from type 'IEnumerable<IDomain>'");
                return importResult;
            }

            //abort here if there are no files for a valid domain
            if (!domainsAr4.Any())
            {
                importResult.AddImportError("No data to import");
                return importResult;
            }

            List<IAUTOSARFileInfo> validFileInfos;
            // A file shared by several domains is checked only once.
            List<string> domainFilePaths = domainsAr4.SelectMany(x => x.Files.Select(file => file.FilePath)).Distinct().ToList();

            // A missing file aborts before any domain is stored, so _domains stays empty.
            if (!GetValidFileInfos(domainFilePaths, out validFileInfos, importResult))
            {
                return importResult;
            }

            importParameters.FileInfos.AddRange(validFileInfos);
            _domains.AddRange(domainsAr4);
            // Parameters are derived only after the domains are stored, because the private
            // PreImport reads _domains.
            PreImport(importParameters);

            return importResult;
        }

        /// <summary>
        ///  Validates the import input files and returns a list of domains (one domain for each set of files).
        /// </summary>
        /// <param name="filesPerDomain">The files for each domain</param>
        /// <param name="importParameters">The import parameters determined for the given files</param>
        /// <returns>The Import Result</returns>
        public IImportResult PreImport(IEnumerable<IEnumerable<string>> filesPerDomain, out ImportParameters importParameters)
        {
            _domains.Clear();
            ImportResult importResult = new ImportResult();
            importParameters = new ImportParameters();

            foreach (var files in filesPerDomain)
            {
                List<IAUTOSARFileInfo> validFileInfos;

                // A missing file in any group stops here; domains from earlier groups stay in
                // _domains.
                if (!GetValidFileInfos(files, out validFileInfos, importResult))
                {
                    return importResult;
                }

                importParameters.FileInfos.AddRange(validFileInfos);

                AutosarDocumentReader autosarDocReader = new AutosarDocumentReader();
                // Read problems are reported through importResult, and the domain is added even
                // when errors were recorded.
                autosarDocReader.ReadDocument(validFileInfos.Select(fi => fi.Path).ToArray(), importResult);
                _domains.Add(autosarDocReader.AutosarDomain);
            }

            PreImport(importParameters);

            return importResult;
        }

        /// <summary>
        /// Validates the import input files and returns a list of domains (one Domain for all files).
        /// </summary>
        /// <param name="files">Import the files. (For example, AUTOSAR 4.0 requires a list of arxml files)</param>
        /// <param name="importParameters">The import parameters determined for the given files</param>
        /// <returns>The Import Result</returns>
        public IImportResult PreImport(IEnumerable<string> files, out ImportParameters importParameters)
        {
            // All files are put in one group, giving a single domain.
            return PreImport(new[] {files}, out importParameters);
        }

        /// <summary>
        ///  Determines import-parameters (cluster, channel, SWC,... ) for given import-model
        /// </summary>
        /// <param name="importParameters">The import parameters to fill</param>
        private void PreImport(ImportParameters importParameters)
        {
            List<ICommunicationCluster> allClusters = new List<ICommunicationCluster>();
            foreach (var domain in _domains)
            {
                allClusters.AddRange(ModelUtils.FindAllClusters(domain.Model));
            }
            
            //determine available clusters & channels
            foreach (var cluster in allClusters)
            {
                var clusterInfo = new ClusterInfo() { EnabledForImport = true, ShortName = cluster.ShortName };
                if (cluster is ICanCluster)
                {
                    clusterInfo.Protocol = ProtocolType.ProtocolType_CAN;
                }
                else if (cluster is IFlexrayCluster)
                {
                    clusterInfo.Protocol = ProtocolType.ProtocolType_FlexRay;
                }
                else if (cluster is IEthernetCluster)
                {
                    clusterInfo.Protocol = ProtocolType.ProtocolType_Ethernet;
                }
                else
                {
                    clusterInfo.Protocol = ProtocolType.ProtocolType_Undefined;
                }

                // A cluster with the same name and protocol found in another domain is reused, so
                // its channels are merged into one entry.
                IClusterInfo exising = importParameters.Clusters.FirstOrDefault(x => x.ShortName == clusterInfo.ShortName && x.Protocol == clusterInfo.Protocol);
                if (exising != null)
                {
                    // The cast assumes every entry in Clusters is a ClusterInfo; otherwise
                    // clusterInfo becomes null and the channel loop throws.
                    clusterInfo = exising as ClusterInfo;
                }
                else
                {
                    importParameters.Clusters.Add(clusterInfo);
                }
                
                foreach (var channel in ModelUtils.GetPhysicalChannels(cluster))
                {
                    var channelInfo = new ChannelInfo() { EnabledForImport = true, ShortName = channel.ShortName };
                    var eth = channel as IEthernetPhysicalChannel;
                    uint vlan;
                    if (eth != null && ModelUtils.GetVLANId(eth, out vlan))
                    {
                        // Ethernet channels with a VLAN get a detail such as "VLAN: 5", so
                        // channels with equal names on different VLANs stay distinct.
                        channelInfo.ChannelDetail = "VLAN: " + vlan;
                    }
                    // Duplicates are judged by name plus detail; the first entry wins.
                    if (!clusterInfo.Channels.Any(x => x.ShortName == channelInfo.ShortName&& x.ChannelDetail == channelInfo.ChannelDetail))
                    {
                        clusterInfo.mChannels.Add(channelInfo);
                    }
                }
            }

            //determine available SWC
            foreach (var domain in _domains)
            {
                var swcColl = new SwInstanceModel();
                swcColl.AddAutosarModel(domain.Model);
                var foundSWCs = new List<Tuple<SwcInstance, SWCInfo>>();
                foreach (var swcInstance in swcColl.Swcs)
                {
                    foreach (var ecu in swcInstance.EcuInstances)
                    {
                        // One entry is created per ECU the instance is mapped to, so the same
                        // instance can appear several times.
                        var swc = new SWCInfo()
                        {
                            ShortName = swcInstance.Name,
                            EnabledForImport = true,
                            EcuName = ecu,
                            PrototypeName = (swcInstance.WeakDsSwComponentType != null) ? swcInstance.WeakDsSwComponentType.ShortName : String.Empty
                        };

                        if (swcInstance.IsAtomic)
                        {
                            swc.Type = SWCType.Application;
                        }
                        else
                        {
                            swc.Type = SWCType.Composition;
                        }

                        //add the searched-object with its correlating imported-object to lists
                        foundSWCs.Add(Tuple.Create(swcInstance, swc));
                    }
                }

                //determine parent-swc for each object
                var swcInfos = new List<SWCInfo>();
                // Only instances with a parent are listed; a top-level instance enters only as the
                // parent of some child, so a childless root is never offered.
                foreach (var found in foundSWCs)
                {
                    if (found.Item1.Parent != null)
                    {
                        // The parent is matched on the same ECU; if none is found, parentSWCTuple
                        // is null and the next line throws.
                        var parentSWCTuple = foundSWCs.FirstOrDefault(x => x.Item1 == found.Item1.Parent && x.Item2.EcuName == found.Item2.EcuName);
                        found.Item2.SetParent(parentSWCTuple.Item2);

                        //add parent to importParameters, parent-relationship is instantly resolved
                        if (!swcInfos.Contains(parentSWCTuple.Item2))
                        {
                            swcInfos.Add(parentSWCTuple.Item2);
                        }

                        //add child
                        swcInfos.Add(found.Item2);
                    }
                }

                importParameters.SWCs.AddRange(swcInfos);
            }

            {
                //List pdu types
                List<String> availablePduTypes = ModelUtils.GetPduTypeNames();
                foreach (var availablePduType in availablePduTypes)
                {
                    var pduInfo = new PDUTypeInfo();
                    pduInfo.ShortName = availablePduType;
                    // Only ISignalIPdu, SecuredIPdu and NmPdu types are preselected; all other
                    // types are listed but start disabled.
                    pduInfo.EnabledForImport = (availablePduType == Properties.Resources.ISignalIPdu || 
                                                availablePduType == Properties.Resources.SecuredIPdu || 
                                                availablePduType == Properties.Resources.NmPdu);
                    importParameters.PDUTypes.Add(pduInfo);
                }
            }

            //List Multicast AEPs
            var ethClusters = allClusters.OfType<IEthernetCluster>();
            // OfType never returns null, so this branch always runs, even with no Ethernet
            // clusters.
            if (ethClusters != null)
            {
                // If any domain is adaptive, the adaptive lookup is used for all Ethernet
                // clusters.
                if (_domains.Any(ModelUtils.IsAdaptiveDomain))
                {
                    importParameters.AvailableAepPorts = ModelUtils.GetSDMulticastAepPortNumbersAdaptive(ethClusters);
                }
                else
                {
                    importParameters.AvailableAepPorts = ModelUtils.GetSDMulticastAepPortNumbers(ethClusters);
                }
            }
            // The first available port becomes the default selection; with no ports SdAepPort
            // keeps its prior value.
            if (importParameters.AvailableAepPorts.Count > 0)
            {
                importParameters.SdAepPort = importParameters.AvailableAepPorts.First();
            }
        }

        /// <summary>
        /// Cancels a previously invoked <see cref="PreImport(IEnumerable{object}, out ImportParameters)"/>.
        /// This will cancel the current operation as fast as possible.
        /// The caller will not wait for the operation to finish.
        /// This should not throw.
        /// </summary>
        public void CancelPreImport()
        {
            // Only sets a flag on each domain; it does not wait for the current operation to stop.
            foreach (var domain in _domains.ToList())
            {
                domain.TryToCancelCurrentOperation = true;
            }
        }

        /// <summary>
        /// Merges new with old import parameters, such that previously filled in values will remain if possible.
        /// For simple values, the new value will always be taken. For complex parameters (such as list of Clusters),
        /// the old values will be merged such that values no longer available will not be present anymore, but values which
        /// could be taken from the old list will remain.
        /// This can be customized to provide a compatible merge algorithm / compatibility concept for different imports.
        /// It is always called before a new import shall be done (e.g. after new import parameters are entered by the user).
        /// </summary>
        /// <param name="paramsOld">Import parameter to take old values from, when available</param>
        /// <param name="paramsNew">Base import parameters, which have to take care that they are up-to-date to the given autosar files</param>
        /// <param name="paramsMerged">Merged parameter, which are based on the given new parameters</param>
        /// <returns>true when all old parameters could be migrated to the new parameters (that means, the user may currently reuse his model).
        /// false, if there were compatibility conflicts (that means, the old model should not be used anymore)</returns>
        public bool MergeImportParameter(ImportParameters paramsOld, ImportParameters paramsNew, out ImportParameters paramsMerged)
        {
            paramsMerged = new ImportParameters();
            // User settings and PDU type choices come from the old parameters; clusters, SWCs,
            // ports and files come from the new ones.
            paramsMerged.AutosarLayerToImport = paramsOld.AutosarLayerToImport;
            paramsMerged.CreateDummyServiceFEPs = paramsOld.CreateDummyServiceFEPs;
            paramsMerged.DummyServiceFEPName = paramsOld.DummyServiceFEPName;
            paramsMerged.ImportUnboundAEPs = paramsOld.ImportUnboundAEPs;
            paramsMerged.IsVttPro = paramsOld.IsVttPro;
            paramsMerged.MapServiceSignalsAlsoToFields = paramsOld.MapServiceSignalsAlsoToFields;
            paramsMerged.NameSpaceDataObjectsCOM = paramsOld.NameSpaceDataObjectsCOM;
            paramsMerged.NameSpaceDataTypesCOM = paramsOld.NameSpaceDataTypesCOM;
            paramsMerged.NameSpaceDataObjectsSWC = paramsOld.NameSpaceDataObjectsSWC;
            paramsMerged.NameSpaceDataTypesSWC = paramsOld.NameSpaceDataTypesSWC;
            paramsMerged.PDUTypes = paramsOld.PDUTypes;
            paramsMerged.Clusters = paramsNew.Clusters;
            paramsMerged.SWCs = paramsNew.SWCs;
            paramsMerged.AvailableAepPorts = paramsNew.AvailableAepPorts;
            paramsMerged.SdAepPort = paramsNew.SdAepPort;
            paramsMerged.FileInfos = paramsNew.FileInfos;

            bool isValid = true;

            foreach (ClusterInfo clusterMerged in paramsMerged.Clusters)
            {
                // A cluster is matched only if its channel count is unchanged; added or removed
                // channels count as a conflict and keep the new defaults.
                var oldCluster = paramsOld.Clusters.FirstOrDefault(c => c.ShortName == clusterMerged.ShortName &&
                                                                        c.Protocol == clusterMerged.Protocol &&
                                                                        c.Channels.Count() == clusterMerged.Channels.Count());
                if (oldCluster != null)
                {
                    clusterMerged.EnabledForImport = oldCluster.EnabledForImport;
                }
                else
                {
                    // Channels of an unmatched cluster are not compared; they keep their new
                    // defaults.
                    isValid = false;
                    continue;
                }

                foreach (ChannelInfo channelMerged in clusterMerged.Channels)
                {
                    var oldChannel = oldCluster.Channels.FirstOrDefault(c => c.ShortName == channelMerged.ShortName &&
                                                                                c.ChannelDetail == channelMerged.ChannelDetail);
                    if (oldChannel != null)
                    {
                        channelMerged.EnabledForImport = oldChannel.EnabledForImport;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
            }

            foreach (SWCInfo swcMerged in paramsMerged.SWCs)
            {
                // The first old SWC with the same type, prototype, ECU, path, depth, name and
                // parent chain supplies the enabled flag.
                var oldSWC = paramsOld.SWCs.FirstOrDefault(s => CompareSWCInfos(swcMerged, s));

                if (oldSWC != null)
                {
                    swcMerged.EnabledForImport = oldSWC.EnabledForImport;
                }
                else
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Compares two the contents of two SWCInfos. (Compares only some attributes like name, type, chain of parents)
        /// </summary>
        /// <param name="swc1">first software component info</param>
        /// <param name="swc2">second software component info</param>
        /// <returns>Either Equal (true) or not (false)</returns>
        private bool CompareSWCInfos(ISWCInfo swc1, ISWCInfo swc2)
        {
            // Parents are compared recursively up to the root; both chains must end at the same
            // depth.
            if (swc1.Type == swc2.Type &&
                swc1.PrototypeName == swc2.PrototypeName &&
                swc1.EcuName == swc2.EcuName &&
                swc1.GetSwcPath() == swc2.GetSwcPath() &&
                swc1.GetDepth() == swc2.GetDepth() &&
                swc1.ShortName == swc2.ShortName)
            {
                var parent1 = swc1.GetParent();
                var parent2 = swc2.GetParent();
                if ((parent1 == null && parent2 == null) ||
                    (parent1 != null && parent2 != null && CompareSWCInfos(parent1, parent2)))
                {
                    return true;
                }
            }
            return false;
        }

        public bool SupportGrouping(string[] files)
        {
            List<IAUTOSARFileInfo> validFileInfos;

            if (!GetValidFileInfos(files, out validFileInfos))
            {
                return false;
            }

            // Grouping is allowed only if the valid files are all of these versions or none of
            // them; a missing file always returns false.
            var adaptiveVersions = new List<string> { "00043", "00044" };
          
            return (!validFileInfos.Any(fi => adaptiveVersions.Contains(fi.Version)) || validFileInfos.All(fi => adaptiveVersions.Contains(fi.Version)));
        }

        /// <summary>
        /// Import data from the model and create... (busses etc.)
        /// </summary>
        /// <param name="importParameters">see previous method</param>
        /// <param name="libraryParameters">Parameters which describe the full library and the concerning library part</param>
        /// <param name="adaptedImportParameters">Import parameters which were adjusted according to the imported model</param>
        /// <returns></returns>
        public IImportResult Import(ImportParameters importParameters, LibraryParameters libraryParameters, 
            out ImportParameters adaptedImportParameters)
        {
            ImportResult importResult = new ImportResult();
            // The clone is made before validation, so callers receive the copy even when the
            // import fails.
            adaptedImportParameters = importParameters != null ? importParameters.Clone() as ImportParameters : null;

            // Checks for at least one domain that lists files.
            if (!_domains.Any() || !_domains.SelectMany(x => x.Files).Any())
            {
                importResult.AddImportError("No data to import");
                return importResult;
            }

            //parameter check
            if (importParameters == null || libraryParameters == null ||
                libraryParameters.FBLibrary == null || libraryParameters.LibraryPart == null ||
                String.IsNullOrWhiteSpace(importParameters.NameSpaceDataObjectsCOM) ||
                String.IsNullOrWhiteSpace(importParameters.NameSpaceDataTypesCOM) ||
                String.IsNullOrWhiteSpace(importParameters.NameSpaceDataObjectsSWC) ||
                String.IsNullOrWhiteSpace(importParameters.NameSpaceDataTypesSWC))
            {
                importResult.AddImportError("Import Parameters are invalid");
                return importResult;
            }

            //create model
            var modelBuilder = new FBModelBuilder(_domains.Select(x => x.Model).ToList(), importParameters, libraryParameters, importResult);

            try
            {
                // Any exception becomes an error entry, so Import itself never throws from model
                // building.
                modelBuilder.BuildFBModel(importResult, ref adaptedImportParameters);
            }
            catch (Exception ex)
            {
                importResult.AddImportError("Import failed: " + ex.ToString());
            }

            return importResult;
        }

        #endregion
    }
}
