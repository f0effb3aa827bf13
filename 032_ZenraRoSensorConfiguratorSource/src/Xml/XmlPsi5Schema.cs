/*
 * Maps the PSI5 part of the configuration file to classes for XmlSerializer: a channel holds one
 * ECU element and any number of sensors, each sensor holds time slots, and each slot holds
 * signals. Properties marked XmlAttribute map to attributes, untagged class-typed properties map
 * to child elements, and lists marked XmlElement map to repeated elements with no wrapper element.
 * Each XxxSpecified flag tells the serializer whether its attribute is written and is set when the
 * attribute is read, so only those attributes are optional; others are always written, even at
 * zero or false, and read back as the type default when absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using JaldaNex.Sensor.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// PSI5 section of the configuration file.
    /// </summary>
    public class Psi5
    {
        /// <summary>
        /// Each channel appears as a Psi5Channel element directly under the PSI5 element; an empty
        /// list writes no such elements.
        /// </summary>
        [XmlElement("Psi5Channel")]
        public List<Psi5Psi5Channel> Psi5Channel { get; set; } = new List<Psi5Psi5Channel>();
    }

    public class Psi5Psi5Channel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint bitrateKbps { get; set; }
        /// <summary>
        /// XmlSerializer writes enum attributes by member name, so renaming an enum member changes
        /// the file format and breaks reading older files.
        /// </summary>
        [XmlAttribute] public Psi5ChannelModes channelMode { get; set; }
        [XmlAttribute] public double sensorStartDelayMs { get; set; }
        [XmlAttribute] public uint cycleTimeUs { get; set; }
        [XmlAttribute] public string stimulationDataFile { get; set; }
        [XmlAttribute] public XmlFileReplayModes fileReplayMode { get; set; }
        /// <summary>
        /// Must be set to true together with fileReplayMode, otherwise the attribute is left out on
        /// write; after reading it tells whether the file contained the attribute.
        /// </summary>
        [XmlIgnore] public bool fileReplayModeSpecified { get; set; }

        /// <summary>
        /// Created up front, so a Psi5Ecu element is always written and a channel read from a file
        /// without one still has a non-null ECU with default values.
        /// </summary>
        public Psi5Psi5ChannelPsi5Ecu Psi5Ecu { get; set; } = new Psi5Psi5ChannelPsi5Ecu();
        /// <summary>
        /// No default instance: when null the element is omitted, and after reading it stays null
        /// if the file lacks it, so readers must check for null.
        /// </summary>
        public Psi5Psi5ChannelPsi5ChannelSimulation Psi5ChannelSimulation { get; set; }

        [XmlElement("Psi5Sensor")]
        public List<Psi5Psi5ChannelPsi5Sensor> Psi5Sensor { get; set; } = new List<Psi5Psi5ChannelPsi5Sensor>();
    }

    public class Psi5Psi5ChannelPsi5Ecu
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public SimulationModes simulationMode { get; set; }
        [XmlAttribute] public double syncVoltageHighV { get; set; }
        [XmlAttribute] public uint syncHighTimeLongUs { get; set; }
        [XmlAttribute] public uint syncHighTimeShortUs { get; set; }
        [XmlAttribute] public uint syncFallTimeUs { get; set; }
        [XmlAttribute] public uint syncRiseTimeUs { get; set; }
        [XmlAttribute] public double startDelayMs { get; set; }
        [XmlAttribute] public uint sendCurrentTriggerLevelMA { get; set; }
        [XmlAttribute] public Psi5EcuComModes comMode { get; set; }

        public Psi5Psi5ChannelPsi5EcuPsi5EcuSimulation Psi5EcuSimulation { get; set; }
    }

    public class Psi5Psi5ChannelPsi5EcuPsi5EcuSimulation
    {
        [XmlAttribute] public double supplyVoltageV { get; set; }
    }

    public class Psi5Psi5ChannelPsi5ChannelSimulation
    {
        [XmlAttribute] public uint idleCurrentMA { get; set; }
        [XmlAttribute] public uint sendCurrentMA { get; set; }
        [XmlAttribute] public double supplyVoltageTriggerLevelV { get; set; }
        [XmlAttribute] public double syncVoltageTriggerLevelV { get; set; }
    }

    public class Psi5Psi5ChannelPsi5Sensor
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public SimulationModes simulationMode { get; set; }
        [XmlAttribute] public uint maxStartupTimeMs { get; set; }

        public Psi5Psi5ChannelPsi5SensorPsi5SensorSimulation Psi5SensorSimulation { get; set; }

        [XmlElement("Psi5TimeSlot")]
        public List<Psi5Psi5ChannelPsi5SensorPsi5TimeSlot> Psi5TimeSlot { get; set; } = new List<Psi5Psi5ChannelPsi5SensorPsi5TimeSlot>();
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5SensorSimulation
    {
        [XmlAttribute] public bool isFileStimulationActive { get; set; }
        [XmlIgnore] public bool isFileStimulationActiveSpecified { get; set; }
        [XmlAttribute] public string stimulationDataSourceSensorName { get; set; }
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5TimeSlot
    {
        [XmlAttribute] public string name { get; set; }
        /// <summary>
        /// Times in microseconds are unsigned 64-bit, so a negative value in the file cannot be
        /// read into these properties.
        /// </summary>
        [XmlAttribute] public ulong startTimeUs { get; set; }
        [XmlAttribute] public ulong slotLengthUs { get; set; }
        [XmlAttribute] public ulong frameStartUs { get; set; }
        [XmlAttribute] public uint numDataRegionABits { get; set; }
        [XmlAttribute] public uint numDataRegionBBits { get; set; }
        [XmlAttribute] public uint numStatusBits { get; set; }
        [XmlAttribute] public uint numFrameControlBits { get; set; }
        [XmlAttribute] public uint numMessagingBits { get; set; }
        [XmlAttribute] public Psi5ErrorDetectionModes errorDetectionMode { get; set; }
        [XmlAttribute] public Psi5InitModes initMode { get; set; }

        public Psi5Psi5ChannelPsi5SensorPsi5TimeSlotStatusValues StatusValues { get; set; }
        /// <summary>
        /// Like Psi5Ecu, this is never null after construction and is written even when all of its
        /// values are defaults.
        /// </summary>
        public Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulation Psi5TimeSlotSimulation { get; set; } = new Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulation();

        [XmlElement("Psi5Signal")]
        public List<Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal> Psi5Signal { get; set; } = new List<Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal>();
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5TimeSlotStatusValues
    {
        /// <summary>
        /// Each status value is its own StatusValue element holding a string; StatusValues itself
        /// is null unless set or read, and then no StatusValues element is written.
        /// </summary>
        [XmlElement("StatusValue")]
        public List<string> StatusValue { get; set; } = new List<string>();
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulation
    {
        [XmlAttribute] public uint readyCount { get; set; }
        [XmlAttribute] public Psi5BitFillModes bitFillingMode { get; set; }

        public Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulationPsi5InitData Psi5InitData { get; set; }
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulationPsi5InitData
    {
        /// <summary>
        /// Most attributes here come in pairs with a Specified flag, so the init data can name only
        /// some fields; protocolRevision, manufacturerCode and sensorSpecificData have no flag, so
        /// the two numbers are always written and the string is written only when not null.
        /// </summary>
        [XmlAttribute] public bool sendMetaHeader { get; set; }
        [XmlIgnore] public bool sendMetaHeaderSpecified { get; set; }
        [XmlAttribute] public uint initDataNibbleCount { get; set; }
        [XmlIgnore] public bool initDataNibbleCountSpecified { get; set; }
        [XmlAttribute] public uint repeatCount { get; set; }
        [XmlIgnore] public bool repeatCountSpecified { get; set; }
        [XmlAttribute] public uint protocolRevision { get; set; }
        [XmlAttribute] public uint manufacturerCode { get; set; }
        [XmlAttribute] public uint sensorType { get; set; }
        [XmlIgnore] public bool sensorTypeSpecified { get; set; }
        [XmlAttribute] public uint sensorParameter { get; set; }
        [XmlIgnore] public bool sensorParameterSpecified { get; set; }
        [XmlAttribute] public uint sensorCode { get; set; }
        [XmlIgnore] public bool sensorCodeSpecified { get; set; }
        [XmlAttribute] public uint sensorCodeVehicle { get; set; }
        [XmlIgnore] public bool sensorCodeVehicleSpecified { get; set; }
        [XmlAttribute] public uint productionDateYear { get; set; }
        [XmlIgnore] public bool productionDateYearSpecified { get; set; }
        [XmlAttribute] public uint productionDateMonth { get; set; }
        [XmlIgnore] public bool productionDateMonthSpecified { get; set; }
        [XmlAttribute] public uint productionDateDay { get; set; }
        [XmlIgnore] public bool productionDateDaySpecified { get; set; }
        [XmlAttribute] public string sensorSpecificData { get; set; }
    }

    public class Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal
    {
        [XmlAttribute] public XmlPsi5SignalTransmissionTypes transmissionType { get; set; }
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint lengthBits { get; set; }
        [XmlAttribute] public uint offsetBits { get; set; }
        [XmlAttribute] public uint serialMessageId { get; set; }
        /// <summary>
        /// serialMessageId is written only while this flag is true, so a signal without it has no
        /// message id in the file.
        /// </summary>
        [XmlIgnore] public bool serialMessageIdSpecified { get; set; }
        [XmlAttribute] public bool isSigned { get; set; }
        [XmlAttribute] public double initialValue { get; set; }

        /// <summary>
        /// Scaling and SimulationData are optional child elements: null means the element is
        /// neither written nor found.
        /// </summary>
        public Scaling Scaling { get; set; }
        public SimulationData SimulationData { get; set; }
    }
}
