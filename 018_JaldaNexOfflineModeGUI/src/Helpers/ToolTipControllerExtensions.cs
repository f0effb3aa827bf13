using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    ///     Useful extension methods for <see cref="ToolTipController" />
    /// </summary>
    public static class ToolTipControllerExtensions
    {
        /// <summary>
        ///     Sets a conditional tool tip action for a specific column cells
        /// </summary>
        /// <typeparam name="TItem">Items type of source data collection</typeparam>
        /// <param name="toolTipController">ToolTipController ext.</param>
        /// <param name="gridView">GridView to which to assign a conditional tool tip action</param>
        /// <param name="condition">Condition for when the tool tip shall be visible</param>
        /// <param name="toolTipText">Tool tip text content</param>
        /// <param name="columnIndex">Index of the column for which to show the tool tip</param>
        public static void SetConditionalCellToolTip<TItem>(this ToolTipController toolTipController,
            GridView gridView, Predicate<TItem> condition, string toolTipText, int columnIndex = 0) where TItem : class
        {
            if (toolTipController == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => toolTipController));
            }

            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }

            if (condition == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => condition));
            }

            if (toolTipText == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => toolTipText));
            }

            // Every call adds another handler and none is ever removed, so calling this twice for
            // the same view gives two competing handlers.
            toolTipController.GetActiveObjectInfo += (s, e) =>
            {
                // A null Info means no earlier handler has claimed this position, so the first
                // matching registration wins.
                if (e.Info == null && e.SelectedControl == gridView.GridControl)
                {
                    var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);

                    // AbsoluteIndex counts all columns, including hidden ones, not the visible
                    // position.
                    if (hitInfo.InRowCell && hitInfo.Column.AbsoluteIndex == columnIndex)
                    {
                        // Group rows and rows of another type fail the cast to TItem and get no
                        // tool tip.
                        var row = gridView.GetRow(hitInfo.RowHandle) as TItem;

                        if (row != null && condition(row))
                        {
                            // The object key identifies the cell, so the tool tip is refreshed
                            // when the mouse moves to another row or column.
                            string rowCellInfo = hitInfo.RowHandle + " - " + hitInfo.Column.ToString();
                            string text = toolTipText;
                            e.Info = new ToolTipControlInfo(rowCellInfo, text);
                        }
                    }
                }
            };
        }

        /// <summary>
        ///     Sets a conditional tool tip action for a specific column cells
        /// </summary>
        /// <typeparam name="TItem">Items type of source data collection</typeparam>
        /// <param name="toolTipController">ToolTipController ext.</param>
        /// <param name="gridView">TreeList to which to assign a conditional tool tip action</param>
        /// <param name="condition">Condition for when the tool tip shall be visible</param>
        /// <param name="toolTipText">Tool tip text content</param>
        /// <param name="columnIndex">Index of the column for which to show the tool tip</param>
        public static void SetConditionalCellToolTip<TItem>(this ToolTipController toolTipController,
            TreeList gridView, Predicate<TItem> condition, string toolTipText, int columnIndex = 0) where TItem : class
        {
            if (toolTipController == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => toolTipController));
            }

            if (gridView == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => gridView));
            }

            if (condition == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => condition));
            }

            if (toolTipText == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => toolTipText));
            }

            toolTipController.GetActiveObjectInfo += (s, e) =>
            {
                // Here the tree list itself is the hovered control, unlike the grid case, where
                // the GridControl hosts the view.
                if (e.Info == null && e.SelectedControl == gridView)
                {
                    TreeListHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);

                    if (hitInfo.HitInfoType == HitInfoType.Cell && hitInfo.Column.AbsoluteIndex == columnIndex)
                    {
                        // Nodes whose record is not a TItem are skipped before the condition runs.
                        var row = gridView.GetDataRecordByNode(hitInfo.Node) as TItem;

                        if (row != null && condition(row))
                        {
                            // The node index is unique only among its siblings, so cells in
                            // different branches can share a key.
                            string rowCellInfo = gridView.GetNodeIndex(hitInfo.Node) + " - " + hitInfo.Column.ToString();
                            string text = toolTipText;
                            e.Info = new ToolTipControlInfo(rowCellInfo, text);
                        }
                    }
                }
            };
        }
    }
}
