/*
 * Edits the Y-axis layout of a signal display in a DevExpress grid, where each signal either has
 * its own axis or shares a common axis with other signals under a group row. SetData flattens
 * SignalsYAxisDataNet into mList, a list of SignalsPresenter rows ordered by GroupOrder then
 * RowOrder. GetData walks mList in list order to rebuild the groups, so a common-axis group row
 * must come before its member rows in the list. Once SetGroupOrder is called the grid groups rows
 * by GroupOrder, and within a common-axis grid group the first child can be the group's own
 * presenter row, which the row-handle helpers skip or subtract. GroupingUtils drives
 * drag-and-drop, selection and the axis menu actions through the IGroupingPresenterListHost
 * members, and most edits end in ValidateInput, which checks min/max and the expand percentage and
 * sends errors to the grid cells and the error provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Vector.Common.DevExpress;
using Vector.Common.Forms;
using Vector.ValidationFramework;
using JaldaNex.Graphic.GroupingHelper;
using JaldaNex.Graphic.GUI;
using JaldaNex.Graphic.Properties;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// the page for the YAxis groups and signals
    /// </summary>
    public class SignalsYAxisPage : ConfigurationPageView, IGroupingPresenterListHost
    {
        #region Constants
        private const int          OSC_YTICDIST = 23;             // minimal distance between two vertical tics
        #endregion

        #region Members

        /// <summary>
        /// the list of symbols and groups
        /// </summary>
        private BindingList<SignalsPresenter> mList = new BindingList<SignalsPresenter>();

        /// <summary>
        /// the controller
        /// </summary>
        private SignalsYAxisPageController mController;

        /// <summary>
        /// the general grid utility which offers functionality that is
        /// used to configure behaviour-aspects of a grid control common to all
        /// configuration dialogs of CANalyzer components
        /// </summary>
        private XtraGridGeneralService mGridService;

        /// <summary>
        /// the grid utility which offers functionality that is
        /// used to navigate and edit the symbols in the list
        /// </summary>
        private XtraGridKeyboardNavigationService mKeyboardNavigationService;

        /// <summary>
        /// the grid utility which offers functionality that is
        /// used to edit multiple rows at once in the list
        /// </summary>
        private XtraGridMultiSelectEditService mMultiSelectEditService;

        /// <summary>
        /// the grouping utility for the axis groups
        /// </summary>
        private GroupingUtils mGroupingUtils;

        /// <summary>
        /// the x axis mode
        /// </summary>
        private EnumXAxisMode mXAxisMode;

        /// <summary>
        /// gui validator
        /// </summary>
        private Vector.ValidationFramework.GUIValidator mGuiValidator = new Vector.ValidationFramework.GUIValidator();

        /// <summary>
        /// data to validate
        /// </summary>
        private ValidationData mValidateData = new ValidationData();

        /// <summary>
        /// for parsing and validating the expand percentage
        /// </summary>
        private Vector.ValidationFramework.VP_Int32 mRangeValueParser = new Vector.ValidationFramework.VP_Int32(1, 100);
        #endregion

        #region Construction
        /// <summary>
        /// constructs the page for symbols and groups
        /// </summary>
        /// <param name="controller">the controller</param>
        public SignalsYAxisPage(SignalsYAxisPageController controller)
        {
            mController = controller;
            InitializeComponent();

            // GroupingUtils and the three grid services all wrap mGridView, so they can only be
            // built after InitializeComponent has created it.
            mGroupingUtils = new GroupingUtils(this, mGridView, true);
            
            // initialize control utilities for GridView
            mGridService = new XtraGridGeneralService(mGridView);
            mKeyboardNavigationService = new XtraGridKeyboardNavigationService(mGridView);
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridView, mColActive, mColMin, mColMax);
            // Child rows are indented by a third of the check-box column width; with integer
            // division a width of 20 gives an indent of 6 pixels.
            mGridView.LevelIndent = mColActive.Width / 3;

            // Format errors, such as a non-numeric expand percentage, are shown through
            // mErrorProvider next to the offending control.
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, mErrorProvider);

            // create tooltip
            mGridControl.ToolTipController = new XtraToolTipController();
            // A new controller is assigned here and ShowTooltip is attached to it; this instance,
            // not mXtraToolTipController, is the one that raises GetActiveObjectInfo for the grid.
            mGridControl.ToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ShowTooltip);
        }
        #endregion

        #region Internal data access

        /// <summary>
        /// sets internal data to a dataset
        /// </summary>
        /// <param name="data">the dataset to use</param>
        internal void SetData(SignalsYAxisDataNet data)
        {
            // The list is cleared and rebound and every axis group in GroupingUtils is dropped, so
            // a second SetData call replaces the whole view rather than merging into it.
            mList.Clear();
            mGridControl.DataSource = mList;
            mGroupingUtils.ClearAxisGroups();

            // groupOrder grows once per input group and rowOrder once per row, and the grid sorts
            // by GroupOrder then RowOrder. For groups [single A, common G{B, C}, single D] the
            // rows get A(0,0), G(1,1), B(1,2), C(1,3), D(2,4).
            int groupOrder = 0;
            int rowOrder = 0;
            // Only the first single-axis signal can become the X signal, and only in XY display
            // mode; the flag is cleared once used. SetXAxisMode therefore has to be called before
            // SetData for the X signal to be marked.
            bool xAxisSet = true;

            foreach (SignalsGroupNet group in data.Groups)
            {
                // A single-axis group is shown as one row for its first signal and joins the
                // shared axis group 0, which IsSingleAxisRow uses to recognise single-axis rows.
                if (group.SingleAxis)
                {
                    AxisGroup axisGroup = mGroupingUtils.GetAxisGroup(0);
                    SignalsPresenter presenter = new SignalsPresenter(this, group.Signals[0]);

                    presenter.YAxisCaption = group.YAxisCaption;
                    presenter.GroupOrder = groupOrder;
                    presenter.RowOrder = rowOrder++;
                    presenter.AxisGroup = axisGroup;

                    if (xAxisSet && mXAxisMode == EnumXAxisMode.eXYDisplay)
                    {
                        presenter.IsXSignal = true;
                        xAxisSet = false;
                    }
                    else
                    {
                        presenter.IsXSignal = false;
                    }

                    mList.Add(presenter);
                    // The subscription lets OnMovedToSingleAxis restore shown values and the
                    // caption when this presenter reports that it was moved to a single axis.
                    presenter.MovedToSingleAxis += OnMovedToSingleAxis;
                }
                else
                {
                    // A common-axis group gets its own AxisGroup with the stored name and color;
                    // the stored Win32 color value is converted to a Color.
                    AxisGroup newAxisGroup = new AxisGroup();
                    newAxisGroup.Name = group.Name;
                    newAxisGroup.Color = ColorTranslator.FromWin32(group.Color);
                    mGroupingUtils.AddAxisGroup(newAxisGroup);

                    // The group presenter is added before its member rows, which is the list order
                    // GetData relies on to attach the members to this group.
                    SignalsPresenter parentPresenter = new SignalsPresenter(this, group);
                    parentPresenter.AxisGroup = newAxisGroup;
                    parentPresenter.GroupOrder = groupOrder;
                    parentPresenter.RowOrder = rowOrder++;
                    mList.Add(parentPresenter);

                    foreach (SignalNet childSignal in group.Signals)
                    {
                        SignalsPresenter childPresenter = new SignalsPresenter(this, childSignal);
                        childPresenter.GroupOrder = groupOrder;
                        childPresenter.RowOrder = rowOrder++;
                        childPresenter.AxisGroup = newAxisGroup;
                        // Member rows hide their own values; min and max for a common axis are
                        // edited on the group row and copied down to its members.
                        childPresenter.ShowValues = false;
                        childPresenter.MovedToSingleAxis += OnMovedToSingleAxis;
                        mList.Add(childPresenter);
                    }
                }

                groupOrder++;
            }

            // Once all rows exist the grouping list is reordered and the common-axis state
            // checked, then the grid is refreshed so sorting by the new order values takes effect.
            mGroupingUtils.ReorderGroupingList();
            mGroupingUtils.CheckCommonAxis();

            mGridView.RefreshData();

            mChkExpandYRange.Checked = data.ExpandYRange;
            mTxtExpandPercentage.Text = data.ExpandByPercentage.ToString();
            // Assigning Checked raises CheckedChanged only when the value actually changes, so the
            // handler is called directly to sync the text box's enabled state and run validation
            // in every case.
            chkExpandYRange_CheckedChanged(null, null);

            ValidateInput();
        }

        /// <summary>
        /// obtains internal data from controls
        /// </summary>
        /// <param name="data">the data set to update</param>
        internal void GetData(ref SignalsYAxisDataNet data)
        {
            // currentGroup holds the last group opened, so member rows that follow a group row in
            // mList are appended to it.
            SignalsGroupNet currentGroup = null;

            // Groups are rebuilt from scratch in mList order, which is data-source order rather
            // than the sorted order shown in the grid.
            data.Groups.Clear();

            foreach (SignalsPresenter presenter in mList)
            {
                if (presenter.IsGroup)
                {
                    // The group presenter wraps the SignalsGroupNet itself, so that object is
                    // reused with its member list emptied and then refilled from the rows that
                    // follow.
                    currentGroup = presenter.Signal as SignalsGroupNet;
                    currentGroup.Signals.Clear();
                    data.Groups.Add(currentGroup);
                }
                else if (IsSingleAxisRow(presenter))
                {
                    // Each single-axis row becomes a new one-signal group that carries the row's
                    // color, min, max and caption.
                    currentGroup = new SignalsGroupNet(true);
                    currentGroup.Signals.Clear();
                    currentGroup.Signals.Add(presenter.Signal);
                    currentGroup.Color = ColorTranslator.ToWin32(presenter.SignalColor);
                    currentGroup.Min = presenter.Signal.Min;
                    currentGroup.Max = presenter.Signal.Max;
                    currentGroup.YAxisCaption = presenter.YAxisCaption;
                    data.Groups.Add(currentGroup);
                }
                else if (currentGroup != null)
                {
                    // Member rows met while currentGroup is still null are not written back.
                    currentGroup.Signals.Add(presenter.Signal);
                }
            }

            data.ExpandYRange = mChkExpandYRange.Checked;
            int result;
            // If the percentage text does not parse as an integer, data keeps its previous
            // ExpandByPercentage; ValidateInput reports the format error separately while the
            // option is checked.
            if (Int32.TryParse(mTxtExpandPercentage.Text, out result))
            {
                data.ExpandByPercentage = result;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sets the x axis mode
        /// </summary>
        /// <param name="mode">mode</param>
        public void SetXAxisMode(EnumXAxisMode mode)
        {
            // The mode is only stored here; it takes effect on the next SetData call, where it
            // decides whether the first single-axis signal becomes the X signal.
            mXAxisMode = mode;
        }

        #endregion

        #region XtraGrid event handler GridControl

        private void mGridControl_Load(object sender, EventArgs e)
        {
            // The shared grid appearance is applied once the grid control has loaded.
            mGridService.InitAppearance();
        }

        /// <summary>
        /// Handle custom drawing of group rows
        /// </summary>
        private void mGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // GroupingUtils handles the drawing first; a non-empty group text then gets the
            // common-axis suffix appended, and an empty one is left as it is.
            mGroupingUtils.CustomDrawGroupRow(sender, e);

            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info!= null && info.GroupText != "")
            {
                info.GroupText += StringResources.CommonAxis;
            }
        }

        /// <summary>
        /// Overrides the editor in the grid (e.g. special color picking editor)
        /// </summary>
        private void mGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the check-box column is swapped: for the X signal the read-only image combo box
            // replaces the check box, so that row shows an image there instead of an editable
            // Active flag.
            if (e.Column == mColActive)
            {
                int dataSourceIndex = ((GridView)sender).GetDataSourceRowIndex(e.RowHandle);

                // The data-source index is range-checked because group rows and other handles can
                // map to indexes outside mList.
                if (dataSourceIndex >= 0 && dataSourceIndex < mList.Count)
                {
                    SignalsPresenter presenter = mList[dataSourceIndex];
                    if (presenter.IsXSignal)
                    {
                        e.RepositoryItem = mRepItemImageComboBox;
                    }
                }
            }
        }

        /// <summary>
        /// Reset the focused column, if the grid view looses focus
        /// </summary>
        private void mGridControl_Leave(object sender, EventArgs e)
        {
            // Clearing the focused column when the grid loses focus leaves no cell focused while
            // another control is active.
            mGridView.FocusedColumn = null;
        }

        /// <summary>
        /// Opens the context menu for a multiselcted row, eg. when right cicking a non selected cell
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
        private void mGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The menu state is derived from every selected row, not only the one that was
            // clicked.
            int[] indexes = mGridView.GetSelectedRows();

            bool groupSelected = false;
            bool commonAxisGroupSelected = false;
            bool singleAxisGroupSelected = false;
            bool singleAxisSelected = false;
            bool commonAxisSelected = false;
            bool xAxisSelected = false;
            int singleSelectCount = 0;
            int multiSelectCount = 0;

            foreach (int rowHandle in indexes)
            {
                // Negative handles are grid group rows; the first data row under the group is
                // looked up, and its axis group decides whether a single-axis or a common-axis
                // group was selected.
                if (rowHandle < 0)
                {
                    groupSelected = true;
                    int dataIndex = mGridView.GetDataRowHandleByGroupRowHandle(rowHandle);
                    if (dataIndex >= 0)
                    {
                        // The data row handle is used directly as an index into mList.
                        GroupingPresenter presenter = mList[dataIndex];
                        singleAxisGroupSelected |= presenter.AxisGroup.IsSingleAxis;
                        commonAxisGroupSelected |= !presenter.AxisGroup.IsSingleAxis;
                    }
                }
                else
                {
                    SignalsPresenter selected = mGridView.GetRow(rowHandle) as SignalsPresenter;

                    // Group presenter rows and single-axis rows count towards singleSelectCount,
                    // which enables Equate; non-X single-axis rows and common-axis member rows
                    // count towards multiSelectCount, which enables Create axis.
                    if (selected.IsGroup)
                    {
                        groupSelected = true;
                        singleAxisGroupSelected |= selected.AxisGroup.IsSingleAxis;
                        commonAxisGroupSelected |= !selected.AxisGroup.IsSingleAxis;
                        singleSelectCount++;
                    }
                    else if (IsSingleAxisRow(selected))
                    {
                        singleAxisSelected = true;
                        singleSelectCount++;

                        if (selected.IsXSignal)
                        {
                            xAxisSelected = true;
                        }
                        else
                        {
                            multiSelectCount++;
                        }
                    }
                    else
                    {
                        commonAxisSelected = true;
                        multiSelectCount++;
                    }
                }
            }

            // Example: selecting two non-X single-axis rows gives singleSelectCount 2 and
            // multiSelectCount 2, so Equate and Create axis are both enabled; adding a group row
            // or the X signal row to the selection disables Create axis.
            mDefaultMenuItem.Visible = singleAxisSelected || commonAxisSelected;
            mEquateMenuItem.Enabled = singleSelectCount > 1;
            mCreateAxisMenuItem.Enabled = !groupSelected && multiSelectCount > 1 && !xAxisSelected;
            mRemoveAxisMenuItem.Visible = commonAxisGroupSelected || commonAxisSelected;
            mRemoveFromAxisMenuItem.Visible = commonAxisSelected;

            // The shared grid service handles the rest of the popup after the items are
            // configured.
            mGridService.PopupMenuShowing(e);
        }

        /// <summary>
        /// Handles key press for showing editor (e.g. activating cells which are readonly by default)
        /// </summary>
        private void mGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = (GridView)sender;
            SignalsPresenter row = view.GetRow(view.FocusedRowHandle) as SignalsPresenter;

            // Rows flagged Invalid never open an editor; for other rows the grid service decides,
            // using the two read-only predicates.
            if (row.Invalid)
            {
                e.Cancel = true;
                return;
            }

            mGridService.ShowingEditor(e, row, view.FocusedColumn, IsCellReadOnlyAtAll, IsCellReadOnlyByCellContent);
        }

        /// <summary>
        /// Handles a column focus change.
        /// Post editor is necessary on focus lost as editor cells will otherwise lose
        /// their changes without the OnValueChanged being posted.
        /// </summary>
        private void mGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            mGridService.FocusedColumnChanged(e);
        }

        /// <summary>
        /// Handles a row focus change.
        /// Post editor is necessary on focus lost as editor cells will otherwise lose
        /// their changes without the OnValueChanged being posted.
        /// </summary>
        private void mGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            mGridService.FocusedRowChanged(e);
        }

        /// <summary>
        /// Initate multi row selection and keep track of which rows are selected.
        /// </summary>
        private void mGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Each helper sees the press, in order: the general service, then multi-select
            // tracking, then GroupingUtils.
            mGridService.MouseDown(e);
            mMultiSelectEditService.MouseDown(e);
            mGroupingUtils.MouseDown(sender, e);
        }

        /// <summary>
        /// Mouse-up on the view goes to multi-select tracking, while mouse-up on the grid control
        /// goes to GroupingUtils.
        /// </summary>
        private void mGridView_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }

        private void mGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            mGroupingUtils.MouseUp(sender, e);
        }

        /// <summary>
        /// Shows an error image inside a cells that are flagged as invalid by the validation framework.
        /// </summary>
        private void mGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Error icons come from the validator's cell mapping, keyed by column and data-source
            // index as stored by ValidateInput; the grid service then draws the cell using the
            // read-only predicates.
            if (mGuiValidator != null)
            {
                mGuiValidator.Grid.DisplayError(e.Column, mGridView.GetDataSourceRowIndex(e.RowHandle), e);
            }

            mGridService.CustomDrawCell<SignalsPresenter>(e, IsCellReadOnlyAtAll, IsCellReadOnlyByCellContent);
        }

        /// <summary>
        /// Some cells can be multiselected. So we deal with this situation here.
        /// </summary>
        private void mGridView_ShownEditor(object sender, EventArgs e)
        {
            mKeyboardNavigationService.GridViewShownEditor();
        }

        /// <summary>
        /// Handles keyEvents which are send to the gridControl instead of the editor itself.
        /// This is necesssary especially for the repository item check edit cell. 
        /// </summary>
        private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlProcessGridKey(e);
        }

        /// <summary>
        ///  Handles keyEvents which are send to the gridControl AND the editor itself.
        /// </summary>
        private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }

        private void mRepItemColorEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // No text is shown in the color cells, only the editor's own color display.
            e.DisplayText = string.Empty;
        }

        private void mGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // A dragged column may not be dropped at positions 0 to 2, which keeps the first three
            // columns (check box, color and signal name) in place.
            GridColumn dragColumn = e.DragObject as GridColumn;
            if (dragColumn != null && e.DropInfo.Index < 3)
            {
                e.DropInfo.Valid = false;
            }
        }

        private void mRepItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Posting the check-box value at once writes it to the presenter, and RefreshData
            // redraws the grid from mList.
            mGridView.PostEditor();
            mGridView.RefreshData();
        }

        private void chkExpandYRange_CheckedChanged(object sender, EventArgs e)
        {
            // The percentage is editable only while expanding is enabled; ValidateInput also skips
            // it when unchecked, so an invalid value there stops counting as an error.
            mTxtExpandPercentage.Enabled = mChkExpandYRange.Checked;
            ValidateInput();
        }

        private void mGridView_GroupRowCollapsing(object sender, RowAllowEventArgs e)
        {
            // Groups can never be collapsed, keeping every member row visible; InitializeComponent
            // also hides the expand buttons and auto-expands groups.
            e.Allow = false;
        }

        #endregion

        #region ONC_MENU_EIN_AUSBLENDEN
        /// <summary>
        /// Each axis menu action changes the grouping through GroupingUtils and then revalidates,
        /// because group and single-axis rows bring their own min/max into the check.
        /// </summary>
        private void mCreateAxisMenuItem_Click(object sender, EventArgs e)
        {
            mGroupingUtils.GroupSelectedSignals(true);
             ValidateInput();
        }

        private void mRemoveAxisMenuItem_Click(object sender, EventArgs e)
        {
            mGroupingUtils.RemoveSelectedGroup();
            ValidateInput();
        }
        private void mRemoveFromAxisMenuItem_Click(object sender, EventArgs e)
        {
            mGroupingUtils.RemoveSelectedSignalsFromGroup();
            ValidateInput();
        }

        private void mAxisMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem senderItem = sender as ToolStripMenuItem;
            if (senderItem == null)
            {
                return;
            }

            // The clicked item's Tag must hold a boxed int, which is passed as the target group
            // index; senders that are not menu items leave at the null check.
            mGroupingUtils.AddSelectedSignalsToGroup((int)senderItem.Tag);
             ValidateInput();
        }

        private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only non-group signal rows are reset to their signal's default min and max; a null
            // selection leaves everything unchanged.
            List<GroupingPresenter> selectedPresenters = mGroupingUtils.GetSelectedSignalsWithoutGroup(true);

            if (selectedPresenters == null)
            {
                return;
            }

            foreach (GroupingPresenter presenter in selectedPresenters)
            {
                SignalsPresenter signalPresenter = presenter as SignalsPresenter;

                if (signalPresenter != null && !signalPresenter.IsGroup)
                {
                    signalPresenter.SetMinMax(signalPresenter.Signal.DefaultMin, signalPresenter.Signal.DefaultMax);
                }
            }

            mGridView.RefreshData();
            ValidateInput();
        }

        private void egarriVoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Attached to the Equate menu item. The focused row supplies the min and max copied to
            // every selected active row; a negative focused handle, such as a grid group row,
            // returns early.
            if (mGridView.FocusedRowHandle < 0 || mGridView.FocusedRowHandle > mGridView.RowCount)
            {
                return;
            }

            SignalsPresenter actPresenter = mGridView.GetRow(mGridView.FocusedRowHandle) as SignalsPresenter;
            List<GroupingPresenter> selectedPresenters = mGroupingUtils.GetSelectedSignalsWithoutGroup(true);

            if (selectedPresenters == null)
            {
                return;
            }

            foreach (GroupingPresenter presenter in selectedPresenters)
            {
                SignalsPresenter signalPresenter = presenter as SignalsPresenter;
                if (signalPresenter != null && signalPresenter.Active)
                {
                    signalPresenter.SetMinMax(actPresenter.Signal.Min, actPresenter.Signal.Max);
                }
            }

            mGridView.RefreshData();
            ValidateInput();
        }

        #endregion

        #region XtraGrid event handler GridView

        private void mGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Group rows and out-of-range handles are ignored; the row handle is compared with
            // mList.Count as if it were a list index.
            if (e.RowHandle < 0 || e.RowHandle >= mList.Count)
            {
                return;
            }

            SignalsPresenter selectedPresenter = mGridView.GetRow(e.RowHandle) as SignalsPresenter;

            // Edits on signal rows go to the multi-select service, which the constructor set up
            // for the Active, Min and Max columns.
            if (!selectedPresenter.IsGroup)
            {
                mMultiSelectEditService.CellValueChanged(e);
            }
            else
            {
                // An edit on a group presenter row is copied to the other members of its grid
                // group. Child 0 is the group row itself, so the loop starts at 1: for children
                // [G, B, C] it gives B and C the Active flag and min/max of G.
                int groupRowHandle = mGridView.GetParentRowHandle(e.RowHandle);
                for (int i = 1; i < mGridView.GetChildRowCount(groupRowHandle); i++)
                {
                    int childRowIndex = mGridView.GetDataSourceRowIndex(mGridView.GetChildRowHandle(groupRowHandle, i));
                    SignalsPresenter presenter = mList[childRowIndex];
                    presenter.Signal.Active = selectedPresenter.Signal.Active;
                    presenter.SetMinMax(selectedPresenter.Signal.Min, selectedPresenter.Signal.Max);
                }

                mGridView.RefreshRow(groupRowHandle);
            }

            ValidateInput();
        }

        #endregion

        #region XtraGrid event handler RepositoryItemTextEdit

        private void mRepItemColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            mGridView.PostEditor();
        }

        private void mRepItemCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            mGridView.PostEditor();
        }

        #endregion

        #region XtraGrid methods

        /// <summary>
        /// Sets the display text for the signal column.
        /// </summary>
        private void mGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Group presenter rows show their name followed by the common-axis suffix; all other
            // rows keep the default text.
            if (e.Column == mColSignalname)
            {
                int rowHandle = mGridView.GetRowHandle(e.ListSourceRowIndex);

                SignalsPresenter presenter = mGridView.GetRow(rowHandle) as SignalsPresenter;
                if (presenter != null && presenter.IsGroup)
                {
                    e.DisplayText = presenter.SignalName + StringResources.CommonAxis;
                }
            }
        }
        #endregion

        #region Drag and Drop

        private void mGridControl_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are handled by GroupingUtils as internal moves and then revalidated, because
            // rows may have changed axis groups.
            mGroupingUtils.InternalDragDrop(sender, e, false, 0);
            ValidateInput();
        }

        private void mGridControl_DragLeave(object sender, EventArgs e)
        {
            mGroupingUtils.DragLeave(sender, e);
        }

        private void mGridControl_DragOver(object sender, DragEventArgs e)
        {
            mGroupingUtils.InternalDragOver(sender, e);
        }

        #endregion

        #region XtraGrid one level indent & group lines

        private void mGridControl_Paint(object sender, PaintEventArgs e)
        {
            // Painting, selection changes, grouping end and mouse moves are all forwarded
            // unchanged to GroupingUtils.
            mGroupingUtils.Paint(sender, e);
        }

        private void mGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mGroupingUtils.SelectionChanged(sender, e);
        }

        private void mGridView_EndGrouping(object sender, EventArgs e)
        {
            mGroupingUtils.EndGrouping(sender, e);
        }

        private void mGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            mGroupingUtils.MouseMove(sender, e);
        }

        private bool IsSingleAxisRow(SignalsPresenter presenter)
        {
            // All single-axis rows share axis group 0, so membership is tested by reference
            // against that group.
            return presenter.AxisGroup == mGroupingUtils.GetAxisGroup(0);
        }

        #endregion

        #region XtraGrid aspects

        private bool IsCellReadOnlyAtAll(SignalsPresenter dataRecord, GridColumn column)
        {
            // The X signal's check-box cell is never editable, whatever its content.
            return dataRecord.IsXSignal && column == mColActive;
        }

        private bool IsCellReadOnlyByCellContent(SignalsPresenter dataRecord, GridColumn column)
        {
            // A cell is read-only when its row is invalid, or when it lies on a common-axis member
            // row after the third visible column; with the column order set in InitializeComponent
            // that covers Min, Max and the Y axis caption.
            bool cellReadOnly = dataRecord.Invalid;
            cellReadOnly |= !dataRecord.IsGroup && !IsSingleAxisRow(dataRecord) && column.VisibleIndex > 2;

            return cellReadOnly;
        }

        #endregion

        #region IGroupingPresenterListHost Members

        /// <summary>
        /// Gets the count of the signal presenters.
        /// </summary>
        public int PresenterCount
        {
            get { return mList.Count; }
        }

        /// <summary>
        /// The page stores this value without reading it itself.
        /// </summary>
        public bool LockSelectionChanged { get; set; }

        public bool ShowCommonAxisNamingDialog { get { return false; } }

        /// <summary>
        /// Gets a GroupingPresenter from the signal presenter list at given index.
        /// </summary>
        public GroupingPresenter GetPresenter(int index)
        {
            // Out-of-range indexes return null instead of throwing.
            if (index < 0 || index >= mList.Count)
            {
                return null;
            }

            return mList[index];
        }

        public void SetPresenter(GroupingPresenter presenter, int index)
        {
            if (index >= 0 && index < mList.Count)
            {
                // Indexes outside mList are ignored.
                mList[index] = presenter as SignalsPresenter;
            }
        }

        public void AddPresenter(GroupingPresenter presenter)
        {
            mList.Add(presenter as SignalsPresenter);
        }

        /// <summary>
        /// Initiates the client to group the list by the given column and sort it in the specified order.
        /// </summary>
        /// <param name="index">The column index.</param>
        /// <param name="sortOrder">The sort order.</param>
        public void SetGroupOrder(int index, ColumnSortOrder sortOrder)
        {
            // Making the GroupOrder column a grouping column turns each GroupOrder value into one
            // grid group, ordered as requested.
            mColGroupOrder.GroupIndex = index;
            mColGroupOrder.SortOrder = sortOrder;
        }

        private void OnMovedToSingleAxis(object sender, EventArgs e)
        {
            SignalsPresenter presenter = sender as SignalsPresenter;
            if (presenter == null)
            {
                return;
            }

            // A signal moved back to its own axis shows its values again and uses its own name as
            // the Y axis caption; the page then revalidates because this row's min/max now count.
            presenter.ShowValues = true;
            presenter.YAxisCaption = presenter.SignalName;
            ValidateInput();
        }

        public void MoveSignals(List<int> symbolIndexList, List<LegendAxisDataNet> targetAxisList)
        {
            foreach (SignalsPresenter presenter in mList)
            {
                // The arguments are not read; ShowValues is recomputed for every row so that only
                // single-axis rows and group rows show values.
                presenter.ShowValues = presenter.AxisGroup.IsSingleAxis || presenter.IsGroup;
            }
        }

        /// <summary>
        /// This methods checks if the given is the group row. 
        /// </summary>
        /// <param name="rowHandle">The row index.</param>
        /// <returns>True if the row a group row, false otherwise.</returns>
        public bool IsGroupRow(int rowHandle)
        {
            // check whether it is a group header row or not
            bool isGroupRow = rowHandle < 0 && rowHandle > Int32.MinValue;

            // A non-negative handle is treated as an mList index and counts as a group row when it
            // holds a group presenter; Int32.MinValue is excluded from the negative case above.
            if (!isGroupRow && rowHandle >= 0 && rowHandle < mList.Count)
            {
                isGroupRow = mList[rowHandle].IsGroup;
            }

            return isGroupRow;
        }

        /// <summary>
        /// This method checks if the row with the index given is the X signal
        /// </summary>
        /// <param name="rowHandle">index of row</param>
        /// <returns>True if the row is the X signal, false otherwise.</returns>
        public bool IsXSignalRow(int rowHandle)
        {
            // Negative handles other than Int32.MinValue are grid group rows and are answered from
            // their first real row; non-negative handles are read from mList directly.
            if (rowHandle < 0 && rowHandle > Int32.MinValue)
            {
                // get the first row handle of the group
                // if this row is the X signal then we don't have to check the other
                // signals in this group because the x-signal only occur alone
                int rowHandleFirstRow = GetFirstRowHandleInTheGroup(rowHandle);
                if (rowHandleFirstRow >= 0 && rowHandleFirstRow < mList.Count)
                {
                    SignalsPresenter presenter = mList[rowHandleFirstRow];
                    return presenter.IsXSignal;
                }
            }
            else if (rowHandle >= 0 && rowHandle < mList.Count)
            {
                return mList[rowHandle].IsXSignal;
            }

            return false;
        }
        /// <summary>
        /// Gets the parent row handle of the group.
        /// </summary>
        /// <param name="groupRowIndex">The index of the row inside the group.</param>
        /// <returns>The row handle of the group header row.</returns>
        public int GetGroupHeaderHandleOfGroup(int groupRowIndex)
        {
            int groupRowHandle = 0;

            // For a group presenter row the parent grid group row handle is returned; any other
            // value, including an existing group row handle, comes back unchanged.
            if (groupRowIndex >= 0 && mList[groupRowIndex].IsGroup)
            {
                groupRowHandle = mGridView.GetParentRowHandle(groupRowIndex);
            }
            else
            {
                groupRowHandle = groupRowIndex;
            }
            return groupRowHandle;
        }

        /// <summary>
        /// Returns the row handle of the first row in the specified group.
        /// </summary>
        /// <param name="rowIndex">The index of any row in the group.</param>
        /// <returns>The handle of the first row of the group (may be the group row itself).</returns>
        public int GetFirstRowHandleInTheGroup(int rowIndex)
        {
            // A data row is first mapped to its grid group row; a negative value already is one.
            if (rowIndex >= 0)
            {
                rowIndex = mGridView.GetParentRowHandle(rowIndex);
            }

            int highestRowHandle = mGridView.GetChildRowHandle(rowIndex, 0);

            // check if the first row is the invisible group header row
            if (IsGroupRow(highestRowHandle))
            {
                // Example: for a group whose children are [G, B, C] with G the group presenter
                // row, the handle of B is returned.
                return mGridView.GetChildRowHandle(rowIndex, 1);
            }

            return highestRowHandle;
        }

        /// <summary>
        /// Returns the row handle of the last row in the specified group.
        /// </summary>
        /// <param name="rowIndex">The index of any row in the group.</param>
        /// <returns>The handle of the last row of the group.</returns>
        public int GetLastRowHandleInTheGroup(int rowIndex)
        {
            if (rowIndex >= 0)
            {
                rowIndex = mGridView.GetParentRowHandle(rowIndex);
            }

            // This is the last child of the grid group; for [G, B, C] that is C.
            return mGridView.GetChildRowHandle(rowIndex, mGridView.GetChildRowCount(rowIndex) - 1);
        }

        /// <summary>
        /// Returns the row handle of the last row in the group before the specified group.
        /// </summary>
        /// <param name="rowIndex">The index of any row in the group.</param>
        /// <returns>The handle of the last row of the group before the group to which rowIndex belongs.</returns>
        public int GetLastRowHandleInThePreviousGroup(int rowIndex)
        {
            if (rowIndex >= 0)
            {
                rowIndex = mGridView.GetParentRowHandle(rowIndex);
            }

            // The first grid group has handle -1 and no predecessor, so -1 is returned.
            if (rowIndex == -1)
            {
                return -1;
            }

            // Group row handles count down from -1 in display order, so adding one steps to the
            // group shown before: from -3 to -2.
            rowIndex++;

            return mGridView.GetChildRowHandle(rowIndex, mGridView.GetChildRowCount(rowIndex) - 1);
        }

        /// <summary>
        /// Returns the row handle of the first row of the next axis group or symbol after the given row. 
        /// </summary>
        /// <param name="rowIndex">The row from which to search the next row.</param>
        /// <returns>The handle of the nexst row.</returns>
        public int GetNextSymbolRow(int rowIndex)
        {
            if (rowIndex < 0)
            {
                // A negative start (a grid group row) yields mList.Count, one past the last index.
                return mList.Count;
            }

            if (mList[rowIndex].IsGroup)
            {
                // From a group presenter row the first member row is returned.
                return GetFirstRowHandleInTheGroup(rowIndex);
            }

            // If the next row holds a group presenter, that header is skipped: with rows A, G, B
            // the row after A (0) is B (2).
            if (mList[rowIndex + 1].IsGroup)
            {
                return rowIndex + 2;
            }

            return rowIndex + 1;
        }

        /// <summary>
        /// Gets the corresponding axis group of the row with given index.
        /// </summary>
        /// <param name="rowIndex">The row handle.</param>
        /// <returns>The axis group to which the row belongs.</returns>
        public AxisGroup GetAxisGroup(int rowIndex)
        {
            // Callers must pass a valid mList index; the row handle is used as one without a range
            // check.
            return mList[rowIndex].AxisGroup;
        }

        /// <summary>
        /// Returns the number of rows (symbols) inside the specified group.
        /// </summary>
        /// <param name="groupIndex">The row handle of any row in the group or group header.</param>
        /// <returns>The symbol count in the group.</returns>
        public int GetChildRowCount(int groupIndex)
        {
            // A group presenter row that is the first child is not counted: children [G, B, C]
            // give 2.
            if (IsGroupRow(mGridView.GetChildRowHandle(groupIndex, 0)))
            {
                return mGridView.GetChildRowCount(groupIndex) - 1;
            }
            return mGridView.GetChildRowCount(groupIndex);
        }

        /// <summary>
        /// Removes the axis group.
        /// This should not remove any data feature rows, only the group header row must be removed.
        /// </summary>
        /// <param name="groupIndex">Index of the group to remove.</param>
        public void RemoveAxisGroup(int groupIndex)
        {
            // Only the group presenter row, found as the first child, is removed from mList; the
            // member rows stay in the list.
            int groupHeaderRowIndex = mGridView.GetChildRowHandle(groupIndex, 0);
            if (IsGroupRow(groupHeaderRowIndex))
            {
                mList.RemoveAt(groupHeaderRowIndex);
            }
        }

        /// <summary>
        /// Creates the group row from the given signals in the list
        /// </summary>
        /// <param name="signals">The signals which should be added to the group</param>
        /// <returns>The created group (needed for undo/redo.)</returns>
        public GroupingPresenter CreateGroupRow(List<GroupingPresenter> signals)
        {
            // At least two signals are needed to form a common axis; fewer returns null and
            // changes nothing.
            if (signals.Count < 2)
            {
                return null;
            }

            // BeginSort and EndSort batch the insert and order changes so the grid re-sorts once
            // at the end.
            mGridView.BeginSort();
            SignalsPresenter newGroupRow = new SignalsPresenter(this, new SignalsGroupNet(false));

            bool firstRow = true;

            foreach (GroupingPresenter presenter in signals)
            {
                SignalsPresenter signalPresenter = presenter as SignalsPresenter;
                if (signalPresenter != null)
                {
                    if (firstRow)
                    {
                        // Get the row index of the first row (which will become the group header)
                        int dataSourceIndex = mList.IndexOf(signalPresenter);

                        // Insert new group row as first item of the group
                        mList.Insert(dataSourceIndex, newGroupRow);

                        // Get the group row address
                        int groupRowHandle = mGridView.GetParentRowHandle(mGridView.GetRowHandle(dataSourceIndex));

                        // Initialize the group row
                        newGroupRow.AxisGroup = signalPresenter.AxisGroup;
                        // The group row takes the first signal's axis group, name, color, min/max,
                        // GroupOrder and RowOrder, so it sorts where that signal was.
                        newGroupRow.SignalName = signalPresenter.AxisGroup.Name;
                        newGroupRow.YAxisCaption = signalPresenter.AxisGroup.Name;
                        newGroupRow.SignalColor = signalPresenter.AxisGroup.Color;
                        newGroupRow.SetMinMax(signalPresenter.Signal.Min, signalPresenter.Signal.Max);
                        newGroupRow.GroupOrder = signalPresenter.GroupOrder;
                        newGroupRow.RowOrder = signalPresenter.RowOrder;
                        firstRow = false;
                    }
                    else
                    {
                        // Every later signal gets the group's min/max, which came from the first
                        // signal.
                        signalPresenter.SetMinMax(newGroupRow.Signal.Min, newGroupRow.Signal.Max);
                    }

                    signalPresenter.ShowValues = false;
                    // Every signal's RowOrder goes up by one; the first signal moves from, say, 4
                    // to 5, leaving 4 to the new group row so the group row sorts above it.
                    signalPresenter.RowOrder++;
                }
            }
            mGridView.EndSort();
            return newGroupRow;
        }

        /// <summary>
        /// Updates the selection, e.g. because the group reordered.
        /// </summary>
        public void RefreshSelection()
        {
            // it's not necessary
        }

        /// <summary>
        /// Checks if the index is in bounds in the presenter list.
        /// </summary>
        /// <param name="index">The index to check.</param>
        /// <returns>True if the index is in bounds, false otherwise.</returns>
        public bool IsValidDataIndex(int index)
        {
            // True only for indexes 0 to mList.Count - 1.
            bool isValid = true;
            if (index < 0 || index >= mList.Count)
            {
                isValid = false;
            }

            return isValid;
        }

        #endregion

        #region ContextMenu

        private void mContextMenuSignal_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only while the mouse is over a data cell or a group row cell;
            // anywhere else, such as headers or empty space, it is cancelled.
            Point pt = mGridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = mGridView.CalcHitInfo(pt);

            if (hitInfo == null || (hitInfo.HitTest != GridHitTest.GroupRowCell && hitInfo.HitTest != GridHitTest.RowCell))
            {
                e.Cancel = true;
            }
        }

        #endregion

        public bool DragDropActive
        {
            // True while GroupingUtils reports a drag that started in this grid.
            get { return this.mGroupingUtils.DraggingFromGrid; }
        }


        #region Validation

        private bool ValidateInput()
        {
            if (mGuiValidator == null)
            {
                return false;
            }

            // Validation restarts from a cleared state each time: all groups begin model
            // validation, errors and grid mappings are reset, and the two titled groups are
            // repainted.
            mGuiValidator.Groups.BeginModelValidationForAllGroups();
            mGuiValidator.General.Reset(true, true);
            mGuiValidator.Grid.ResetMapping();

            mGuiValidator.General.Reset(true, true);

            mTitledGroupScaling.Refresh();
            mTitledGroupOptions.Refresh();

            bool isValid = true;

            // store display values for the model
            foreach (SignalsPresenter item in mList)
            {
                // Each row maps its name, Min and Max cells to the presenter's properties, keyed
                // by column and list index, so an error set on a property appears in the matching
                // cell.
                mGuiValidator.Grid.StoreMapping(mColSignalname, mList.IndexOf(item), item, () => item.SignalName);
                mGuiValidator.Grid.StoreMapping(mColMin, mList.IndexOf(item), item, () => item.Min);
                mGuiValidator.Grid.StoreMapping(mColMax, mList.IndexOf(item), item, () => item.Max);
            }

            // update model values
            foreach (SignalsPresenter item in mList)
            {
                // Only group rows and single-axis rows are checked, since common-axis member rows
                // take their range from the group row.
                if (item.IsGroup || item.AxisGroup.IsSingleAxis)
                {
                    double min = 0d, max = 0d;
                    // Min and Max must each parse as a double, or that cell gets a double-expected
                    // error.
                    var bMinValid = Vector.ValidationFramework.StandardValueParsers.Double.ParseValue(item.Min, ref min);
                    var bMaxValid = Vector.ValidationFramework.StandardValueParsers.Double.ParseValue(item.Max, ref max);

                    if (!bMinValid)
                    {
                        isValid = false;
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item, () => item.Min, GlobalStringResources.DoubleValueExpected);
                    }

                    if (!bMaxValid)
                    {
                        isValid = false;
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item, () => item.Max, GlobalStringResources.DoubleValueExpected);
                    }

                    if (bMinValid && bMaxValid)
                    {
                        // Min must be strictly less than Max: min 5 with max 5 fails, and the
                        // error is placed on the Max cell.
                        if (min >= max)
                        {
                            isValid = false;
                            mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item, () => item.Max, GlobalStringResources.MinGreaterMax);
                        }
                        // The range must fit a single-precision float, and this constant is
                        // float.MaxValue, so min -1e39 or max 1e39 is rejected.
                        if (min < -3.40282346638528860e+38f)
                        {
                            isValid = false;
                            mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item, () => item.Min, GlobalStringResources.MinTooSmall);
                        }

                        if (max > 3.40282346638528860e+38f)
                        {
                            isValid = false;
                            mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item, () => item.Max, GlobalStringResources.MaxToBig);
                        }
                    }
                }

                // Rows flagged Invalid get a warning on the name cell and make the result false,
                // but HasErrors does not count warnings.
                if (item.Invalid)
                {
                    isValid = false;
                    mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning, item, () => item.SignalName, GlobalStringResources.DatabaseConnectionLost);
                }
            }

            if (mChkExpandYRange.Checked)
            {
                // The percentage is checked only while expanding is on, against the 1 to 100 range
                // of mRangeValueParser; the non-short-circuit & makes this check run, and its
                // error show, even after earlier rows failed.
                isValid = isValid & mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtExpandPercentage.Text, mRangeValueParser, value => mValidateData.ExpandPercentage = value, mValidateData, 10, mTxtExpandPercentage);
            }

            // After all checks every error is displayed, the error providers are activated and the
            // grid is repainted so the cell icons drawn in CustomDrawCell update.
            mGuiValidator.Groups.UpdateValidationDisplayDepthAfterValidation(ValidationDisplayDepth.AllErrors);
            mGuiValidator.General.ActivateErrorProvidersForFormatAndModelErrors();
            mGridView.Invalidate();

            return isValid;
        }

        public bool HasErrors()
        {
            // Only format errors and local model errors count; the lost-connection warnings set by
            // ValidateInput do not.
            return (mGuiValidator.General.HasErrors(ValidationErrorClass.FormatError) || mGuiValidator.General.HasErrors(ValidationErrorClass.LocalModelError));
        }

        #endregion

        /// <summary>
        /// Attached both to the grid control and to the percentage text box, so leaving either one
        /// revalidates.
        /// </summary>
        private void mGridControl_Validating(object sender, CancelEventArgs e)
        {
            ValidateInput();
        }

        private void mGridView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // The grid takes no action of its own on an invalid value; errors are reported through
            // ValidateInput instead.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void titledGroup_Click(object sender, EventArgs e)
        {
            ValidateInput();
        }

        private void ShowTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips appear only over signal name cells whose presenter has both a name and
            // tooltip text; the row handle serves as the tooltip's object key.
            GridHitInfo info = mGridView.CalcHitInfo(e.ControlMousePosition);
            if (info.InRowCell && info.Column == mColSignalname)
            {
                SignalsPresenter presenter = mGridView.GetRow(info.RowHandle) as SignalsPresenter;
                if (presenter == null)
                {
                    return;
                }

                if (presenter.SignalName != null && presenter.Tooltip != null)
                {
                    e.Info = new ToolTipControlInfo(info.RowHandle, presenter.Tooltip);
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private TitledGroup mTitledGroupScaling;
        private GridControl mGridControl;
        private TitledGroup mTitledGroupOptions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mTxtExpandPercentage;
        private System.Windows.Forms.CheckBox mChkExpandYRange;
        private GridView mGridView;
        private GridColumn mColSignalname;
        private GridColumn mColMin;
        private GridColumn mColMax;
        private GridColumn mColYAxisCaption;
        /// <summary>
        /// Bound to RowOrder, the second sort key after GroupOrder.
        /// </summary>
        private GridColumn mColOrder;
        private RepositoryItemTextEdit mRepItemTextEdit;
        private GridColumn mGridColColor;
        private RepositoryItemSquareColorEdit mRepItemColorEdit;
        private GridColumn mColActive;
        private RepositoryItemCheckEdit mRepItemCheckEdit;
        /// <summary>
        /// Bound to GroupOrder, the first sort key and, through SetGroupOrder, the grouping column.
        /// </summary>
        private GridColumn mColGroupOrder;
        private ContextMenuStrip mContextMenuSignal;
        private ToolStripMenuItem mDefaultMenuItem;
        private ToolStripMenuItem mEquateMenuItem;
        private ToolStripMenuItem mCreateAxisMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.Label label1;
        private ToolStripMenuItem mRemoveAxisMenuItem;
        private ToolStripMenuItem mRemoveFromAxisMenuItem;
        private ErrorProvider mErrorProvider;
        private System.Windows.Forms.Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private ImageCollection mXSignalImageCollection;
        private RepositoryItemImageComboBox mRepItemImageComboBox;
        private XtraToolTipController mXtraToolTipController;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in the scaling group and the expand options in the options group. The
        /// view sorts by GroupOrder then RowOrder, allows multi-select and opens editors on
        /// mouse-up, while user sorting, grouping, filtering and column moving are off, so row
        /// order follows the order values alone.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignalsYAxisPage));
            this.mTitledGroupScaling = new TitledGroup();
            this.label3 = new System.Windows.Forms.Label();
            this.mGridControl = new GridControl();
            this.mContextMenuSignal = new ContextMenuStrip(this.components);
            this.mDefaultMenuItem = new ToolStripMenuItem();
            this.mEquateMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mCreateAxisMenuItem = new ToolStripMenuItem();
            this.mRemoveAxisMenuItem = new ToolStripMenuItem();
            this.mRemoveFromAxisMenuItem = new ToolStripMenuItem();
            this.mGridView = new GridView();
            this.mColActive = new GridColumn();
            this.mRepItemCheckEdit = new RepositoryItemCheckEdit();
            this.mGridColColor = new GridColumn();
            this.mRepItemColorEdit = new RepositoryItemSquareColorEdit();
            this.mColSignalname = new GridColumn();
            this.mRepItemTextEdit = new RepositoryItemTextEdit();
            this.mColMin = new GridColumn();
            this.mColMax = new GridColumn();
            this.mColYAxisCaption = new GridColumn();
            this.mColOrder = new GridColumn();
            this.mColGroupOrder = new GridColumn();
            this.mRepItemImageComboBox = new RepositoryItemImageComboBox();
            this.mXSignalImageCollection = new ImageCollection(this.components);
            this.mXtraToolTipController = new XtraToolTipController(this.components);
            this.mTitledGroupOptions = new TitledGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mTxtExpandPercentage = new System.Windows.Forms.TextBox();
            this.mChkExpandYRange = new System.Windows.Forms.CheckBox();
            this.mErrorProvider = new ErrorProvider(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.mTitledGroupScaling.SuspendLayout();
            ((ISupportInitialize)(this.mGridControl)).BeginInit();
            this.mContextMenuSignal.SuspendLayout();
            ((ISupportInitialize)(this.mGridView)).BeginInit();
            ((ISupportInitialize)(this.mRepItemCheckEdit)).BeginInit();
            ((ISupportInitialize)(this.mRepItemColorEdit)).BeginInit();
            ((ISupportInitialize)(this.mRepItemTextEdit)).BeginInit();
            ((ISupportInitialize)(this.mRepItemImageComboBox)).BeginInit();
            ((ISupportInitialize)(this.mXSignalImageCollection)).BeginInit();
            this.mTitledGroupOptions.SuspendLayout();
            ((ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroupScaling
            // 
            this.mTitledGroupScaling.AllowDrop = true;
            this.mTitledGroupScaling.AutoSizeGroup = true;
            this.mTitledGroupScaling.BackColor = SystemColors.Window;
            this.mTitledGroupScaling.Controls.Add(this.label3);
            this.mTitledGroupScaling.Controls.Add(this.mGridControl);
            resources.ApplyResources(this.mTitledGroupScaling, "mTitledGroupScaling");
            this.mTitledGroupScaling.Image = null;
            this.mTitledGroupScaling.Name = "mTitledGroupScaling";
            this.mTitledGroupScaling.Click += new EventHandler(this.titledGroup_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mGridControl
            // 
            this.mGridControl.AllowDrop = true;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.ContextMenuStrip = this.mContextMenuSignal;
            this.mGridControl.LookAndFeel.Style = LookAndFeelStyle.Style3D;
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.mRepItemTextEdit,
            this.mRepItemColorEdit,
            this.mRepItemCheckEdit,
            this.mRepItemImageComboBox});
            this.mGridControl.ToolTipController = this.mXtraToolTipController;
            this.mGridControl.ViewCollection.AddRange(new BaseView[] {
            this.mGridView});
            this.mGridControl.Load += new EventHandler(this.mGridControl_Load);
            this.mGridControl.ProcessGridKey += new KeyEventHandler(this.mGridControl_ProcessGridKey);
            this.mGridControl.EditorKeyDown += new KeyEventHandler(this.mGridControl_EditorKeyDown);
            this.mGridControl.DragDrop += new DragEventHandler(this.mGridControl_DragDrop);
            this.mGridControl.DragOver += new DragEventHandler(this.mGridControl_DragOver);
            this.mGridControl.DragLeave += new EventHandler(this.mGridControl_DragLeave);
            this.mGridControl.Paint += new PaintEventHandler(this.mGridControl_Paint);
            this.mGridControl.Leave += new EventHandler(this.mGridControl_Leave);
            this.mGridControl.MouseMove += new MouseEventHandler(this.mGridControl_MouseMove);
            this.mGridControl.MouseUp += new MouseEventHandler(this.mGridControl_MouseUp);
            this.mGridControl.Validating += new CancelEventHandler(this.mGridControl_Validating);
            // 
            // mContextMenuSignal
            // 
            this.mContextMenuSignal.Items.AddRange(new ToolStripItem[] {
            this.mDefaultMenuItem,
            this.mEquateMenuItem,
            this.toolStripMenuItem1,
            this.mCreateAxisMenuItem,
            this.mRemoveAxisMenuItem,
            this.mRemoveFromAxisMenuItem});
            this.mContextMenuSignal.Name = "mContextMenuSignal";
            resources.ApplyResources(this.mContextMenuSignal, "mContextMenuSignal");
            this.mContextMenuSignal.Opening += new CancelEventHandler(this.mContextMenuSignal_Opening);
            // 
            // mDefaultMenuItem
            // 
            this.mDefaultMenuItem.Image = Resources.ScaleDefault;
            this.mDefaultMenuItem.Name = "mDefaultMenuItem";
            resources.ApplyResources(this.mDefaultMenuItem, "mDefaultMenuItem");
            this.mDefaultMenuItem.Click += new EventHandler(this.defaultToolStripMenuItem_Click);
            // 
            // mEquateMenuItem
            // 
            this.mEquateMenuItem.Name = "mEquateMenuItem";
            resources.ApplyResources(this.mEquateMenuItem, "mEquateMenuItem");
            this.mEquateMenuItem.Click += new EventHandler(this.egarriVoolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // mCreateAxisMenuItem
            // 
            this.mCreateAxisMenuItem.Name = "mCreateAxisMenuItem";
            resources.ApplyResources(this.mCreateAxisMenuItem, "mCreateAxisMenuItem");
            this.mCreateAxisMenuItem.Click += new EventHandler(this.mCreateAxisMenuItem_Click);
            // 
            // mRemoveAxisMenuItem
            // 
            this.mRemoveAxisMenuItem.Name = "mRemoveAxisMenuItem";
            resources.ApplyResources(this.mRemoveAxisMenuItem, "mRemoveAxisMenuItem");
            this.mRemoveAxisMenuItem.Click += new EventHandler(this.mRemoveAxisMenuItem_Click);
            // 
            // mRemoveFromAxisMenuItem
            // 
            this.mRemoveFromAxisMenuItem.Name = "mRemoveFromAxisMenuItem";
            resources.ApplyResources(this.mRemoveFromAxisMenuItem, "mRemoveFromAxisMenuItem");
            this.mRemoveFromAxisMenuItem.Click += new EventHandler(this.mRemoveFromAxisMenuItem_Click);
            // 
            // mGridView
            // 
            this.mGridView.Appearance.Empty.BackColor = ((Color)(resources.GetObject("mGridView.Appearance.Empty.BackColor")));
            this.mGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.mGridView.Appearance.HeaderPanel.TextOptions.Trimming = Trimming.None;
            this.mGridView.Columns.AddRange(new GridColumn[] {
            this.mColActive,
            this.mGridColColor,
            this.mColSignalname,
            this.mColMin,
            this.mColMax,
            this.mColYAxisCaption,
            this.mColOrder,
            this.mColGroupOrder});
            this.mGridView.GridControl = this.mGridControl;
            resources.ApplyResources(this.mGridView, "mGridView");
            this.mGridView.LevelIndent = 1;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsCustomization.AllowSort = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.mColGroupOrder, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(this.mColOrder, ColumnSortOrder.Ascending)});
            this.mGridView.DragObjectOver += new DragObjectOverEventHandler(this.mGridView_DragObjectOver);
            this.mGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.mGridView_CustomDrawCell);
            this.mGridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(this.mGridView_CustomDrawGroupRow);
            this.mGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.mGridView_CustomRowCellEdit);
            this.mGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.mGridView_PopupMenuShowing);
            this.mGridView.GroupRowCollapsing += new RowAllowEventHandler(this.mGridView_GroupRowCollapsing);
            this.mGridView.SelectionChanged += new SelectionChangedEventHandler(this.mGridView_SelectionChanged);
            this.mGridView.ShowingEditor += new CancelEventHandler(this.mGridView_ShowingEditor);
            this.mGridView.ShownEditor += new EventHandler(this.mGridView_ShownEditor);
            this.mGridView.EndGrouping += new EventHandler(this.mGridView_EndGrouping);
            this.mGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
            this.mGridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.mGridView_FocusedColumnChanged);
            this.mGridView.CellValueChanged += new CellValueChangedEventHandler(this.mGridView_CellValueChanged);
            this.mGridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.mGridView_CustomColumnDisplayText);
            this.mGridView.MouseDown += new MouseEventHandler(this.mGridView_MouseDown);
            this.mGridView.MouseUp += new MouseEventHandler(this.mGridView_MouseUp);
            this.mGridView.InvalidValueException += new InvalidValueExceptionEventHandler(this.mGridView_InvalidValueException);
            // 
            // mColActive
            // 
            this.mColActive.ColumnEdit = this.mRepItemCheckEdit;
            this.mColActive.FieldName = "Active";
            this.mColActive.MaxWidth = 20;
            this.mColActive.Name = "mColActive";
            this.mColActive.OptionsColumn.AllowMove = false;
            this.mColActive.OptionsColumn.FixedWidth = true;
            this.mColActive.OptionsColumn.ShowCaption = false;
            this.mColActive.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            resources.ApplyResources(this.mColActive, "mColActive");
            // 
            // mRepItemCheckEdit
            // 
            resources.ApplyResources(this.mRepItemCheckEdit, "mRepItemCheckEdit");
            this.mRepItemCheckEdit.AutoWidth = true;
            this.mRepItemCheckEdit.Name = "mRepItemCheckEdit";
            this.mRepItemCheckEdit.CheckedChanged += new EventHandler(this.mRepItemCheckEdit_CheckedChanged);
            this.mRepItemCheckEdit.EditValueChanged += new EventHandler(this.mRepItemCheckEdit_EditValueChanged);
            // 
            // mGridColColor
            // 
            this.mGridColColor.ColumnEdit = this.mRepItemColorEdit;
            this.mGridColColor.FieldName = "SignalColor";
            this.mGridColColor.MaxWidth = 38;
            this.mGridColColor.MinWidth = 25;
            this.mGridColColor.Name = "mGridColColor";
            this.mGridColColor.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.mGridColColor.OptionsColumn.AllowMove = false;
            this.mGridColColor.OptionsColumn.FixedWidth = true;
            this.mGridColColor.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.mGridColColor, "mGridColColor");
            // 
            // mRepItemColorEdit
            // 
            resources.ApplyResources(this.mRepItemColorEdit, "mRepItemColorEdit");
            this.mRepItemColorEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("mRepItemColorEdit.Buttons"))))});
            this.mRepItemColorEdit.Name = "mRepItemColorEdit";
            this.mRepItemColorEdit.EditValueChanged += new EventHandler(this.mRepItemColorEdit_EditValueChanged);
            this.mRepItemColorEdit.CustomDisplayText += new CustomDisplayTextEventHandler(this.mRepItemColorEdit_CustomDisplayText);
            // 
            // mColSignalname
            // 
            resources.ApplyResources(this.mColSignalname, "mColSignalname");
            this.mColSignalname.ColumnEdit = this.mRepItemTextEdit;
            this.mColSignalname.FieldName = "SignalName";
            this.mColSignalname.Name = "mColSignalname";
            this.mColSignalname.OptionsColumn.AllowMove = false;
            // 
            // mRepItemTextEdit
            // 
            resources.ApplyResources(this.mRepItemTextEdit, "mRepItemTextEdit");
            this.mRepItemTextEdit.Name = "mRepItemTextEdit";
            // 
            // mColMin
            // 
            this.mColMin.AppearanceCell.Options.UseTextOptions = true;
            this.mColMin.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.mColMin.AppearanceHeader.Options.UseForeColor = true;
            resources.ApplyResources(this.mColMin, "mColMin");
            this.mColMin.ColumnEdit = this.mRepItemTextEdit;
            this.mColMin.FieldName = "Min";
            this.mColMin.Name = "mColMin";
            // 
            // mColMax
            // 
            this.mColMax.AppearanceCell.Options.UseTextOptions = true;
            this.mColMax.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.mColMax.AppearanceHeader.Options.UseForeColor = true;
            resources.ApplyResources(this.mColMax, "mColMax");
            this.mColMax.ColumnEdit = this.mRepItemTextEdit;
            this.mColMax.FieldName = "Max";
            this.mColMax.Name = "mColMax";
            // 
            // mColYAxisCaption
            // 
            resources.ApplyResources(this.mColYAxisCaption, "mColYAxisCaption");
            this.mColYAxisCaption.ColumnEdit = this.mRepItemTextEdit;
            this.mColYAxisCaption.FieldName = "YAxisCaption";
            this.mColYAxisCaption.Name = "mColYAxisCaption";
            // 
            // mColOrder
            // 
            this.mColOrder.FieldName = "RowOrder";
            this.mColOrder.Name = "mColOrder";
            this.mColOrder.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.mColOrder, "mColOrder");
            // 
            // mColGroupOrder
            // 
            this.mColGroupOrder.FieldName = "GroupOrder";
            this.mColGroupOrder.Name = "mColGroupOrder";
            this.mColGroupOrder.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // mRepItemImageComboBox
            // 
            resources.ApplyResources(this.mRepItemImageComboBox, "mRepItemImageComboBox");
            this.mRepItemImageComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("mRepItemImageComboBox.Buttons"))))});
            this.mRepItemImageComboBox.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem(resources.GetString("mRepItemImageComboBox.Items"), resources.GetObject("mRepItemImageComboBox.Items1"), ((int)(resources.GetObject("mRepItemImageComboBox.Items2")))),
            new ImageComboBoxItem(resources.GetString("mRepItemImageComboBox.Items3"), resources.GetObject("mRepItemImageComboBox.Items4"), ((int)(resources.GetObject("mRepItemImageComboBox.Items5"))))});
            this.mRepItemImageComboBox.Name = "mRepItemImageComboBox";
            this.mRepItemImageComboBox.ReadOnly = true;
            this.mRepItemImageComboBox.SmallImages = this.mXSignalImageCollection;
            // 
            // mXSignalImageCollection
            // 
            this.mXSignalImageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("mXSignalImageCollection.ImageStream")));
            this.mXSignalImageCollection.Images.SetKeyName(0, "xAxis.png");
            // 
            // mXtraToolTipController
            // 
            this.mXtraToolTipController.Appearance.BackColor = ((Color)(resources.GetObject("mXtraToolTipController.Appearance.BackColor")));
            this.mXtraToolTipController.Appearance.ForeColor = ((Color)(resources.GetObject("mXtraToolTipController.Appearance.ForeColor")));
            this.mXtraToolTipController.Appearance.Options.UseBackColor = true;
            this.mXtraToolTipController.Appearance.Options.UseForeColor = true;
            this.mXtraToolTipController.Appearance.Options.UseTextOptions = true;
            this.mXtraToolTipController.Appearance.TextOptions.HotkeyPrefix = HKeyPrefix.Show;
            this.mXtraToolTipController.AppearanceTitle.BackColor = ((Color)(resources.GetObject("mXtraToolTipController.AppearanceTitle.BackColor")));
            this.mXtraToolTipController.AppearanceTitle.ForeColor = ((Color)(resources.GetObject("mXtraToolTipController.AppearanceTitle.ForeColor")));
            this.mXtraToolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.mXtraToolTipController.AppearanceTitle.Options.UseForeColor = true;
            this.mXtraToolTipController.AppearanceTitle.Options.UseTextOptions = true;
            this.mXtraToolTipController.AppearanceTitle.TextOptions.HotkeyPrefix = HKeyPrefix.Show;
            this.mXtraToolTipController.MaxWidth = 500;
            this.mXtraToolTipController.ShowPrefix = true;
            this.mXtraToolTipController.UseNativeLookAndFeel = true;
            // 
            // mTitledGroupOptions
            // 
            this.mTitledGroupOptions.AllowDrop = true;
            this.mTitledGroupOptions.AutoSizeGroup = false;
            this.mTitledGroupOptions.BackColor = SystemColors.Window;
            this.mTitledGroupOptions.Controls.Add(this.label1);
            this.mTitledGroupOptions.Controls.Add(this.label2);
            this.mTitledGroupOptions.Controls.Add(this.mTxtExpandPercentage);
            this.mTitledGroupOptions.Controls.Add(this.mChkExpandYRange);
            resources.ApplyResources(this.mTitledGroupOptions, "mTitledGroupOptions");
            this.mTitledGroupOptions.Image = null;
            this.mTitledGroupOptions.Name = "mTitledGroupOptions";
            this.mTitledGroupOptions.Click += new EventHandler(this.titledGroup_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mTxtExpandPercentage
            // 
            resources.ApplyResources(this.mTxtExpandPercentage, "mTxtExpandPercentage");
            this.mTxtExpandPercentage.Name = "mTxtExpandPercentage";
            this.mTxtExpandPercentage.Validating += new CancelEventHandler(this.mGridControl_Validating);
            // 
            // mChkExpandYRange
            // 
            resources.ApplyResources(this.mChkExpandYRange, "mChkExpandYRange");
            this.mChkExpandYRange.Name = "mChkExpandYRange";
            this.mChkExpandYRange.UseVisualStyleBackColor = true;
            this.mChkExpandYRange.CheckedChanged += new EventHandler(this.chkExpandYRange_CheckedChanged);
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mTitledGroupScaling, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mTitledGroupOptions, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SignalsYAxisPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SignalsYAxisPage";
            this.mTitledGroupScaling.ResumeLayout(false);
            this.mTitledGroupScaling.PerformLayout();
            ((ISupportInitialize)(this.mGridControl)).EndInit();
            this.mContextMenuSignal.ResumeLayout(false);
            ((ISupportInitialize)(this.mGridView)).EndInit();
            ((ISupportInitialize)(this.mRepItemCheckEdit)).EndInit();
            ((ISupportInitialize)(this.mRepItemColorEdit)).EndInit();
            ((ISupportInitialize)(this.mRepItemTextEdit)).EndInit();
            ((ISupportInitialize)(this.mRepItemImageComboBox)).EndInit();
            ((ISupportInitialize)(this.mXSignalImageCollection)).EndInit();
            this.mTitledGroupOptions.ResumeLayout(false);
            this.mTitledGroupOptions.PerformLayout();
            ((ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
