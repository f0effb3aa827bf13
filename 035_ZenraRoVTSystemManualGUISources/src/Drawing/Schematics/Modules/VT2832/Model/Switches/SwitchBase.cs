namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model.Switches
{
    /// <summary>
    /// The most simple representation of a VT2832 relay.
    /// This class implements a simple on/off toggle with change notification.
    /// </summary>
    class SwitchBase : ColorGroupMember
    {
        private bool mIsActive;

        /// <summary>
        /// Creates a new switch with a given parent, where parent is a SwitchMatrixModel.
        /// </summary>
        public SwitchBase(SwitchMatrixModel parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Switch state
        /// </summary>
        public bool IsActive
        {
            get {
                return mIsActive;
            }
            set
            {
                // Only a real change notifies the parent, so setting the same value again triggers
                // nothing.
                if (mIsActive != value)
                {
                    mIsActive = value;
                    Parent.HandleSwitchChanged(this);
                }
            }
        }


        public SwitchMatrixModel Parent { get; set; }

        /// <summary>
        /// Toggle the state. Calling notifications etc.
        /// </summary>
        public void Toggle()
        {
            IsActive = !IsActive;
        }

    }


}
