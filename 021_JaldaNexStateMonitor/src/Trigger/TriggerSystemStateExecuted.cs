using System;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// Impelements the execute status in the <see cref="TriggerManager"/> class.
    /// </summary>
    class TriggerSystemStateExecuted : TriggerSystemState
    {
        /// <summary>
        /// Gets the type of sate.
        /// </summary>
        /// <value>Type of the state.</value>
        internal override TriggerManager.StateType Type
        {
            // Executed is reported as its own state type, even though its display text matches the
            // triggered state.
            get { return TriggerManager.StateType.Executed; }
        }

        /// <summary>
        /// Initializes a new instance of the TriggerSystemStateExecuted class.
        /// </summary>
        internal TriggerSystemStateExecuted()
        {
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // This returns the same resource string as the triggered state, so users see one label
            // for both states.
            return Resources.Strings.STR_TRIGGER_STATE_TRIGGED;
        }
    }
}
