/*
 * Holds the data passed around a signal value search. SearchParameters and SearchPattern both
 * carry a signal, a trigger condition, a value range and a direction; SearchResult reports where a
 * search stopped and what it found; SignalPresenter wraps a signal so that its text form is the
 * signal's display name. Only SearchPattern has behaviour: it tests a processed value against its
 * settings through the signal's value description, and two patterns compare equal when those
 * settings match.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Signals;
using System.Windows;

namespace JaldaNex.StateMonitor.Controls.Navigation
{
    /// <summary>
    /// Class to present information about singaturesearch results
    /// </summary>
    internal class SearchResult
    {
        /// <summary>
        /// Progress is a percentage and is the only value that can change after construction; the
        /// position, the value and the found, main-buffer and end-reached flags are fixed here.
        /// </summary>
        internal SearchResult(int pos, ProcessedValue value, bool found, int progressPercent, bool saerchInMainBuffer,bool endReached)
        {
            mProgress = progressPercent;
            mPosition = pos;
            mValue = value;
            mFound = found;
            mSearchInMainBuffer = saerchInMainBuffer;
            mEndReached = endReached;
        }

        #region Properties
        public int Position { get { return mPosition; } }
        public ProcessedValue Value { get { return mValue; } }
        public bool Found { get { return mFound; } }
        internal int Progress
        {
            get
            {
                return mProgress;
            }
            set
            {
                mProgress = value;
            }
        }
        public bool SearchProcessedOnMainBuffer { get { return mSearchInMainBuffer; } }

        public bool EndOfBufferReached { get { return mEndReached; } }
        #endregion Properties

        #region private Members
        private int mPosition;
        private ProcessedValue mValue;
        private bool mFound;
        private int mProgress;

        private bool mSearchInMainBuffer;
        private bool mEndReached;        
        #endregion private Members

    }

    /// <summary>
    /// Class to present information about singaturesearch parameters
    /// </summary>
    internal class SearchParameters
    {
        internal SearchParameters()
        {
            // Starts with a fresh ValueField, so Value is not null unless a caller assigns null
            // through the setter.
            mValue = new ValueField();
        }

        #region Properties
        public IMonitoredSignal Signal { get {return mSignal;} set {mSignal= value;} }
        public SimpleTriggerCondition Condition { get {return mCondition;} set {mCondition= value;} }
        public ValueField Value { get {return mValue;} set {mValue= value;} }
        public SearchDirection Direction { get {return mDir;} set {mDir= value;} }
        public bool Valid { get { return mValid; } set { mValid = value; } }
        #endregion Properties

        #region private members
        private IMonitoredSignal mSignal;
        private SimpleTriggerCondition mCondition;
        private ValueField mValue;
        private SearchDirection mDir;
        private bool mValid;
        #endregion private members
    }

    class SignalPresenter
    {
        internal SignalPresenter( IMonitoredSignal signal)
        {
            // The signal is stored as given; ToString reads its DisplayName, so a null signal
            // fails only when the text is requested.
            mSignal = signal;
        }

        #region Properties
        public IMonitoredSignal Signal { get { return mSignal; } }
        #endregion Properties

        public override string ToString()
        {
            return mSignal.DisplayName;
        }

        #region privateMembers
        private IMonitoredSignal mSignal;
        #endregion privateMembers
    }

    class SearchPattern
    {
        internal SearchPattern()
        {
            // The ValueField is created once here and Value has no setter, so callers change its
            // limits in place rather than replacing it.
            mValue = new ValueField();
        }

        internal Boolean Matches( ProcessedValue val)
        {
            // Signal must be set before this is called. Both the current and the last value of the
            // sample go to the signal's value description together with the condition and the
            // limits, and that description decides whether they match.
            return mSignal.ValueDescription.MatchesValue(val.Value, val.LastValue, mCondition, mValue);
        }

        public override bool Equals(object obj)
        {
            // Requiring the exact same runtime type means an instance of a derived class never
            // equals a plain SearchPattern.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                SearchPattern p = (SearchPattern)obj;
                // Signals are compared by reference and the value range by its two limits rather
                // than by ValueField identity. Valid is ignored, so two patterns that differ only
                // in validity count as equal.
                return ((mCondition == p.Condition) && (this.mDir == p.Direction) && (this.mSignal == p.Signal)
                         && (p.Value.LowerLimit == this.Value.LowerLimit) && (p.Value.UpperLimit == this.Value.UpperLimit));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region Properties
        public IMonitoredSignal Signal { get { return mSignal; } set { mSignal = value; } }
        public SimpleTriggerCondition Condition { get { return mCondition; } set { mCondition = value; } }
        public ValueField Value { get { return mValue; } }
        public SearchDirection Direction { get { return mDir; } set { mDir = value; } }
        public bool Valid { get { return mValid; } set { mValid = value; } }
        #endregion Properties

        #region private members
        private IMonitoredSignal mSignal;
        private SimpleTriggerCondition mCondition;
        private ValueField mValue;
        private SearchDirection mDir;
        private bool mValid;
        #endregion private members
    }


}
