/*
 * Stores the left and right times of the zoomed ranges in order, with mCurrent pointing at the
 * shown entry (-1 while empty). Add drops every entry after mCurrent and appends, so a new zoom
 * ends any redo. Undo and Redo move mCurrent and ask the main control to display that range.
 */
using System.Collections.Generic;

namespace JaldaNex.StateMonitor.Controls
{
    /// <summary>
    /// The displayed time ranges of the zoom steps, for undo and redo of zooming.
    /// </summary>
    internal class ZoomHistory
    {
        private readonly MainControl mMainControl;
        private readonly List<KeyValuePair<long, long>> mRanges = new List<KeyValuePair<long, long>>();
        private int mCurrent = -1;

        internal ZoomHistory(MainControl mainControl)
        {
            mMainControl = mainControl;
        }

        /// <summary>
        /// Records a displayed range after a zoom step; a redo that was possible is dropped.
        /// </summary>
        internal void Add(long leftTime, long rightTime)
        {
            // Adding the range already at mCurrent is ignored: with [(0,100),(20,60)] and mCurrent
            // 1, Add(20,60) changes nothing.
            if (mCurrent >= 0 && mRanges[mCurrent].Key == leftTime && mRanges[mCurrent].Value == rightTime)
                return;
            // After one undo from the example above (mCurrent 0), Add(10,30) removes (20,60) and
            // appends, leaving [(0,100),(10,30)] with mCurrent 1. With mCurrent -1 this removes
            // every entry.
            mRanges.RemoveRange(mCurrent + 1, mRanges.Count - mCurrent - 1);
            mRanges.Add(new KeyValuePair<long, long>(leftTime, rightTime));
            mCurrent = mRanges.Count - 1;
            if (mMainControl != null)
                mMainControl.UpdateRedoUndoButtonStates();
        }

        internal void Reset()
        {
            mRanges.Clear();
            mCurrent = -1;
        }

        internal bool CanUndo()
        {
            // Undo needs an earlier entry, so a single recorded range cannot be undone.
            return mCurrent > 0;
        }

        internal bool CanRedo()
        {
            return mCurrent >= 0 && mCurrent < mRanges.Count - 1;
        }

        internal void Undo()
        {
            if (!CanUndo())
                return;
            mCurrent--;
            Show();
        }

        internal void Redo()
        {
            if (!CanRedo())
                return;
            mCurrent++;
            Show();
        }

        private void Show()
        {
            if (mMainControl != null)
                mMainControl.DisplayRange(mRanges[mCurrent].Key, mRanges[mCurrent].Value);
        }
    }
}
