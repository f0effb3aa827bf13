/*
 * Holds VSignal entries, resets them all in one call while notifying subscribers once afterward,
 * and finds the entry whose DatabaseSignal is a given mapped signal.
 */
using System.Collections.Generic;

namespace ZenraRo.NodeSignalPanel
{
    class VSignalList : List<VSignal>
    {
        public delegate void OnSignalsChangedHandler();
        public event OnSignalsChangedHandler OnSignalsChanged;

        public void Reset()
        {
            foreach (VSignal signal in this)
            {
                signal.Reset();
            }

            // Skipping the call when nothing is subscribed avoids invoking a null delegate.
            if (OnSignalsChanged != null)
            {
                OnSignalsChanged();
            }
        }

        public VSignal GetSignal(Vector.COMdbLib.IMappedSignal signal)
        {
            foreach (VSignal varSignal in this)
            {
                // Matches by reference identity; the first match wins.
                if (varSignal.DatabaseSignal == signal)
                {
                    return varSignal;
                }
            }
            return null;
        }
    }
}
