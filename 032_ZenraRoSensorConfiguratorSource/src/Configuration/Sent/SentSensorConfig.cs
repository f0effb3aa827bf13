using System;
using System.Collections.Generic;
using System.Linq;

using JaldaNex.Sensor.Interfaces;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Sent
{
  /// <summary>
  /// Config data of the sensor node.
  /// </summary>
  [Serializable]
  public class SentSensorConfig: ConfigItem, INamedConfigItem, ISimulatableConfigItem, IPasteTarget, ISignalHolder, ISentSensorConfigData
  {
    #region Properties

    /// <summary>
    /// Gets or sets the parent SENT channel configuration object.
    /// </summary>
    /// <value>
    /// The parent.
    /// </value>
    public SentChannelConfig Parent { get; set; }

    /// <summary>
    /// Gets the signals.
    /// </summary>
    public List<SentSignalConfig> Signals { get; set; }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public String Name { get; private set; }

    /// <summary>
    /// Gets or sets the clock tick length us.
    /// </summary>
    /// <value>
    /// The clock tick length us.
    /// </value>
    public UInt32 ClockTickLengthUs { get; set; }

    /// <summary>
    /// Gets or sets the crc mode.
    /// </summary>
    /// <value>
    /// The crc mode.
    /// </value>
    public SentCrcModes CrcMode { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the signal is stimulated using a file.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [is file stimulation active]; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsFileStimulationActive { get; set; }

    /// <summary>
    /// Gets or sets the maximum startup time ms.
    /// </summary>
    /// <value>
    /// The maximum startup time ms.
    /// </value>
    public UInt32 MaxStartupTimeMs { get; set; }

    /// <summary>
    /// Gets or sets the num data nibbles.
    /// </summary>
    /// <value>
    /// The num data nibbles.
    /// </value>
    public UInt32 NumDataNibbles { get; set; }

    /// <summary>
    /// Gets or sets the num low ticks.
    /// </summary>
    /// <value>
    /// The num low ticks.
    /// </value>
    public UInt32 NumLowTicks { get; set; }

    /// <summary>
    /// Gets or sets the num pause ticks.
    /// </summary>
    /// <value>
    /// The num pause ticks.
    /// </value>
    public UInt32 NumPauseTicks { get; set; }

    /// <summary>
    /// Gets or sets the pause mode.
    /// </summary>
    /// <value>
    /// The pause mode.
    /// </value>
    public SentPauseModes PauseMode { get; set; }

    /// <summary>
    /// Gets or sets the polarity mode.
    /// </summary>
    /// <value>
    /// The polarity mode.
    /// </value>
    public SentPolarityModes PolarityMode { get; set; }

    /// <summary>
    /// Gets or sets the serial messaging mode.
    /// </summary>
    /// <value>
    /// The serial messaging mode.
    /// </value>
    public SerialMessagingModes SerialMessagingMode { get; set; }

    /// <summary>
    /// Gets or sets the start delay ms.
    /// </summary>
    /// <value>
    /// The start delay ms.
    /// </value>
    public Double StartDelayMs { get; set; }

    /// <summary>
    /// Gets or sets the name of the stimulation data source sensor.
    /// </summary>
    /// <value>
    /// The name of the stimulation data source sensor.
    /// </value>
    public string StimulationDataSourceSensorName { get; set; }

    /// <summary>
    /// Gets or sets the supply voltage trigger level.
    /// </summary>
    /// <value>
    /// The supply voltage trigger level V.
    /// </value>
    public Double SupplyVoltageTriggerLevelV { get; set; }

    /// <summary>
    /// Gets or sets the simulation mode.
    /// </summary>
    /// <value>
    /// The simulation mode.
    /// </value>
    public SimulationModes SimulationMode { get; set; }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SentSensorConfig"/> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public SentSensorConfig(SentChannelConfig parent)
    {
      this.Parent = parent;
      // The sensor name comes from the numbered template filled with an empty string. It is not
      // checked against the ECU name here.
      this.Name = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                FixedStrings.DefaultNumberedSensorName,
                                String.Empty);
      // The sensor starts with no signals. AddSignal fills the list.
      this.Signals = new List<SentSignalConfig>();

      this.SimulationMode = SimulationModes.Active;
      // Defaults: 2.5 V trigger level, 6 data nibbles, 3 us clock tick, 0.1 ms start delay, 100 ms
      // maximum startup time, 12 pause ticks and 5 low ticks.
      this.SupplyVoltageTriggerLevelV = 2.5;
      this.NumDataNibbles = 6;
      this.ClockTickLengthUs = 3;
      this.StartDelayMs = 0.1;
      this.MaxStartupTimeMs = 100;
      this.NumPauseTicks = 12;
      this.NumLowTicks = 5;
      this.CrcMode = SentCrcModes.RecommendedPractice;
    }

    #endregion

    #region Function

    /// <summary>
    /// Check if new name is different and then sets it. 
    /// Covers substitution of invalid names by fallback (optional). 
    /// Covers verification of duplicate names before accepting.
    /// </summary>
    /// <exception cref="System.ArgumentException"></exception>
    /// <param name="newName">The new name.</param>
    /// <param name="allowFallback">if set to <c>true</c> and the new name is invalid, the channel will get a default name.</param>
    public void TryChangeName(String newName, Boolean allowFallback)
    {
      Boolean isInvalid = !Utils.IsValidSysvarName(newName);
      // The only name clash checked is with the ECU on the same channel. This needs a non-null
      // Parent.
      Boolean isDuplicate = this.Parent.Ecu.Name == newName;

      if (isInvalid || isDuplicate)
      {
        if (allowFallback)
        {
          // With fallback, an invalid or clashing name is silently replaced by a node name that is
          // free on this channel.
          newName = this.Parent.FindFreeNodeName();
        }
        else
        {
          // When a name is both invalid and duplicate, the duplicate message takes priority.
          var reason = isDuplicate
            ? LocalizedStrings.NameChangeDuplicate
            : LocalizedStrings.NameChangeInvalid;

          throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, reason, newName));
        }
      }

      this.Name = newName;
    }

    #region ISignalHolder Members

    /// <summary>
    /// Adds a signal (untyped).
    /// </summary>
    public ConfigItem AddSignalUntyped()
    {
      // This untyped entry point lets generic callers add a signal without knowing the SENT type.
      return this.AddSignal();
    }

    /// <summary>
    /// Adds a signal.
    /// </summary>
    public SentSignalConfig AddSignal()
    {
      // The name is chosen in the constructor before the signal is added, so the new signal does
      // not collide with the existing ones.
      var result = new SentSignalConfig(this);

      this.Signals.Add(result);

      return result;
    }

    #endregion

    #region ISensorConfigurationData Members

    /// <summary>
    ///   Makes sure that the object does not contain any data that would be incompatible with the current version.
    /// </summary>
    /// <param name="lastAddedItem">the item the user currently has selected in the configurator tree</param>
    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      // Each signal's parent is restored before its rename, because the duplicate check reads
      // Parent.Signals.
      foreach (var signal in this.Signals)
      {
        signal.Parent = this;
        // Signals are processed in list order, so when two names clash, the later signal in the
        // list is the one renamed.
        signal.TryChangeName(signal.Name, true);
      }
    }

    #endregion

    /// <summary>
    ///   Finds an arbitrary distinct name that is not already used by one of the ISensorConfigItem list members.
    /// </summary>
    /// <returns>Some unique name</returns>
    public string FindFreeSignalName()
    {
      // A candidate counts as free only if no signal in this sensor has it. With an empty list,
      // the first candidate is taken.
      return Utils.FindFreeItemName(
        suggestedName => this.Signals.All(ch => ch.Name != suggestedName),
        FixedStrings.DefaultSignalName);
    }

    /// <summary>
    /// Search in channel for an item with a matching name reference and delete it.
    /// </summary>
    /// <param name="item">The item.</param>
    public override void RemoveItem(ConfigItem item)
    {
      var configSignalToDelete = item as SentSignalConfig;
      // Items that are not SENT signals are ignored. Removing a signal that is not in the list
      // does nothing.
      if (configSignalToDelete != null)
      {
        this.Signals.Remove(configSignalToDelete);
      }
    }

    /// <summary>
    /// Converts this instance to a string representation.
    /// </summary>
    /// <returns>A string representation of the current object.</returns>
    public override string ToString()
    {
      return this.Name;
    }

    #region Copy&Paste functionality

    /// <summary>
    /// Determines whether the specified source can be pasted.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>
    ///   <c>true</c> if the specified source can be pasted; otherwise, <c>false</c>.
    /// </returns>
    public Boolean CanPaste(Object source)
    {
      // Only SENT signals are accepted here; whole channels are handled by the config level.
      return source is SentSignalConfig;
    }

    /// <summary>
    /// Determines whether the specified source can be dropped.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>
    ///   <c>true</c> if the specified source can be dropped; otherwise, <c>false</c>.
    /// </returns>
    public Boolean CanDrop(Object source)
    {
      return this.CanPaste(source);
    }

    /// <summary>
    /// Inserts a copied list entry to the list gotten by SensorConfigItemList.
    /// The list is not exposed to the user interface, hence the raw object instead of type TSensorConfigItemBase.
    /// </summary>
    /// <exception cref="ArgumentNullException">Source parameter is null</exception>
    /// <exception cref="UnexpectedTypeException">Source parameter is unexpected type - unwrap objects like TreeListNode</exception>
    public void Paste(Object source, Object pasteLocation)
    {
      if (source is SentSignalConfig)
      {
        // The name is checked before the insert, so the pasted signal is not compared against
        // itself.
        var cfg = source as SentSignalConfig;

        // check if ISensorConfigItem name is unique
        var cfgNameAlreadyUsed = this.Signals.Any(s => s.Name == cfg.Name);
        // The pasted object itself is inserted, not a copy. Callers are expected to pass a fresh
        // Copy() result.
        Utils.InsertIntoListAfterObject(this.Signals, cfg, pasteLocation);

        // The parent is set before the rename because the signal's duplicate check reads
        // Parent.Signals.
        cfg.Parent = this;

        if (cfgNameAlreadyUsed)
        {
          // A clashing signal gets a generic free name, not one derived from its old name.
          cfg.TryChangeName(this.FindFreeSignalName(), true);
        }
      }
    }

    #endregion

    /// <summary>
    /// Gets the signal.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ISentSignalConfig> GetSignals()
    {
      return Signals;
    }

    /// <summary>
    /// Gets the parent.
    /// </summary>
    /// <returns></returns>
    public ISentChannelConfigData GetParent()
    {
      return Parent;
    }

    #endregion
  }
}
