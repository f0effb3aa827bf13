using System;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// Implements the disabled status of the <see cref="TriggerManager"/> class.
    /// </summary>
    class TriggerSystemStateDisabled : TriggerSystemState
    {
        /// <summary>
        /// Gets the state type.
        /// </summary>
        /// <value>Type of the state.</value>
        internal override TriggerManager.StateType Type
        {
            // Disabled is the state reported when triggering is switched off for the
            // TriggerManager.
            get { return TriggerManager.StateType.Disabled; }
        }

        /// <summary>
        /// Initializes a new instance of the TriggerSystemStateDisabled class.
        /// </summary>
        internal TriggerSystemStateDisabled()
        {
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The display text is read from the localized string resources, like the other trigger
            // states.
            return Resources.Strings.STR_TRIGGER_STATE_DISABLED;
        }
    }
}
