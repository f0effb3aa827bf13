using System;
using System.Linq;

using JaldaNex.Sensor.Interfaces;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Spi
{
  [ Serializable ]
  public class SpiConfig : SensorChannelHolderBase, IPasteTarget
  {
    public SpiConfig(SensorConfig parent) : base(parent)
    {
    }

    public override SensorTypes SensorType
    {
      get { return SensorTypes.SPI; }
    }

    /// <summary>
    /// Adds a spi channel.
    /// </summary>
    public SpiChannelConfig AddChannel()
    {
      var channel = new SpiChannelConfig(this);

      this.Channels.Add(channel);

      return channel;
    }

    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      // Channel names are made unique before each channel's own cleanup runs.
      MakeAllChannelNamesUnique(lastAddedItem);

      foreach (var channel in Channels)
      {
        // The parent is restored first because the channel's cleanup may look up through Parent.
        channel.Parent = this;
        channel.DoPostImportCleanup( lastAddedItem);
      }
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
      // Only whole SPI channels can be pasted at this level.
      return source is SpiChannelConfig;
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
      // check if property changes are possible
      var cfg = source as SpiChannelConfig;

      // Anything other than an SPI channel is silently ignored, null included.
      if ( cfg == null )
      {
        return;
      }

      // check if channel name is unique
      var cfgNameAlreadyUsed = this.Channels.Any( c => c.Name == cfg.Name );

      // The pasted object itself is inserted, and its name was checked before the insert so it is
      // not compared against itself.
      Utils.InsertIntoListAfterObject( this.Channels, cfg, pasteLocation );

      cfg.Parent = this;

      if ( cfgNameAlreadyUsed )
      {
        // The new name is built from the pasted channel's own name, so it stays recognisable as a
        // copy of it.
        cfg.TryChangeName(this.FindFreeChannelNameCopied(cfg.Name), true);
      }
    }
    #endregion
  }
}
