using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Psi5
{
    /// <summary>
    /// Holds all the settings of a certain PSI5 sensor.
    /// </summary>
    public class Psi5SensorConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem, IPasteTarget, ICopyable, IPsi5SensorConfigData
    {
        #region attributes & constants

        /// <summary>
        /// Maximum allowed number of time slots in CANoe
        /// </summary>
        public const int MaxNumTimeSlots = 6;
        #endregion attributes & constants

        #region properties

        /// <summary>
        /// The parent configuration.
        /// </summary>
        public Psi5ChannelConfig Parent { get; set; }

        /// <summary>
        /// The time slots belonging to this sensor.
        /// </summary>
        public List<Psi5TimeSlotConfig> TimeSlots { get; private set; }

        /// <summary>
        /// Name of the sensor.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Should ISVs be stimulated from files.
        /// </summary>
        public bool IsFileStimulationActive { get; set; }

        /// <summary>
        /// Name of the sensor whose data will be used as stimulation for this sensors ISVs.
        /// </summary>
        public string StimulationDataSourceSensorName { get; set; }

        /// <summary>
        /// The maximum start-up time before the PSI5 bus activity for the sensor slaves should have begun.
        /// </summary>
        public uint MaxStartupTimeMs { get; set; }

        /// <summary>
        /// What simulation mode should be used for the sensor node.
        /// </summary>
        public JaldaNex.Sensor.Interfaces.SimulationModes SimulationMode { get; set; }
        #endregion properties

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Psi5SensorConfig"/> class.
        /// </summary>
        /// <param name="parent">The associated parent config.</param>
        public Psi5SensorConfig(Psi5ChannelConfig parent)
        {
            // A null parent is allowed so Copy can build a detached instance; the name then stays
            // null until a parent is set and a name is assigned.
            Parent = parent;
            MaxStartupTimeMs = 100;
            if (Parent != null)
            {
                // The name is only unique among the parent's sensors at construction time; it is
                // not reserved, so two sensors built before either is added can get the same name.
                Name = Parent.FindFreeSensorName();
            }

            // Defaults for a new sensor: stimulation mode and an empty slot list, so a fresh
            // sensor has no time slots until AddTimeSlot is called.
            SimulationMode = SimulationModes.Stimulation;
            TimeSlots = new List<Psi5TimeSlotConfig>();
        }
        #endregion construction

        #region methods

        /// <summary>
        /// Changes the sensor name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <param name="allowFallback">If true and the new name is already in use a free alternative is used instead.</param>
        public void TryChangeName(string newName, bool allowFallback)
        {
            // Parent must be set here; both the duplicate check and the fallback dereference it.
            var nameInvalid = !Utils.IsValidSysvarName(newName);
            // A sensor name must differ from every other sensor on the same channel and also from
            // the channel's ECU name; comparing against itself is excluded so renaming to the
            // current name is accepted.
            var nameDuplicate = Parent.Sensors.Any(s => s != this && s.Name == newName) || (Parent.Ecu.Name == newName);
            if (nameInvalid || nameDuplicate)
            {
                if (allowFallback)
                {
                    // The fallback ignores the requested name entirely rather than deriving a
                    // variant of it, so the result is a default-style free name.
                    newName = Parent.FindFreeSensorName();
                }
                else
                {
                    // When a name is both invalid and duplicate, the duplicate message takes
                    // precedence.
                    throw new ArgumentException(string.Format(
                        CultureInfo.InvariantCulture,
                        nameDuplicate ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, 
                        newName));
                }
            }

            Name = newName;
        }

        /// <summary>
        /// Add a new PSI5 time slot config to this sensor.
        /// </summary>
        /// <returns>Returns the newly created configuration. A configuration is created only if the maximum number of timeslot configs hasn't been reached yet, otherwise null is returned.</returns>
        public Psi5TimeSlotConfig AddTimeSlot()
        {
            // Caps the list at MaxNumTimeSlots; with six slots present the seventh call returns
            // null instead of throwing, so callers must check the result.
            if (!CanAddTimeSlot())
            {
                return null;
            }

            var timeslot = new Psi5TimeSlotConfig(this);
            TimeSlots.Add(timeslot);
            return timeslot;
        }

        /// <summary>
        /// Checks if <see cref="Psi5TimeSlotConfig"/>s can be added.
        /// </summary>
        /// <returns>Returns true if there is room for one or more new time slots.</returns>
        public bool CanAddTimeSlot()
        {
            return TimeSlots.Count < MaxNumTimeSlots;
        }

        /// <summary>
        /// Allows manual override for doing some configuration object management, e.g. reconnecting references or
        /// cleaning up references. This is called e.g. after an import.
        /// </summary>
        /// <param name="lastAddedItem">The last item which has been added, can be null.</param>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // After import the slots have no parent link yet, so it is restored first;
            // TryChangeName and the slot's own cleanup may rely on it.
            foreach (var slot in TimeSlots)
            {
                slot.Parent = this;

                // make sure we have valid sysvar-compliant names after import
                slot.TryChangeName(slot.Name, allowFallback: true);

                // post-import cleanup on individual time slot config objects
                slot.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        /// Find a free time slot name for this sensor.
        /// </summary>
        /// <returns>Returns a free time slot name.</returns>
        public string FindFreeTimeSlotName()
        {
            // The predicate tells FindFreeItemName whether a candidate collides with an existing
            // slot name.
            return Source.Common.Utils.FindFreeItemName(suggestedName => TimeSlots.All(slot => slot.Name != suggestedName), FixedStrings.DefaultTimeSlotName);
        }

        /// <summary>
        /// Find a free name for a cloned time slot.
        /// </summary>
        /// <param name="originalName">The original name.</param>
        /// <returns>Returns a free time slot name for the copy.</returns>
        public string FindFreeTimeSlotNameCopied(string originalName)
        {
            // The name list is a snapshot taken before the copy is given its new name.
            return Utils.FindFreeNameCopied(originalName, TimeSlots.Select(item => item.Name).ToList());
        }

        /// <summary>
        /// Retrieve a list of all signals of all time slots of this sensor.
        /// </summary>
        /// <returns>A list with all the signals (which are in all the time slots).</returns>
        public List<Psi5SignalConfig> GetAllSignals()
        {
            // Signals come out grouped by slot, in slot order; the list is new, but the signal
            // objects are the ones held by the slots.
            var signals = new List<Psi5SignalConfig>();
            foreach (var slot in TimeSlots)
            {
               signals.AddRange(slot.Signals);
            }

            return signals;
        }

        /// <summary>
        /// Provides a mechanism to remove a specific object from the
        /// configuration.
        /// </summary>
        /// <param name="item">The object to remove from the overall configuration.</param>
        public override void RemoveItem(ConfigItem item)
        {
            // A slot is removed directly; any other item is offered to every slot, which decides
            // whether it owns it.
            if (item is Psi5TimeSlotConfig)
            {
                TimeSlots.Remove(item as Psi5TimeSlotConfig);
            }
            else
            {
                foreach (var slot in TimeSlots)
                {
                    slot.RemoveItem(item);
                }
            }
        }

        /// <summary>
        /// Retrieves a string representation of the object. In this case,
        /// this returns the sensor name.
        /// </summary>
        /// <returns>The name of the sensor.</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Indicates if an object is valid for pasting.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <returns>True if the object may be pasted.</returns>
        public bool CanPaste(object source)
        {
            // A time slot is rejected once the sensor holds the maximum, but the parent may still
            // accept it, so the result can be true for a slot that this sensor will then ignore.
            var isTimeSlot = source is Psi5TimeSlotConfig && CanAddTimeSlot();
            // Parent must not be null here; a detached copy cannot answer CanPaste.
            var parentPaste = Parent.CanPaste(source);
            return isTimeSlot || parentPaste;
        }

        /// <summary>
        /// Indicates if an object is valid for dragging and dropping.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <returns>True if the object may be dragged and dropped into this area.</returns>
        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// Paste a PSI-slot config into this sensor or pass along the paste command to the owning 
        /// channel config.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">
        /// The specific object in the tree at which to paste. All objects
        /// will be pasted at this location.
        /// </param>
        public void Paste(object source, object pasteLocation)
        {
            if (source is Psi5TimeSlotConfig)
            {
                // A full sensor silently drops a pasted slot; no error is reported.
                if (CanAddTimeSlot())
                {
                    var cfg = source as Psi5TimeSlotConfig;
                    // The duplicate check runs before insertion, because afterwards the pasted
                    // slot would always match itself.
                    bool nameChangeRequired = TimeSlots.Any(s => s.Name == cfg.Name);

                    Source.Common.Utils.InsertIntoListAfterObject(TimeSlots, cfg, pasteLocation);

                    // The parent is set before renaming because the rename checks uniqueness
                    // through the parent.
                    cfg.Parent = this;
                    
                    // circumvents TService unique name checks
                    if (nameChangeRequired)
                    {
                        // The copied-name helper is called on the list that already contains the
                        // pasted slot, so its own name counts as taken.
                        cfg.TryChangeName(FindFreeTimeSlotNameCopied(cfg.Name), true);
                    }
                }
            }
            else if (source is Psi5SensorConfig)
            {
                // A pasted sensor is handed to the channel, with this sensor as the insert
                // position.
                Parent.Paste(source, this);
            }
        }

        /// <summary>
        /// Copies the object by using a shallow copy. References to PSI parent are not copied and must be restored after copy operation.
        /// </summary>
        /// <returns>Returns a shallow copy of the object.</returns>
        public object Copy()
        {
            // Passing null skips FindFreeSensorName; the name comes from CopyProperties instead.
            var cp = new Psi5SensorConfig(null);

            Utils.CopyProperties(GetType(), this, cp);

            // CopyProperties also copied the parent reference; it is cleared so the copy is
            // detached until pasted.
            cp.Parent = null;

            // deep copy for slots
            cp.TimeSlots = Utils.CopyList(TimeSlots);

            // as the new slots are associated with the (old) copy, we need to update the parent references
            foreach (Psi5TimeSlotConfig slot in cp.TimeSlots)
            {
                // CopyList yields new slot objects that still point to the original sensor, so
                // each is rebound to the copy.
                slot.Parent = cp;
            }

            return cp;
        }

        /// <summary>
        /// Returns a collection with all time slots.
        /// </summary>
        /// <returns>Returns a collection with all time slots.</returns>
        public IEnumerable<IPsi5TimeSlotConfigData> GetTimeSlots()
        {
            return TimeSlots;
        }

        /// <summary>
        /// Returns the parent channel configuration.
        /// </summary>
        /// <returns>Returns the parent channel configuration.</returns>
        public IPsi5ChannelConfigData GetParent()
        {
            return Parent;
        }
        #endregion methods

    }
}
