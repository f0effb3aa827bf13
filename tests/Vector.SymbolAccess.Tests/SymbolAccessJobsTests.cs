/*
 * Exercises the query side of SymbolAccess against fixed data files. xUnit builds a fresh instance
 * for every test: the constructor loads the system variables, opens Powertrain.dbc under the
 * network name PT and hands the variable manager over, and Dispose releases the symbol access
 * afterwards. Tests build filters through the Create…Filter methods, set a channel, direction or
 * node on them, and query networks, nodes, frames, signals, variables, diagnostics, function bus
 * items and predefined symbols, often passing a parent item to narrow the result. Translate turns
 * items into SymbolSelectionItem values, and the last test covers update suspension and the
 * read-only view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaldaNex;
using Vector.SymbolAccess;
using Xunit;
using ZenraRo.SystemVariables;
using FB = ZenraRo.FunctionBus;

namespace Vector.SymbolAccess.Tests
{
    /// <summary>
    /// The jobs of the symbol access, created as the host creates it: over Data/Powertrain.dbc and the variables of
    /// Data/Variables.vsysvar.
    /// </summary>
    public class SymbolAccessJobsTests : IDisposable
    {
        private readonly SymbolAccess mSymbolAccess;
        private readonly SystemVariablesManager mVariables = new SystemVariablesManager();

        public SymbolAccessJobsTests()
        {
            mVariables.Load(Data("Variables.vsysvar"));
            mSymbolAccess = new SymbolAccess();
            // A return of 0 is the success code; any other value fails the test before its body
            // runs.
            Assert.Equal(0, mSymbolAccess.COMdbLibConfigurator.OpenDatabase(Data("Powertrain.dbc"), "PT"));
            mSymbolAccess.SysVarConfigurator.SetManager(mVariables);
        }

        /// <summary>
        /// Runs after every test, so each test starts only from the state the constructor sets up.
        /// </summary>
        public void Dispose()
        {
            mSymbolAccess.Dispose();
        }

        private static string Data(string name)
        {
            // Data files are looked up next to the test assembly, not in the working directory.
            return Path.Combine(Path.GetDirectoryName(typeof(SymbolAccessJobsTests).Assembly.Location), "Data", name);
        }

        [Fact]
        public void Networks_Nodes_Frames_And_Signals_PerBusAndParent()
        {
            // Single also proves that Powertrain.dbc yields exactly one CAN network.
            INetworkItem network = mSymbolAccess.GetCANNetworkSymbols(mSymbolAccess.CreateNetworkFilter()).Single();
            Assert.Empty(mSymbolAccess.GetLINNetworkSymbols(mSymbolAccess.CreateNetworkFilter()));

            var nodes = mSymbolAccess.GetCANNodeSymbols(mSymbolAccess.CreateNodeFilter(), network);
            INodeItem engine = nodes.Single(n => n.Name == "Engine");
            var engineFrames = mSymbolAccess.GetFrameOrPDUSymbols(mSymbolAccess.CreateFrameOrPDUFilter(), engine);
            Assert.Equal(new[] { "EngineData" }, engineFrames.Select(f => f.Name));
            // Engine sends one frame, while the whole network holds two.
            Assert.Equal(2, mSymbolAccess.GetCANFrameSymbols(mSymbolAccess.CreateFrameOrPDUFilter(), network).Count);

            var signals = mSymbolAccess.GetCANSignalSymbols(mSymbolAccess.CreateSignalFilter(), engineFrames[0]);
            Assert.Equal(new[] { "EngineSpeed", "EngineTemp" }, signals.Select(s => s.Name));
            Assert.Equal("EngineData", signals[0].FrameOrPDU.Name);
            // Without a parent, the signal query covers all frames: two signals in EngineData and
            // one in the other frame.
            Assert.Equal(3, mSymbolAccess.GetSignalSymbols(mSymbolAccess.CreateSignalFilter()).Count);
        }

        [Fact]
        public void Filters_TakeChannel_SendingAndReceivingNode()
        {
            // Chassis.dbc is opened alongside Powertrain.dbc, and both networks are then bound to
            // physical networks, Powertrain on channel 1 and Chassis on channel 2, which the
            // channel filters below rely on.
            Assert.Equal(0, mSymbolAccess.COMdbLibConfigurator.OpenDatabase(Data("Chassis.dbc"), "CH", new List<string> { "Chassis" }));
            mSymbolAccess.COMdbLibConfigurator.AddNetworkName(Data("Powertrain.dbc"), "Powertrain");
            mSymbolAccess.PhysicalNetworkConfigurator.AddPhysicalNetwork("Powertrain", BusType.kCAN, 1);
            mSymbolAccess.PhysicalNetworkConfigurator.AddPhysicalNetwork("Chassis", BusType.kCAN, 2);

            INetworkFilter networkFilter = mSymbolAccess.CreateNetworkFilter();
            networkFilter.Channel = 2;
            Assert.Equal("CH", mSymbolAccess.GetNetworkSymbols(networkFilter).Single().Name);
            INodeFilter nodeFilter = mSymbolAccess.CreateNodeFilter();
            nodeFilter.Channel = 2;
            // A null network means no parent, so only the channel narrows the nodes.
            Assert.Equal(new[] { "ABS", "Gateway" }, mSymbolAccess.GetNodeSymbols(nodeFilter, (INetworkItem)null).Select(n => n.Name));
            // An environment variable given as the parent yields no nodes, even though one exists.
            Assert.Empty(mSymbolAccess.GetNodeSymbols(nodeFilter, mSymbolAccess.GetEnvVarSymbols(mSymbolAccess.CreateEnvVarFilter()).Single()));

            // Taken from all networks without a filter; First keeps the first node with this name.
            INodeItem gateway = mSymbolAccess.GetNodeSymbols(mSymbolAccess.CreateNodeFilter(), (INetworkItem)null).First(n => n.Name == "Gateway");
            IFrameOrPDUFilter frameFilter = mSymbolAccess.CreateFrameOrPDUFilter();
            // kRx keeps the frames the node receives: Gateway receives EngineData.
            frameFilter.TransmitDir = VTransmitDir.kRx;
            Assert.Equal("EngineData", mSymbolAccess.GetFrameOrPDUSymbols(frameFilter, gateway).Single().Name);

            ISignalFilter signalFilter = mSymbolAccess.CreateSignalFilter();
            // Filtering by receiving node leaves one signal.
            signalFilter.RxNode = gateway;
            Assert.Equal("EngineSpeed", mSymbolAccess.GetSignalSymbols(signalFilter).Single().Name);
            // The receiver is cleared before the direction is set, so the next query filters only
            // by the signals the parent node sends.
            signalFilter.RxNode = null;
            signalFilter.TransmitDir = VTransmitDir.kTx;
            Assert.Equal("Mode", mSymbolAccess.GetSignalSymbols(signalFilter, gateway).Single().Name);
            // The channel is added while kTx is still set and no parent is given, so the query
            // spans every node on channel 2.
            signalFilter.Channel = 2;
            Assert.Equal("WheelSpeed", mSymbolAccess.GetSignalSymbols(signalFilter).Single().Name);
        }

        [Fact]
        public void EnvironmentAndSystemVariables()
        {
            Assert.Equal("EnvIgnition", mSymbolAccess.GetEnvVarSymbols(mSymbolAccess.CreateEnvVarFilter()).Single().Name);

            ISysVarNamespaceFilter namespaceFilter = mSymbolAccess.CreateSysVarNamespaceFilter();
            // The namespace filter and the Single check by full name make sure that Doors, and not
            // its parent, is the namespace taken.
            namespaceFilter.Namespace = "Vehicle::Doors";
            ISysVarNamespaceItem doors = mSymbolAccess.GetAllSysVarNamespaceSymbols(namespaceFilter, null)
                .Single(n => n.FullyQualifiedName == "Vehicle::Doors");
            ISysVarItem locked = mSymbolAccess.GetAllSysVarSymbols(mSymbolAccess.CreateSysVarFilter(), doors).Single();
            Assert.Equal("Vehicle::Doors::Locked", locked.FullyQualifiedName);
            Assert.Equal(-1, locked.Index);

            // Translate keeps the item type, and the same filter that found the variable also
            // reports it as visible.
            SymbolSelectionItem selection = mSymbolAccess.Translate(locked);
            Assert.Equal(SymbolItemType.SysVar, selection.ItemType);
            Assert.True(mSymbolAccess.IsSysVarItemVisible(selection, mSymbolAccess.CreateSysVarFilter()));
            Assert.True(mSymbolAccess.HasAnySysVarChildren(doors, mSymbolAccess.CreateSysVarFilter()));
        }

        [Fact]
        public void Diagnostics_Parameters_PhysicalNetworks_And_PredefinedSymbols()
        {
            // Opening the .dbc as a CANdela database is expected to fail with a nonzero code and
            // to leave no ECUs.
            Assert.NotEqual(0, mSymbolAccess.CANdelaConfigurator.OpenDatabase(Data("Powertrain.dbc")));
            Assert.Empty(mSymbolAccess.GetCANdelaECUSymbols(mSymbolAccess.CreateCANdelaECUFilter()));
            Assert.Empty(mSymbolAccess.GetAllParameterSymbols(mSymbolAccess.CreateParameterFilter(), null));

            // Single expects the network added here to be the only physical network.
            mSymbolAccess.PhysicalNetworkConfigurator.AddPhysicalNetwork("CAN1", BusType.kCAN, 1);
            Assert.Equal("CAN1", mSymbolAccess.GetPhysicalNetworkSymbols(mSymbolAccess.CreatePhysicalNetworkFilter()).Single().Name);

            mSymbolAccess.PredefinedSymbolConfigurator.AddBusStatisticSignal(7, "BusLoad", BusType.kCAN, 1, false, "CAN1", "load", "%");
            Assert.Equal("BusLoad", mSymbolAccess.GetBusStatisticSignalSymbols(mSymbolAccess.CreatePredefinedSymbolFilter()).Single().Name);
        }

        [Fact]
        public void EthernetServices_And_FunctionBus_WithoutSources_AreEmpty()
        {
            // Any node serves as the parent: with no Ethernet source there are no services for it.
            INodeItem engine = mSymbolAccess.GetNodeSymbols(mSymbolAccess.CreateNodeFilter(), (INetworkItem)null).First();
            Assert.Empty(mSymbolAccess.GetEthernetServiceSymbols(mSymbolAccess.CreateServiceFilter(), engine));
            Assert.Empty(mSymbolAccess.GetFunctionBusNamespaceSymbols(mSymbolAccess.CreateFunctionBusNamespaceFilter(), null));
        }

        [Fact]
        public void FunctionBus_NamespacesAndCommunicationObjects_OfTheLibrary()
        {
            // The library is filled through the persistency provider from Body.xml, which must
            // report Success before the symbol access receives it.
            FB.Editing.IFunctionBusLibrary library = FB.Editing.GeneralApiModelFactory.CreateFunctionBusLibrary();
            FB.Editing.ILibraryPart part = FB.Editing.GeneralApiModelFactory.CreateLibraryPart();
            part.FilePath = Data("Body.xml");
            part.Name = "Body";
            List<FB.IValidationIssue> issues;
            Assert.Equal(FB.FunctionBusLibraryResult.Success, FB.Persistency.LibraryPersistencyProvider.Instance.AddLibraryParts(
                library, new List<FB.Editing.ILibraryPart> { part }, out issues));
            Assert.Equal(0, mSymbolAccess.FunctionBusConfigurator.SetFunctionBusLibrary(library));

            IFunctionBusNamespaceItem body = mSymbolAccess.GetFunctionBusNamespaceSymbols(mSymbolAccess.CreateFunctionBusNamespaceFilter(), null).Single();
            Assert.Equal("Body", body.Name);
            // The recursive query also searches below the namespace; DoorState is its only
            // communication object.
            IFunctionBusCommunicationObjectItem door = mSymbolAccess.GetFunctionBusCommunicationObjectSymbolsRecursive(
                mSymbolAccess.CreateFunctionBusCommunicationObjectFilter(), body).Single();
            Assert.Equal("DoorState", door.Name);
            SymbolSelectionItem selection = mSymbolAccess.Translate(door);
            // The selection's full name joins the namespace and the object with ::.
            Assert.Equal("Body::DoorState", selection.FullName);
        }

        [Fact]
        public void Translate_SignalGivesBusAndNetwork()
        {
            ISignalItem signal = mSymbolAccess.GetSignalSymbols(mSymbolAccess.CreateSignalFilter()).First();
            SymbolSelectionItem selection = mSymbolAccess.Translate(signal);
            Assert.Equal(SymbolItemType.Signal, selection.ItemType);
            Assert.Equal(JaldaNex.BusType.CAN, selection.BusType);
            Assert.Equal("PT", selection.NetworkName);
            // The full name is the network, frame and signal joined with ::.
            Assert.Equal("PT::EngineData::EngineSpeed", selection.FullName);
            // A null item translates to null rather than throwing.
            Assert.Null(mSymbolAccess.Translate(null));
        }

        [Fact]
        public void SuspendedUpdates_RaiseOneChange_AndTheReadOnlyViewRefusesLoading()
        {
            int changes = 0;
            mSymbolAccess.DataSourcesChanged += (s, e) => changes++;
            // While updates are suspended, closing the databases and defining a new variable raise
            // no DataSourcesChanged.
            mSymbolAccess.SuspendUpdate();
            mSymbolAccess.COMdbLibConfigurator.CloseDatabases();
            mVariables.Define("Body", "Light", 0L, null);
            Assert.Equal(0, changes);
            // Resuming raises the gathered changes as a single event.
            mSymbolAccess.ResumeUpdate();
            Assert.Equal(1, changes);
            Assert.Empty(mSymbolAccess.GetNetworkSymbols(mSymbolAccess.CreateNetworkFilter()));

            // The read-only view refuses to open a database: it returns nonzero and adds no
            // networks.
            ISymbolAccess readOnly = mSymbolAccess.AsReadOnly();
            Assert.True(readOnly.IsReadOnly);
            Assert.NotEqual(0, readOnly.COMdbLibConfigurator.OpenDatabase(Data("Powertrain.dbc"), "PT"));
            Assert.Empty(readOnly.GetNetworkSymbols(readOnly.CreateNetworkFilter()));
        }
    }
}
