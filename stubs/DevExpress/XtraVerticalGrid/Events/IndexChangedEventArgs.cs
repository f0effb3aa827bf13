// Stand-in for DevExpress.XtraVerticalGrid.Events.IndexChangedEventArgs (third-party DevExpress).
using System;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class IndexChangedEventArgs : EventArgs
    {
        public IndexChangedEventArgs(int newIndex, int oldIndex)
        {
            NewIndex = newIndex;
            OldIndex = oldIndex;
        }

        public int NewIndex { get; }
        public int OldIndex { get; }
    }
}
