/*
 * Round-trips an ARINC 429 message through BinaryFormatter and checks that its channel, bus type,
 * ID, name, time and data bytes come back intact. A second test checks that VersionHelper finds
 * the versionable attribute on the message type and reports its version, and that for a type
 * without the attribute it reports false.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using JaldaNex;
using JaldaNex.A429;
using Xunit;

public class VNETA429MessageTests
{
    [Fact]
    public void SavedMessage_LoadsBackWithItsChannelAndData()
    {
        var message = new VNETA429Message
        {
            AppChannel = new ApplicationChannel(3, BusType.A429),
            ID = 0x1234,
            Name = "Label 204",
            BitCount = 32,
            Time = 123456789UL,
            Baudrate = 100000.0,
        };
        message.AddDataByte(0xAB);
        message.AddDataByte(0xCD);

        var formatter = new BinaryFormatter();
        var stream = new MemoryStream();
        formatter.Serialize(stream, message);
        // Rewinds the stream so Deserialize reads from the start of what Serialize wrote.
        stream.Position = 0;
        var loaded = (VNETA429Message)formatter.Deserialize(stream);

        Assert.Equal(3u, loaded.AppChannel.ChannelNumber);
        Assert.Equal(BusType.A429, loaded.AppChannel.BusType);
        Assert.Equal(0x1234u, loaded.ID);
        Assert.Equal("Label 204", loaded.Name);
        Assert.Equal(123456789UL, loaded.Time);
        // The bytes must come back in the order AddDataByte added them.
        Assert.Equal(new byte[] { 0xAB, 0xCD }, loaded.DataBytes);
    }

    [Fact]
    public void VersionHelper_ReadsTheVersionableAttribute()
    {
        System.Version version;
        Assert.True(VersionHelper.CheckForVersionableComponent(typeof(VNETA429Message), out version));
        Assert.Equal(new System.Version(1, 0, 0), version);
        // For a type without the attribute the call returns false but still sets the out value, to
        // 0.0.0.
        Assert.False(VersionHelper.CheckForVersionableComponent(typeof(string), out version));
        Assert.Equal(new System.Version(0, 0, 0), version);
    }
}
