using System;
using System.Globalization;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <inheritdoc cref="ISensorChannelData"/>
  public class SensorChannelBase : ConfigItem, INamedConfigItem, ISensorChannelData
  {
    #region Constructor
    /// <summary>
    /// Constructor. Creates a new SensorChannelBase object.
    /// </summary>
    /// <param name="parent">The parent object, holding this channel.</param>
    public SensorChannelBase(SensorChannelHolderBase parent)
    {
      //Initial Assignments
      this.Parent = parent;
      // -1 means no hardware channel is assigned, and IsEnabled depends on that.
      this.HardwareChannelId = -1;

      //Initialization
      if (this.Parent != null)
      {
        // With a null parent, Name stays null and TryChangeName would throw on Parent.
        this.Name = Parent.FindFreeChannelName();
      }
    }
    #endregion

    #region Properties

    /// <inheritdoc/>
    public bool IsEnabled => this.HardwareChannelId > -1;

    /// <inheritdoc/>
    public SensorChannelHolderBase Parent { get; set; }

    /// <inheritdoc/>
    public string Name { get; private set; }

    /// <inheritdoc/>
    public int HardwareChannelId { get; set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Tries to change the name of the channel to a new value.
    /// </summary>
    /// <param name="newName">The name to change the channel to.</param>
    /// <param name="allowFallback">Allow the user to change the name to a default name,
    /// if the new name is invalid or occupied?</param>
    /// <exception cref="System.ArgumentException">Thrown if the new name is invalid or already occupied AND
    /// the allowFallback is set to FALSE. The message specifies what
    /// to do about the problem.</exception> 
    public void TryChangeName(string newName, bool allowFallback)
    {
      bool isInvalid = !Utils.IsValidSysvarName(newName);
      // The channel itself is excluded, so renaming a channel to its current name is allowed.
      bool isDuplicate = this.Parent.Channels.Any(ch => ch != this && ch.Name == newName);

      if (isInvalid || isDuplicate)
      {
        if (allowFallback)
        {
          // The fallback name is not checked again; an empty result from FindFreeChannelName, once
          // all names are used, is assigned as it is.
          newName = Parent.FindFreeChannelName();
        }
        else
        {
          // The duplicate message wins when a name is both invalid and a duplicate.
          throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                   isDuplicate
                                                     ? Resources.Strings.LocalizedStrings.NameChangeDuplicate
                                                     : Resources.Strings.LocalizedStrings.NameChangeInvalid,
                                                   newName));
        }
      }

      this.Name = newName;
    }

    /// <inheritdoc/>
    public void Disable()
    {
      this.HardwareChannelId = -1;
    }

    /// <summary>
    /// Gets a human readable representation of the SensorChannelBase object.
    /// </summary>
    /// <returns>Returns the value of the Name property.</returns>
    public override string ToString()
    {
      return this.Name;
    }

    /// <inheritdoc/>
    public ISensorChannelHolderData GetParent()
    {
      return Parent;
    }
    #endregion
  }
}
