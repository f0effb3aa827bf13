// Stand-in for DevExpress.XtraEditors.SplitGroupPanelCollapsedEventArgs (third-party DevExpress): a split panel was
// collapsed or expanded.
using System;

namespace DevExpress.XtraEditors
{
    public class SplitGroupPanelCollapsedEventArgs : EventArgs
    {
        public SplitGroupPanelCollapsedEventArgs(SplitGroupPanel panel, bool collapsed)
        {
            Panel = panel;
            Collapsed = collapsed;
        }

        public SplitGroupPanel Panel { get; }
        public bool Collapsed { get; }
    }
}
