/*
 * Adds two threshold text boxes for a VT2516 module under a PWM group in the sidebar list view.
 * When either box changes, its value is range-checked and sent to the module through the VTS
 * interface, and a failed call marks the box with an error. Module state updates flow back the
 * other way into the same two boxes.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
  /// <summary>
  /// PropertyView for VT2516 modules
  /// </summary>
  internal class VT2516ModulePropertyView : UserValuePropertyView
  {
    #region members

    /// <summary>
    /// Threshold 1 to 8 MGUI controls
    /// </summary>
    private readonly MGUIListViewItemTextBox mTbxThresh1To8;

    /// <summary>
    /// Threshold 9 to 16 MGUI controls
    /// </summary>
    private readonly MGUIListViewItemTextBox mTbxThresh9To16;


    #endregion

    #region constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="config"></param>
    public VT2516ModulePropertyView(PropertyViewConfig config) : base(config)
    {
      // The group handle returned here is passed to both AddItem calls, so the two boxes appear
      // together under it.
      var gpPwm = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupPWM);

      // group PWM
      mTbxThresh1To8 = new MGUIListViewItemTextBox(SidebarStrings.Threshold1To8, "V", false);
      config.ListviewController.AddItem(mTbxThresh1To8, gpPwm);

      mTbxThresh9To16 = new MGUIListViewItemTextBox(SidebarStrings.Threshold9To16, "V", false);
      config.ListviewController.AddItem(mTbxThresh9To16, gpPwm);
    }

    #endregion

    #region xxxViewItemxxxEvents

    protected override void HandleSpecificActions(MGUIListViewItem lvi)
    {
      // respective action for changed value
      if (ReferenceEquals(lvi, mTbxThresh1To8))
      {
        // Values outside 0.0 to 25.0 are not sent; for example, 30.0 fails the check and
        // SetThreshold1To8 is never called. The module is addressed as "VTS::" followed by this
        // view's Name.
        if (CheckIfValueIsInRange(lvi, 0.0, 25.0))
          if (VTSInterface.SetThreshold1To8("VTS::" + Name, ((MGUITextBox)mTbxThresh1To8.Control).Value) != ErrorCode.NoError)
            LvController.SetError(lvi.Control, ErrorMessages.SetThreshold);
      }

      if (ReferenceEquals(lvi, mTbxThresh9To16))
      {
        if (CheckIfValueIsInRange(lvi, 0.0, 25.0))
          if (VTSInterface.SetThreshold9To16("VTS::" + Name, ((MGUITextBox)mTbxThresh9To16.Control).Value) != ErrorCode.NoError)
            LvController.SetError(lvi.Control, ErrorMessages.SetThreshold);
      }
    }
    #endregion

    #region register service interfaces and update from module

    /// <summary>
    /// Updates all values of the UI.
    /// </summary>
    protected override void UpdateSpecificChannelState(IChannelState chState)
    {
      // Any state that is not an IVT2516ModuleState leaves both boxes unchanged.
      if (!(chState is IVT2516ModuleState))
        return;

      var state = chState as IVT2516ModuleState;
      SetControlValue(mTbxThresh1To8, state.Threshold1To8);
      SetControlValue(mTbxThresh9To16, state.Threshold9To16);
    }

    #endregion
  }
}
