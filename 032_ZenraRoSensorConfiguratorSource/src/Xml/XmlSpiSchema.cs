/*
 * Maps the SPI part of the configuration file to classes for XmlSerializer: a channel holds an
 * optional master and any number of slaves, each slave holds frames, and each frame holds MISO and
 * MOSI member lists. Every scalar here is a plain attribute with no Specified flag, so all are
 * written and missing ones read as defaults.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// SPI section of the configuration file.
    /// </summary>
    public class Spi
    {
        /// <summary>
        /// Channels appear as repeated SpiChannel elements with no wrapper element.
        /// </summary>
        [XmlElement("SpiChannel")]
        public List<SpiSpiChannel> SpiChannel { get; set; } = new List<SpiSpiChannel>();
    }

    public class SpiSpiChannel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public double signalVoltageLowV { get; set; }
        [XmlAttribute] public double signalVoltageHighV { get; set; }

        /// <summary>
        /// Null unless set or read; then no SpiMaster element is written.
        /// </summary>
        public SpiSpiChannelSpiMaster SpiMaster { get; set; }

        [XmlElement("SpiSlave")]
        public List<SpiSpiChannelSpiSlave> SpiSlave { get; set; } = new List<SpiSpiChannelSpiSlave>();
    }

    public class SpiSpiChannelSpiMaster : XmlSimulatedNode
    {
    }

    public class SpiSpiChannelSpiSlave : XmlSimulatedNode
    {
        [XmlAttribute] public uint clockFrequencyHz { get; set; }
        [XmlAttribute] public XmlSpiClockPhases clockPhase { get; set; }
        [XmlAttribute] public XmlSpiClockPolarities clockPolarity { get; set; }
        [XmlAttribute] public XmlSpiOperationModes operationMode { get; set; }
        [XmlAttribute] public double waitTimeAfterCsActiveUs { get; set; }
        [XmlAttribute] public double waitTimeBeforeCsInactiveUs { get; set; }
        [XmlAttribute] public uint decoderLength { get; set; }
        [XmlAttribute] public uint decoderMask { get; set; }
        [XmlAttribute] public uint decoderPhaseMisoData { get; set; }
        [XmlAttribute] public XmlSpiDecoderPhaseBehaviors decoderPhaseBehavior { get; set; }
        [XmlAttribute] public XmlSpiChipSelectModes chipSelectMode { get; set; }

        /// <summary>
        /// Frames appear as repeated SpiFrame elements inside the SpiSlave element.
        /// </summary>
        [XmlElement("SpiFrame")]
        public List<SpiSpiChannelSpiSlaveSpiFrame> SpiFrame { get; set; } = new List<SpiSpiChannelSpiSlaveSpiFrame>();
    }

    public class SpiSpiChannelSpiSlaveSpiFrame
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint lengthBits { get; set; }
        [XmlAttribute] public uint mappedDecoderValue { get; set; }

        /// <summary>
        /// Miso and Mosi are never null after construction, so both elements are always written,
        /// even when empty.
        /// </summary>
        public SpiFrameMembers Miso { get; set; } = new SpiFrameMembers();
        public SpiFrameMembers Mosi { get; set; } = new SpiFrameMembers();
    }

    /// <summary>
    /// The signals of one direction (MISO or MOSI) of an SPI frame.
    /// </summary>
    public class SpiFrameMembers
    {
        [XmlElement("SpiFrameMember")]
        public List<SpiFrameMember> SpiFrameMember { get; set; } = new List<SpiFrameMember>();
    }

    public class SpiFrameMember : XmlFrameMember
    {
    }
}
