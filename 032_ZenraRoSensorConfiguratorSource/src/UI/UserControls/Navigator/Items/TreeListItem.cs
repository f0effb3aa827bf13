/*
 * Row object for the navigator tree list, wrapping a ConfigItem with its display name, icon index,
 * parent link and flags the tree control reads to decide editing, dragging, deletion and XML
 * export or import. Tree structure is expressed by ID, which is the item itself, and ParentID, the
 * parent row. The simulation mode is exposed as an int mapped onto the item's SimulationMode, and
 * the greyed-out state is computed by walking up the parent chain.
 */
using System;
using System.Collections.Generic;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items
{
  /// <summary>
  /// This class is used as a business object for the tree list in the sensorConfiguration dialog.
  /// </summary>
  /// <remarks>
  /// This class needs to be serializable to be able to transfer its references via DragAndDrop.
  /// </remarks>
  [Serializable]
  internal class TreeListItem
  {
    public List<Type> AllowedDragTargets { get; set; }

    public bool CanBeDisabled { get; set; }

    public ConfigItem ConfigItem { get; set; }

    public bool DisplayAsDisabled { get; set; }

    public string DisplayName { get; set; }

    public string DisplayNamePostfix { get; set; }

    public string DisplayNameWithPostfix
    {
      get
      {
        // This getter changes state: it appends the postfix to DisplayName once, so DisplayName
        // itself then contains it, and the EndsWith check prevents a second append. With an empty
        // postfix EndsWith is true and nothing changes.
        if (!DisplayName.EndsWith(DisplayNamePostfix, StringComparison.Ordinal))
        {
          DisplayName += DisplayNamePostfix;
        }
        return DisplayName;
      }
    }

    public string DisplayNameWithoutPostfix
    {
      get
      {
        // Strips a trailing postfix if present; for example "Ch1*" with postfix "*" gives "Ch1".
        if (DisplayName.EndsWith(DisplayNamePostfix, StringComparison.Ordinal))
        {
          return DisplayName.Substring(0, DisplayName.Length - DisplayNamePostfix.Length);
        }
        return DisplayName;
      }
    }

    /// <summary>
    /// Set to the row itself in the constructor, so IDs and ParentID links compare rows by
    /// reference.
    /// </summary>
    public TreeListItem ID { get; set; }

    public int ImageIndex { get; set; }

    public bool IsDeleteable { get; set; }

    /// <summary>
    /// does the navigator item have a simulation mode
    /// </summary>
    public bool IsModeEditable => ConfigItem is ISimulatableConfigItem;

    public bool IsNameEditable { get; set; }

    public int ModeAsInt
    {
      get
      {
        var item = ConfigItem as ISimulatableConfigItem;
        // -1 means the item has no simulation mode.
        return item != null ? (int)item.SimulationMode : -1;
      }

      set
      {
        var item = ConfigItem as ISimulatableConfigItem;
        if (item != null)
        {
          item.SimulationMode = (SimulationModes)value;
        }
      }
    }

    public TreeListItem ParentID { get; set; }
    public bool SupportsExportImport { get; set; }

    public TreeListItem()
    {
      // This constructor leaves DisplayName and DisplayNamePostfix null, and the two postfix
      // getters call EndsWith on them, so both must be set first, as the name-taking constructor
      // does.
      ID = this;
      ParentID = null;
      AllowedDragTargets = new List<Type>();
      IsNameEditable = false;
      IsDeleteable = false;
      CanBeDisabled = true;
      SupportsExportImport = true;
    }

    public TreeListItem(TreeListItem parent, string name) : this()
    {
      ParentID = parent;
      DisplayName = name;
      DisplayNamePostfix = string.Empty;
    }

    public TreeListItem(TreeListItem parent, string name, ConfigItem configItem) : this(parent, name)
    {
      ConfigItem = configItem;
    }

    public bool IsPropertyEditable(string propertyName)
    {
      // Names are matched as literal strings and must equal the property names bound in the tree
      // list.
      if (propertyName == "DisplayName")
      {
        return IsNameEditable;
      }

      if (propertyName == "ModeAsInt")
      {
        return IsModeEditable;
      }

      return false;
    }

    public bool IsPropertyValueValid(string propertyName, object value, ref string errorText)
    {
      if (propertyName == "DisplayName")
      {
        var configItem = ConfigItem as INamedConfigItem;
        if (configItem != null)
        {
          try
          {
            // An ArgumentException from the rename check marks the value invalid and its message
            // becomes the error text; other exceptions propagate.
            configItem.TryChangeName(value.ToString(), false);
          }
          catch (ArgumentException ex)
          {
            errorText = ex.Message; // text is shown in name editor control tooltip
            return false;
          }
        }
      }
      return true;
    }

    public bool IsPropertyVisible(string propertyName)
    {
      // ModeAsInt is hidden for items without a simulation mode; every other property is visible.
      return propertyName != "ModeAsInt" || IsModeEditable;
    }

    public void RecomputeDisabledDisplayState()
    {
      var hasDisabledItem = false;
      // Walks from this row up through ParentID; the row shows as disabled if it or any ancestor
      // is a channel with a negative hardware channel id or a simulatable item in Disabled mode.
      for (TreeListItem item = this; item != null; item = item.ParentID)
      {
        if (item.ConfigItem is SensorChannelBase && (item.ConfigItem as SensorChannelBase).HardwareChannelId < 0)
        {
          hasDisabledItem = true;
          break;
        }

        var sim = item.ConfigItem as ISimulatableConfigItem;
        if (sim != null && sim.SimulationMode == SimulationModes.Disabled)
        {
          hasDisabledItem = true;
          break;
        }
      }
      DisplayAsDisabled = hasDisabledItem;
    }
  }
}
