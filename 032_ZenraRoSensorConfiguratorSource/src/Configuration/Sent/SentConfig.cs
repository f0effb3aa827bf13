using System;
using System.Collections.Generic;
using System.Linq;

using JaldaNex.Sensor.Interfaces;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Sent
{
  /// <summary>
  /// Data for the sensor type SENT
  /// </summary>
  [Serializable]
  public class SentConfig: SensorChannelHolderBase, IPasteTarget, ISentConfigData
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SentConfig"/> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public SentConfig(SensorConfig parent)
      : base(parent)
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Gets the type of SENSOR.
    /// </summary>
    /// <value>
    /// The type of the sensor.
    /// </value>
    public override SensorTypes SensorType
    {
      get
      {
        return SensorTypes.SENT;
      }
    }

    #endregion

    #region Function

    /// <summary>
    /// Gets the channel configurations.
    /// </summary>
    /// <returns></returns>
    public IList<ISentChannelConfigData> GetChannelConfigurations()
    {
      var sentChannels = new List<ISentChannelConfigData>();

      // The cast assumes every entry in Channels is a SENT channel. Any other entry would throw
      // InvalidCastException.
      this.Channels.ForEach(item => sentChannels.Add((ISentChannelConfigData)item));

      return sentChannels;
    }

    /// <summary>
    /// Adds a sent channel.
    /// </summary>
    public SentChannelConfig AddChannel()
    {
      var channel = new SentChannelConfig(this);

      this.Channels.Add(channel);

      return channel;
    }

    #endregion

    #region ISensorConfigurationData Members

    /// <summary>
    ///   Makes sure that the object does not contain any data that would be incompatible with the current version.
    /// </summary>
    /// <param name="lastAddedItem">the item the user currently has selected in the configurator tree</param>
    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      // Channel names are made unique before the per-channel cleanup, so nested items are fixed
      // only after their channels have final names.
      MakeAllChannelNamesUnique( lastAddedItem );

      foreach ( var channel in this.Channels )
      {
        // The parent is restored first because each channel's cleanup may look up through Parent.
        channel.Parent = this;
        channel.DoPostImportCleanup( lastAddedItem);
      }
    }

    #endregion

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
      // Only whole SENT channels can be pasted at this level.
      return source is SentChannelConfig;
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
      var cfg = source as SentChannelConfig;

      // Anything other than a SENT channel is silently ignored, null included, with no exception.
      if ( cfg == null )
      {
        return;
      }

      // check if channel name is unique
      var cfgNameAlreadyUsed = this.Channels.Any( c => c.Name == cfg.Name );

      // The pasted object itself goes into the list, not a copy. Callers are expected to pass a
      // fresh Copy() result.
      Utils.InsertIntoListAfterObject( this.Channels, cfg, pasteLocation );

      // The parent must be set before the rename, because TryChangeName may reach the parent for
      // name lookups.
      cfg.Parent = this;

      if (cfgNameAlreadyUsed)
      {
        // The new name is built from the pasted channel's own name, so it stays recognisable as a
        // copy of it.
        cfg.TryChangeName(this.FindFreeChannelNameCopied(cfg.Name), true);
      }
    }
    #endregion
  }
}
