// Stand-in for the maker's buffer navigator control library (namespace Vector.BufferNavigator).
using System;

namespace Vector.BufferNavigator
{
    /// <summary>
    /// Result of a navigation: the option chosen and, for a selected time, the time in ns.
    /// </summary>
    public class NavigationResultArgs : EventArgs
    {
        public NavigationResultArgs(NavigationOption option, long targetTimeNS)
        {
            Option = option;
            TargetTimeNS = targetTimeNS;
        }

        public NavigationOption Option { get; private set; }

        public long TargetTimeNS { get; private set; }

        /// <summary>
        /// The length of the view buffer's time range after the navigation, in ns.
        /// </summary>
        public long TimeRangeNS { get; set; }
    }
}
