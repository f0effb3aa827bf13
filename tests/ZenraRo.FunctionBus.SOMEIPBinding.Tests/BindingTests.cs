/*
 * Exercises the SOME/IP binding model through its factory, its editing and read-only interfaces,
 * and the binary archives. MakeBinding builds a small linked graph, in which an IPv4 NEP refers to
 * a MAC and an Ethernet segment and an AEP refers to that NEP. It hands the pieces out so tests
 * can compare identities. SaveAndLoad writes one object to a BinaryWriteArchive and reads it back
 * from the bytes, letting the reference checks prove that links are rebuilt against the loaded
 * copies. Because the using directive sits inside the namespace, unqualified interface names
 * resolve to the Editing ones, so the read-only views are written fully qualified.
 */
using System;
using System.Linq;
using Xunit;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.SOMEIPBinding.Tests
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// The jobs of the SOME/IP binding model as 023 (editor) and 026 (importer) use it: create through
    /// the factory, edit, save and load through the binary archives, enumerate.
    /// </summary>
    public class BindingTests
    {
        /// <summary>
        /// The objects are linked to each other before they are added to the binding. The binding
        /// ends up holding one object of each kind and simulation channel 2, values the tests read
        /// back.
        /// </summary>
        private static Editing.ISOMEIPBinding MakeBinding(out IMAC mac, out IEthernetSegment segment, out IIPv4NEP nep, out IAEP aep)
        {
            Editing.ISOMEIPBinding binding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
            mac = SOMEIPBindingTagModelFactory.CreateMAC();
            mac.Name = "ECU1_MAC";
            mac.Address = "02:00:00:00:00:01";
            segment = SOMEIPBindingTagModelFactory.CreateEthernetSegment();
            segment.Name = "VLAN5";
            segment.ChangeVLANId(5);
            nep = SOMEIPBindingTagModelFactory.CreateIPv4NEP();
            nep.Name = "ECU1_NEP";
            nep.ChangeIPv4Address("10.0.0.1");
            nep.MAC = mac;
            nep.EthernetSegment = segment;
            aep = SOMEIPBindingTagModelFactory.CreateAEP();
            aep.Name = "ECU1_UDP";
            aep.ChangeProtocol("UDP");
            aep.ChangePort(30490);
            aep.ChangeNEP(nep);
            binding.AddMAC(mac);
            binding.AddEthernetSegment(segment);
            binding.AddNEP(nep);
            binding.AddAEP(aep);
            binding.ChangeSimulationChannel(2);
            return binding;
        }

        /// <summary>
        /// The result is whatever object the callback received. If the callback has not run by the
        /// time GetSerializableObject returns, the cast yields null.
        /// </summary>
        private static Editing.ISOMEIPBinding SaveAndLoad(Editing.ISOMEIPBinding binding)
        {
            BinaryWriteArchive writer = new BinaryWriteArchive();
            writer.AddSerializableObject(binding);
            BinaryReadArchive reader = new BinaryReadArchive(writer.ToArray());
            ISerializable loaded = null;
            reader.GetSerializableObject(o => loaded = o);
            return (Editing.ISOMEIPBinding)loaded;
        }

        [Fact]
        public void FactoryCreatesEmptyBindingAndLists()
        {
            Editing.ISOMEIPBinding binding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
            // A new binding and a new service config list both start with Size 0, and the API
            // version constant is checked alongside.
            Assert.Equal(0u, binding.MACs.Size);
            Assert.Equal(0u, SOMEIPBindingTagModelFactory.CreateServiceConfigList().Size);
            Assert.Equal(1u, SOMEIPBindingApiInfo.Version);
        }

        [Fact]
        public void EditBindingAddsAndRemovesObjects()
        {
            IMAC mac; IEthernetSegment segment; IIPv4NEP nep; IAEP aep;
            Editing.ISOMEIPBinding binding = MakeBinding(out mac, out segment, out nep, out aep);
            IServiceConfig service = SOMEIPBindingTagModelFactory.CreateServiceConfig();
            binding.AddServiceConfig(service);
            // Removing the MAC empties only the MAC list. The service config added just before is
            // element 0 of its list, and the simulation channel is unchanged.
            binding.RemoveMAC(mac);
            Assert.Equal(0u, binding.MACs.Size);
            Assert.Same(service, binding.ServiceConfigs.GetElement(0));
            Assert.Equal(2u, binding.SimulationChannel);
        }

        [Fact]
        public void AddingAnObjectTwiceIsRejected()
        {
            Editing.ISOMEIPBinding binding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
            IMAC mac = SOMEIPBindingTagModelFactory.CreateMAC();
            binding.AddMAC(mac);
            // A second AddMAC with the same instance throws InvalidOperationException instead of
            // adding a duplicate entry.
            Assert.Throws<InvalidOperationException>(() => binding.AddMAC(mac));
        }

        [Fact]
        public void EditSingleObjectThroughItsEditingView()
        {
            IIPv4Config config = SOMEIPBindingTagModelFactory.CreateIPv4Config();
            IEthernetSegment segment = SOMEIPBindingTagModelFactory.CreateEthernetSegment();
            config.EthernetSegment = segment;
            config.ChangeSubNetMask("255.255.255.0");
            // The editing object is itself the read-only view, so the segment and subnet mask set
            // above are visible through it.
            ZenraRo.FunctionBus.IIPv4Config view = config;
            Assert.Same(segment, view.EthernetSegment);
            Assert.Equal("255.255.255.0", view.SubNetMask);
        }

        [Fact]
        public void BinarySaveAndLoadKeepsValuesAndReferences()
        {
            IMAC mac; IEthernetSegment segment; IIPv4NEP nep; IAEP aep;
            Editing.ISOMEIPBinding binding = MakeBinding(out mac, out segment, out nep, out aep);
            IServiceConfig serviceConfig = SOMEIPBindingTagModelFactory.CreateServiceConfig();
            Editing.IService service = GeneralApiModelFactory.CreateService();
            serviceConfig.ChangeService(service);
            // The service is created by the general factory and is only referenced by the config,
            // not added to the binding.
            serviceConfig.ChangeServiceId(0x1234);
            binding.AddServiceConfig(serviceConfig);

            // The round trip must produce a new binding, not return the same instance.
            Editing.ISOMEIPBinding loaded = SaveAndLoad(binding);

            Assert.NotSame(binding, loaded);
            Assert.Equal(2u, loaded.SimulationChannel);
            IIPv4NEP loadedNep = (IIPv4NEP)loaded.NEPs.GetElement(0);
            Assert.Equal("10.0.0.1", loadedNep.IPv4Address);
            // The loaded NEP's MAC is the loaded MAC instance, and the loaded AEP points at the
            // loaded NEP. References inside the binding are rebuilt against the new objects rather
            // than left pointing at the originals.
            Assert.Same(loaded.MACs.GetElement(0), loadedNep.MAC);
            Assert.Equal("02:00:00:00:00:01", loadedNep.MAC.Address);
            Assert.Equal(5u, loaded.EthernetSegments.GetElement(0).VLANId);
            Assert.Same(loadedNep, loaded.AEPs.GetElement(0).NEP);
            Assert.Equal(30490u, loaded.AEPs.GetElement(0).Port);
            Assert.Equal(0x1234u, loaded.ServiceConfigs.GetElement(0).ServiceId);
            // The service lives outside the binding, and after loading it is the very same
            // instance that was referenced before saving.
            Assert.Same(service, loaded.ServiceConfigs.GetElement(0).Service);
        }

        [Fact]
        public void ReadingAnUnregisteredClassFails()
        {
            BinaryWriteArchive writer = new BinaryWriteArchive();
            // A byte and a fresh random Uuid are written by hand, so no registered class matches.
            // Reading them must throw InvalidDataException.
            writer.Add((byte)1);
            writer.Add(new Uuid(Guid.NewGuid()));
            BinaryReadArchive reader = new BinaryReadArchive(writer.ToArray());
            Assert.Throws<System.IO.InvalidDataException>(() => reader.GetSerializableObject(o => { }));
        }

        [Fact]
        public void EnumerateEditingAndReadOnlyLists()
        {
            IMAC mac; IEthernetSegment segment; IIPv4NEP nep; IAEP aep;
            Editing.ISOMEIPBinding binding = MakeBinding(out mac, out segment, out nep, out aep);
            // Both the editing list and the read-only view's list can be enumerated with LINQ.
            ZenraRo.FunctionBus.ISOMEIPBinding view = binding;
            Assert.Equal(new[] { "ECU1_NEP" }, binding.NEPs.Select(n => n.Name).ToArray());
            Assert.Equal(new[] { "ECU1_UDP" }, view.AEPs.Select(a => a.Name).ToArray());
        }

        [Fact]
        public void BindingIsProviderInfoOfALibrary()
        {
            Editing.IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            Editing.ISOMEIPBinding binding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
            // The library accepts the binding as provider info and returns it as the read-only
            // SOME/IP binding interface.
            library.AddProviderInfo(binding);
            Assert.IsAssignableFrom<ZenraRo.FunctionBus.ISOMEIPBinding>(library.ProviderInfo.GetElement(0));
        }
        [Fact]
        public void EveryFactoryObjectSurvivesBinarySaveAndLoad()
        {
            // Every public static method whose name starts with Create is invoked with no
            // arguments, so each such factory method must take none.
            foreach (System.Reflection.MethodInfo create in typeof(SOMEIPBindingTagModelFactory).GetMethods().Where(m => m.IsStatic && m.Name.StartsWith("Create")))
            {
                object original = create.Invoke(null, null);
                BinaryWriteArchive writer = new BinaryWriteArchive();
                writer.AddSerializableObject(original);
                // A known uint is written after the object and read back once the object has been
                // read. If reading the object consumed too few or too many bytes, this value would
                // not match. The method name serves as the assertion message, so a failure names
                // the factory method.
                writer.Add(0xC0FFEEu);
                BinaryReadArchive reader = new BinaryReadArchive(writer.ToArray());
                ISerializable loaded = null;
                reader.GetSerializableObject(o => loaded = o);
                uint end = 0;
                reader.Get(ref end);
                Assert.True(original.GetType() == loaded.GetType() && end == 0xC0FFEEu, create.Name);
            }
        }
    }
}
