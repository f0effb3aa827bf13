/*
 * Changes how one grid cell is painted, from inside a custom-draw handler. First it forces the
 * cell's editor into the disabled state. Then, for cells that are read-only by content, it picks a
 * grey fore colour from the selection and focus state.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace Vector.Common.DevExpress
{
    public partial class XtraGridGeneralService
    {
        /// <summary>
        /// Paints a read-only cell as inactive: its editor is drawn disabled, and a cell read-only by its content
        /// gets grey text (dark grey in a selected row of an unfocused grid), as the tree list and vertical grid
        /// services do.
        /// </summary>
        public void CustomDrawCellReadOnlyInactiveState(RowCellCustomDrawEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            // These guards skip column-less, invalid-row and appearance-less draws without
            // painting anything.
            if (e.Column == null)
                return;

            if (!mGridView.IsValidRowHandle(e.RowHandle))
                return;

            if (e.Appearance == null)
                return;

            BaseEditViewInfo viewInfo = GetViewInfo(e);
            if (viewInfo != null && (isReadOnlyAtAll || isReadOnlyByCellContent))
            {
                // The first matching type wins, so button editors take the overridden-state path
                // and not the plain State path of text editors.
                if (viewInfo is ButtonEditViewInfo buttonEditViewInfo)
                {
                    buttonEditViewInfo.AllowOverridedState = true;
                    buttonEditViewInfo.OverridedState = ObjectState.Disabled;
                }
                else if (viewInfo is TextEditViewInfo textEditViewInfo)
                {
                    textEditViewInfo.State = ObjectState.Disabled;
                }
                else if (viewInfo is TrackBarViewInfo || viewInfo is CheckEditViewInfo)
                {
                    viewInfo.AllowOverridedState = true;
                    viewInfo.OverridedState = ObjectState.Disabled;
                    // The view info is recalculated so the overridden state reaches the painted
                    // parts of track bars and check boxes.
                    viewInfo.CalcViewInfo(e.Graphics);
                }
            }

            // A cell that is only read-only at all keeps its normal colours; only its editor looks
            // disabled.
            if (!isReadOnlyByCellContent)
                return;

            bool selected = mGridView.IsRowSelected(e.RowHandle);
            // In a selected row of a focused grid, or while an editor is open, only the focused
            // cell is greyed; the other cells keep the selection colours.
            if (selected && (mGridView.GridControl.Focused || mGridView.ActiveEditor != null))
            {
                if (mGridView.FocusedColumn == e.Column && mGridView.FocusedRowHandle == e.RowHandle)
                    e.Appearance.ForeColor = SystemColors.GrayText;
                return;
            }

            if (selected)
            {
                e.Appearance.ForeColor = SystemColors.ControlDarkDark;
                return;
            }

            e.Appearance.ForeColor = SystemColors.GrayText;
        }
    }
}
