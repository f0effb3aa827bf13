/*
 * Event data carrying a single SearchNext flag, fixed when the arguments are built.
 */
using System;

namespace Vector.Common.Forms
{
    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(bool searchNext)
        {
            SearchNext = searchNext;
        }

        public bool SearchNext { get; private set; }
    }
}
