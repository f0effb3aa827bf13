using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <summary>
  /// Describes a hardware channel which can be configured to sent or receive sensor signals.
  /// </summary>
  public class HardwareChannel
  {
    #region Constructor

    /// <summary>
    /// Constructor. Creates a new HardwareChannel.
    /// </summary>
    /// <param name="id">The poly device channel Id</param>
    /// <param name="displayName">The human readable name of the channel</param>
    /// <param name="hwType">The general/broad capability of the hardware channel</param>
    /// <param name="supportedTypes">The precise/narrow capability of the hardware channel</param>
    public HardwareChannel(int id, string displayName, HardwareInterfaceTypes hwType, IEnumerable<SensorTypes> supportedTypes)
    {
      ChannelId = id;
      DisplayName = displayName;
      HardwareInterfaceType = hwType;
      // Stays empty when supportedTypes is null, and SupportsSensorType then treats the channel as
      // supporting every type.
      SupportedSensorTypes = new List<SensorTypes>();

      if (supportedTypes != null)
      {
        SupportedSensorTypes.AddRange(supportedTypes);
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// The poly device channel Id.
    /// </summary>
    public int ChannelId { get; set; }

    /// <summary>
    /// The human readable name of the channel.
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// The human readable name of the channel with a useful prefix according to which type of sensors are supported.
    /// </summary>
    public string FullDisplayName
    {
      get
      {
        // The order of checks decides the prefix when several types are supported. For example a
        // channel with both Uart and Spi is shown as Uart.
        if (SupportedSensorTypes.Contains(SensorTypes.Psi5Sent))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNamePsi5Sent, DisplayName, ChannelId, ChannelId);
        else if (SupportedSensorTypes.Contains(SensorTypes.Uart))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNameUart, DisplayName, ChannelId, ChannelId);
        else if(SupportedSensorTypes.Contains(SensorTypes.Spi))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNameSpi, DisplayName, ChannelId, ChannelId);
        else if(SupportedSensorTypes.Contains(SensorTypes.I2C))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNameI2C, DisplayName, ChannelId, ChannelId);
        else if(SupportedSensorTypes.Contains(SensorTypes.Rs485))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNameRs485, DisplayName, ChannelId, ChannelId);
        else if(SupportedSensorTypes.Contains(SensorTypes.Lvds))
          return string.Format(CultureInfo.InvariantCulture, Resources.Strings.LocalizedStrings.FullChannelDisplayNameLvds, DisplayName, ChannelId, ChannelId);
        else
          return DisplayName;
      }
    }
    /// <summary>
    /// The general/broad capability of the hardware channel.
    /// </summary>
    public HardwareInterfaceTypes HardwareInterfaceType { get; set;}

    /// <summary>
    /// The precise/narrow capability of the hardware channel.
    /// </summary>
    public List<SensorTypes> SupportedSensorTypes { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Checks whether a certain sensor type is supported by this channel.
    /// </summary>
    /// <param name="type">The sensor type to check against</param>
    public bool SupportsSensorType(SensorTypes type)
    {
      // An empty list means no restriction, so channels created without supported types match any
      // sensor type, including the placeholder channel.
      return (SupportedSensorTypes.Count == 0) || SupportedSensorTypes.Any(t => t == type);
    }

    /// <summary>
    /// Gets a human readable representation of the HardwareChannel object.
    /// </summary>
    /// <returns>The human readable name of the channel</returns>
    public override string ToString()
    {
      return this.DisplayName;
    }
    #endregion
  }

  /// <summary>
  /// Encapsulates the workspace hardware channel configuration.
  /// </summary>
  public class HardwareConfig
  {
    #region Constructor

    /// <summary>
    /// Constructor. Creates a new HardwareConfig object.
    /// </summary>
    /// <param name="parent">The parent SensorConfig object holding the HardwareConfig configuration.</param>
    public HardwareConfig(SensorConfig parent)
    {
      this.Channels = new List<HardwareChannel>();
      this.VTSpecificConfig = new VTHardwareConfig();
      this.Parent = parent;

      // The collection always starts with the placeholder entry with id -1, which matches the id
      // that sensor channels use when they are disabled.
      ResetChannels();
    }

    #endregion

    #region Properties

    /// <summary>
    /// The actual collection of available hardware channels.
    /// </summary>
    public List<HardwareChannel> Channels { get; private set; }

    /// <summary>
    /// The parent SensorConfig object holding the HardwareConfig configuration.
    /// </summary>
    public SensorConfig Parent { get; private set; }

    /// <summary>
    /// Holds hub/car-box specific hardware configurations.
    /// </summary>
    public VTHardwareConfig VTSpecificConfig { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Adds a hardware channel to the Channels collection.
    /// </summary>
    /// <param name="id">The poly device channel Id</param>
    /// <param name="displayName">The human readable name of the channel</param>
    /// <param name="hwType">The general/broad capability of the hardware channel</param>
    /// <param name="supportedTypes">The precise/narrow capability of the hardware channel</param>
    public void AddChannel(int id, string displayName, HardwareInterfaceTypes hwType, IEnumerable<SensorTypes> supportedTypes)
    {
      Channels.Add(new HardwareChannel(id, displayName, hwType, supportedTypes));
    }

    /// <summary>
    /// Tries to find a channel in the Channels collection by its DisplayName.
    /// </summary>
    /// <param name="name">The human readable name to look up</param>
    /// <returns>The hardware channel. NULL if none was found.</returns>
    public HardwareChannel GetChannelByDisplayName(string name)
    {
      return Channels.FirstOrDefault(ch => ch.DisplayName == name);
    }
    /// <summary>
    /// Tries to find a channel in the Channels collection by its FullDisplayName.
    /// </summary>
    /// <param name="name">The human readable name to look up (inclusive prefix)</param>
    /// <returns>The hardware channel. NULL if none was found.</returns>
    public HardwareChannel GetChannelByFullDisplayName(string name)
    {
      // The prefix is looked up from the resources on every call, so a name stored earlier may no
      // longer match if the localized text changes.
      return Channels.FirstOrDefault(ch => ch.FullDisplayName == name);
    }

    /// <summary>
    /// Tries to find a channel in the Channels collection by its ChannelId.
    /// </summary>
    /// <param name="id">The poly device channel Id</param>
    /// <returns>The hardware channel. NULL if none was found.</returns>
    public HardwareChannel GetChannelById(int id)
    {
      return Channels.FirstOrDefault(ch => ch.ChannelId == id);
    }

    /// <summary>
    /// Tries to find a channel in the Channels collection by its capability.
    /// </summary>
    /// <param name="type">The sensor type the hardware must support</param>
    /// <returns>The hardware channel. NULL if none was found.</returns>
    public HardwareChannel GetChannelByType(SensorTypes type)
    {
      // Channels with explicit supported types are preferred; unrestricted channels such as the
      // placeholder are only returned when no more specific channel matches.
      return this.Channels.OrderBy(ch => ch.SupportedSensorTypes.Count == 0).FirstOrDefault(ch => ch.SupportsSensorType(type));
    }

    /// <summary>
    /// Gets a list of hardware channels filtered by a certain capability.
    /// </summary>
    /// <param name="type">The sensor type the hardware must support</param>
    /// <returns>A list of channels that support the given sensor type. The list might be empty.</returns>
    public List<HardwareChannel> GetChannelsByType(SensorTypes type)
    {
      return this.Channels.Where(ch => ch.SupportsSensorType(type)).ToList();
    }

    /// <summary>
    /// Resets the hardware configuration by clearing the hardware channel collection 
    /// and adding a negative, but valid channel id.
    /// </summary>
    public void ResetChannels()
    {
      // Clear is always followed by adding the -1 channel, so Channels is never empty after a
      // reset.
      Channels.Clear();
      Channels.Add(new HardwareChannel(-1, Resources.Strings.LocalizedStrings.NoHardwareChannel, HardwareInterfaceTypes.Unknown, null));
    }
    #endregion
  }

  /// <summary>
  /// Encapsulates hub/car-box specific hardware configurations.
  /// </summary>
  public class VTHardwareConfig
  {
    #region Constructor

    /// <summary>
    /// Constructor. Initializes a new VTHardwareConfig object.
    /// </summary>
    public VTHardwareConfig()
    {
      this.Modules = new List<VTModuleInfo>();
    }

    #endregion

    #region Sub Classes

    /// <summary>
    /// Holds information about a VT channel.
    /// </summary>
    public class VTChannelInfo
    {
      #region Properties

      /// <summary>
      /// The name of hardware channel.
      /// </summary>
      public string Name { get; set; }

      #endregion
    }

    /// <summary>
    /// Holds information about a VT module.
    /// </summary>
    public class VTModuleInfo
    {
      #region Constructor

      /// <summary>
      /// Constructor. Initializes a new VTModuleInfo object.
      /// </summary>
      public VTModuleInfo()
      {
        this.Channels = new List<VTChannelInfo>();
      }

      #endregion

      #region Properties

      /// <summary>
      /// The collection of channels that are configured to be used.
      /// </summary>
      public List<VTChannelInfo> Channels { get; set; }

      /// <summary>
      /// Name of the module.
      /// </summary>
      public string Name { get; set; }

      /// <summary>
      /// Serialized string with vendor specific settings.
      /// </summary>
      public string SerializedSpecificConfig { get; set; }

      #endregion
    }

    #endregion

    #region Properties

    /// <summary>
    /// A collection of modules that are configured to be used by the configuration.
    /// </summary>
    public List<VTModuleInfo> Modules { get; set; }
    #endregion
  }
}
