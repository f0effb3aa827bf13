// Stand-in for DevComponents.DotNetBar.ExpandedChangeEventArgs (third-party DotNetBar).
using System;

namespace DevComponents.DotNetBar
{
    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(bool newExpandedValue)
        {
            NewExpandedValue = newExpandedValue;
        }

        public bool NewExpandedValue { get; }

        public bool Cancel { get; set; }

        public ExpandedChangeEventArgs(eEventSource eventSource, bool newExpandedValue)
            : this(newExpandedValue)
        {
            EventSource = eventSource;
        }

        public eEventSource EventSource { get; set; }
    }
}
