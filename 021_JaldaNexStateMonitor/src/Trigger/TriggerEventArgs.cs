/*
 * Carries a trigger to event handlers together with a time stamp and a flag for showing a marker;
 * all three are fixed at construction.
 */
using System;

namespace JaldaNex.StateMonitor.Trigger
{
	internal class TriggerEventArgs : EventArgs
	{
		SimpleTrigger	mTrigger;
		Int64			mTime;
		bool mShowMarker; 

		internal SimpleTrigger Trigger
		{
			get { return mTrigger; }
		}

		internal Int64 Time
		{
			get { return mTime; }
		}

        public bool ShowMarker
        {
            get { return mShowMarker;  }
        }

		internal TriggerEventArgs(SimpleTrigger st, Int64 time, bool showMarker)
		{
			mTrigger    = st;
			mTime       = time;
            mShowMarker = showMarker; 
		}
	}
}
