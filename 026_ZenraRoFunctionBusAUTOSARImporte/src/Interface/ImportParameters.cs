/*
 * Holds the settings of an AUTOSAR import and stores them as an XML string under an
 * ImportParameters root element. Serialize writes most settings, plus the file, cluster, channel,
 * SWC, PDU type and port lists, as child elements. Deserialize reads them back into the current
 * instance. It changes a setting only when its element is present and parses, and it appends list
 * entries. The stored Version decides where a cluster's name lives and whether namespace names are
 * kept apart for COM and SWC, so Deserialize reads Version before anything else. Clone runs
 * Serialize on this instance and Deserialize on a fresh one, so only what Serialize writes reaches
 * the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// A mutable set of settings. The constructor fills in defaults, and Deserialize then overrides
    /// them element by element, which is why Clone starts from a freshly constructed instance.
    /// </summary>
    public class ImportParameters : ICloneable
    {
        /// <summary>
        /// Format version that Serialize writes. It starts at 3, but Deserialize overwrites it with
        /// the document's Version. An instance loaded from an older document keeps writing that
        /// older format: after loading version 1, Serialize stores cluster names as element text
        /// again.
        /// </summary>
        private int version = 3;
        /// <summary>
        /// Read-only from outside; only Deserialize changes the backing field.
        /// </summary>
        public int Version { get { return version; } }

        /// <summary>
        /// Namespace names for data types and data objects, kept separately for the COM and SWC
        /// layers; before version 3 a document holds one value of each, which Deserialize copies
        /// into both.
        /// </summary>
        public string NameSpaceDataTypesCOM { get; set; }
        public string NameSpaceDataObjectsCOM { get; set; }
        public string NameSpaceDataTypesSWC { get; set; }
        public string NameSpaceDataObjectsSWC { get; set; }

        /// <summary>
        /// Treated as flags: the two Is...Selected methods test it with HasFlag, and Serialize
        /// stores it as its unsigned integer value under LayerToImport.
        /// </summary>
        public AutosarLayer AutosarLayerToImport { get; set; }

        public bool MapServiceSignalsAlsoToFields { get; set; }

        public bool CreateDummyServiceFEPs { get; set; }
        /// <summary>
        /// Stored and restored whatever the value of CreateDummyServiceFEPs.
        /// </summary>
        public string DummyServiceFEPName { get; set; }

        /// <summary>
        /// Deserialize fills these four lists through Add, so it appends to whatever they already
        /// hold; Serialize writes an empty element for a list that is null.
        /// </summary>
        public List<IAUTOSARFileInfo> FileInfos { get; set; }
        public List<IClusterInfo> Clusters { get; set; }
        public List<ISWCInfo> SWCs { get; set; }
        public List<IPDUTypeInfo> PDUTypes { get; set; }

        /// <summary>
        /// Port numbers; Deserialize skips any AepPort entry that does not parse as an unsigned
        /// 32-bit integer and keeps duplicates.
        /// </summary>
        public List<uint> AvailableAepPorts { get; set; }

        // indicates that SD communication is configured and that this port
        // is therefore needed for SD, and should not be used for other communication.
        // NULL means no port is not yet allocated for SD, which should only be possible 
        // if we have not yet found the service discovery AEP during import.
        public uint? SdAepPort { get; set; } 

        // only for the Ethernet properties page 
        public bool IsVttPro { get; set; }

        public bool ImportUnboundAEPs { get; set; }

        public bool CreateInitValues { get; set; }

        public bool AlwaysCreateSemanticSignals { get; set; }

        /// <summary>
        /// Sets the defaults that stand whenever a document lacks an element or holds a value that
        /// fails to parse. The lists start empty rather than null because Deserialize adds to them
        /// directly.
        /// </summary>
        public ImportParameters()
        {
            MapServiceSignalsAlsoToFields = false;

            CreateDummyServiceFEPs = true;
            DummyServiceFEPName = "Env";

            NameSpaceDataTypesCOM = "DataTypes";
            NameSpaceDataObjectsCOM = "DataObjects";
            NameSpaceDataTypesSWC = "DataTypes";
            NameSpaceDataObjectsSWC = "DataObjects";

            FileInfos = new List<IAUTOSARFileInfo>();
            // Defaults to the communication layer only.
            AutosarLayerToImport = AutosarLayer.Communication;
            SWCs = new List<ISWCInfo>();
            Clusters = new List<IClusterInfo>();
            PDUTypes = new List<IPDUTypeInfo>();
            AvailableAepPorts = new List<uint>();

            // IsVttPro and CreateInitValues are not written to the XML, so Deserialize never
            // changes them and every Clone gets these constructor values (false and true).
            IsVttPro = false;
            ImportUnboundAEPs = false;
            CreateInitValues = true;
            AlwaysCreateSemanticSignals = false;
        }

        public bool IsCommunicationLayerSelected()
        {
            // HasFlag is true only when all bits of Communication are set in the value; a value
            // combining Communication and SWC makes both Is...Selected methods return true.
            return AutosarLayerToImport.HasFlag(AutosarLayer.Communication);
        }

        public bool IsSwcLayerSelected()
        {
            return AutosarLayerToImport.HasFlag(AutosarLayer.SWC);
        }

        /// <summary>
        /// Builds the XML in a fixed element order, although Deserialize finds elements by name, so
        /// order does not matter on reading. Returns XElement.ToString output, which is indented
        /// and has no XML declaration.
        /// </summary>
        public string Serialize()
        {
            XElement element = new XElement("ImportParameters");
            {
                // Writes the instance's current version, which can be lower than 3 after loading
                // an older document; the cluster branch below follows the same value.
                element.Add(new XElement("Version", Version));

                element.Add(new XElement("NameSpaceDataObjectsCOM", NameSpaceDataObjectsCOM));
                element.Add(new XElement("NameSpaceDataTypesCOM", NameSpaceDataTypesCOM));

                element.Add(new XElement("NameSpaceDataObjectsSWC", NameSpaceDataObjectsSWC));
                element.Add(new XElement("NameSpaceDataTypesSWC", NameSpaceDataTypesSWC));

                // Cast to uint so the text is a number rather than the enum name; Deserialize
                // parses it back with UInt32.TryParse and casts it straight to AutosarLayer, so
                // the exact bits round-trip.
                element.Add(new XElement("LayerToImport", (uint)AutosarLayerToImport));

                element.Add(new XElement("MapServiceSignalsAlsoToFields", MapServiceSignalsAlsoToFields));

                element.Add(new XElement("CreateDummyServiceFEPs", CreateDummyServiceFEPs));
                element.Add(new XElement("DummyServiceFEPName", DummyServiceFEPName));

                // A null SdAepPort gives an empty SdAepPort element. Its empty text fails
                // UInt32.TryParse on reading, so null survives a round trip.
                element.Add(new XElement("SdAepPort", SdAepPort));

                element.Add(new XElement("ImportUnboundAEPs", ImportUnboundAEPs));
                element.Add(new XElement("AlwaysCreateSemanticSignals", AlwaysCreateSemanticSignals));

                if (FileInfos != null)
                {
                    XElement fileInfosElement = new XElement("FileInfos");
                    {
                        foreach (IAUTOSARFileInfo fileInfo in FileInfos)
                        {
                            // FileInfos whose Version is null are left out, so they are lost on a
                            // round trip such as Clone.
                            if (null != fileInfo.Version)
                            {
                                fileInfosElement.Add(new XElement("FileInfo", new XAttribute("Version", fileInfo.Version),
                                    new XAttribute("Path", fileInfo.Path)));
                            }
                        }

                        element.Add(fileInfosElement);
                    }
                }
                else
                {
                    // An empty element stands for a null list. Reading it adds nothing, so the
                    // reloaded list is empty rather than null.
                    element.Add(new XElement("FileInfos", string.Empty));
                }

                if (Clusters != null)
                {
                    XElement clustersElement = new XElement("Clusters");
                    {
                        foreach (IClusterInfo cluster in Clusters)
                        {
                            // Protocol is written through the enum's name. Deserialize recognizes
                            // only the names of ProtocolType_CAN, ProtocolType_FlexRay and
                            // ProtocolType_Ethernet; any other value reads back as
                            // ProtocolType_Undefined.
                            XElement clusterElement = new XElement("Cluster", new XAttribute("EnabledForImport", cluster.EnabledForImport), new XAttribute("Protocol", cluster.Protocol));
                            // Below version 2 the name becomes the cluster's own text, and any
                            // Channels child added afterwards turns the element into mixed
                            // content. From version 2 on, the name is the ShortName attribute.
                            if (version < 2)
                            {
                                clusterElement.SetValue(cluster.ShortName);
                            }
                            else
                            {
                                clusterElement.Add(new XAttribute("ShortName", cluster.ShortName));
                            }

                            // A cluster without channels gets no Channels element, and Deserialize
                            // then adds no channels to it.
                            if (cluster.Channels.Count() > 0)
                            {
                                XElement channelsElement = new XElement("Channels");
                                {
                                    foreach (IChannelInfo channel in cluster.Channels)
                                    {
                                        // The channel name is the element text, which Deserialize
                                        // reads back through Value.
                                        XElement channelElement = new XElement("Channel", channel.ShortName, new XAttribute("EnabledForImport", channel.EnabledForImport));
                                        // ChannelDetail is written only when set, so on reading a
                                        // missing attribute leaves the channel's ChannelDetail
                                        // unassigned.
                                        if (channel.ChannelDetail != null)
                                        {
                                            channelElement.Add(new XAttribute("ChannelDetail", channel.ChannelDetail));
                                        }
                                        channelsElement.Add(channelElement);
                                    }

                                    clusterElement.Add(channelsElement);
                                }
                            }

                            clustersElement.Add(clusterElement);
                        }

                        element.Add(clustersElement);
                    }
                }
                else
                {
                    element.Add(new XElement("Clusters", string.Empty));
                }

                if (SWCs != null)
                {
                    // Null entries are skipped and the SWC name is the element text. SwcPath lets
                    // Deserialize rebuild parent links; Depth is written, but Deserialize does not
                    // read it.
                    element.Add(new XElement("SWCs", from swc in SWCs where swc != null
                                                     select new XElement("SWC", swc.ShortName, new XAttribute("Type", swc.Type.ToString()),
                                                     new XAttribute("PrototypeName", swc.PrototypeName), new XAttribute("EcuName", swc.EcuName),
                                                     new XAttribute("SwcPath", swc.GetSwcPath()), new XAttribute("Depth", swc.GetDepth()),
                                                     new XAttribute("EnabledForImport", swc.EnabledForImport))));
                }
                else
                {
                    element.Add(new XElement("SWCs", string.Empty));
                }

                if (PDUTypes != null)
                {
                    // The element names are PduTypes and PduType, and Deserialize looks them up by
                    // exactly these names.
                    element.Add(new XElement("PduTypes", from pduType in PDUTypes where pduType != null
                                                         select new XElement("PduType", pduType.ShortName, new XAttribute("EnabledForImport", pduType.EnabledForImport))));
                }
                else
                {
                    element.Add(new XElement("PduTypes", string.Empty));
                }

                if (AvailableAepPorts != null)
                {
                    // Each port becomes its own AepPort element holding the number in decimal.
                    element.Add(new XElement("AepPorts", from aepPort in AvailableAepPorts
                                                         select new XElement("AepPort", aepPort)));
                }
                else
                {
                    element.Add(new XElement("AepPorts", string.Empty));
                }
            }

            return element.ToString();
        }

        /// <summary>
        /// Merges the XML into this instance rather than replacing its state: a setting changes
        /// only where its element exists and parses, and list entries are appended. SingleOrDefault
        /// throws InvalidOperationException when an element it looks up appears more than once
        /// under its parent.
        /// </summary>
        public bool Deserialize(string xmlString)
        {
            // Text that is not well-formed XML makes Parse throw an XmlException instead of the
            // method returning false.
            XDocument doc = XDocument.Parse(xmlString);
            if (doc != null)
            {
                // Elements on the document only looks at the root, so ImportParameters must be the
                // root element. A document with any other root leaves the instance unchanged and
                // still returns true.
                XElement importParametersElement = doc.Elements("ImportParameters").FirstOrDefault();

                if (importParametersElement != null)
                {
                    // Read first because the namespace branch and the cluster-name parsing below
                    // depend on it. With no Version element the current value stays, so a fresh
                    // instance treats the document as version 3.
                    XElement versionElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "Version");
                    int parsedVersion;
                    // A non-numeric Version keeps the current value, the same as a missing one.
                    if (versionElement != null && Int32.TryParse(versionElement.Value, out parsedVersion))
                    {
                        version = parsedVersion;
                    }

                    XElement autosarLayerToImportElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "LayerToImport");
                    uint layerToImport;
                    if (autosarLayerToImportElement != null && UInt32.TryParse(autosarLayerToImportElement.Value, out layerToImport))
                    {
                        AutosarLayerToImport = (AutosarLayer)layerToImport;
                    }

                    // The document's Version, or the presence of the COM elements, picks the
                    // naming-space schema. Version 3 and later store separate COM and SWC names. Older documents hold one
                    // NameSpaceDataTypes and one NameSpaceDataObjects, and each value is copied
                    // into both the COM and SWC properties.
                    if (version >= 3 || importParametersElement.Element("NameSpaceDataTypesCOM") != null)
                    {
                        // When version is 3 only because no Version element was found, an old
                        // document's NameSpaceDataTypes and NameSpaceDataObjects are not read, and
                        // the defaults stay.
                        XElement nameSpaceDataTypesElementCOM = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataTypesCOM");
                        if (nameSpaceDataTypesElementCOM != null)
                        {
                            NameSpaceDataTypesCOM = nameSpaceDataTypesElementCOM.Value;
                        }

                        XElement nameSpaceDataObjectsElementCOM = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataObjectsCOM");
                        if (nameSpaceDataObjectsElementCOM != null)
                        {
                            NameSpaceDataObjectsCOM = nameSpaceDataObjectsElementCOM.Value;
                        }

                        XElement nameSpaceDataTypesElementSWC = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataTypesSWC");
                        if (nameSpaceDataTypesElementSWC != null)
                        {
                            NameSpaceDataTypesSWC = nameSpaceDataTypesElementSWC.Value;
                        }

                        XElement nameSpaceDataObjectsElementSWC = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataObjectsSWC");
                        if (nameSpaceDataObjectsElementSWC != null)
                        {
                            NameSpaceDataObjectsSWC = nameSpaceDataObjectsElementSWC.Value;
                        }
                    }
                    else
                    {
                        XElement nameSpaceDataTypesElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataTypes");
                        if (nameSpaceDataTypesElement != null)
                        {
                            NameSpaceDataTypesCOM = nameSpaceDataTypesElement.Value;
                            NameSpaceDataTypesSWC = nameSpaceDataTypesElement.Value;
                        }

                        XElement nameSpaceDataObjectsElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "NameSpaceDataObjects");
                        if (nameSpaceDataObjectsElement != null)
                        {
                            NameSpaceDataObjectsCOM = nameSpaceDataObjectsElement.Value;
                            NameSpaceDataObjectsSWC = nameSpaceDataObjectsElement.Value;
                        }
                    }

                    XElement mapServiceSignalsAlsoToFieldsElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "MapServiceSignalsAlsoToFields");
                    bool mapServiceSignalsAlsoToFields;
                    // Boolean.TryParse accepts true or false in any letter case, which covers the
                    // lowercase text XElement writes for a bool; text such as 1 or yes leaves the
                    // current value.
                    if (mapServiceSignalsAlsoToFieldsElement != null && Boolean.TryParse(mapServiceSignalsAlsoToFieldsElement.Value, out mapServiceSignalsAlsoToFields))
                    {
                        MapServiceSignalsAlsoToFields = mapServiceSignalsAlsoToFields;
                    }

                    XElement createDummyServiceFEPsElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "CreateDummyServiceFEPs");
                    bool createDummyServiceFEPs;
                    if (createDummyServiceFEPsElement != null && Boolean.TryParse(createDummyServiceFEPsElement.Value, out createDummyServiceFEPs))
                    {
                        CreateDummyServiceFEPs = createDummyServiceFEPs;
                    }

                    // Taken as it stands, so an empty element sets the name to an empty string.
                    XElement dummyServiceFEPNameElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "DummyServiceFEPName");
                    if (dummyServiceFEPNameElement != null)
                    {
                        DummyServiceFEPName = dummyServiceFEPNameElement.Value;
                    }

                    // Only a parseable number sets SdAepPort; an empty or missing element leaves
                    // it as it was, which is null on a fresh instance.
                    XElement sdAepPort = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "SdAepPort");
                    uint serviceDiscoveryAepPort;
                    if (sdAepPort != null && UInt32.TryParse(sdAepPort.Value, out serviceDiscoveryAepPort))
                    {
                        SdAepPort = serviceDiscoveryAepPort;
                    }

                    XElement importUnboundAEPs = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "ImportUnboundAEPs");
                    if (importUnboundAEPs != null)
                    {
                        bool importUnboundAEPsValue;
                        if (Boolean.TryParse(importUnboundAEPs.Value, out importUnboundAEPsValue))
                        {
                            ImportUnboundAEPs = importUnboundAEPsValue;
                        }
                    }

                    XElement alwaysCreateSemanticSignals = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "AlwaysCreateSemanticSignals");
                    if (alwaysCreateSemanticSignals != null)
                    {
                        bool alwaysCreateSemanticSignalsValue;
                        if (Boolean.TryParse(alwaysCreateSemanticSignals.Value, out alwaysCreateSemanticSignalsValue))
                        {
                            AlwaysCreateSemanticSignals = alwaysCreateSemanticSignalsValue;
                        }
                    }

                    // Found among the direct children of ImportParameters by local name, like the
                    // other top-level elements.
                    XElement fileInfosElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "FileInfos");
                    if (fileInfosElement != null)
                    {
                        // Descendants matches FileInfo elements at any depth below FileInfos, not
                        // only direct children.
                        var fileInfoElements = fileInfosElement.Descendants("FileInfo");

                        if (fileInfoElements != null)
                        {
                            foreach (XElement fileInfoElement in fileInfoElements)
                            {
                                AUTOSARInfo fileInfo = new AUTOSARInfo();

                                XAttribute versionAttribute = fileInfoElement.Attribute("Version");
                                if (versionAttribute != null) { fileInfo.Version = versionAttribute.Value; }

                                XAttribute pathAttribute = fileInfoElement.Attribute("Path");
                                if (pathAttribute != null) { fileInfo.Path = pathAttribute.Value; }

                                // Added even when both attributes are missing, with Version and
                                // Path left at whatever AUTOSARInfo sets by default.
                                FileInfos.Add(fileInfo);
                            }
                        }
                    }

                    // If there is no Clusters element, nothing is added and the cluster list stays
                    // as it was.
                    XElement clustersElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "Clusters");
                    {
                        if (clustersElement != null)
                        {
                            var clusterElements = clustersElement.Descendants("Cluster");

                            if (clusterElements != null)
                            {
                                foreach (XElement clusterElement in clusterElements)
                                {
                                    ClusterInfo cluster = new ClusterInfo();

                                    // Must match the branch in Serialize. Before version 2, the
                                    // cluster's own text nodes hold the name, leaving out any
                                    // Channel text nested under it. From version 2 on, a missing ShortName
                                    // attribute leaves the name unset.
                                    if (version < 2)
                                    {
                                        cluster.ShortName = string.Concat(clusterElement.Nodes().OfType<XText>().Select(t => t.Value));
                                    }
                                    else
                                    {
                                        XAttribute shortName = clusterElement.Attribute("ShortName");
                                        if (shortName != null) { cluster.ShortName = shortName.Value; }
                                    }

                                    // A cluster counts as enabled unless its attribute parses to
                                    // false.
                                    cluster.EnabledForImport = true;
                                    XAttribute enabledForImport = clusterElement.Attribute("EnabledForImport");
                                    if (enabledForImport != null)
                                    {
                                        bool enabledForImportValue;
                                        if (Boolean.TryParse(enabledForImport.Value, out enabledForImportValue))
                                        {
                                            cluster.EnabledForImport = enabledForImportValue;
                                        }
                                    }

                                    cluster.Protocol = ProtocolType.ProtocolType_Undefined;
                                    XAttribute protocol = clusterElement.Attribute("Protocol");
                                    if (protocol != null)
                                    {
                                        // Compared by exact, case-sensitive enum name, as written
                                        // by Serialize.
                                        if (protocol.Value == ProtocolType.ProtocolType_CAN.ToString())
                                        {
                                            cluster.Protocol = ProtocolType.ProtocolType_CAN;
                                        }
                                        else if (protocol.Value == ProtocolType.ProtocolType_FlexRay.ToString())
                                        {
                                            cluster.Protocol = ProtocolType.ProtocolType_FlexRay;
                                        }
                                        else if (protocol.Value == ProtocolType.ProtocolType_Ethernet.ToString())
                                        {
                                            cluster.Protocol = ProtocolType.ProtocolType_Ethernet;
                                        }
                                    }

                                    // Looked up among the cluster's direct children, so a cluster
                                    // with two Channels elements makes SingleOrDefault throw.
                                    XElement channelsElement = clusterElement.Elements().SingleOrDefault(e => e.Name.LocalName == "Channels");
                                    if (channelsElement != null)
                                    {
                                        var channelElements = channelsElement.Descendants("Channel");

                                        if (channelElements != null)
                                        {
                                            foreach (XElement channelElement in channelElements)
                                            {
                                                ChannelInfo channel = new ChannelInfo();
                                                // Value joins all text below the Channel element,
                                                // which is just the name that Serialize wrote.
                                                channel.ShortName = channelElement.Value;

                                                channel.EnabledForImport = true;
                                                XAttribute channelEnabledForImport = channelElement.Attribute("EnabledForImport");
                                                if (channelEnabledForImport != null)
                                                {
                                                    bool enabledForImportValue;
                                                    if (Boolean.TryParse(channelEnabledForImport.Value, out enabledForImportValue))
                                                    {
                                                        channel.EnabledForImport = enabledForImportValue;
                                                    }
                                                }

                                                XAttribute channelDetail = channelElement.Attribute("ChannelDetail");
                                                if (channelDetail != null) { channel.ChannelDetail = channelDetail.Value; }

                                                cluster.mChannels.Add(channel);
                                            }
                                        }
                                    }

                                    Clusters.Add(cluster);
                                }
                            }
                        }
                    }

                    // This block first reads the SWC entries and then rebuilds parent links across
                    // the whole SWC list.
                    XElement SWCsElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "SWCs");
                    {
                        if (SWCsElement != null)
                        {
                            var SWCElements = SWCsElement.Descendants("SWC");

                            if (SWCElements != null)
                            {
                                foreach (XElement SWCElement in SWCElements)
                                {
                                    SWCInfo swc = new SWCInfo();

                                    // The name is the SWC element's full text, as Serialize wrote
                                    // it.
                                    swc.ShortName = SWCElement.Value;
                                    // SwcPath, EcuName and PrototypeName start as empty strings,
                                    // so a missing attribute does not leave them null and the
                                    // parent pass below always has a path to split.
                                    swc.SetSwcPath(string.Empty);

                                    XAttribute swcPathAttribute = SWCElement.Attribute("SwcPath");
                                    if (swcPathAttribute != null) { swc.SetSwcPath(Convert.ToString(swcPathAttribute.Value)); }

                                    swc.EnabledForImport = true;
                                    XAttribute enabledForImport = SWCElement.Attribute("EnabledForImport");
                                    if (enabledForImport != null)
                                    {
                                        bool enabledForImportValue;
                                        if (Boolean.TryParse(enabledForImport.Value, out enabledForImportValue))
                                        {
                                            swc.EnabledForImport = enabledForImportValue;
                                        }
                                    }

                                    swc.EcuName = string.Empty;
                                    XAttribute ecuNameAttribute = SWCElement.Attribute("EcuName");
                                    if (ecuNameAttribute != null) { swc.EcuName = Convert.ToString(ecuNameAttribute.Value); }

                                    swc.PrototypeName = string.Empty;
                                    XAttribute prototypeNameAttribute = SWCElement.Attribute("PrototypeName");
                                    if (prototypeNameAttribute != null) { swc.PrototypeName = Convert.ToString(prototypeNameAttribute.Value); }

                                    // Only the names of Application and Composition are
                                    // recognized; anything else stays Undefined.
                                    swc.Type = SWCType.Undefined;
                                    XAttribute type = SWCElement.Attribute("Type");
                                    if (type != null)
                                    {
                                        if (type.Value == SWCType.Application.ToString())
                                        {
                                            swc.Type = SWCType.Application;
                                        }
                                        else if (type.Value == SWCType.Composition.ToString())
                                        {
                                            swc.Type = SWCType.Composition;
                                        }
                                    }

                                    SWCs.Add(swc);
                                }
                            }
                        }

                        // Assign the parents according to the SwcPath:
                        Dictionary<string, List<SWCInfo>> flatHierarchyDict = new Dictionary<string, List<SWCInfo>>();
                        // First pass: each SWC in the list, including any held before this call,
                        // is grouped under its parent's path, which is its own path minus the last
                        // segment. Paths with fewer than two segments are not grouped. Example,
                        // with a dot standing for SWCInfo.PathDelimiter: R.A goes under key R, and
                        // R.A.B under key R.A.
                        foreach (ISWCInfo swc in SWCs)
                        {
                            // RemoveEmptyEntries drops empty segments, so a leading, trailing or
                            // doubled delimiter adds no segment.
                            List<string> parentList = swc.GetSwcPath().Split(new string[] { SWCInfo.PathDelimiter }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            if (parentList != null && parentList.Count > 1)
                            {
                                parentList.RemoveAt(parentList.Count - 1);
                                string key = string.Join(SWCInfo.PathDelimiter, parentList);
                                if (flatHierarchyDict.ContainsKey(key))
                                {
                                    flatHierarchyDict[key].Add(swc as SWCInfo);
                                }
                                else
                                {
                                    flatHierarchyDict.Add(key, new List<SWCInfo>() { swc as SWCInfo });
                                }
                            }
                        }

                        // Second pass: each group is linked to its parent. The key's last segment
                        // is the parent's name, and the rest is the key under which the parent
                        // itself was grouped. In the example, key R.A gives parent name A and
                        // lookup key R, so the SWC named A in group R becomes the parent of B.
                        foreach (var entry in flatHierarchyDict)
                        {
                            string swcPath = entry.Key;
                            List<SWCInfo> children = entry.Value;

                            string parentName = null;
                            // A one-segment key such as R contains no delimiter and is skipped, so
                            // SWCs directly under a one-segment path, such as A in the example,
                            // get no parent here.
                            if (swcPath.Contains(SWCInfo.PathDelimiter))
                            {
                                List<string> swcPathElements = swcPath.Split(new string[] { SWCInfo.PathDelimiter }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                if (swcPathElements != null && swcPathElements.Count > 1)
                                {
                                    parentName = swcPathElements.Last();
                                    swcPathElements.RemoveAt(swcPathElements.Count - 1);
                                    string key = string.Join(SWCInfo.PathDelimiter, swcPathElements);
                                    if (flatHierarchyDict.ContainsKey(key))
                                    {

                                        List<SWCInfo> parentSwcs = flatHierarchyDict[key];
                                        if (parentSwcs != null)
                                        {
                                            // The parent is matched by ShortName against the last
                                            // path segment. If several siblings share that name,
                                            // the first one wins; if none match, the children get
                                            // no parent.
                                            SWCInfo parentSwc = parentSwcs.FirstOrDefault(x => x.ShortName.Equals(parentName));
                                            if (parentSwc != null)
                                            {
                                                foreach (SWCInfo childSwc in children)
                                                {
                                                    childSwc.SetParent(parentSwc);
                                                }

                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    XElement PDUTypesElement = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "PduTypes");
                    {
                        if (PDUTypesElement != null)
                        {
                            var PDUTypeElements = PDUTypesElement.Descendants("PduType");

                            if (PDUTypeElements != null)
                            {
                                foreach (XElement PDUTypeElement in PDUTypeElements)
                                {
                                    PDUTypeInfo pduType = new PDUTypeInfo();

                                    // The name is the element text, as with SWCs and channels.
                                    pduType.ShortName = PDUTypeElement.Value;

                                    // A PDU type counts as enabled unless its attribute parses to
                                    // false.
                                    pduType.EnabledForImport = true;
                                    XAttribute enabledForImport = PDUTypeElement.Attribute("EnabledForImport");
                                    if (enabledForImport != null)
                                    {
                                        bool enabledForImportValue;
                                        if (Boolean.TryParse(enabledForImport.Value, out enabledForImportValue))
                                        {
                                            pduType.EnabledForImport = enabledForImportValue;
                                        }
                                    }

                                    PDUTypes.Add(pduType);
                                }
                            }
                        }
                    }

                    XElement availableAepPorts = importParametersElement.Elements().SingleOrDefault(e => e.Name.LocalName == "AepPorts");
                    {
                        if (availableAepPorts != null)
                        {
                            var aepPortElements = availableAepPorts.Descendants("AepPort");
                            if (aepPortElements != null)
                            {
                                foreach (XElement aepPortElement in aepPortElements)
                                {
                                    uint aepPortNumber;
                                    // An entry that fails to parse is skipped without error.
                                    if (UInt32.TryParse(aepPortElement.Value, out aepPortNumber))
                                    {
                                        AvailableAepPorts.Add(aepPortNumber);
                                    }
                                }
                            }
                        }
                    }
                }

                // True means only that the XML parsed; it says nothing about whether any setting
                // was found.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the instance by a round trip through XML. The copy gets new lists and new info
        /// objects, its version equals this instance's Version, and SWC parents are rebuilt from
        /// SwcPath. Anything Serialize leaves out does not carry over, such as IsVttPro,
        /// CreateInitValues and FileInfos without a Version.
        /// </summary>
        public object Clone()
        {
            string xmlString = Serialize();
            ImportParameters clonedImportParameters = new ImportParameters();
            clonedImportParameters.Deserialize(xmlString);
            return clonedImportParameters;
        }
    }
}
