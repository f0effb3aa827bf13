/*
 * Flags for whether a minimum, a maximum, or both (value 3) are set.
 */
using System;

namespace JaldaNex.StateMonitor.Interfaces
{
    [Flags]
    enum MinMaxOptions
    {
        eHasMin = 1,
        eHasMax = 2
    }
}
