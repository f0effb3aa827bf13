// Stand-in for DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags (third-party DevExpress).
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    [Flags]
    public enum ScrollStyleFlags
    {
        None = 0,
        LiveVertScroll = 1,
        LiveHorzScroll = 2
    }
}
