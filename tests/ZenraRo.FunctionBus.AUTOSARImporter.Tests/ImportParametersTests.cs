/*
 * Checks that AUTOSAR import parameters keep their settings through XML serialization, reading of
 * version-1 XML, and Clone. MakeParameters builds one Ethernet cluster with a disabled channel, a
 * composition whose child is an application component, and one PDU type. Each test reads these
 * back from the deserialized or cloned object.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Tests
{
    public class ImportParametersTests
    {
        private static ImportParameters MakeParameters()
        {
            var parameters = new ImportParameters();
            parameters.NameSpaceDataObjectsCOM = "ComObjects";
            parameters.SdAepPort = 30490;
            var cluster = new ClusterInfo { ShortName = "EthCluster", Protocol = ProtocolType.ProtocolType_Ethernet, EnabledForImport = true };
            // Channels are set through the mChannels field, while the tests read them back through
            // Channels.
            cluster.mChannels = new List<IChannelInfo> { new ChannelInfo { ShortName = "EthChannel", ChannelDetail = "VLAN: 5", EnabledForImport = false } };
            parameters.Clusters.Add(cluster);
            var composition = new SWCInfo { ShortName = "Top", Type = SWCType.Composition, EcuName = "Ecu1", PrototypeName = "", EnabledForImport = true };
            var swc = new SWCInfo { ShortName = "Sensor", Type = SWCType.Application, EcuName = "Ecu1", PrototypeName = "", EnabledForImport = false };
            // The parent link must survive a round trip, which the first test checks by name.
            swc.SetParent(composition);
            parameters.SWCs.Add(composition);
            parameters.SWCs.Add(swc);
            parameters.PDUTypes.Add(new PDUTypeInfo { ShortName = "ISignalIPdu", EnabledForImport = true });
            return parameters;
        }

        [Fact]
        public void SerializeAndDeserializeKeepTheSettings()
        {
            var loaded = new ImportParameters();

            // Deserialize reports success as true; the port compares as unsigned 30490.
            Assert.True(loaded.Deserialize(MakeParameters().Serialize()));

            Assert.Equal("ComObjects", loaded.NameSpaceDataObjectsCOM);
            Assert.Equal(30490u, loaded.SdAepPort);
            var channel = loaded.Clusters.Single().Channels.Single();
            Assert.Equal("VLAN: 5", channel.ChannelDetail);
            Assert.False(channel.EnabledForImport);
            var swc = loaded.SWCs.Single(s => s.ShortName == "Sensor");
            Assert.Equal("Top", swc.GetParent().ShortName);
            Assert.True(loaded.PDUTypes.Single().EnabledForImport);
        }

        [Fact]
        public void VersionOneSettingsKeepNamespaceAndClusterNameThroughAClone()
        {
            var loaded = new ImportParameters();
            // Version 1 XML names the namespace NameSpaceDataObjects and writes a cluster's name
            // as the element's text; both must carry over into the current properties.
            Assert.True(loaded.Deserialize("<ImportParameters><Version>1</Version><NameSpaceDataObjects>ComObjects</NameSpaceDataObjects>" +
                "<Clusters><Cluster Protocol=\"ProtocolType_Ethernet\">EthCluster<Channels><Channel>EthChannel</Channel></Channels></Cluster></Clusters></ImportParameters>"));

            var copy = (ImportParameters)loaded.Clone();

            Assert.Equal("ComObjects", copy.NameSpaceDataObjectsCOM);
            Assert.Equal("EthCluster", copy.Clusters.Single().ShortName);
            Assert.Equal("EthChannel", copy.Clusters.Single().Channels.Single().ShortName);
        }

        [Fact]
        public void CloneIsASeparateCopy()
        {
            var parameters = MakeParameters();

            var copy = (ImportParameters)parameters.Clone();
            // Clearing the original's clusters after cloning shows the copy holds its own cluster
            // list.
            parameters.Clusters.Clear();

            Assert.Equal("EthCluster", copy.Clusters.Single().ShortName);
        }
    }
}
