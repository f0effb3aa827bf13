using System;

using JaldaNex.Sensor.Interfaces;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Sent
{
  /// <summary>
  ///   Config data of the node (ECU) that is connected to the sensor. 
  /// </summary>  
  [Serializable]
  public class SentEcuConfig: ConfigItem, INamedConfigItem, ISimulatableConfigItem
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
    /// Gets or sets the supply voltage.
    /// </summary>
    /// <value>
    /// The voltage V.
    /// </value>
    public Double SupplyVoltageV {get; set;}

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public String Name { get; private set; }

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
    /// Initializes a new instance of the <see cref="SentEcuConfig"/> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public SentEcuConfig(SentChannelConfig parent)
    {
      // A null parent is accepted here, but TryChangeName later needs a parent with a sensor.
      this.Parent = parent;
      this.Name = FixedStrings.DefaultEcuName;
      this.SimulationMode = SimulationModes.Active;
      // Defaults: active simulation with a 5.0 V supply.
      this.SupplyVoltageV = 5.0;
    }

    #endregion

    #region Functions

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
      // The only name clash checked is with the sensor on the same channel. ECUs of other channels
      // are not compared.
      Boolean isDuplicate = this.Parent.Sensor.Name == newName;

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

    /// <summary>
    /// Converts this instance to a string representation.
    /// </summary>
    /// <returns>A string representation of the current object.</returns>
    public override string ToString()
    {
      return Name;
    }

    #endregion
  }
}
