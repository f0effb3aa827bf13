using System;
using System.Collections.Generic;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Encapsulates the multiplex information of a signal: In which range of a multiplexer signal must this signal lie
    /// </summary>
    class VMuxInfo
    {
        private UInt32 mLowerBound;
        private UInt32 mUpperBound;
        private string mSubframe;

        public VMuxInfo(string subFrame, UInt32 lowerBound, UInt32 upperBound)
        {
            mSubframe = subFrame;
            mLowerBound = lowerBound;
            mUpperBound = upperBound;
        }

        public bool IsInRange(UInt32 value)
        {
            // Both bounds are inclusive, so a range with equal bounds matches exactly one value. A
            // range whose lower bound exceeds its upper bound never matches.
            return (value >= this.LowerBound) && (value <= this.UpperBound);
        }

        public string Subframe
        {
            get { return mSubframe; }
        }

        public UInt32 LowerBound
        {
            get { return mLowerBound; }
        }

        public UInt32 UpperBound
        {
            get { return mUpperBound; }
        }
    }
    /// <summary>
    /// Generic list class for managing MuxInfo objects. (A MuxInfo is associated with to a certain subframe, 
    /// encapsulating the information of the multiplexer-signal value-range the signal corresponds to). 
    /// </summary>
    class VMuxInfoList : List<VMuxInfo>
    {

        public VMuxInfoList()
        {
        }

        /// <summary>
        /// Compares sub-frame names with ordinal string equality, so the match is case-sensitive.
        /// This overload hides List.Contains(VMuxInfo) only for string arguments.
        /// </summary>
        public bool Contains(string subFrame)
        {
            foreach (var item in this)
            {
                if (item.Subframe == subFrame)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The first entry whose range holds the value wins, so overlapping ranges resolve in
        /// insertion order.
        /// </summary>
        public string GetSubframe(UInt32 value)
        {
            foreach (var subframe in this)
            {
                if (subframe.IsInRange(value))
                {
                    return subframe.Subframe;
                }
            }
            // An empty string means no sub-frame covers the value. Callers must test for it, since
            // null is never returned.
            return string.Empty;
        }

    }
}
