/*
 * Maps the I2C part of the configuration file to classes for XmlSerializer: a channel holds an
 * optional master and any number of slaves, each slave holds frames, and each frame holds write
 * and read member lists. Attributes, child elements and wrapper-free repeated elements follow the
 * tags on each property.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml.XmlSchema
{
    /// <summary>
    /// I2C section of the configuration file.
    /// </summary>
    public class I2C
    {
        /// <summary>
        /// Each channel is a repeated I2CChannel element with no wrapper element.
        /// </summary>
        [XmlElement("I2CChannel")]
        public List<I2CI2CChannel> I2CChannel { get; set; } = new List<I2CI2CChannel>();
    }

    public class I2CI2CChannel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint bitRateKbps { get; set; }
        [XmlAttribute] public bool generateLowLevelEvents { get; set; }
        [XmlAttribute] public double voltageLow { get; set; }
        [XmlAttribute] public double voltageHigh { get; set; }

        /// <summary>
        /// Null unless set or read, and then no I2CMaster element is written.
        /// </summary>
        public I2CI2CChannelI2CMaster I2CMaster { get; set; }

        [XmlElement("I2CSlave")]
        public List<I2CI2CChannelI2CSlave> I2CSlave { get; set; } = new List<I2CI2CChannelI2CSlave>();
    }

    public class I2CI2CChannelI2CMaster : XmlSimulatedNode
    {
    }

    public class I2CI2CChannelI2CSlave : XmlSimulatedNode
    {
        [XmlAttribute] public uint address { get; set; }
        [XmlAttribute] public bool isExtendedAddress { get; set; }
        [XmlAttribute] public bool ackGeneralCallAddress { get; set; }

        /// <summary>
        /// Frames of a slave appear as repeated I2CFrame elements inside the I2CSlave element.
        /// </summary>
        [XmlElement("I2CFrame")]
        public List<I2CI2CChannelI2CSlaveI2CFrame> I2CFrame { get; set; } = new List<I2CI2CChannelI2CSlaveI2CFrame>();
    }

    public class I2CI2CChannelI2CSlaveI2CFrame
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint numWriteBytes { get; set; }
        [XmlAttribute] public uint numReadBytes { get; set; }

        /// <summary>
        /// Write and Read are never null after construction, so both elements are always written,
        /// even with no members.
        /// </summary>
        public I2CFrameMembers Write { get; set; } = new I2CFrameMembers();
        public I2CFrameMembers Read { get; set; } = new I2CFrameMembers();
    }

    /// <summary>
    /// The signals of one direction (write or read) of an I2C frame.
    /// </summary>
    public class I2CFrameMembers
    {
        [XmlElement("I2CFrameMember")]
        public List<I2CFrameMember> I2CFrameMember { get; set; } = new List<I2CFrameMember>();
    }

    public class I2CFrameMember : XmlFrameMember
    {
    }
}
