using System.Collections.Generic;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of a channel or module as the rack runtime reports and applies it.
    /// </summary>
    public interface IChannelState
    {
        /// <summary>
        /// Full name of the channel or module.
        /// </summary>
        string Name { get; set; }

        bool IsDefaultState { get; set; }

        bool IsStateDisabled { get; set; }

        /// <summary>
        /// Values of the user (FPGA) variables by sysvar name.
        /// </summary>
        Dictionary<string, VTVariant> UserValues { get; set; }

        List<IVTSTriggerState> Triggers { get; set; }
    }
}
