using System.Collections.Generic;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <inheritdoc cref="ISensorChannelHolderData"/>
  public abstract class SensorChannelHolderBase : ConfigItem, ISensorChannelHolderData
  {
    #region Constructor
    /// <summary>
    /// Constructor. Creates a new SensorChannelHolderBase object.
    /// </summary>
    /// <param name="parent">The parent object, holding this channel.</param>
    protected SensorChannelHolderBase(SensorConfig parent)
    {
      this.Channels = new List<SensorChannelBase>();
      this.Parent = parent;
    }
    #endregion

    #region Properties

    /// <inheritdoc/>
    public abstract SensorTypes SensorType { get; }

    /// <summary>
    /// Collection of sensor channels, belonging to this holder.
    /// </summary>
    public List<SensorChannelBase> Channels { get; private set; }

    /// <summary>
    /// Parent object, holding this channels collection.
    /// </summary>
    public SensorConfig Parent { get; private set; }

    #endregion

    #region Public Methods

    /// <inheritdoc/>
    public ISensorConfig GetParent()
    {
      return Parent;
    }

    /// <summary>
    /// Clears the collection of channels.
    /// </summary>
    public void ClearChannels()
    {
      this.Channels.Clear();
    }

    /// <inheritdoc/>
    public string FindFreeChannelName()
    {
      // The default name format gets numbers 1 to 255; an empty string is returned once all of
      // them are used.
      return Utils.FindFreeItemName(
        (suggestedName) => {
          //allow the default name only if no channel has this name, yet
          return Channels.All(ch => (ch.Name != suggestedName));
        },
        Resources.Strings.FixedStrings.DefaultChannelName);
    }

    /// <inheritdoc/>
    public string FindFreeChannelNameCopied(string originalName)
    {
      return Utils.FindFreeNameCopied(originalName, this.Channels.Select(item => item.Name).ToList());
    }
    #endregion

    #region Helper Methods
    /// <summary>
    /// Called after sensor config import to make all names in the hierarchy unique.
    /// </summary>
    /// <param name="lastAddedItem">The last added item from a config import process. NULL, if none was added
    /// or sometimes when the lastly added item is already known to be functional.</param>
    protected void MakeAllChannelNamesUnique(ConfigItem lastAddedItem)
    {
      SensorChannelBase lastAddedChannel;
      // The recently imported channel is renamed first, so the existing channels keep their names
      // while the newcomer gets a new one.
      if (lastAddedItem != null && (lastAddedChannel = Channels.Find(ch => ch == lastAddedItem)) != null)
      {
        //check name uniqueness of the last added item first, because this is the only one that may produce duplicates
        MakeChannelNameUnique(lastAddedChannel);
      }

      // The loop then makes every remaining duplicate unique. The loop only renames channels and
      // never adds or removes any, so the enumeration stays valid.
      foreach (SensorChannelBase channel in this.Channels)
      {
        MakeChannelNameUnique(channel);
      }
    }

    private void MakeChannelNameUnique(SensorChannelBase channel)
    {
      bool isDuplicate = this.Channels.Any(ch => (ch != channel) && (ch.Name == channel.Name));

      if (isDuplicate) //a name change is only necessary in this case
      {
        channel.TryChangeName(FindFreeChannelName(), true);
      }
    }

    /// <inheritdoc/>
    public override void RemoveItem(ConfigItem item)
    {
      // Removing the holder itself empties it. A channel is removed directly, and any other item
      // is passed down so that deeper parents can remove it.
      if(item == this)
      {
        this.Channels.Clear();
      }else if (item is SensorChannelBase)
      {
        this.Channels.Remove(item as SensorChannelBase);
      }
      else
      {
        foreach(SensorChannelBase chan in this.Channels)
        {
          chan.RemoveItem(item);
        }
      }
    }
    #endregion
  }
}
