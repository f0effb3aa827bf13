using System;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// flags that determine the conditions at which the concerning command should be reevaluated concerning its executability
    /// </summary>
    /// <remarks>
    /// Execution permissions and event triggers are type(s) of the managed commands and
    /// have nothing to do with the command managers.
    /// </remarks>
    [Flags]
    internal enum EventTriggers : ulong
    {
        /// <summary>
        /// One bit per event that makes a command re-check whether it may run. None means it is
        /// never re-checked by these events.
        /// </summary>
        None                    = 0X0000000000000000,
        BlockActivationChanged  = 0X0000000000000001,
        MeasurementRunStateChanged = 0X0000000000000002,
        /// <summary>
        /// All has every bit set, so a command with All reacts to every trigger, including ones not
        /// yet named.
        /// </summary>
        All                     = 0XFFFFFFFFFFFFFFFF
    }
}
