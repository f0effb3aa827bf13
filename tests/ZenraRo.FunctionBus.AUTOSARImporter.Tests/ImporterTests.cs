/*
 * Tests the AUTOSAR importer on the ARXML samples in Files. PreImport reads the files into import
 * parameters (clusters, channels, PDU types), and Import then writes services, PDUs, signals and a
 * SOME/IP binding into a new function bus library that holds one part. Several tests copy a sample
 * to a temp file, splice extra XML into it with string replacements, import it and delete the
 * copy. AllObjects flattens the namespace tree, so the checks can find objects at any depth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;
using Xunit;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class ImporterTests
    {
        /// <summary>
        /// The samples are looked up in Files next to the test assembly, so they have to be copied
        /// to the output directory.
        /// </summary>
        private static readonly string Classic = Path.Combine(Path.GetDirectoryName(typeof(ImporterTests).Assembly.Location), "Files", "Classic.arxml");
        private static readonly string Swc = Path.Combine(Path.GetDirectoryName(typeof(ImporterTests).Assembly.Location), "Files", "Swc.arxml");
        private static readonly string Adaptive = Path.Combine(Path.GetDirectoryName(typeof(ImporterTests).Assembly.Location), "Files", "Adaptive.arxml");

        /// <summary>
        /// Fails the test at once if pre-import does not succeed. The importer is returned because
        /// it keeps the domains read here, and Reset empties them, after which Import fails.
        /// </summary>
        private static IAUTOSARImporter PreImport(string file, out ImportParameters parameters)
        {
            IAUTOSARImporter importer = new ImporterModule().CreateAUTOSARImporter();
            Assert.Equal(ImportResultType.Success, importer.PreImport(new[] { file }, out parameters).Result);
            return importer;
        }

        /// <summary>
        /// The layer defaults to Communication, and the SWC tests pass AutosarLayer.SWC. The
        /// library gets exactly one part, which is handed over together with the library. The
        /// adapted parameters returned by Import are not used.
        /// </summary>
        private static IFunctionBusLibrary Import(string file, out IImportResult result, AutosarLayer layer = AutosarLayer.Communication)
        {
            ImportParameters parameters;
            IAUTOSARImporter importer = PreImport(file, out parameters);
            parameters.AutosarLayerToImport = layer;
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            library.Parts.AddElement(part);
            ImportParameters adapted;
            result = importer.Import(parameters, new LibraryParameters { FBLibrary = library, LibraryPart = part }, out adapted);
            return library;
        }

        private static IEnumerable<ICommunicationObject> AllObjects(IEnumerable<INamespace> namespaces)
        {
            // Depth first: each namespace yields its own communication objects and then those of
            // its subnamespaces, recursively. An empty namespace list yields nothing.
            return namespaces.SelectMany(n => n.CommunicationObjects.Concat(AllObjects(n.Subnamespaces)));
        }

        [Fact]
        public void FileVersionsAndGrouping()
        {
            IAUTOSARImporter importer = new ImporterModule().CreateAUTOSARImporter();

            var infos = importer.GetFileInfos(new[] { Classic, Adaptive });

            // Versions come back in the order the files were given. Classic reports 4-2-2, while
            // Adaptive reports its version in the other form, 00044.
            Assert.Equal(new[] { "4-2-2", "00044" }, infos.Select(i => i.Version));
            Assert.True(importer.SupportGrouping(new[] { Classic }));
            // Grouping is supported for the classic file alone, but not for a set that mixes it
            // with the adaptive file.
            Assert.False(importer.SupportGrouping(new[] { Classic, Adaptive }));
        }

        [Fact]
        public void PreImportListsClustersAndPduTypes()
        {
            ImportParameters parameters;
            PreImport(Classic, out parameters);

            // Single also asserts that the classic sample has exactly one cluster, which in turn
            // has exactly one channel.
            IClusterInfo cluster = parameters.Clusters.Single();
            Assert.Equal("Eth", cluster.ShortName);
            Assert.Equal(ProtocolType.ProtocolType_Ethernet, cluster.Protocol);
            Assert.Equal("EthChannel", cluster.Channels.Single().ShortName);
            // Only the PDU types that are enabled for import are compared, in the order the
            // parameters list them.
            Assert.Equal(new[] { "ISignalIPdu", "NmPdu", "SecuredIPdu" }, parameters.PDUTypes.Where(p => p.EnabledForImport).Select(p => p.ShortName));
        }

        [Fact]
        public void PreImportRefusesDomainsOfAnotherKind()
        {
            ImportParameters parameters;
            // The input here is a plain string and not a file of a supported kind, so pre-import
            // reports Failed instead of throwing.
            IImportResult result = new ImporterModule().CreateAUTOSARImporter().PreImport(new object[] { "no domain" }, out parameters);

            Assert.Equal(ImportResultType.Failed, result.Result);
        }

        [Fact]
        public void CancelAndResetReleaseTheDomains()
        {
            ImportParameters parameters;
            IAUTOSARImporter importer = PreImport(Classic, out parameters);
            // Domains is cast to List<IDomain>, so the test depends on that being its runtime
            // type.
            IDomain domain = ((List<IDomain>)importer.Domains).Single();

            importer.CancelPreImport();
            // Cancelling pre-import only sets the domain's cancel flag. The domain stays listed
            // until Reset.
            Assert.True(domain.TryToCancelCurrentOperation);
            importer.Reset();

            Assert.Empty((List<IDomain>)importer.Domains);
            ImportParameters adapted;
            // Once Reset has emptied the domains, Import fails even though it is given the earlier
            // parameters.
            Assert.Equal(ImportResultType.Failed, importer.Import(parameters, new LibraryParameters(), out adapted).Result);
        }

        [Fact]
        public void MergeKeepsTheOldChoices()
        {
            ImportParameters oldParameters;
            ImportParameters newParameters;
            PreImport(Classic, out oldParameters);
            IAUTOSARImporter importer = PreImport(Classic, out newParameters);
            ((ClusterInfo)oldParameters.Clusters.Single()).EnabledForImport = false;
            oldParameters.DummyServiceFEPName = "Tester";

            ImportParameters merged;
            Assert.True(importer.MergeImportParameter(oldParameters, newParameters, out merged));

            Assert.False(merged.Clusters.Single().EnabledForImport);
            Assert.Equal("Tester", merged.DummyServiceFEPName);
        }

        [Fact]
        public void ImportClassicCreatesServiceWithPduAndParticipants()
        {
            IImportResult result;
            IFunctionBusLibrary library = Import(Classic, out result);

            Assert.Equal(ImportResultType.Success, result.Result);
            var service = AllObjects(library.Namespaces).OfType<IService>().Single();
            Assert.Equal("SpeedService", service.Name);
            Assert.Equal("SpeedPdu", service.PDUs.Single().Name);
            // Source and target FEPs are combined and sorted by name, so the check does not depend
            // on which side each one sits.
            Assert.Equal(new[] { "Env", "Server" }, service.SourceFEPs.Concat(service.TargetFEPs).Select(f => f.Name).OrderBy(n => n));
        }

        [Fact]
        public void ImportClassicFillsTheSomeIpBinding()
        {
            IImportResult result;
            IFunctionBusLibrary library = Import(Classic, out result);

            ISOMEIPBinding binding = library.ProviderInfo.OfType<ISOMEIPBinding>().Single();
            // The binding holds exactly one service config with the id from the sample, and
            // exactly one AEP and one NEP.
            Assert.Equal(4660u, binding.ServiceConfigs.Single().ServiceId);
            Assert.Single(binding.AEPs);
            Assert.Single(binding.NEPs);
        }

        [Fact]
        public void StartPrintsTheBindingTheStoredFileDoesNotHold()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Start writes its report to the console, so output is redirected here and restored in
            // finally even when the assertion throws.
            Console.SetOut(output);
            try
            {
                // The second argument is a random .xml path in the temp folder that does not
                // exist. Start must still return 0 and print the service and server read from the
                // ARXML.
                Assert.Equal(0, new HostStart.Part026().Start(new[] { Classic, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml") }));
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("Service SpeedService: id 4660, version 1.0", output.ToString());
            Assert.Contains("Server SpeedService.Server: instance 1", output.ToString());
        }

        private static string NmPdu(string name)
        {
            // Builds an NM-PDU of LENGTH 2 whose single mapping puts /Signals/Speed at start
            // position 0, most significant byte first.
            return "<NM-PDU><SHORT-NAME>" + name + "</SHORT-NAME><LENGTH>2</LENGTH><I-SIGNAL-TO-I-PDU-MAPPINGS><I-SIGNAL-TO-I-PDU-MAPPING><SHORT-NAME>NmMapping</SHORT-NAME>"
                + "<I-SIGNAL-REF DEST=\"I-SIGNAL\">/Signals/Speed</I-SIGNAL-REF><PACKING-BYTE-ORDER>MOST-SIGNIFICANT-BYTE-FIRST</PACKING-BYTE-ORDER><START-POSITION>0</START-POSITION>"
                + "</I-SIGNAL-TO-I-PDU-MAPPING></I-SIGNAL-TO-I-PDU-MAPPINGS></NM-PDU>";
        }

        private static string NmTriggering(string name, string pdu)
        {
            // The triggering points at the NM-PDU by its path under /Pdus.
            return "<PDU-TRIGGERING><SHORT-NAME>" + name + "</SHORT-NAME><I-PDU-REF DEST=\"NM-PDU\">/Pdus/" + pdu + "</I-PDU-REF></PDU-TRIGGERING>";
        }

        private static IFunctionBusLibrary ImportClassicWith(string pdus, string triggerings, string packages = "")
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".arxml");
            // Replace inserts at every occurrence of each closing tag: PDUs after the
            // I-SIGNAL-I-PDU, triggerings at the end of PDU-TRIGGERINGS, packages at the end of
            // AR-PACKAGES. An empty packages string leaves the file unchanged there.
            File.WriteAllText(file, File.ReadAllText(Classic).Replace("</I-SIGNAL-I-PDU>", "</I-SIGNAL-I-PDU>" + pdus)
                .Replace("</PDU-TRIGGERINGS>", triggerings + "</PDU-TRIGGERINGS>").Replace("</AR-PACKAGES>", packages + "</AR-PACKAGES>"));
            IImportResult result;
            IFunctionBusLibrary library = Import(file, out result);
            File.Delete(file);
            // The temp file is already deleted when the result is checked, so a failed import
            // leaves no file behind.
            Assert.Equal(ImportResultType.Success, result.Result);
            return library;
        }

        [Fact]
        public void ImportNmPduOfTwoTriggeringsFillsItsDefinitionOnce()
        {
            // The same NM PDU is triggered twice, and its definition must still be filled only
            // once.
            IFunctionBusLibrary library = ImportClassicWith(NmPdu("NmPdu"), NmTriggering("NmTriggering1", "NmPdu") + NmTriggering("NmTriggering2", "NmPdu"));

            var definition = (IPDUDefinition)AllObjects(library.Namespaces).OfType<IPDU>().Single(p => p.Name == "NmPdu").DataType.DataType;
            // One field, Speed, means the second triggering did not add the mapping again. A
            // LENGTH of 2 bytes gives 2 × 8 = 16 bits.
            Assert.Equal("Speed", definition.Fields.Single().Name);
            Assert.Equal(16u, definition.Bitcount);
        }

        [Fact]
        public void ImportSignalReusedOnAChannelOfTheSameNameMapsItsNewPdu()
        {
            // A second cluster Eth, whose channel EthChannel carries a third NM PDU with the signal
            // of the two NM PDUs on the first one.
            IFunctionBusLibrary library = ImportClassicWith(NmPdu("NmPdu1") + NmPdu("NmPdu2") + NmPdu("NmPdu3"),
                NmTriggering("NmTriggering1", "NmPdu1") + NmTriggering("NmTriggering2", "NmPdu2"),
                "<AR-PACKAGE><SHORT-NAME>Cluster2</SHORT-NAME><ELEMENTS><ETHERNET-CLUSTER><SHORT-NAME>Eth</SHORT-NAME><ETHERNET-CLUSTER-VARIANTS><ETHERNET-CLUSTER-CONDITIONAL>"
                + "<PHYSICAL-CHANNELS><ETHERNET-PHYSICAL-CHANNEL><SHORT-NAME>EthChannel</SHORT-NAME><PDU-TRIGGERINGS>" + NmTriggering("NmTriggering3", "NmPdu3")
                + "</PDU-TRIGGERINGS></ETHERNET-PHYSICAL-CHANNEL></PHYSICAL-CHANNELS></ETHERNET-CLUSTER-CONDITIONAL></ETHERNET-CLUSTER-VARIANTS></ETHERNET-CLUSTER></ELEMENTS></AR-PACKAGE>");

            var speed = AllObjects(library.Namespaces).OfType<ISignal>().Single(x => x.Name == "Speed");
            // NmPdu1 and NmPdu2 travel on the first EthChannel and NmPdu3 on the channel of the
            // same name in Cluster2. The sorted names prove that the signal maps all three PDUs.
            Assert.Equal(new[] { "NmPdu1", "NmPdu2", "NmPdu3" }, speed.PDUMappings.Select(m => m.PDU.Name).OrderBy(n => n));
        }

        [Fact]
        public void ImportPduOfTwoIdentifiersJoinsTheEventGroupOfTheSecond()
        {
            // SpeedPdu is sent a second time under header 0x12348002 in SpeedGroup2, the routing
            // group of event group 2, which a client on the same channel consumes.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".arxml");
            // Adds routing group SpeedGroup2, a second socket-connection identifier for
            // SpeedPduTriggering in that group, a client socket consuming event group 2 through
            // SpeedGroup2, and the Client ECU whose connector that socket references.
            File.WriteAllText(file, File.ReadAllText(Classic)
                .Replace("</SO-AD-ROUTING-GROUP>", "</SO-AD-ROUTING-GROUP><SO-AD-ROUTING-GROUP><SHORT-NAME>SpeedGroup2</SHORT-NAME></SO-AD-ROUTING-GROUP>")
                .Replace("</SOCKET-CONNECTION-IPDU-IDENTIFIER>", "</SOCKET-CONNECTION-IPDU-IDENTIFIER><SOCKET-CONNECTION-IPDU-IDENTIFIER><HEADER-ID>0x12348002</HEADER-ID>"
                    + "<PDU-TRIGGERING-REF DEST=\"PDU-TRIGGERING\">/Cluster/Eth/EthChannel/SpeedPduTriggering</PDU-TRIGGERING-REF>"
                    + "<ROUTING-GROUP-REFS><ROUTING-GROUP-REF DEST=\"SO-AD-ROUTING-GROUP\">/Cluster/SpeedGroup2</ROUTING-GROUP-REF></ROUTING-GROUP-REFS></SOCKET-CONNECTION-IPDU-IDENTIFIER>")
                .Replace("</SOCKET-ADDRESSS>", "<SOCKET-ADDRESS><SHORT-NAME>ClientSocket</SHORT-NAME><APPLICATION-ENDPOINT><SHORT-NAME>ClientAep</SHORT-NAME>"
                    + "<NETWORK-ENDPOINT-REF DEST=\"NETWORK-ENDPOINT\">/Cluster/Eth/EthChannel/ServerEndpoint</NETWORK-ENDPOINT-REF><CONSUMED-SERVICE-INSTANCES><CONSUMED-SERVICE-INSTANCE>"
                    + "<SHORT-NAME>SpeedClient</SHORT-NAME><CONSUMED-EVENT-GROUPS><CONSUMED-EVENT-GROUP><SHORT-NAME>SpeedEvents2</SHORT-NAME><EVENT-GROUP-IDENTIFIER>2</EVENT-GROUP-IDENTIFIER>"
                    + "<ROUTING-GROUP-REFS><ROUTING-GROUP-REF DEST=\"SO-AD-ROUTING-GROUP\">/Cluster/SpeedGroup2</ROUTING-GROUP-REF></ROUTING-GROUP-REFS></CONSUMED-EVENT-GROUP></CONSUMED-EVENT-GROUPS>"
                    + "<PROVIDED-SERVICE-INSTANCE-REF DEST=\"PROVIDED-SERVICE-INSTANCE\">/Cluster/Eth/EthChannel/ServerSocket/ServerAep/SpeedService</PROVIDED-SERVICE-INSTANCE-REF>"
                    + "<SD-CLIENT-CONFIG><CLIENT-SERVICE-MAJOR-VERSION>1</CLIENT-SERVICE-MAJOR-VERSION></SD-CLIENT-CONFIG></CONSUMED-SERVICE-INSTANCE></CONSUMED-SERVICE-INSTANCES></APPLICATION-ENDPOINT>"
                    + "<CONNECTOR-REF DEST=\"ETHERNET-COMMUNICATION-CONNECTOR\">/Ecus/Client/Connector</CONNECTOR-REF></SOCKET-ADDRESS></SOCKET-ADDRESSS>")
                .Replace("</ECU-INSTANCE>", "</ECU-INSTANCE><ECU-INSTANCE><SHORT-NAME>Client</SHORT-NAME><CONNECTORS><ETHERNET-COMMUNICATION-CONNECTOR><SHORT-NAME>Connector</SHORT-NAME>"
                    + "</ETHERNET-COMMUNICATION-CONNECTOR></CONNECTORS></ECU-INSTANCE>"));
            IImportResult result;
            IFunctionBusLibrary library = Import(file, out result);
            File.Delete(file);

            // The event group is picked by id 2, and its only PDU member must be the PDU sent
            // under the second identifier.
            var eventGroup = library.ProviderInfo.OfType<ISOMEIPBinding>().Single().ServiceConfigs.Single().EventGroupConfigs.Single(g => g.EventGroupId == 2);
            Assert.Equal("SpeedPdu", eventGroup.EventGroupPDUMembers.Single().PDU.Name);
        }

        [Fact]
        public void ImportAdaptiveCreatesServiceWithEvent()
        {
            IImportResult result;
            IFunctionBusLibrary library = Import(Adaptive, out result);

            Assert.Equal(ImportResultType.Success, result.Result);
            var service = AllObjects(library.Namespaces).OfType<IService>().Single();
            Assert.Equal("Speedometer", service.Name);
            Assert.Equal("Speed", service.Events.Single().Name);
        }

        [Fact]
        public void CompletionKeepsObjectsTypedWithPredefinedDataTypes()
        {
            IImportResult result;
            IFunctionBusLibrary library = Import(Adaptive, out result);
            List<IValidationIssue> issues;
            // Completion has to succeed without issues on the adaptive import. The event then
            // keeps uint16 as its data type after completion.
            ZenraRo.FunctionBus.Persistency.LibraryPersistencyProvider.Instance.CompleteLibrary(library, out issues);

            Assert.Empty(issues);
            var speed = AllObjects(library.Namespaces).OfType<IService>().Single().Events.Single();
            Assert.Equal("uint16", speed.DataType.DataType.Name);
        }

        [Fact]
        public void ImportSwcKeepsTheValueFieldOfAStructure()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".arxml");
            // Turns the VALUE type into a STRUCTURE whose single sub-element Kmh has category
            // VALUE. The second replacement closes the sub-element before the end of the type.
            File.WriteAllText(file, File.ReadAllText(Swc)
                .Replace("<CATEGORY>VALUE</CATEGORY>", "<CATEGORY>STRUCTURE</CATEGORY><SUB-ELEMENTS><IMPLEMENTATION-DATA-TYPE-ELEMENT><SHORT-NAME>Kmh</SHORT-NAME><CATEGORY>VALUE</CATEGORY>")
                .Replace("</IMPLEMENTATION-DATA-TYPE>", "</IMPLEMENTATION-DATA-TYPE-ELEMENT></SUB-ELEMENTS></IMPLEMENTATION-DATA-TYPE>"));
            IImportResult result;
            IFunctionBusLibrary library = Import(file, out result, AutosarLayer.SWC);
            File.Delete(file);

            // On the SWC layer the signal's data type must come out composite, holding the Kmh
            // field.
            var speed = (ICompositeDataType)AllObjects(library.Namespaces).OfType<ISignal>().Single().DataType.DataType;
            Assert.Equal("Kmh", speed.Fields.Single().Name);
        }

        [Fact]
        public void ImportSwcLayerConnectsTheEcusOfThePorts()
        {
            IImportResult result;
            IFunctionBusLibrary library = Import(Swc, out result, AutosarLayer.SWC);

            Assert.Equal(ImportResultType.Success, result.Result);
            var signal = AllObjects(library.Namespaces).OfType<ISignal>().Single();
            Assert.Equal("Speed", signal.Name);
            // On the SWC layer the signal's source and target are the ECUs of the ports, SensorEcu
            // sending and DisplayEcu receiving.
            Assert.Equal("SensorEcu", signal.SourceFEPs.Single().Name);
            Assert.Equal("DisplayEcu", signal.TargetFEPs.Single().Name);
        }
    }
}
