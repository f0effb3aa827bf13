using System;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Raised while an item is dragged over the send list. It carries the grid hit under the cursor and
/// the hash code of the source data source, so handlers can tell where the drag came from.
/// </summary>
public class ItemDragOverSendListItemEventArgs : EventArgs
{
    private GridHitInfo mHitInfo;
    private DragEventArgs mDragEventArgs;

    internal Int32 DatasourceHashCode 
    { 
        get; 
        private set; 
    }

    /// <summary>
    /// Provides the drop target of the drop action.
    /// </summary>
    public GridHitInfo HitInfo 
    { 
        get 
        {
            return mHitInfo;
        } 
    }

    /// <summary>
    /// Provides further arguments for the drag over event.
    /// </summary>
    public DragEventArgs DragArgs 
    { 
        get 
        {
            return mDragEventArgs; 
        } 
    }

    /// <summary>
    /// Constructor of the SendItem drag over event arguments.
    /// </summary>
    /// <param name="hitInfo">Hit Info containing the view containing the drag candidate.</param>
    /// <param name="eventArgs">The basic event arguments.</param>
    internal ItemDragOverSendListItemEventArgs(GridHitInfo hitInfo, DragEventArgs eventArgs, Int32 datasourceHashcode)
    {
        this.mHitInfo = hitInfo;
        this.mDragEventArgs = eventArgs;
        DatasourceHashCode = datasourceHashcode;
    }
}
