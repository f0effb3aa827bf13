using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Spi
{
  /// <summary>
  /// Holds the SPI signals of one frame. Unlike the other classes in this group, it carries no
  /// Serializable attribute.
  /// </summary>
  public class SpiSignalHolderConfig : ConfigItem, IPasteTarget, ISignalHolder
  {
    #region Properties

    public string Name { get; set; }
    public SpiFrameConfig Parent { get; set; }

    public List<SpiSignalConfig> Signals { get; set; }

    #endregion

    #region Constructor

    public SpiSignalHolderConfig(SpiFrameConfig parent)
    {
      // Name is left unset here; the constructor does not assign it.
      this.Parent = parent;

      this.Signals = new List<SpiSignalConfig>();
    }

    #endregion

    #region Function

    public SpiSignalConfig AddSignal()
    {
      // A new signal is placed directly after the furthest-reaching existing one. Example: signals
      // at 0+8 and 8+4 give offset 12. An empty list gives 0.
      var maxOffset = this.Signals.Any()
                        ?  this.Signals.Max(s => s.OffsetBits + s.LengthBits)
                        : 0;

      // Name and offset are set before the signal is added, so the free-name search does not see
      // it.
      var result = new SpiSignalConfig(this)
                     {
                       Name = FindFreeSignalName(),
                       OffsetBits = maxOffset,
                     };

      this.Signals.Add(result);

      return result;
    }

    /// <summary>
    /// Finds an arbitrary distinct name that is not already used by one of the ISensorConfigItem list members.
    /// </summary>
    /// <returns>Some unique name</returns>
    public string FindFreeSignalName()
    {
      // A candidate counts as free only if no signal in this holder has it.
      return Utils.FindFreeItemName(
        suggestedName => this.Signals.All(ch => ch.Name != suggestedName),
        Resources.Strings.FixedStrings.DefaultSignalName);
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
      return source is SpiSignalConfig;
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
      if ( source is SpiSignalConfig )
      {
        // The name is checked before the insert, so the pasted signal is not compared against
        // itself.
        var cfg = source as SpiSignalConfig;

        // check if signal name is unique
        var cfgNameAlreadyUsed = this.Signals.Any(s => s.Name == cfg.Name);

        // The pasted signal keeps its old OffsetBits. It is not moved past the existing signals
        // the way AddSignal places new ones.
        Utils.InsertIntoListAfterObject(this.Signals, cfg, pasteLocation);

        cfg.Parent = this;

        if ( cfgNameAlreadyUsed )
        {
          // A clashing signal gets a generic free name, not one derived from its old name.
          cfg.TryChangeName(this.FindFreeSignalName(), true);
        }
      }
    }
    #endregion

    /// <summary>
    ///   Makes sure that the object does not contain any data that would be incompatible with the current version.
    /// </summary>
    /// <param name="lastAddedItem">the item the user currently has selected in the configurator tree</param>
    public override void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
      foreach ( var signal in this.Signals )
      {
        signal.Parent = this;
        // Signals are processed in list order, so when two names clash, the later signal is the
        // one renamed.
        signal.TryChangeName(signal.Name, true);
      }
    }

    /// <summary>
    /// Search in channel for an item with a matching name reference and delete it.
    /// </summary>
    public override void RemoveItem( ConfigItem item )
    {
      var signalToDelete = item as SpiSignalConfig;
      if (signalToDelete != null)
      {
        this.Signals.Remove(signalToDelete);
      }
    }

    public ConfigItem AddSignalUntyped()
    {
      return AddSignal();
    }

    #endregion
  }
}
