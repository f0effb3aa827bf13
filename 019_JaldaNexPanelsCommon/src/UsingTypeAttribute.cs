using System;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines the usage type of a CANalyzer/CANoe control.</summary>
    /// <remarks>
    /// <para>
    /// Specifies the kind of usage for your control. If you want to show and hide a control as a reaction 
    /// on clicking a certain button, then this button must be of visibile type.<br />
    /// If you want to start and stop recording of some data as a reaction on clicking a certain button, then this button<br />
    /// must be of recording type.
    /// </para>
    /// <example>
    /// For example, if you are working on a control that starts and stops trace recording by pushing a certain button, use:<br />
    /// [UsingType( ControlUsingKind.Triggering )]<br />
    /// </example>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class UsingTypeAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public UsingTypeAttribute(ControlUsingKind usingType)
        {
            // A control carries at most one usage kind, since AllowMultiple is not set.
            mUsingType = usingType;
        }

        #endregion Construction / Destruction

        #region Properties

        /// <summary>Gets the ControlUsingType attribute.</summary>
        public ControlUsingKind UsingType
        {
            get { return mUsingType; }
        }
        #endregion Properties

        #region Private fields

        private ControlUsingKind mUsingType;

        #endregion Private fields
    }
}
