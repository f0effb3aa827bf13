using System;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// flags that determine the conditions at which the concerning command is allowed to be executed
    /// </summary>
    /// <remarks>
    /// Execution permissions and event triggers are type(s) of the managed commands and
    /// have nothing to do with the command managers.
    /// </remarks>
    [Flags]
    internal enum ExecutionPermissions : ulong
    {
        /// <summary>
        /// Each condition owns one bit, so conditions combine with OR, e.g. BlockActivated |
        /// MeasurementRunning = 0x5. None means no condition is allowed.
        /// </summary>
        None                = 0X0000000000000000,
        BlockActivated      = 0X0000000000000001,
        BlockDeactivated    = 0X0000000000000002,
        MeasurementRunning  = 0X0000000000000004,
        MeasurementStopped  = 0X0000000000000008,
        ReadOnly            = 0x0000000000000010,
        /// <summary>
        /// All sets all 64 bits, including ones no named value uses, so any bitwise test against it
        /// succeeds.
        /// </summary>
        All                 = 0XFFFFFFFFFFFFFFFF
    }
}
