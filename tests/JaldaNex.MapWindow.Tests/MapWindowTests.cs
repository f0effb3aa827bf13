/*
 * Tests the map window's Simulation over a GeoBuffer016, which each test passes as all three of
 * the first constructor arguments and fills with timed positions through Feed. Update, SyncTo and
 * RemoveAddress then decide which position each station shows. One test builds a COM object in
 * native memory to check that a BeginDrag call on ICANapeWindowSink12 reaches its native slot. The
 * last test round-trips a ConfigObject through BinaryFormatter.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using JaldaNex.Serialization;
using JaldaNex.Wlan;
using Xunit;

namespace JaldaNex.MapWindow.Tests
{
    public class MapWindowTests
    {
        /// <summary>
        /// One station address shared by every test; its second argument is the DeviceId the last
        /// test reads back.
        /// </summary>
        private static readonly GeoNetworkingAddress Car = new GeoNetworkingAddress(0x0400112233445566UL, 7u);

        [Fact]
        public void ReplayShowsTheNewestPositionOfAStation()
        {
            var buffer = new HostStart.Map016.GeoBuffer016();
            var simulation = new Simulation(buffer, buffer, buffer, null);
            long reported = 0;
            simulation.Updated += (s, e) => reported = e.Time;
            simulation.Start();
            // Two positions of one station, at times 10 and 20, fed after Start; Update is
            // expected to show the later one and report time 20 through Updated.
            buffer.Feed(Car, 10, 48.1, 9.1);
            buffer.Feed(Car, 20, 48.2, 9.2);

            simulation.Update();

            Assert.Equal(48.2, simulation.GetLatitude(Car));
            Assert.Equal(20, reported);
            Assert.True(simulation.NewObjectsInfo.ContainsKey(Car));
        }

        [Fact]
        public void SyncToATimeShowsThePositionAtThatTime()
        {
            var buffer = new HostStart.Map016.GeoBuffer016();
            var simulation = new Simulation(buffer, buffer, buffer, null);
            buffer.Feed(Car, 10, 48.1, 9.1);
            buffer.Feed(Car, 20, 48.2, 9.2);

            // Time 15 lies between the two feeds; the expected longitude 9.1 is the one fed at
            // time 10.
            simulation.SyncTo(15);

            Assert.Equal(9.1, simulation.GetLongitude(Car));
        }

        [Fact]
        public void RemovedStationIsNoLongerShown()
        {
            var buffer = new HostStart.Map016.GeoBuffer016();
            var simulation = new Simulation(buffer, buffer, buffer, null);
            buffer.Feed(Car, 10, 48.1, 9.1);
            simulation.Update();

            simulation.RemoveAddress(Car);

            Assert.False(simulation.ContainsObject(Car));
        }

        private delegate int QueryInterface(IntPtr self, ref Guid iid, out IntPtr sink);
        private delegate int SinkCall(IntPtr self, IntPtr arg);

        [Fact]
        public void BeginDragHandsTheDisplayHandlesToTheSink()
        {
            // A native sink whose every slot answers S_OK; slot 13 is BeginDrag.
            bool dragged = false;
            QueryInterface query = (IntPtr self, ref Guid iid, out IntPtr sink) => { sink = self; return 0; };
            SinkCall other = (self, arg) => 0, beginDrag = (self, arg) => { dragged = true; return 0; };
            // Fourteen slots that all return 0, so AddRef, Release and any other call the runtime
            // makes succeed; slot 0 then answers QueryInterface with the object itself.
            IntPtr[] slots = Enumerable.Repeat(Marshal.GetFunctionPointerForDelegate(other), 14).ToArray();
            slots[0] = Marshal.GetFunctionPointerForDelegate(query);
            slots[13] = Marshal.GetFunctionPointerForDelegate(beginDrag);
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * slots.Length), native = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.Copy(slots, 0, vtable, slots.Length);
            Marshal.WriteIntPtr(native, vtable);
            var sinkObject = (ICANapeWindowSink12)Marshal.GetObjectForIUnknown(native);

            sinkObject.BeginDrag(new uint[] { 3, 4 });

            Marshal.ReleaseComObject(sinkObject);
            // A function pointer made from a delegate does not keep the delegate reachable, so all
            // three are kept alive until the native calls are done.
            GC.KeepAlive(query); GC.KeepAlive(other); GC.KeepAlive(beginDrag);
            Assert.True(dragged);
        }

        [Fact]
        public void SavedStationLoadsWithItsSettings()
        {
            var saved = new ConfigObject(Car, Color.Red, "Car 1", true, false, true, 0, GeoEventProtocolType.GeoBeacon, false);
            // The same formatter, and with it the same streaming context carrying the
            // SerializationVersion, both serializes and deserializes.
            var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, new SerializationVersion(4, 11, 0)));
            var stream = new MemoryStream();

            formatter.Serialize(stream, saved);
            stream.Position = 0;
            var loaded = (ConfigObject)formatter.Deserialize(stream);

            Assert.Equal(Car, loaded.Address);
            Assert.Equal("Car 1", loaded.Name);
            Assert.Equal(7u, loaded.Address.DeviceId);
        }
    }
}
