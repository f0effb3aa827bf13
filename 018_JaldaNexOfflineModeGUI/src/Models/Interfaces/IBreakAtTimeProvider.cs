using System;

namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    /// <summary>
    /// Gives the host the time offset at which the replay breaks, and how the offset is meant.
    /// </summary>
    public interface IBreakAtTimeProvider
    {
        TimeSpan BreakpointOffset { get; set; }

        BreakpointHandlingMode BreakpointOffsetMode { get; set; }
    }
}
