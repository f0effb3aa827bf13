using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Spi
{
  [ Serializable ]
  public class SpiChannelConfig : SensorChannelBase, ICopyable, IPasteTarget, ISensorHolder
  {
    /// <summary>
    /// Upper limit on slaves per channel. It is enforced only through CanAddSlave and CanPaste;
    /// AddSlave itself does not check it.
    /// </summary>
    public const int MaxNumSensors = 5;

    #region Properties

    public SpiMasterConfig Master { get; private set; }
    public List<SpiSlaveConfig> Slaves { get; private set; }

    /// <summary>
    /// Gets or sets the high voltage level [V].
    /// </summary>
    /// <value>
    /// 3.3 V
    /// </value>
    public double VoltageHighV { get; set; }

    /// <summary>
    /// Gets or sets the low voltage level [V].
    /// </summary>
    /// <value>
    /// 0 V
    /// </value>
    public double VoltageLowV { get; set; }

    #endregion

    #region Constructor

    public SpiChannelConfig(SpiConfig parent): base(parent)
    {
      // The master is fixed; slaves start as an empty list. VoltageLowV keeps the default 0.
      this.Master = new SpiMasterConfig(this);
      this.Slaves = new List<SpiSlaveConfig>();

      this.VoltageHighV = 3.3;
    }

    #endregion

    #region Function

    /// <summary>
    /// Adds the sensor.
    /// </summary>
    /// <returns></returns>
    public ConfigItem AddSensorWithSubitems()
    {
      // The slave is created together with a first frame.
      return AddSlave(true);
    }

    /// <summary>
    /// Gets a value indicating whether [AddSlave] is allowed.
    /// </summary>
    /// <value>
    /// <c>true</c> if [AddSlave] can be called; otherwise, <c>false</c>.
    /// </value>
    public bool CanAddSlave()
    {
      // Example: with 5 slaves this returns false, which also blocks pasting a slave.
      return Slaves.Count < MaxNumSensors;
    }

    /// <summary>
    /// Adds a slave.
    /// </summary>
    public SpiSlaveConfig AddSlave(bool generateSubItems)
    {
      var slave = new SpiSlaveConfig(this);

      Slaves.Add(slave);

      // Pass false for a bare slave with no frames.
      if ( generateSubItems )
      {
        slave.AddFrame();
      }

      return slave;
    }

    /// <summary>
    ///   Makes sure that the object does not contain any data that would be incompatible with the current version.
    /// </summary>
    /// <param name="lastAddedItem">the item the user currently has selected in the configurator tree</param>
    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      this.Master.Parent = this;
      // The master has only one name to compare against, so this mostly replaces a name that is
      // not valid.
      this.Master.TryChangeName(this.Master.Name, true);

      foreach (var slave in this.Slaves)
      {
        slave.Parent = this;
        // Slaves are processed in list order, so when two names clash, the later slave is the one
        // renamed.
        slave.TryChangeName(slave.Name, true);
      }
    }

    /// <summary>
    /// Finds an arbitrary distinct name that is not already used by one of the ISensorConfigItem list members.
    /// </summary>
    /// <returns>Some unique name</returns>
    public string FindFreeMasterName()
    {
      // The only taken name is the master's current one, so any other candidate is free.
      return Utils.FindFreeItemName(suggestedName => this.Master.Name != suggestedName,
                                    Resources.Strings.FixedStrings.DefaultNumberedMasterName);
    }

    /// <summary>
    /// Finds an arbitrary distinct name that is not already used by one of the ISensorConfigItem list members.
    /// </summary>
    /// <returns>Some unique name</returns>
    public string FindFreeSlaveName()
    {
      return Utils.FindFreeItemName(suggestedName => this.Slaves.All(ch => ch.Name != suggestedName),
                                    Resources.Strings.FixedStrings.DefaultNumberedSlaveName);
    }

    /// <summary>
    /// Search in channel for an item with a matching name reference and delete it.
    /// </summary>
    /// <param name="item">The item.</param>
    public override void RemoveItem(ConfigItem item)
    {
      // Slaves are removed directly. Any other item is handed down to every slave so it can be
      // found at a deeper level.
      var configSlaveToDelete = item as SpiSlaveConfig;

      if ( configSlaveToDelete != null )
      {
        this.Slaves.Remove( configSlaveToDelete );
        return;
      }

      foreach ( var slave in this.Slaves )
      {
        slave.RemoveItem( item );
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
      var parentAsConfig = this.Parent as SpiConfig;

      // A slave can be pasted here only while the limit is not reached. A channel can be pasted
      // here through the parent config.
      return source is SpiSlaveConfig && this.CanAddSlave() ||
             (parentAsConfig != null && parentAsConfig.CanPaste(source));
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
      // Slaves are handled here. Anything else is forwarded to the parent config, which accepts
      // only whole channels.
      var cfg = source as SpiSlaveConfig;

      if ( cfg != null )
      {
        // check if slave name is unique
        var cfgNameAlreadyUsed = this.Slaves.Any(s => s.Name == cfg.Name);

        // This insert does not check MaxNumSensors. The limit holds only if CanPaste is checked
        // first.
        Utils.InsertIntoListAfterObject( this.Slaves, cfg, pasteLocation );

        cfg.Parent = this;

        if ( cfgNameAlreadyUsed )
        {
          // A clashing slave gets a generic free name, not one derived from its old name.
          cfg.TryChangeName(this.FindFreeSlaveName(), true);
        }
        return;
      }

      // if source is other channel type, slave is redirected to config
      var parentAsConfig = this.Parent as SpiConfig;
      if ( parentAsConfig != null )
      {
        // if the Paste wasn't finally successful (e.g. drop not permitted), nothing will be inserted on target
        parentAsConfig.Paste( source, this);
      }
    }

    public object Copy()
    {
      var result = new SpiChannelConfig(null);

      // After this reflective copy, Master and Slaves still point at the source's objects. Both
      // are replaced below with the copy's own.
      Utils.CopyProperties(GetType(), this, result);

      result.Parent = null;

      result.Master = new SpiMasterConfig(result);
      Utils.CopyProperties(result.Master.GetType(), Master, result.Master);
      // Parent is reset after the property copy because the copy brought over the source's parent
      // reference.
      result.Master.Parent = result;

      // Each slave is copied so the new channel does not share slave objects with the original.
      result.Slaves = Utils.CopyList(Slaves);
      foreach (var slaveConfig in result.Slaves)
        {
          // Copied slaves must point to the new channel for later renames and removals to act on
          // it.
          slaveConfig.Parent = result;
        }

      return result;
    }

    #endregion

    #endregion
  }
}
