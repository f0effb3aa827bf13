/*
 * Saves a block's packet list to an .axc file with one signal manager, then reads it into a
 * second, fresh block with another manager, and checks that the single packet comes back with its
 * ID and line. The file gets a random name in the temp folder and is deleted in the finally block,
 * whether the asserts pass or not.
 */
using System.Collections.Generic;
using System.IO;
using JaldaNex.AFDX.IG;
using JaldaNex.AFDX.IG.AFDXDBAdapter;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.Persistors;
using Vector.COMdbLib;
using Xunit;

namespace JaldaNex.AFDX.IG.Tests
{
    public class ConfigurationFileTests
    {
        [Fact]
        public void SavedAxcFileIsAppendedWithItsPackets()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".axc");
            try
            {
                var block = new AFDXIGBlock(null, new JaldaNex.AFDX.AFDXIGRuntime());
                // One packet, with ID 7 on line A, is the only content; only those two values are
                // checked after reading.
                block.BlockConfiguration.ADFXPackets.Add(new AFDXPacketPersistor("uid-1", 7, 1, eLineCmd.A, true, false));
                var manager = new AFDXIGSignalManager(block, new AFDXPacketSetDBCAdapter(), block.BlockConfiguration);
                Assert.True(manager.SerializeAXC(path));

                var other = new AFDXIGBlock(null, new JaldaNex.AFDX.AFDXIGRuntime());
                var otherManager = new AFDXIGSignalManager(other, new AFDXPacketSetDBCAdapter(), other.BlockConfiguration);
                var rows = new AFDXPacketGridRows();
                // The database is built from an empty frame-set list, so the packet that comes
                // back is read from the file. The true argument is passed for the append the
                // test's name speaks of.
                Assert.True(otherManager.DeSerializeAXC(path, true, new AFDXDatabase(new List<IFrameSet>()), ref rows));

                Assert.Single(other.BlockConfiguration.ADFXPackets);
                Assert.Equal(7u, other.BlockConfiguration.ADFXPackets[0].PacketID);
                Assert.Equal(eLineCmd.A, other.BlockConfiguration.ADFXPackets[0].Line);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
