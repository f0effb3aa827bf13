/*
 * Maps the SENT part of the configuration file to classes for XmlSerializer: each channel has at
 * most one ECU and one sensor element, and the sensor lists its signals. Attributes with a
 * Specified flag are optional; the others are always written and read back as the type default
 * when absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using JaldaNex.Sensor.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// SENT section of the configuration file.
    /// </summary>
    public class Sent
    {
        /// <summary>
        /// Channels appear as repeated SentChannel elements with no wrapper element.
        /// </summary>
        [XmlElement("SentChannel")]
        public List<SentSentChannel> SentChannel { get; set; } = new List<SentSentChannel>();
    }

    public class SentSentChannel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string stimulationDataFile { get; set; }
        [XmlAttribute] public XmlFileReplayModes fileReplayMode { get; set; }
        /// <summary>
        /// fileReplayMode is written only when this is true, and reading the attribute sets it, so
        /// it distinguishes an absent mode from the enum default.
        /// </summary>
        [XmlIgnore] public bool fileReplayModeSpecified { get; set; }

        /// <summary>
        /// Neither node has a default instance: a channel can lack an ECU or a sensor, and both
        /// stay null after reading a file without them.
        /// </summary>
        public SentSentChannelSentEcu SentEcu { get; set; }
        public SentSentChannelSentSensor SentSensor { get; set; }
    }

    public class SentSentChannelSentEcu
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public SimulationModes simulationMode { get; set; }

        /// <summary>
        /// Never null after construction, so the SentEcuSimulation element is always written, with
        /// supplyVoltageV as its only attribute.
        /// </summary>
        public SentSentChannelSentEcuSentEcuSimulation SentEcuSimulation { get; set; } = new SentSentChannelSentEcuSentEcuSimulation();
    }

    public class SentSentChannelSentEcuSentEcuSimulation
    {
        [XmlAttribute] public double supplyVoltageV { get; set; }
    }

    public class SentSentChannelSentSensor
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public SimulationModes simulationMode { get; set; }
        [XmlAttribute] public uint numPauseTicks { get; set; }
        [XmlAttribute] public uint clockTickLengthUs { get; set; }
        [XmlAttribute] public uint numDataNibbles { get; set; }
        [XmlAttribute] public SerialMessagingModes serialMessagingMode { get; set; }
        [XmlAttribute] public SentCrcModes crcMode { get; set; }
        [XmlAttribute] public SentPolarityModes polarityMode { get; set; }
        [XmlAttribute] public SentPauseModes pauseMode { get; set; }
        [XmlAttribute] public uint numLowTicks { get; set; }
        [XmlAttribute] public uint maxStartupTimeMs { get; set; }

        public SentSentChannelSentSensorSentSensorSimulation SentSensorSimulation { get; set; }

        /// <summary>
        /// Signals appear as repeated SentSignal elements inside the SentSensor element.
        /// </summary>
        [XmlElement("SentSignal")]
        public List<SentSentChannelSentSensorSentSignal> SentSignal { get; set; } = new List<SentSentChannelSentSensorSentSignal>();
    }

    public class SentSentChannelSentSensorSentSensorSimulation
    {
        [XmlAttribute] public double supplyVoltageTriggerLevelV { get; set; }
        [XmlAttribute] public bool isFileStimulationActive { get; set; }
        /// <summary>
        /// Without this flag set, isFileStimulationActive is not written, and a file without it
        /// reads back as false.
        /// </summary>
        [XmlIgnore] public bool isFileStimulationActiveSpecified { get; set; }
        [XmlAttribute] public string stimulationDataSourceSensorName { get; set; }
        [XmlAttribute] public double startDelayMs { get; set; }
    }

    public class SentSentChannelSentSensorSentSignal
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint length { get; set; }
        [XmlAttribute] public uint offset { get; set; }
        [XmlAttribute] public bool reverseNibbles { get; set; }
        [XmlAttribute] public uint serialMessageId { get; set; }
        /// <summary>
        /// Only signals with this flag set carry a serialMessageId attribute.
        /// </summary>
        [XmlIgnore] public bool serialMessageIdSpecified { get; set; }
        [XmlAttribute] public SentSignalTransmissionTypes transmissionType { get; set; }
        [XmlAttribute] public bool isSigned { get; set; }
        [XmlAttribute] public double initialValue { get; set; }

        public Scaling Scaling { get; set; }
        public SimulationData SimulationData { get; set; }
    }
}
