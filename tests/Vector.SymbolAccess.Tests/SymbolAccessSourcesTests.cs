/*
 * Checks the configurators that feed the symbol queries on their own, without a SymbolAccess
 * around them. Each configurator is built with null and loaded from a Data/ file or a
 * SystemVariablesManager, and its raw VNativeItem trees are wrapped in typed item classes whose
 * properties are compared with the known file contents. Opening, closing and failed loads are
 * covered, as are change notification and the following of definitions the manager makes later.
 */
using System;
using System.IO;
using System.Linq;
using JaldaNex.BasicTypes.NET;
using Vector.SymbolAccess;
using Xunit;
using ZenraRo.SystemVariables;

namespace Vector.SymbolAccess.Tests
{
    /// <summary>
    /// The data sources behind the symbol queries: the database and system variable configurators and the items they
    /// load, on the files under Data/.
    /// </summary>
    public class SymbolAccessSourcesTests
    {
        private static string Data(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(SymbolAccessSourcesTests).Assembly.Location), "Data", name);
        }

        [Fact]
        public unsafe void OpenDatabase_ServesNetworkNodesFramesAndSignals()
        {
            var configurator = new VCOMdbLibConfigurator(null);
            int changes = 0;
            // Counts Changed events; one successful open must raise exactly one.
            configurator.Changed += (s, e) => changes++;

            Assert.Equal(0, configurator.OpenDatabase(Data("Powertrain.dbc"), "PT"));

            VNativeItem network = configurator.Networks.Single();
            // Each V…Item wraps a native node; the tests create these wrappers as needed rather
            // than getting them from the configurator.
            var networkItem = new VNetworkItem(network);
            Assert.Equal("PT", networkItem.Name);
            Assert.Equal(VBusType.kCAN, networkItem.BusType);
            Assert.True(networkItem.HasChildren(VSymbolType.kFrame));
            Assert.False(networkItem.HasChildren(VSymbolType.kPDU));
            // Nodes are picked from the network's mixed children by symbol type; the expected
            // order is Engine, Gateway, Dashboard.
            Assert.Equal(new[] { "Engine", "Gateway", "Dashboard" },
                network.Children.Where(c => c.SymbolType == VSymbolType.kNode).Select(c => new VNodeItem(c).Name));

            VNativeItem frame = network.Children.First(c => c.SymbolType == VSymbolType.kFrame);
            var frameItem = new VFrameItem(frame);
            // EngineData has ID 256 (0x100) and 8 data bytes; its qualified name is prefixed by
            // the network name given when the database was opened.
            Assert.Equal(256u, frameItem.ID);
            Assert.Equal(8u, frameItem.ByteCount);
            Assert.Equal("PT::EngineData", frameItem.FullyQualifiedName);

            // The frame's second child is EngineTemp, received by Dashboard and sent by Engine.
            var signal = new VSignalItem(frame.Children[1]);
            Assert.Equal("EngineTemp", signal.Name);
            Assert.Equal("Dashboard", signal.RxNodesText);
            Assert.Equal("EngineData", signal.FrameOrPDU.Name);
            Assert.Equal("Engine", signal.TxNode.Name);
            Assert.Equal(1, changes);
        }

        [Fact]
        public unsafe void OpenDatabase_ServesEnvironmentVariablesAndClosesAgain()
        {
            var configurator = new VCOMdbLibConfigurator(null);
            configurator.OpenDatabase(Data("Powertrain.dbc"), "PT");

            var envVar = new VEnvVarItem(configurator.Networks[0].Children.Single(c => c.SymbolType == VSymbolType.kEnvVar));
            double max;
            Assert.Equal("EnvIgnition", envVar.Name);
            // TryGetMaxValue reports whether a maximum exists and writes it to max; here the
            // maximum is 1.0.
            Assert.True(envVar.TryGetMaxValue(out max));
            Assert.Equal(1.0, max);

            // Closing takes the same path that was opened and removes that path's network.
            configurator.CloseDatabase(Data("Powertrain.dbc"));
            Assert.Empty(configurator.Networks);
        }

        [Fact]
        public unsafe void OpenDatabase_MissingFile_Fails()
        {
            var configurator = new VCOMdbLibConfigurator(null);
            // A file that does not exist returns nonzero and leaves Networks empty.
            Assert.NotEqual(0, configurator.OpenDatabase(Data("Missing.dbc"), "X"));
            Assert.Empty(configurator.Networks);
        }

        [Fact]
        public unsafe void SysVarConfigurator_FollowsTheManagersDefinitions()
        {
            var manager = new SystemVariablesManager();
            manager.Load(Data("Variables.vsysvar"));
            var configurator = new VSysVarConfigurator(null);

            // After SetManager, the configurator exposes the manager's namespaces as native items.
            configurator.SetManager(manager);

            VNativeItem vehicle = configurator.Namespaces.Single();
            Assert.Equal("Vehicle", new VSysVarNamespaceItem(vehicle).Name);
            var speed = new VSysVarItem(vehicle.Children.Single(c => c.SymbolType == VSymbolType.kSysVar));
            Assert.Equal("Vehicle::Speed", speed.FullyQualifiedName);
            Assert.Equal(-1, speed.Index);
            Assert.Equal(12.5, manager.GetSystemVariable("Vehicle::Speed").Value);
            // Child namespaces sit among the variables and are told apart by symbol type; their
            // properties can also be read by name through Get.
            Assert.Equal("Vehicle::Doors", vehicle.Children.Single(c => c.SymbolType == VSymbolType.kSysVarNamespace).Get<string>("FullyQualifiedName"));

            // Body is defined after SetManager and still shows up, so the configurator follows
            // later definitions without being set again.
            manager.Define("Body", "Light", 0L, null);
            Assert.Equal(new[] { "Vehicle", "Body" }, configurator.Namespaces.Select(n => n.Get<string>("Name")));
        }

        [Fact]
        public unsafe void PhysicalNetworkConfigurator_AddsAndRemoves()
        {
            var configurator = new VPhysicalNetworkConfigurator(null);
            // Adding and removing return 0 on success; after removal by name the list is empty.
            Assert.Equal(0, configurator.AddPhysicalNetwork("CAN1", BusType.kCAN, 1));
            Assert.Equal(VBusType.kCAN, new VPhysicalNetworkItem(configurator.PhysicalNetworks.Single()).BusType);
            Assert.Equal(0, configurator.RemovePhysicalNetwork("CAN1"));
            Assert.Empty(configurator.PhysicalNetworks);
        }
    }
}
