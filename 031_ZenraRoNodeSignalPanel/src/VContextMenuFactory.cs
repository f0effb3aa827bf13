/*
 * Context menu attached to the grid that holds no items of its own and picks a type-specific menu
 * when it opens. The focused row's type decides which: messages, signals and receive nodes each
 * get their own menu, built from the current multi-selection. The new menu is shown at this
 * strip's location. Rows of other types, a negative row handle or an empty selection show nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;

namespace ZenraRo.NodeSignalPanel
{
    internal class VContextMenuFactory : ContextMenuStrip
    {
        private IView mParentView;

        public VContextMenuFactory (IView parentView)
        {
            mParentView = parentView;
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            // SourceControl is the control the menu was opened on. The focused view may be a
            // detail view, which is why the row is taken from it rather than from the main view.
            GridControl gridControl = SourceControl as GridControl;
            if (gridControl != null)
            {
                GridView view = gridControl.FocusedView as GridView;
                if (view != null)
                {
                    // Negative handles are not data rows, so they are skipped.
                    if (view.FocusedRowHandle >= 0)
                    {
                        // get focused row
                        Object focusedRow = view.GetRow(view.FocusedRowHandle);
                        if (focusedRow != null)
                        {
                            // Messages
                            if (focusedRow is VMessage)
                            {
                                // The selection is read from the parent view's GridControl, not
                                // from the focused view, so the row type only chooses which helper
                                // collects it.
                                List<IData> selection = VUtilFunctions.Instance.GetSelectedMessageList(mParentView.GridControl);
                                if ((selection != null) && (selection.Count > 0))
                                {
                                    VContextMenuMessage menu = new VContextMenuMessage(selection, mParentView);
                                    menu.Show(this.Location.X, this.Location.Y);
                                }
                            }

                            // Signals
                            else if (focusedRow is VSignal)
                            {
                                List<IData> selection = VUtilFunctions.Instance.GetSelectedSignalList(mParentView.GridControl);
                                if ((selection != null) && (selection.Count > 0))
                                {
                                    VContextMenuSignal menu = new VContextMenuSignal(selection, mParentView);
                                    menu.Show(this.Location.X, this.Location.Y);
                                }
                            }

                            // Nodes
                            else if (focusedRow is VRxNode)
                            {
                                List<IData> selection = VUtilFunctions.Instance.GetSelectedNodeList(mParentView.GridControl);
                                if ((selection != null) && (selection.Count > 0))
                                {
                                    VContextMenuNode menu = new VContextMenuNode(selection, mParentView);
                                    menu.Show(this.Location.X, this.Location.Y);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
