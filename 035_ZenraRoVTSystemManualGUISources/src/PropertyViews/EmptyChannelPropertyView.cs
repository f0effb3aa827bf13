using System;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews
{
  /// <summary>
  /// Property view shown when no channel is mounted in slot
  /// </summary>
  public class EmptyChannelPropertyView : PropertyView
  {
    #region constructor

    /// <summary>
    /// Constructor without use of parameters (so that the control can be statically instantiated. 
    /// </summary>
    public EmptyChannelPropertyView() : base("", null, null, null, null, null)
    {
     
    }


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="channelName">Name of the channel</param>
    /// <param name="vtsInterface">Service enabling access to VTS functions</param>
    /// <param name="channelStateService">Service for UI channel persistence</param>
    public EmptyChannelPropertyView(string channelName, IVTSFunctionInterface vtsInterface, IChannelStateManager channelStateService)
      : base(channelName, null, null, vtsInterface, null, channelStateService)
    {

    }
    #endregion

    #region mgui_items_events
    
    /// <summary>
    /// Empty on purpose: an empty slot has no controls, so control actions have nothing to change.
    /// </summary>
    protected override void lvController_ControlAction(object sender, EventArgs e)
    {

    }
    #endregion
  }
}
