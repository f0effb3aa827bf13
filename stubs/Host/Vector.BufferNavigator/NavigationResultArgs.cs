// Stand-in for the maker's buffer navigator library (Vector.BufferNavigator): the result of a navigation.
using System;

namespace Vector.BufferNavigator
{
    public class NavigationResultArgs : EventArgs
    {
        public NavigationResultArgs(NavigationOption option, long targetTimeNS)
        {
            Option = option;
            TargetTimeNS = targetTimeNS;
        }

        public NavigationOption Option { get; private set; }

        public long TargetTimeNS { get; private set; }
    }
}
