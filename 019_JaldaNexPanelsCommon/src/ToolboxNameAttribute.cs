using System;
namespace JaldaNex.Panels.Common
{
    /// <summary> Determines the name of the toolbox group to which a CANalyzer/CANoe control belongs.
    /// </summary>
    /// <remarks>
    /// <para>Use this attribute if your control is to belong to a certain group of controls.<br />
    ///   The name set in this attribute is shown in the CANoe list box on the filtering dialog of<br />
    ///   the message view.<br />
    ///   You can both create a new group or assign the control to an existing group.<br />
    ///   All new controls that you assign to an existing group will appear on the CANoe Toolbox beneath the group name.<br />
    ///   If the group name is set for a CANoe .NET control, all other controls of this group will also appear on the Toolbox in the .NET section.<br />
    /// </para>       
    /// <para>
    ///   Here are standard applications of this attribute:<br />
    ///   [ToolboxName("Bus Statistics")] - This group is for all controls that refer to statistics settings of the bus (load, error, utility).<br />
    ///   [ToolboxName("CAN Messages")] - This group is for all controls that refer to CAN messages (CCL related).<br />
    ///   [ToolboxName("CAN Symbols")] - This group is for all controls that refer to CAN signals.<br />
    ///   [ToolboxName("CAN PDUs")] - This group is for all controls that refer to CAN PDUs.<br />
    ///   [ToolboxName("LIN Messages")] - This group is for all controls that refer to LIN messages (CCL related).<br />
    ///   [ToolboxName("LIN PDUs")] - This group is for all controls that refer to LIN PDUs.<br />
    ///   [ToolboxName("LIN Schedule Tables")] - This group is for all controls that refer to LIN schedule tables.<br />
    ///   [ToolboxName("LIN Symbols")] - This group is for all controls that refer to LIN signals.<br />
    ///   [ToolboxName("FlexRay Symbols")] - This group is for all controls that refer to FlexRay signals.<br />
    ///   [ToolboxName("MOST Symbols")] - This group is for all controls that refer to MOST signals.<br />
    ///   [ToolboxName("Lamp Controls")] - This group is for controls which correspond to an lamp or LED.<br />
    ///   [ToolboxName("Visual Panels")] - This group is for controls which are not suited for GUI control (buttons, list boxes,tab controls etc.).
    /// </para>       
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxNameAttribute : Attribute
    {
        #region Properties

        /// <summary>Gets the toolbox category.</summary>
        public string ToolboxName
        {
            // Group name as passed to the constructor; it may be null or empty, since nothing
            // checks it.
            get { return mToolboxName; }
        }
        #endregion
    
        #region Private fields

        private string mToolboxName;
        
        #endregion

        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public ToolboxNameAttribute(string toolboxName)
        {
            // Stored unchanged; no trimming or validation is done here.
            mToolboxName = toolboxName;
        }
        
        #endregion
    }
}
