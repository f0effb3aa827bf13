using System;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// Implements the tigger status of the <see cref="TriggerManager"/> class.
    /// </summary>
    class TriggerSystemStateTrigged : TriggerSystemState
    {
        /// <summary>
        /// Gets the type of the state.
        /// </summary>
        /// <value>Type of the state.</value>
        internal override TriggerManager.StateType Type
        {
            // Triggered is the state a trigger enters when its condition fires, before it moves on
            // to Executed.
            get { return TriggerManager.StateType.Triggered; }
        }

        /// <summary>
        /// Initializes a new instance of the TriggerSystemStateTrigged class.
        /// </summary>
        internal TriggerSystemStateTrigged()
        {

        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // This text is shown in the UI, so it must stay a localized resource and not a
            // literal.
            return Resources.Strings.STR_TRIGGER_STATE_TRIGGED;
        }
    }
}
