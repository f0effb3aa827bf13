/*
 * Adds a state value and its value description to the rectangle item base. Assigning a new value
 * clears StringTag, and Refresh re-reads the display text for the current value from the
 * description.
 */
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
    abstract class HistoryItemBase : RectangleItemBase
    {
        protected readonly IValueDescription mDesc;
        protected Value mStateValue = null;
        public Value StateValue
        {
            get { return mStateValue; }
            set
            {
                mStateValue = value;
                // Clearing the tag marks any cached string layout as stale, so it is recomputed
                // for the new value.
                StringTag = null;
            }
        }

        protected HistoryItemBase(IValueDescription desc, bool showLabel)
        {
            mShowLabel = showLabel;
            mDesc = desc;
        }

        public void Refresh()
        {
            mValueStr = mDesc.GetTextValueForMainView(mStateValue);
        }
    }
}
