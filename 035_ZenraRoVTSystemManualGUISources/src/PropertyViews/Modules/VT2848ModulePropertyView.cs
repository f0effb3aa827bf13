/*
 * Builds the sidebar view for a VT2848 module: six threshold text boxes covering eight channels
 * each, and twelve output-source combo boxes covering four channels each, so both lists span 48
 * channels. A changed item is found by reference in its list, and its list position is sent as the
 * index to the VTS interface; a failed call marks the control with an error. State updates fill
 * the same lists in the same order.
 */
using System;
using System.Collections.Generic;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
  /// <summary>
  /// PropertyView for VT2848 modules
  /// </summary>
  internal class VT2848ModulePropertyView : UserValuePropertyView
  {
    #region members

    /// <summary>
    /// Source MGUI controls
    /// </summary>
    private readonly List<MGUIListViewItem> mTbxSources;

    /// <summary>
    /// Threshold MGUI controls
    /// </summary>
    private readonly List<MGUIListViewItem> mTbxThresholds;

    #endregion

    #region constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="config"></param>
    public VT2848ModulePropertyView(PropertyViewConfig config) : base(config)
    {
      var grpThresholds = config.ListviewController.AddGroup(SidebarStrings.GroupThresholds);
      var grpOutputSources = config.ListviewController.AddGroup(SidebarStrings.GroupOutputSources);

      mTbxThresholds = new List<MGUIListViewItem>();
      for (var i = 0; i < 6; i++)
      {
        // The offset gives the first channel of block i minus one, so i = 0 labels channels 1 to 8
        // and i = 5 labels 41 to 48. Each label is prefixed with two spaces.
        var offset = i * 8;
        var lvi = new MGUIListViewItemTextBox(
                    "  " + String.Format(SidebarStrings.ChannelXToY, offset + 1, offset + 8), "V", false);
        mTbxThresholds.Add(lvi);
        config.ListviewController.AddItem(lvi, grpThresholds);
      }

      mTbxSources = new List<MGUIListViewItem>();
      var sources = new[] { SidebarStrings.OutputSource_a, SidebarStrings.OutputSource_b };
      for (var i = 0; i < 12; i++)
      {
        // Four channels per combo box: i = 0 labels channels 1 to 4, and i = 11 labels 45 to 48.
        var offset = i * 4;
        var lvi = new MGUIListViewItemComboBox(
                    "  " + String.Format(SidebarStrings.ChannelXToY, offset + 1, offset + 4), sources);
        mTbxSources.Add(lvi);
        config.ListviewController.AddItem(lvi, grpOutputSources);
      }
    }
    #endregion

    #region xxxViewItemxxxEvents

    protected override void HandleSpecificActions(MGUIListViewItem lvi)
    {
      // i tracks the list position and is incremented for every item, matched or not, so the index
      // passed to SetThreshold equals the box's position, 0 to 5.
      var i = 0;
      foreach (var mgLvi in mTbxThresholds)
      {
        if (ReferenceEquals(lvi, mgLvi))
        {
          // Thresholds outside 0.0 to 40.0 are not sent to the module.
          if (CheckIfValueIsInRange(lvi, 0.0, 40.0))
            if (VTSInterface.SetThreshold("VTS::" + Name, i, ((MGUITextBox)lvi.Control).Value) != ErrorCode.NoError)
              LvController.SetError(lvi.Control, ErrorMessages.SetThreshold);
        }
        i++;
      }

      i = 0;
      foreach (MGUIListViewItem mgLvi in mTbxSources)
      {
        if (ReferenceEquals(lvi, mgLvi))
        {
          // Combo selections are sent without a range check, with the combo box's position, 0 to
          // 11, as the index.
          if (VTSInterface.SetOutputSource("VTS::" + Name, i, ((MGUIComboBox)lvi.Control).Value) != ErrorCode.NoError)
            LvController.SetError(lvi.Control, ErrorMessages.SetOutputSource);
        }
        i++;
      }
    }
    #endregion

    #region register service interfaces and update from module

    /// <summary>
    /// Updates all values of the UI.
    /// </summary>
    protected override void UpdateSpecificChannelState(IChannelState chState)
    {
      if (!(chState is IVT2848ModuleState))
        return;

      var state = chState as IVT2848ModuleState;

      // state.Thresholds and state.OutputSources are read by list position, so they must hold at
      // least 6 and 12 entries respectively, or indexing throws.
      var i = 0;
      foreach (MGUIListViewItem mgLvi in mTbxThresholds)
      {
        SetControlValue(mgLvi, state.Thresholds[i]);
        i++;
      }

      i = 0;
      foreach (MGUIListViewItem mgLvi in mTbxSources)
      {
        SetControlValue(mgLvi, state.OutputSources[i]);
        i++;
      }
    }
    #endregion
  }
}
