using System;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// Implements the armed status.
    /// </summary>
    class TriggerSystemStateArmed : TriggerSystemState
    {
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>Type of Statemachine.</value>
        internal override TriggerManager.StateType Type
        {
            // Each state object only reports its kind; the TriggerManager compares this value
            // rather than the object's class.
            get { return TriggerManager.StateType.Armed; }
        }

        /// <summary>
        /// Initializes a new instance of the TriggerSystemStateArmed class.
        /// </summary>
        internal TriggerSystemStateArmed()
        {

        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The display text comes from the localized string resources, so it follows the UI
            // language.
            return Resources.Strings.STR_TRIGGER_STATE_ARMED;
        }
    }
}
