/*
 * Shows one combo box for a VT7001 module's interconnection mode in its own sidebar group.
 * Choosing an entry sends the combo box's Value to the module through the VTS interface, under the
 * name "VTS::" plus this view's Name. Incoming module state sets the same combo box.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
  /// <summary>
  /// PropertyView for VT7001 modules
  /// </summary>
  internal class VT7001ModulePropertyView : UserValuePropertyView
  {
    #region members

    /// <summary>
    /// Interconnection mode selection MGUI control
    /// </summary>
    private readonly MGUIListViewItemComboBox mCbxInterconnectionMode;

    #endregion

    #region constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="config"></param>
    public VT7001ModulePropertyView(PropertyViewConfig config) : base(config)
    {
      // The group handle is used only to add the single combo box under it.
      var grpInterconnection = config.ListviewController.AddGroup(SidebarStrings.GroupInterconnection);

      // group interconnection 
      var interconItems = new[]
                            {
                              SidebarStrings.InterconMode_a,
                              SidebarStrings.InterconMode_b,
                              SidebarStrings.InterconMode_c,
                              SidebarStrings.InterconMode_d,
                              SidebarStrings.InterconMode_e,
                              SidebarStrings.InterconMode_f,
                              SidebarStrings.InterconMode_g,
                              SidebarStrings.InterconMode_h,
                              SidebarStrings.InterconMode_i,
                              SidebarStrings.InterconMode_j,
                              SidebarStrings.InterconMode_k,
                            };
      // The eleven labels, entries a through k, are shown in the combo box in the order they are
      // listed.
      mCbxInterconnectionMode = new MGUIListViewItemComboBox(SidebarStrings.InterconMode, interconItems);
      config.ListviewController.AddItem(mCbxInterconnectionMode, grpInterconnection);
    }
    #endregion

    #region xxxViewItemxxxEvents

    /// <summary>
    ///   Handles special item events.
    /// </summary>
    protected override void HandleSpecificActions(MGUIListViewItem lvi)
    {
      // Only the interconnection combo box triggers a call, and its Value is passed on without a
      // range check.
      if (ReferenceEquals(lvi, mCbxInterconnectionMode))
        VTSInterface.SetInterconnectionMode("VTS::" + Name, ((MGUIComboBox)mCbxInterconnectionMode.Control).Value);
    }
    #endregion

    #region register service interfaces and update from module

    /// <summary>
    /// Updates all values of the UI.
    /// </summary>
    protected override void UpdateSpecificChannelState(IChannelState chState)
    {
      // States of any other type return early, leaving the combo box as it was.
      if (!(chState is IVT7001ModuleState))
        return;
      var state = chState as IVT7001ModuleState;

      SetControlValue(mCbxInterconnectionMode, state.InterconnectionMode);
    }
    #endregion
  }
}
