/*
 * Models a PSI5 sensor setup as a tree: Psi5Config holds channels, a channel holds one ECU and a
 * list of sensors, sensors hold time slots, and a time slot holds signals plus one init-data
 * block. Children keep a Parent back-reference, and naming, paste, copy and post-import cleanup
 * all walk these references. TryChangeName checks a name against the siblings in the parent's
 * list, so Parent must be set before any rename. When an item cannot accept a pasted object, Paste
 * hands it up to the parent. Copy builds a parentless duplicate whose nested objects are
 * re-created and whose children point back at the copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Psi5
{
    /// <summary>
    /// Content of the initialization data for one time slot. The constructor sets general defaults,
    /// and ApplyDefaultSettings later overwrites a subset of them according to the slot's init
    /// mode.
    /// </summary>
    public class Psi5InitDataConfig : ConfigItem
    {
        public uint ContentDateDay { get; set; }
        public uint ContentDateMonth { get; set; }
        public uint ContentDateYear { get; set; }
        public uint ContentManufacturerCode { get; set; }
        public uint ContentRevision { get; set; }
        public uint ContentSensorCodeSensor { get; set; }
        public uint ContentSensorCodeVehicle { get; set; }
        public uint ContentSensorParameter { get; set; }
        public uint ContentSensorType { get; set; }
        public string ContentSpecificData { get; set; }
        public uint NibbleCount { get; set; }
        public uint NumberOfRepeats { get; set; }
        public Psi5TimeSlotConfig Parent { get; private set; }
        public bool SendMetaHeader { get; set; }

        /// <summary>
        /// NibbleCount starts at 16, which matches none of the per-mode values (9 or 18). It keeps
        /// that value until ApplyDefaultSettings is called.
        /// </summary>
        public Psi5InitDataConfig(Psi5TimeSlotConfig parent)
        {
            Parent = parent;

            NibbleCount = 16;
            NumberOfRepeats = 4;
            SendMetaHeader = true;
            ContentDateDay = 1;
            ContentDateMonth = 1;
            ContentDateYear = 0;
            ContentRevision = 6;
            ContentSpecificData = "";
        }

        /// <summary>
        /// Only NibbleCount, ContentSpecificData and ContentRevision change; every other field
        /// keeps its value. For example, Smart gives 9 nibbles and revision 257, while Enhanced and
        /// NoInit both give 18 nibbles and revision 6. A mode outside the listed ones changes
        /// nothing.
        /// </summary>
        public void ApplyDefaultSettings(Psi5InitModes initMode)
        {
            if (initMode == Psi5InitModes.Basic)
            {
                NibbleCount = 9;
                ContentSpecificData = "";
                ContentRevision = 6;
            }
            else if (initMode == Psi5InitModes.Smart)
            {
                NibbleCount = 9;
                ContentSpecificData = "";
                ContentRevision = 257;
            }
            else if (initMode == Psi5InitModes.Enhanced || initMode == Psi5InitModes.NoInit)
            {
                NibbleCount = 18;
                ContentSpecificData = "";
                ContentRevision = 6;
            }
        }
    }

    /// <summary>
    /// One PSI5 time slot of a sensor: its timing, the bit widths of the frame regions, the init
    /// data, and the signals decoded from the frame.
    /// </summary>
    public class Psi5TimeSlotConfig : ConfigItem, INamedConfigItem, IPasteTarget, ICopyable, ISignalHolder, IPsi5TimeSlotConfigData
    {
        public Psi5InitDataConfig InitData { get; set; }
        public Psi5SensorConfig Parent { get; set; }
        public List<Psi5SignalConfig> Signals { get; private set; }

        public Psi5BitFillModes BitFillMode { get; set; }
        public uint DataBitsA { get; set; }
        public uint DataBitsB { get; set; }
        public uint DataBitsStatus { get; set; }
        public Psi5ErrorDetectionModes ErrorDetection { get; set; }
        public uint FrameControlBits { get; set; }
        public ulong FrameStartUs { get; set; }
        public Psi5InitModes InitMode { get; set; }
        public uint MessagingBits { get; set; }
        public uint ReadyCount { get; set; }
        public ulong SlotLengthUs { get; set; }
        public ulong StartTimeUs { get; set; }
        public List<string> StatusValueDescriptions { get; private set; }

        /// <summary>
        /// Copy passes a null parent, and then no name is generated. Otherwise the name is taken
        /// before the caller adds this slot to the parent's list, so it is free among the existing
        /// slots.
        /// </summary>
        public Psi5TimeSlotConfig(Psi5SensorConfig parent)
        {
            Parent = parent;
            Signals = new List<Psi5SignalConfig>();
            InitData = new Psi5InitDataConfig(this);
            if (Parent != null)
            {
                Name = Parent.FindFreeTimeSlotName();
            }
            DataBitsA = 10;
            SlotLengthUs = 120;
            StartTimeUs = 50;
            FrameStartUs = 5;
            ReadyCount = 10;
            BitFillMode = Psi5BitFillModes.Position;
            StatusValueDescriptions = Psi5StatusDataTables.GetStatusTableBase();
        }

        /// <summary>
        /// Sum of all region widths in the frame. With constructor defaults only DataBitsA is set,
        /// so the payload is 10 bits.
        /// </summary>
        public int PayloadLength { get { return (int) (MessagingBits + FrameControlBits + DataBitsStatus + DataBitsB + DataBitsA); } }

        #region INamedConfigitem Implementation

        public string Name { get; set; }

        /// <summary>
        /// Parent must be non-null because the duplicate check reads Parent.TimeSlots. The slot
        /// skips itself, so re-applying its own name is not a duplicate. If a name is both invalid
        /// and a duplicate, the duplicate message wins. The fallback name is not checked again.
        /// </summary>
        public void TryChangeName(string newName, bool allowFallback)
        {
            bool isInvalid = !Utils.IsValidSysvarName(newName);
            bool isDuplicate =
                Parent.TimeSlots.Any(slot => slot != this && slot.Name == newName);

            if (isInvalid || isDuplicate)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeTimeSlotName();
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                              isDuplicate
                                                                  ? Resources.Strings.LocalizedStrings.NameChangeDuplicate
                                                                  : Resources.Strings.LocalizedStrings.NameChangeInvalid,
                                                              newName));
                }
            }

            Name = newName;
        }

        #endregion

        #region ISignalHolder Implementation

        /// <summary>
        /// Untyped entry point for callers that only know ISignalHolder; it behaves the same as
        /// AddSignal.
        /// </summary>
        public ConfigItem AddSignalUntyped()
        {
            return AddSignal();
        }

        /// <summary>
        /// The signal picks its name in its constructor before it is added, so the name is unique
        /// among the signals already present.
        /// </summary>
        public Psi5SignalConfig AddSignal()
        {
            Psi5SignalConfig newSignal = new Psi5SignalConfig(this);
            Signals.Add(newSignal);

            return newSignal;
        }

        #endregion

        #region ConfigItem Overrides

        /// <summary>
        /// Parent is restored before renaming because TryChangeName reads Parent.Signals. Two
        /// imported signals both named "A" are resolved in list order: the first one sees the
        /// second as a duplicate and gets a fresh default name, and then the second no longer
        /// clashes and stays "A".
        /// </summary>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            foreach (Psi5SignalConfig signal in Signals)
            {
                signal.Parent = this;
                signal.TryChangeName(signal.Name, true);
            }
        }

        #endregion

        #region Misc public Methods

        /// <summary>
        /// A candidate name counts as free when no signal in this slot already carries it.
        /// </summary>
        public string FindFreeSignalName()
        {
            return Utils.FindFreeItemName(
                suggestedName => Signals.All(ch => ch.Name != suggestedName), Resources.Strings.FixedStrings.DefaultSignalName);
        }

        /// <summary>
        /// Passes a snapshot of the current signal names so the copied-name helper can avoid all of
        /// them.
        /// </summary>
        public string FindFreeSignalNameCopied(string originalName)
        {
            return Utils.FindFreeNameCopied(originalName, Signals.Select(item => item.Name).ToList());
        }

        /// <summary>
        /// End of the slot in microseconds. The defaults give 50 + 120 = 170.
        /// </summary>
        public ulong GetEndTime()
        {
            return StartTimeUs + SlotLengthUs;
        }

        /// <summary>
        /// Only direct signals are removed. Any other item type is ignored here.
        /// </summary>
        public override void RemoveItem(ConfigItem item)
        {
            if (item is Psi5SignalConfig)
            {
                Signals.Remove(item as Psi5SignalConfig);
            }
        }

        #endregion

        #region IPasteTarget Implementation
        /// <summary>
        /// Signals are accepted directly; anything else is accepted if the parent sensor accepts
        /// it. This needs a non-null Parent.
        /// </summary>
        public bool CanPaste(object source)
        {
            bool canPasteSignal    = source is Psi5SignalConfig;
            bool canPasteParentCfg = Parent.CanPaste(source);

            return canPasteSignal || canPasteParentCfg;
        }

        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// The name clash is checked before insertion, so the pasted signal is only compared with
        /// the signals already here. Parent is set before renaming because TryChangeName looks at
        /// Parent.Signals. Anything that is not a signal goes to the sensor with this slot as the
        /// location, so it lands after this slot.
        /// </summary>
        public void Paste(object source, object pasteLocation)
        {
            /* Paste a signal into this time slot */
            if (source is Psi5SignalConfig)
            {
                Psi5SignalConfig cfg = source as Psi5SignalConfig;

                // Does another entry with the same name already exist?
                bool nameExists = Signals.Any(s => s.Name == cfg.Name);

                // Insert the new signal after this entry
                Utils.InsertIntoListAfterObject(Signals, cfg, pasteLocation);
                cfg.Parent = this;

                if (nameExists)
                {
                    cfg.TryChangeName(FindFreeSignalNameCopied(cfg.Name), true);
                }
            }
            /* If we are asked to paste something we don't support, pass it on to our parent to sort out the placement */
            else
            {
                Parent.Paste(source, this);
            }
        }

        #endregion

        #region ICopyable Implementation

        /// <summary>
        /// The copy is built with a null parent so that its constructor generates no name and
        /// touches no sensor. After the properties are copied, the reference-type members (init
        /// data, signal list, status descriptions) are replaced with new objects so the copy does
        /// not share them with this slot. Each copied signal is then re-pointed to the copy.
        /// </summary>
        public object Copy()
        {
            Psi5TimeSlotConfig copy = new Psi5TimeSlotConfig(null);

            Utils.CopyProperties(GetType(), this, copy);
            copy.Parent = null;
            copy.InitData = new Psi5InitDataConfig(copy);
            copy.Signals = Utils.CopyList(Signals);
            copy.StatusValueDescriptions = new List<string>(StatusValueDescriptions);

            Utils.CopyProperties(copy.InitData.GetType(), InitData, copy.InitData);
            foreach (Psi5SignalConfig signal in copy.Signals)
            {
                signal.Parent = copy;
            }

            return copy;
        }

        #endregion

        /// <summary>
        /// Exposes the owning sensor through the data-interface type.
        /// </summary>
        public IPsi5SensorConfigData GetParent()
        {
            return Parent;
        }
    }

    /// <summary>
    /// One value carried in a time-slot frame: its bit position and width, its frame region,
    /// scaling, and optional simulation-file input.
    /// </summary>
    public class Psi5SignalConfig : ConfigItem, INamedConfigItem, ICopyable, IPasteTarget
    {
        public double InitialValue { get; set; }
        public bool IsSigned { get; set; }
        public uint Length { get; set; }
        public uint Offset { get; set; }
        public Psi5TimeSlotConfig Parent { get; set; }
        public ScalingConfig Scaling { get; set; }
        public uint SerialMessageId { get; set; }
        public string SimulationDataFile { get; set; }
        public Psi5SignalTransmissionTypes TransmissionType { get; set; }
        public bool UseSimulationDataFile { get; set; }

        /// <summary>
        /// A null parent, as used by Copy, leaves Name unset. The default is a signed 10-bit value
        /// in data region A.
        /// </summary>
        public Psi5SignalConfig(Psi5TimeSlotConfig parent)
        {
            Parent = parent;
            Scaling = new ScalingConfig();
            if (Parent != null)
            {
                Name = Parent.FindFreeSignalName();
            }
            Length = 10;
            IsSigned = true;
            TransmissionType = Psi5SignalTransmissionTypes.DataRegionA;
        }

        /// <summary>
        /// The frame is laid out as messaging, frame control, status, data B, data A, and the
        /// signal's Offset is relative to the start of its own region. For example, with widths
        /// messaging 2, frame control 3, status 1 and B 4, a DataRegionA signal at Offset 5 sits at
        /// 5+2+3+1+4 = 15. Any other transmission type uses Offset unchanged.
        /// </summary>
        public int TotalOffsetInFrame
        {
            get
            {
                uint offsetInFrame = Offset;
                if (TransmissionType == Psi5SignalTransmissionTypes.FrameControlBits)
                {
                    offsetInFrame += Parent.MessagingBits;
                }
                else if (TransmissionType == Psi5SignalTransmissionTypes.StatusBits)
                {
                    offsetInFrame += Parent.MessagingBits + Parent.FrameControlBits;
                }
                else if (TransmissionType == Psi5SignalTransmissionTypes.DataRegionB)
                {
                    offsetInFrame += Parent.MessagingBits + Parent.FrameControlBits + Parent.DataBitsStatus;
                }
                else if (TransmissionType == Psi5SignalTransmissionTypes.DataRegionA)
                {
                    offsetInFrame += Parent.MessagingBits + Parent.FrameControlBits + Parent.DataBitsStatus + Parent.DataBitsB;
                }

                return (int)offsetInFrame;
            }
        }

        /// <summary>
        /// The setter is private, so outside this class the name changes only through
        /// TryChangeName.
        /// </summary>
        public string Name { get; private set; }

        #region INamedConfigItem Implementation

        /// <summary>
        /// This needs Parent set, because duplicates are looked up in Parent.Signals, skipping this
        /// signal. With fallback, the replacement comes from the slot's FindFreeSignalName.
        /// </summary>
        public void TryChangeName(string newName, bool allowFallback)
        {
            bool isInvalid = !Utils.IsValidSysvarName(newName);
            bool isDuplicate =
                Parent.Signals.Any(sig => sig != this && sig.Name == newName);

            if (isInvalid || isDuplicate)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeSignalName();
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                              isDuplicate
                                                                  ? Resources.Strings.LocalizedStrings.NameChangeDuplicate
                                                                  : Resources.Strings.LocalizedStrings.NameChangeInvalid,
                                                              newName));
                }
            }

            Name = newName;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        #region IPasteTarget Implementation

        /// <summary>
        /// A signal holds no children, so its paste rules are those of its time slot.
        /// </summary>
        public bool CanPaste(object source)
        {
            return Parent.CanPaste(source);
        }

        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// This signal is passed as the location, so a pasted signal is inserted right after it in
        /// the slot's list.
        /// </summary>
        public void Paste(object source, object pasteLocation)
        {
            Parent.Paste(source, this);
        }

        #endregion

        #region ICopyable Implementation

        /// <summary>
        /// Scaling is re-created and filled so the copy and the original do not share one
        /// ScalingConfig. Parent stays null until a paste target or the slot's Copy sets it.
        /// </summary>
        public object Copy()
        {
            Psi5SignalConfig copy = new Psi5SignalConfig(null);

            Utils.CopyProperties(GetType(), this, copy);
            copy.Parent = null;
            copy.Scaling = new ScalingConfig();
            Utils.CopyProperties(Scaling.GetType(), Scaling, copy.Scaling);

            return copy;
        }

        #endregion
    }

    /// <summary>
    /// One PSI5 channel: bus timing and electrical levels, one ECU, and up to MaxNumSensors
    /// sensors.
    /// </summary>
    public class Psi5ChannelConfig : SensorChannelBase, IPasteTarget, ISensorHolder, ICopyable, IPsi5ChannelConfigData
    {
        /// <summary>
        /// Upper bound on sensors, checked through CanAddSlave by the paste checks and by Paste.
        /// </summary>
        public const int MaxNumSensors = 6;

        public Psi5EcuConfig Ecu { get; private set; }

        public FileReplayModes FileReplayMode { get; set; }
        public List<Psi5SensorConfig> Sensors { get; private set; }

        public uint BitrateKbps { get; set; }
        public Psi5ChannelModes ChannelMode { get; set; }
        public uint CycleTimeUs { get; set; }
        public string DataSourceFileName { get; set; }
        public uint SensorCurrentIdleMa { get; set; }
        public uint SensorCurrentSendMa { get; set; }
        public double SensorStartDelayMs { get; set; }
        public double SensorSupplyVoltageTriggerLevelV { get; set; }
        public double SensorSyncVoltageTriggerLevelV { get; set; }

        /// <summary>
        /// The ECU is created right away with this channel as its parent, so a channel always has
        /// an ECU.
        /// </summary>
        public Psi5ChannelConfig(SensorChannelHolderBase parent) : base(parent)
        {
            Ecu = new Psi5EcuConfig(this);
            Sensors = new List<Psi5SensorConfig>();

            SensorCurrentSendMa = 25;
            SensorCurrentIdleMa = 5;
            BitrateKbps = 125;
            CycleTimeUs = 500;

            SensorSupplyVoltageTriggerLevelV = 2.5;
            SensorSyncVoltageTriggerLevelV = 8.0;
            SensorStartDelayMs = 10.0;
        }

        #region ISensorHolder Implementation

        public ConfigItem AddSensorWithSubitems()
        {
            return AddSensor(true);
        }

        /// <summary>
        /// True while fewer than six sensors exist.
        /// </summary>
        public bool CanAddSlave()
        {
            return Sensors.Count < MaxNumSensors;
        }

        /// <summary>
        /// With generateSubItems, the new sensor gets one time slot holding one default signal, if
        /// the sensor allows another slot.
        /// </summary>
        public Psi5SensorConfig AddSensor(bool generateSubItems)
        {
            Psi5SensorConfig newSensor = new Psi5SensorConfig(this);
            Sensors.Add(newSensor);

            // Also generate a dummy time slot with a sample signal
            if (generateSubItems && newSensor.CanAddTimeSlot())
            {
                Psi5TimeSlotConfig newTimeSlot = newSensor.AddTimeSlot();
                newTimeSlot.AddSignal();
            }

            return newSensor;
        }

        #endregion

        #region ConfigItem Overrides

        /// <summary>
        /// The ECU is handled first; its rename checks the sensor names, so an ECU named like a
        /// sensor gets a fresh name. Each sensor then gets its parent restored, is renamed against
        /// its siblings, and runs its own cleanup, which reaches down to its time slots and
        /// signals.
        /// </summary>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            Ecu.Parent = this;
            Ecu.TryChangeName(Ecu.Name, true);

            foreach (Psi5SensorConfig sensor in Sensors)
            {
                sensor.Parent = this;
                sensor.TryChangeName(sensor.Name, true);
                sensor.DoPostImportCleanup(lastAddedItem);
            }
        }

        #endregion

        #region Misc public Methods

        /// <summary>
        /// The ECU is the only item checked, so any name other than its current one counts as free.
        /// </summary>
        public string FindFreeEcuName()
        {
            return Utils.FindFreeItemName(
                suggestedName => Ecu.Name != suggestedName, Resources.Strings.FixedStrings.DefaultNumberedEcuName);
        }

        public string FindFreeSensorName()
        {
            return Utils.FindFreeItemName(
                suggestedName => Sensors.All(ch => ch.Name != suggestedName), Resources.Strings.FixedStrings.DefaultNumberedSensorName);
        }

        public string FindFreeSensorNameCopied(string originalName)
        {
            return Utils.FindFreeNameCopied(originalName, Sensors.Select(item => item.Name).ToList());
        }

        /// <summary>
        /// A sensor is removed directly. Any other item is offered to every sensor so it can be
        /// found deeper in the tree.
        /// </summary>
        public override void RemoveItem(ConfigItem item)
        {
            if (item is Psi5SensorConfig)
            {
                Sensors.Remove(item as Psi5SensorConfig);
            }
            else
            {
                foreach (Psi5SensorConfig sensor in Sensors)
                {
                    sensor.RemoveItem(item);
                }
            }
        }

        #endregion

        #region IPasteTarget Implementation

        /// <summary>
        /// Parent is looked up with "as", so a channel without a Psi5Config parent accepts only
        /// sensors, and only while there is room.
        /// </summary>
        public bool CanPaste(object source)
        {
            Psi5Config parentCfg = Parent as Psi5Config;

            bool canPasteSlave = (source is Psi5SensorConfig) && CanAddSlave();
            bool canPasteParentCfg = parentCfg != null && parentCfg.CanPaste(source);

            return canPasteSlave || canPasteParentCfg;
        }

        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// When the channel already has six sensors, a pasted sensor is dropped without any
        /// message. Other objects go up to the Psi5Config with this channel as the location.
        /// </summary>
        public void Paste(object source, object pasteLocation)
        {
            /* Paste a new sensor into this channel */
            if (source is Psi5SensorConfig)
            {
                Psi5SensorConfig cfg = source as Psi5SensorConfig;

                if (CanAddSlave())
                {
                    // Does another entry with the same name already exist?
                    bool nameExists = Sensors.Any(s => s.Name == cfg.Name);

                    // Insert the new sensor after this entry
                    Utils.InsertIntoListAfterObject(Sensors, cfg, pasteLocation);
                    cfg.Parent = this;
                    if (nameExists)
                    {
                        cfg.TryChangeName(FindFreeSensorNameCopied(cfg.Name), true);
                    }
                }
            }
            /* If we are asked to paste something we don't support, pass it on to our parent to sort out the placement */
            else
            {
                ((Psi5Config) Parent).Paste(source, this);
            }
        }

        #endregion

        #region ICopyable Implementation

        /// <summary>
        /// Same pattern as the time slot: the ECU is re-created and filled, the sensor list is
        /// copied, and every copied child is pointed at the copy. The copy itself stays parentless.
        /// </summary>
        public object Copy()
        {
            Psi5ChannelConfig copy = new Psi5ChannelConfig(null);

            Utils.CopyProperties(GetType(), this, copy);
            copy.Parent = null;

            copy.Ecu = new Psi5EcuConfig(copy);
            Utils.CopyProperties(copy.Ecu.GetType(), Ecu, copy.Ecu);
            copy.Ecu.Parent = copy;

            copy.Sensors = Utils.CopyList(Sensors);

            foreach (Psi5SensorConfig sensor in copy.Sensors)
            {
                sensor.Parent = copy;
            }

            return copy;
        }

        #endregion

        /// <summary>
        /// Returns the live Sensors list typed as an enumerable of the data interface.
        /// </summary>
        public IEnumerable<IPsi5SensorConfigData> GetSensors()
        {
            return Sensors;
        }
    }

    /// <summary>
    /// Root of the PSI5 tree under a SensorConfig. The channel list comes from the base class.
    /// </summary>
    public class Psi5Config : SensorChannelHolderBase, IPasteTarget, IPsi5ConfigData
    {
        public Psi5Config(SensorConfig parent) : base(parent)
        {
        }

        #region Public Methods

        public override SensorTypes SensorType
        {
            get { return SensorTypes.PSI5; }
        }

        #endregion

        #region IPasteTarget Implementation

        /// <summary>
        /// The root accepts only channels. Anything else passed up the paste chain is rejected
        /// here.
        /// </summary>
        public bool CanPaste(object source)
        {
            return source is Psi5ChannelConfig;
        }

        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// Sources that are not channels are ignored. For a channel, the clash is checked before
        /// insertion and Parent is set before the rename, as the lower levels do.
        /// </summary>
        public void Paste(object source, object pasteLocation)
        {
            Psi5ChannelConfig sensCh = source as Psi5ChannelConfig;
            if (sensCh == null)
            {
                return;
            }

            // Does another entry with the same name already exist? If so, we'll have to give the pasted entry a new name
            bool nameExists = Channels.Any(c => c.Name == sensCh.Name);

            // Insert the channel after this entry
            Utils.InsertIntoListAfterObject(Channels, sensCh, pasteLocation);
            sensCh.Parent = this;

            if (nameExists)
            {
                // Automatically pick a new name for the copy to hide the name conflict from the user
                sensCh.TryChangeName(FindFreeChannelNameCopied(sensCh.Name), true);
            }
        }
        #endregion

        /// <summary>
        /// The channel is added to the shared Channels list; the caller adds sensors to it.
        /// </summary>
        public Psi5ChannelConfig AddChannel()
        {
            Psi5ChannelConfig newChannel = new Psi5ChannelConfig(this);

            Channels.Add(newChannel);

            return newChannel;
        }

        /// <summary>
        /// Channel names are made unique first. Then each channel gets its parent back and runs its
        /// own cleanup down through the sensors.
        /// </summary>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            MakeAllChannelNamesUnique(lastAddedItem);

            foreach (SensorChannelBase psi5channel in Channels)
            {
                psi5channel.Parent = this;
                psi5channel.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers that change it leave Channels untouched.
        /// </summary>
        public IList<IPsi5ChannelConfigData> GetChannelConfigurations()
        {
            var psi5Channels = new List<IPsi5ChannelConfigData>();
            Channels.ForEach(item => psi5Channels.Add((IPsi5ChannelConfigData)item));
            return psi5Channels;
        }
    }

    /// <summary>
    /// ECU side of a channel: supply and sync-pulse voltages and timing, current trigger level, and
    /// simulation mode.
    /// </summary>
    public class Psi5EcuConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem
    {
        public Psi5EcuComModes CommunicationMode { get; set; }
        public Psi5ChannelConfig Parent { get; set; }
        public uint SendCurrentTriggerLevelMa { get; set; }
        public double StartDelayMs { get; set; }
        public double SupplyVoltageV { get; set; }
        public uint SyncFallTimeUs { get; set; }
        public double SyncHighVoltageV { get; set; }
        public uint SyncLongDurationUs { get; set; }
        public uint SyncRiseTimeUs { get; set; }
        public uint SyncShortDurationUs { get; set; }

        public Psi5EcuConfig(Psi5ChannelConfig parent)
        {
            Parent = parent;
            Name = Resources.Strings.FixedStrings.DefaultEcuName;
            SimulationMode = SimulationModes.NoLimit;
            SupplyVoltageV = 6.0;
            SyncHighVoltageV = 3.5;
            SyncShortDurationUs = 30;
            SyncLongDurationUs = 60;
            SyncRiseTimeUs = 5;
            SyncFallTimeUs = 5;
            SendCurrentTriggerLevelMa = 15;
            StartDelayMs = 10.0;
        }

        /// <summary>
        /// Length of the short sync pulse, including its edges. The defaults give 5 + 30 + 5 = 40
        /// µs; the long duration is not part of it.
        /// </summary>
        public uint SyncPulseTotalLength { get { return SyncRiseTimeUs + SyncShortDurationUs + SyncFallTimeUs; } }

        #region INamedConfigItem Implementation

        public string Name { get; private set; }

        /// <summary>
        /// Duplicates are checked against the sensor names of the parent channel only. Parent must
        /// be set, and the fallback comes from the channel's FindFreeEcuName.
        /// </summary>
        public void TryChangeName(string newName, bool allowFallback)
        {
            bool isInvalid = !Utils.IsValidSysvarName(newName);
            bool isDuplicate = Parent.Sensors.Any(s => s.Name == newName);

            if (isInvalid || isDuplicate)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeEcuName();
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                              isDuplicate
                                                                  ? Resources.Strings.LocalizedStrings.NameChangeDuplicate
                                                                  : Resources.Strings.LocalizedStrings.NameChangeInvalid,
                                                              newName));
                }
            }

            Name = newName;
        }

        #endregion

        #region ISimulatable Implementation

        /// <summary>
        /// The constructor sets this to NoLimit.
        /// </summary>
        public SimulationModes SimulationMode { get; set; }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
