using System;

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
  /// Configuration data for a SENT channel.
  /// </summary>
  [Serializable]
  public class SentChannelConfig: SensorChannelBase, ICopyable, IPasteTarget, ISentChannelConfigData
  {
    #region Properties

    /// <summary>
    ///   Configuration of the ECU node connected to the sensor.
    /// </summary>
    public SentEcuConfig Ecu { get; private set; }

    /// <summary>
    /// Gets or sets the file stimulation mode.
    /// </summary>
    /// <value>
    /// The file stimulation mode.
    /// </value>
    public FileReplayModes FileReplayMode { get; set; }

    /// <summary>
    ///   Configuration of the sensor node providing data.
    /// </summary>
    public SentSensorConfig Sensor { get; private set; }

    /// <summary>
    /// Gets or sets the name of the file that generates data.
    /// </summary>
    /// <value>
    /// The name of the replay file.
    /// </value>
    public string DataSourceFileName { get; set; }

    #endregion

    #region Constructor

    /// <summary>
    ///   Initializes a new instance of the <see cref="SentChannelConfig"/> class.
    /// </summary>
    public SentChannelConfig(SentConfig parent)
      : base(parent)
    {
      this.Ecu = new SentEcuConfig(this);
      this.Sensor = new SentSensorConfig(this);
    }

    #endregion

    #region SensorChannelBase Members

    /// <summary>
    /// Parents are restored before the renames because TryChangeName reads Parent to check sibling
    /// names. Imported objects cannot be assumed to carry valid back-references.
    /// </summary>
    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      this.Ecu.Parent = this;
      // Re-applying the current name with fallback leaves valid names unchanged and replaces an
      // invalid or clashing name with a free node name.
      this.Ecu.TryChangeName(Ecu.Name, true);
      this.Sensor.Parent = this;
      // The sensor is checked after the ECU, so if both had the same name, the sensor is the one
      // that gets renamed.
      this.Sensor.TryChangeName(Sensor.Name, true);
      this.Sensor.DoPostImportCleanup(lastAddedItem);
    }

    #endregion

    #region Function

    /// <summary>
    /// Finds an arbitrary distinct name that is not already used by one of the ISensorConfigItem list members.
    /// </summary>
    /// <returns>Some unique name</returns>
    public string FindFreeNodeName()
    {
      // Only the ECU and sensor share this name space. A candidate is free when it matches neither
      // of the two node names.
      return Utils.FindFreeItemName(suggestedName => this.Ecu.Name != suggestedName
                                                        && this.Sensor.Name != suggestedName,
                                    FixedStrings.DefaultNumberedNodeName);
    }

    /// <summary>
    /// Search in channel for an item with a matching name reference and delete it.
    /// </summary>
    /// <param name="item">The item.</param>
    public override void RemoveItem(ConfigItem item)
    {
      // Only signals can be removed. The ECU and the sensor are fixed parts of a channel, and
      // other items are ignored.
      Sensor.RemoveItem(item);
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
      // Channel-level paste only forwards to the owning SENT config. A detached channel accepts
      // nothing.
      var parentAsConfig = this.Parent as SentConfig;
      return parentAsConfig != null && parentAsConfig.CanPaste(source);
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
      var parentAsConfig = this.Parent as SentConfig;

      if (parentAsConfig != null)
      {
        // if the Paste wasn't finally successful (e.g. drop not permitted), nothing will be inserted on target
        parentAsConfig.Paste(source, this);
      }
    }

    /// <summary>
    /// Creates a copy of this object.
    /// </summary>
    /// <returns></returns>
    public Object Copy()
    {
      // The null parent keeps the copy detached. The constructor also creates a fresh ECU and
      // sensor, which are rebuilt below.
      var result = new SentChannelConfig(null);
      // After this reflective copy, Ecu and Sensor still point at the source's objects. Every
      // sub-object is therefore replaced below with its own copy.
      Utils.CopyProperties(GetType(), this, result);
      result.Parent = null;

      result.Ecu = new SentEcuConfig(result);
      // Parent is reset after the property copy because the copy brought over the source's parent
      // reference.
      Utils.CopyProperties(result.Ecu.GetType(), Ecu, result.Ecu);
      result.Ecu.Parent = result;
      result.Sensor = new SentSensorConfig(result);
      // After this property copy, Signals is still the source's list. The next step replaces it.
      Utils.CopyProperties(result.Sensor.GetType(), Sensor, result.Sensor);
      result.Sensor.Parent = result;
      // Signals are copied one by one so that both channels can be edited separately afterwards.
      result.Sensor.Signals = Utils.CopyList(Sensor.Signals);
      foreach (SentSignalConfig signalConfig in result.Sensor.Signals)
      {
        // Each copied signal must point to the new sensor, or its renames and duplicate checks
        // would run against the source sensor.
        signalConfig.Parent = result.Sensor;
      }

      return result;
    }

    #endregion

    /// <summary>
    /// Gets the sensor.
    /// </summary>
    /// <returns></returns>
    public ISentSensorConfigData GetSensor()
    {
      return Sensor;
    }

    #endregion
  }
}
