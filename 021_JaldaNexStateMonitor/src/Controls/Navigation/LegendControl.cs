/*
 * The legend grid of the state monitor's navigation panel: it shows one row per configured object
 * of the component, lets the user edit a simple trigger (condition, value, action) per row, and
 * builds global marker groups from buffered samples. Initialize must run before anything else,
 * because it stores the component, parent and state monitor, binds the data source and subscribes
 * to their events; Dispose removes those subscriptions. Whenever the component's configured
 * collection changes, UpdateDataSource rebuilds the bound list and restores a selection. Drag and
 * drop relies on three flags and the mouse-down hit info shared across the mouse and drag
 * handlers. Together they tell apart internal row moves, drops of external symbols and drags of
 * rows out to other windows. Vertical scrolling is pinned through mCurrentTopRowIndex, which the
 * focus handler restores.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.BasicTypes.Symbols;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.GlobalMarkers;
using JaldaNex.SymbolSelection;
using Vector.Common.DevExpress;
using JaldaNex.DataExchange;
using JaldaNex.Database;
using JaldaNex.StateMonitor.Controls.Trigger;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Trigger;
using GridHelper = JaldaNex.StateMonitor.Utils.GridHelper;
using SignalExchangeClient = JaldaNex.StateMonitor.Utils.SignalExchangeClient;

namespace JaldaNex.StateMonitor.Controls.Navigation
{
    internal partial class LegendControl : UserControl
    {
        #region Member
        /// <summary>
        /// Owner of the configured objects, configuration, buffer and marker manager; stays null
        /// until Initialize runs.
        /// </summary>
        private StateMonitorComponent mComponent;
        /// <summary>
        /// Grid data source holding each configured object's LegendPresenter in the order of
        /// mComponent.ConfiguredObjects, so a data row index is also an index into that collection,
        /// which DeleteSelectedItems relies on.
        /// </summary>
        private BindingList<LegendSignalPresenter> mItemConfigList;
        /// <summary>
        /// Hit info of the last left-button press on a row made with no modifier key; while it is
        /// non-null, MouseMove may start a drag.
        /// </summary>
        private GridHitInfo mDownHitInfo = null;
        /// <summary>
        /// Top row index the control wants shown; only the scroll methods change it, and
        /// mGridViewItems_FocusedRowChanged puts it back whenever the grid's top row differs from
        /// it.
        /// </summary>
        private int mCurrentTopRowIndex = 0;
        /// <summary>
        /// True while a drag from outside carrying valid symbol data is over the grid; set in
        /// DragEnter and cleared by DragDrop, MouseUp, DragLeave and MouseDown.
        /// </summary>
        private bool mExternalToSMDragInProcess = false;
        /// <summary>
        /// True when the current drag began with a left press on a row of this grid.
        /// </summary>
        private bool mInternalDrag = false;
        /// <summary>
        /// True while selected rows are being dragged out of the grid through DragLeave; MouseMove,
        /// DragDrop and DragLeave return early while it is set.
        /// </summary>
        private bool mSMtoExternalDragInProcess = false;
        /// <summary>
        /// Hosting navigation control; gives access to the main control for the config dialog,
        /// invalidation and the symbol monitor handle, and is resized when the trigger columns are
        /// toggled.
        /// </summary>
        private NavigationControl mParent = null;
        private IStateMonitor mStateMonitor = null;
        /// <summary>
        /// Created and attached to the grid in Initialize, and unhooked and disposed in Dispose.
        /// </summary>
        private ToolTipController mToolTipController = null;
        private XtraGridGeneralService mXtraGridService = null;
        private XtraGridMultiSelectEditService mMultiSelectEditService = null;
        /// <summary>
        /// Links each marker group built by the set-markers button to its signal, so a second click
        /// on that row finds and deletes the group; entries leave the map only through the marker
        /// service's GroupDeleted and DataReset events.
        /// </summary>
        private Dictionary<IMarkerGroup, IMonitoredSignal> mMarkerGroupToSignalMap = new Dictionary<IMarkerGroup, IMonitoredSignal>();

        #region constructor
        /// <summary>
        /// The two grid services need the designer-built view and columns, so InitializeComponent
        /// must run first; no data is bound until Initialize.
        /// </summary>
        public LegendControl()
        {
            InitializeComponent();

            mItemConfigList = new BindingList<LegendSignalPresenter>();
            mXtraGridService = new XtraGridGeneralService(mGridViewItems);
            // Only the three trigger columns are handed to the multi-select edit service; name,
            // value and set-markers are not.
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewItems, new GridColumn[] { colTriggValue, colTriggCondition, colTriggAction });
        }
        #endregion

        #endregion

        #region Init
        /// <summary>
        /// Binds the control to its component and state monitor and brings the grid into its
        /// configured state; it must be called once before the control is used, since most handlers
        /// dereference the fields set here.
        /// </summary>
        internal void Initialize(StateMonitorComponent comp, NavigationControl parent, IStateMonitor sm)
        {
            mComponent = comp;            
            mStateMonitor = sm;
            mParent = parent;

            // tool tip
            mToolTipController = new ToolTipController();
            mGridControlItems.ToolTipController = mToolTipController;
            // Tooltip text is computed per hovered cell by mToolTipController_GetActiveObjectInfo
            // instead of being fixed per column.
            mToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);
            
            mTSMenuItemConfig.Image = Resources.Images.StateMonitorConfig;
            // The list is bound before UpdateDataSource fills it, so the RefreshData and SelectRow
            // calls there act on the bound rows.
            mGridControlItems.DataSource = mItemConfigList;
            
            // Called only here; the editors' item lists are filled with AddRange, so a second call
            // would list each entry twice.
            InitInplaceEditors();
            UpdateDataSource();
            // The width returned by ShowSimpleTrigger is ignored here; only the link-click handler
            // passes it on to resize the navigator.
            ShowSimpleTrigger(mComponent.Configuration.ShowSimpleTrigger);
            ShowCurrentValueColumn(mComponent.Configuration.ShowCurrentValue);
            // Saved widths are applied after visibility is set, so both hidden and shown columns
            // get their stored width.
            SetCurrentColumnWidth();
            mGridControlItems.RefreshDataSource();
            // Leaves exactly one selected row, the focused one, which SelectLower and SelectUpper
            // need because they act only when a single row is selected.
            mGridViewItems.ClearSelection();
            mGridViewItems.SelectRow(mGridViewItems.FocusedRowHandle);

            // register event handler
            RegisterEventHandler();
        }
        
        /// <summary>
        /// Every subscription made here has a matching removal in UnRegisterEventHandler; adding
        /// one without the other leaves this control referenced by the component or state monitor
        /// after disposal.
        /// </summary>
        private void RegisterEventHandler()
        {
            mComponent.ConfiguredObjects.CollectionChanged += new EventHandler<CollectionChangedEventArgs>(MonitoredItems_CollectionChanged);
            // The component's side buttons raise these scroll, select and delete events, which the
            // handlers below forward to the same methods the keyboard uses.
            mComponent.ScrolledDown += new EventHandler(mComponent_ScrolledDown);
            mComponent.ScrolledUp += new EventHandler(mComponent_ScrolledUp);
            mComponent.ScrolledToTop += new EventHandler(mComponent_ScrolledToTop);
            mComponent.SelectLower += new EventHandler(mComponent_SelectLower);
            mComponent.SelectUpper += new EventHandler(mComponent_SelectUpper);
            mComponent.DeleteSelected += new EventHandler(mComponent_DeleteSelected);

            mStateMonitor.Application.Database.DatabaseChanged += new DatabaseChangedEventHandler(Database_DatabaseChanged);
            mStateMonitor.SVManager.SVDefinitionsChanged += new EventHandler(SVManager_SVDefinitionsChanged);
            // Measurement start and end toggle whether the set-markers column can take focus and
            // refresh initial values.
            mStateMonitor.MeasurementInit += new EventHandler(mStateMonitor_MeasurementInit);
            mStateMonitor.MeasurementEnd += new EventHandler(mStateMonitor_MeasurementEnd);
            // Lets a pending in-place edit be written back before the application commits its
            // configuration.
            mStateMonitor.Application.Configuration.CommitPendingActions += new EventHandler(Configuration_CommitPendingActions);
            
            // Mouse handlers are attached in code, in addition to the designer-wired grid events,
            // and feed the drag state and both grid services.
            mGridViewItems.MouseDown += new MouseEventHandler(mGridViewItems_MouseDown);
            mGridViewItems.MouseMove += new MouseEventHandler(mGridViewItems_MouseMove);
            mGridViewItems.MouseUp += new MouseEventHandler(mGridViewItems_MouseUp);
            mGridViewItems.CellValueChanged += new CellValueChangedEventHandler(mGridViewItems_CellValueChanged);

            mGridControlItems.MouseUp += new MouseEventHandler(mGridControlItems_MouseUp);
            mGridControlItems.DragOver += new DragEventHandler(mGridControlItems_DragOver);
            mGridControlItems.DragDrop += new DragEventHandler(mGridControlItems_DragDrop);
            mGridControlItems.DragEnter += new DragEventHandler(mGridControlItems_DragEnter);
            mGridControlItems.DragLeave += new EventHandler(mGridControlItems_DragLeave);

            mContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(mContextMenuStrip_ItemClicked);
            mContextMenuStrip.Opening += new CancelEventHandler(mContextMenuStrip_Opening);

            this.mTSMenuItemAddDBObjects.DropDownItemClicked += new ToolStripItemClickedEventHandler(mTSMenuItemAddDBObjects_DropDownItemClicked);

            // Keeps mMarkerGroupToSignalMap in step with marker groups deleted or reset anywhere
            // in the application.
            mStateMonitor.GlobalMarkerService.GroupDeleted += GlobalMarkerService_GroupDeleted;
            mStateMonitor.GlobalMarkerService.DataReset += GlobalMarkerService_DataReset;
        }

        /// <summary>
        /// Called from Dispose; it dereferences mComponent and mStateMonitor, so Initialize must
        /// have run. Removing a fresh delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void UnRegisterEventHandler()
        {
            mComponent.ConfiguredObjects.CollectionChanged -= new EventHandler<CollectionChangedEventArgs>(MonitoredItems_CollectionChanged);
            mComponent.ScrolledDown -= new EventHandler(mComponent_ScrolledDown);
            mComponent.ScrolledUp -= new EventHandler(mComponent_ScrolledUp);
            mComponent.ScrolledToTop -= new EventHandler(mComponent_ScrolledToTop);
            mComponent.SelectLower -= new EventHandler(mComponent_SelectLower);
            mComponent.SelectUpper -= new EventHandler(mComponent_SelectUpper);
            mComponent.DeleteSelected -= new EventHandler(mComponent_DeleteSelected);

            mStateMonitor.Application.Database.DatabaseChanged -= new DatabaseChangedEventHandler(Database_DatabaseChanged);
            mStateMonitor.SVManager.SVDefinitionsChanged -= new EventHandler(SVManager_SVDefinitionsChanged);
            mStateMonitor.MeasurementInit -= new EventHandler(mStateMonitor_MeasurementInit);
            mStateMonitor.MeasurementEnd -= new EventHandler(mStateMonitor_MeasurementEnd);
            mStateMonitor.Application.Configuration.CommitPendingActions -= new EventHandler(Configuration_CommitPendingActions);

            mGridViewItems.MouseDown -= new MouseEventHandler(mGridViewItems_MouseDown);
            mGridViewItems.MouseMove -= new MouseEventHandler(mGridViewItems_MouseMove);
            mGridViewItems.MouseUp -= new MouseEventHandler(mGridViewItems_MouseUp);
            mGridViewItems.CellValueChanged -= new CellValueChangedEventHandler(mGridViewItems_CellValueChanged);

            mGridControlItems.MouseUp -= new MouseEventHandler(mGridControlItems_MouseUp);
            mGridControlItems.DragOver -= new DragEventHandler(mGridControlItems_DragOver);
            mGridControlItems.DragDrop -= new DragEventHandler(mGridControlItems_DragDrop);
            mGridControlItems.DragEnter -= new DragEventHandler(mGridControlItems_DragEnter);
            mGridControlItems.DragLeave -= new EventHandler(mGridControlItems_DragLeave);

            mContextMenuStrip.ItemClicked -= new ToolStripItemClickedEventHandler(mContextMenuStrip_ItemClicked);
            mContextMenuStrip.Opening -= new CancelEventHandler(mContextMenuStrip_Opening);
            this.mTSMenuItemAddDBObjects.DropDownItemClicked -= new ToolStripItemClickedEventHandler(mTSMenuItemAddDBObjects_DropDownItemClicked);

            mStateMonitor.GlobalMarkerService.GroupDeleted -= GlobalMarkerService_GroupDeleted;
            mStateMonitor.GlobalMarkerService.DataReset -= GlobalMarkerService_DataReset;
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Returns the configured object of the focused row, or null when the focused handle maps
        /// to no data row or the list is empty.
        /// </summary>
        internal IMonitoredSignal GetFocusedSignal()
        {
            LegendSignalPresenter focusedSignal = GetSignalByRowHandle(mGridViewItems.FocusedRowHandle);
            if (focusedSignal != null)
            {
                return focusedSignal.Item;
            }
            return null;
        }
        #endregion

        #region event handler - grid columns

        /// <summary>
        /// Only a double-click inside a row on the name column opens the configuration dialog, for
        /// the focused row; other cells keep the grid's default behaviour.
        /// </summary>
        private void mGridViewItems_DoubleClick(object sender, EventArgs e)
        {
            // Only DX mouse arguments carry a location and a Handled flag, so other argument types
            // are ignored.
            DXMouseEventArgs ee = e as DXMouseEventArgs;
            if (ee == null)
            {
                return;
            }

            GridHitInfo hitInfo = mGridViewItems.CalcHitInfo(ee.Location);
            if (hitInfo.InRow && hitInfo.Column == colName)
            {
                // open configuration dialog
                mParent.MainControl.ShowConfigDialog(GetFocusedSignal());
                // Marking the event handled stops the grid from also reacting to the double-click.
                ee.Handled = true;
            }
        }

        /// <summary>
        /// Supplies a tooltip only when nothing else has supplied one and the pointer is over this
        /// grid. The title joins the row handle and the column with " - ", and rows whose item is
        /// not active get the lost-database-connection text instead of their own ToolTipText.
        /// </summary>
        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == mGridControlItems)
            {                
                GridView view = mGridControlItems.FocusedView as GridView;
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InRowCell)
                {
                    LegendSignalPresenter item = GetSignalByRowHandle(hitInfo.RowHandle);
                    if (item != null)
                    {
                        string title = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column;
                        string txt;
                        if (!item.Active)
                        {
                            txt = Strings.STR_OBJECT_LOSTDBCONNECTION;
                            e.Info = new ToolTipControlInfo(title, txt);
                            return;
                        }
                        txt = item.ToolTipText;
                        e.Info = new ToolTipControlInfo(title, txt);
                    }
                }
            }
        }

        /// <summary>
        /// Switches when in-place editors open: the set-markers button cell opens on mouse down, so
        /// a single click reaches its button, while all other columns keep opening on mouse up.
        /// </summary>
        private void mGridViewItems_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (e.FocusedColumn == null)
            {
                return;
            }

            // handle - user click directly on the button of the cell editor:
            // the button editor of the set markers column opens on mouse down.
            if (e.FocusedColumn == colSetMarkers && e.FocusedColumn.ColumnEdit is RepositoryItemButtonEdit)
            {
                mGridViewItems.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            }
            else
            {
                mGridViewItems.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            }

            if (mXtraGridService != null)
            {
                // The general grid service is told after the show mode is set, so it sees the mode
                // for the new column.
                mXtraGridService.FocusedColumnChanged(e);
            }
        }

        /// <summary>
        /// Marks every wheel event handled, so the grid never scrolls by wheel; the top row changes
        /// only through the scroll methods, which keep mCurrentTopRowIndex up to date.
        /// </summary>
        private void mGridViewItems_MouseWheel(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs ee = e as DXMouseEventArgs;
            ee.Handled = true;
        }

        private void mGridViewItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // scroll down
                SelectLower();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                // scroll up
                SelectUpper();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Next)
            {
                // scroll
                SelectLower();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                // scroll
                SelectUpper();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                mComponent.AddSignals();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                mComponent.AddVariables();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedItems();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.T)
            {                
                // open configuration dialog
                mParent.MainControl.ShowConfigDialog(GetFocusedSignal());
                e.Handled = true;
            }
            else
            {
                // Unhandled keys are passed to the application with this control as sender, so
                // application-level key handling still works while the legend has focus.
                mComponent.mStateMonitor.Application.KeyDown(this, e);
            }
        }

        /// <summary>
        /// Focusing a row may scroll the grid; this puts the top row back to the stored index, e.g.
        /// if TopRowIndex becomes 5 while mCurrentTopRowIndex is 3, it is set back to 3.
        /// </summary>
        private void mGridViewItems_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (mCurrentTopRowIndex != mGridViewItems.TopRowIndex)
            {
                mGridViewItems.TopRowIndex = mCurrentTopRowIndex;
            }
        }

        /// <summary>
        /// Shared by the condition and action combo editors: posting on every selection writes the
        /// chosen item to the row immediately, without waiting for the cell to lose focus.
        /// </summary>
        private void ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewItems.PostEditor();            
        }

        /// <summary>
        /// Opens the full trigger dialog for the focused row's configured object. On OK the
        /// presenter re-reads its data and the row is repainted, and the value editor becomes
        /// read-only when the new condition takes no value.
        /// </summary>
        private void mInPlaceEditTriggValue_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LegendSignalPresenter signal = GetObjectByRowHandle(mGridViewItems.FocusedRowHandle);
            if (signal != null)
            {
                SimpleTriggerEditDialog dlg = new SimpleTriggerEditDialog(signal.Item, mStateMonitor);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    signal.Update();
                    mGridViewItems.RefreshRow(mGridViewItems.FocusedRowHandle);

                    if (Utils.Common.ConditionNoValue(signal.SimpleTriggerCondition.Condition))
                    {
                        mInPlaceEditTriggValue.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                    else
                    {
                        mInPlaceEditTriggValue.TextEditStyle = TextEditStyles.Standard;
                    }
                }
            }
        }

        /// <summary>
        /// Decides per focused cell whether an in-place editor may open. For the value column it
        /// first sets whether typing is allowed for the current condition. The set-markers column
        /// opens only for active signals while no measurement runs; every other column, the value
        /// column included, only needs the signal to be active.
        /// </summary>
        private void mGridViewItems_ShowingEditor(object sender, CancelEventArgs e)
        {
            LegendSignalPresenter signal = GetSignalByRowHandle(mGridViewItems.FocusedRowHandle);
            if (signal != null)
            {
                if (mGridViewItems.FocusedColumn == colTriggValue)
                {
                    // editor for simple trigger value
                    if (Utils.Common.ConditionNoValue(signal.SimpleTriggerCondition.Condition))
                    {
                        mInPlaceEditTriggValue.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                    else
                    {
                        mInPlaceEditTriggValue.TextEditStyle = TextEditStyles.Standard;
                    }
                }
                if (mGridViewItems.FocusedColumn == colSetMarkers)
                {                    
                    // only active signals can be marked
                    if (!signal.Active || mStateMonitor.MeasurementRunning)
                    {
                        e.Cancel = true;
                    }                    
                }
                else
                {
                    // only active signals could be changed
                    if (!signal.Active)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion

        #region event handlers - mouse (drag'n'drop)

        /// <summary>
        /// Resets the drag state for a new press and arms an internal drag for a plain left click
        /// on a row. A middle click is marked handled and returns at once, and a press with any
        /// modifier key returns before the flags are reset or either grid service sees it.
        /// </summary>
        private void mGridViewItems_MouseDown(object sender, MouseEventArgs e)
        {
            // Does not remove the middle mouse button scrolling 
            if (e.Button == MouseButtons.Middle)
            {
                DXMouseEventArgs dxEventArgs = e as DXMouseEventArgs;
                dxEventArgs.Handled = true;
                return;
            }

            GridView view = sender as GridView;
            mDownHitInfo = null;
            mInternalDrag = false;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (ModifierKeys != Keys.None)
            {
                return;
            }
            // Presses outside rows or on a group button leave mDownHitInfo null, so MouseMove will
            // not start a drag from them.
            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.HitTest != GridHitTest.RowGroupButton)
            {
                mDownHitInfo = hitInfo;
            }
            // After this, mInternalDrag is true exactly when a row press was recorded.
            if (mDownHitInfo != null)
            {                
                mInternalDrag = true;
            }

            mSMtoExternalDragInProcess = false;
            mExternalToSMDragInProcess = false; // FIX: remote desktop resets the flag
            if (mXtraGridService != null)
            {
                mXtraGridService.MouseDown(e);
            }

            if (mMultiSelectEditService != null)
            {
                mMultiSelectEditService.MouseDown(e);
            }
        }

        /// <summary>
        /// Forwarded only to the multi-select service, which pairs it with the MouseDown it
        /// received.
        /// </summary>
        private void mGridViewItems_MouseUp(object sender, MouseEventArgs e)
        {
            if (mMultiSelectEditService != null)
            {
                mMultiSelectEditService.MouseUp(e);
            }
        }

        /// <summary>
        /// Lets the multi-select service react to a value committed in one of its three trigger
        /// columns.
        /// </summary>
        private void mGridViewItems_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (mMultiSelectEditService != null)
            {
                mMultiSelectEditService.CellValueChanged(e);
            }
        }

        /// <summary>
        /// Starts a drag once the left-button pointer leaves a box of SystemInformation.DragSize
        /// centred on the press point. For example, with a 4 by 4 drag size and a press at (100,50)
        /// the box spans x 98 to 101, so a move to (102,50) starts the drag. The data object is the
        /// press hit info itself, which DragOver reads back as GridHitInfo.
        /// </summary>
        private void mGridViewItems_MouseMove(object sender, MouseEventArgs e)
        {
            // FIX: remote desktop resets the flag
            if (mExternalToSMDragInProcess || mSMtoExternalDragInProcess)
            {
                return;
            }
            GridView view = sender as GridView;
            if ((e.Button == MouseButtons.Left) && mDownHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(mDownHitInfo.HitPoint.X - dragSize.Width / 2,
                                                             mDownHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    if (mInternalDrag && !mDownHitInfo.InRow)
                    {
                        view.GridControl.DoDragDrop(mDownHitInfo, DragDropEffects.None);
                    }
                    else
                    {
                        // DoDragDrop returns only when the drag has ended, so the state is cleared
                        // here for the next press.
                        view.GridControl.DoDragDrop(mDownHitInfo, DragDropEffects.All);
                        mSMtoExternalDragInProcess = false;
                        mInternalDrag = false;
                        mDownHitInfo = null;
                    }
                }
            }
        }
              
        /// <summary>
        /// Sets the initial drop effect. A drag started in this grid gets Move unless rows are
        /// being dragged out; any other drag gets Copy only if SignalExchangeClient accepts its
        /// data, and that is what marks an external drop as in progress.
        /// </summary>
        private void mGridControlItems_DragEnter(object sender, DragEventArgs e)
        {            
            e.Effect = DragDropEffects.None;
            // FIX: remote desktop resets the flag
            if (mExternalToSMDragInProcess)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (mInternalDrag)
            {
                if (!mSMtoExternalDragInProcess)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            else
            {
                mExternalToSMDragInProcess = false;
                IDataObject idata = (DataObject) e.Data;

                e.Effect = SignalExchangeClient.IsValidDropData(idata) ? DragDropEffects.Copy : DragDropEffects.None;

                if (e.Effect == DragDropEffects.Copy)
                {
                    mExternalToSMDragInProcess = true;
                }
            }
        }

        /// <summary>
        /// Updates the effect while a drag moves over the grid. External symbol data becomes Move
        /// when the source allows both copy and move and Shift is held, Copy when copy is allowed,
        /// and None otherwise. Drags of rows out of the grid are left untouched. A row drag gets
        /// Move only over a different row, and focus follows the pointer so the target row is
        /// visible.
        /// </summary>
        private void mGridControlItems_DragOver(object sender, DragEventArgs e)
        {
            // external
            if (mExternalToSMDragInProcess)
            {
                IDataObject idata = (DataObject) e.Data;

                if (SignalExchangeClient.IsValidDropData(idata))
                {
                    // SHIFT key is down --> move
                    if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy
                        && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                    {
                        if ((e.KeyState & 4) == 4)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                    else if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            // internal
            else if (mSMtoExternalDragInProcess) { }
            else 
            {
                GridHitInfo Data = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
                if (Data != null)
                {
                    GridControl grid = sender as GridControl;
                    GridView View = grid.MainView as GridView;
                    GridHitInfo hi = View.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
                    if (hi.InRow && hi.RowHandle != Data.RowHandle)
                    {
                        e.Effect = DragDropEffects.Move;
                        View.FocusedRowHandle = hi.RowHandle;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
        }

        /// <summary>
        /// Completes a drop. The target row comes from the drop point and is negative when the drop
        /// is not on a row. External data is turned into variables and signals that are inserted at
        /// the target row or appended. A row drag dropped on a row moves the selected rows there.
        /// </summary>
        private void mGridControlItems_DragDrop(object sender, DragEventArgs e)
        {
            // FIX: remote desktop resets the flag
            if (mSMtoExternalDragInProcess)
            {
                return;
            }
            // get the row
            GridControl grid = sender as GridControl;
            GridView View = grid.MainView as GridView;
            GridHitInfo hi = View.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            int targetRow = hi.RowHandle;

            if (mExternalToSMDragInProcess && !mInternalDrag)
            {
                // check max rows
                if (mComponent.ConfiguredObjects.Count == StateMonitorComponent.MaxNumberElements)
                {
                    MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, StateMonitorComponent.MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // create objects
                DragAndDrop.Drop(e.Data, SignalExchangeClient.Instance);
                if (SignalExchangeClient.Instance.DroppedSymbols.Count == 0)
                {
                    return;
                }

                // create objects  -  VARIABLES  -  
                bool varLimitReachedFlag = false;
                // The factory sets varLimitReachedFlag through the ref parameter; the same pattern
                // is used for signals below.
                List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> varListToInsert = ConfiguredEventFactory.CreateVariables(SignalExchangeClient.Instance.DroppedSymbols, mComponent.mStateMonitor.Application.ConfiguredEventFactory, mComponent.mStateMonitor, ref varLimitReachedFlag, mComponent);                
                // insert
                if (varListToInsert.Count > 0)
                {
                    if (targetRow >= 0)
                    {                        
                        mComponent.InsertVariables(targetRow, varListToInsert);
                    }
                    else
                    {
                        mComponent.AddVariables(varListToInsert);
                    }
                }

                // create objects  -  SIGNALS  -
                bool sigLimitReachedFlag = false;
                List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> sigListToInsert = ConfiguredEventFactory.CreateSignals(SignalExchangeClient.Instance.DroppedSymbols, mComponent.mStateMonitor.Application.ConfiguredEventFactory, mComponent.mStateMonitor, ref sigLimitReachedFlag, mComponent);
                // insert
                if (sigListToInsert.Count > 0)
                {
                    if (targetRow >= 0)
                    {                        
                        mComponent.InsertSignals(targetRow, sigListToInsert);
                    }
                    else
                    {
                        mComponent.AddSignals(sigListToInsert);
                    }
                }
                
                // show error message
                if (varListToInsert.Count + sigListToInsert.Count == 0 && !varLimitReachedFlag && !sigLimitReachedFlag)
                {
                    return;
                }
                if (varLimitReachedFlag || sigLimitReachedFlag)
                {
                    MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, StateMonitorComponent.MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // internal
            else if (!mExternalToSMDragInProcess && mInternalDrag && targetRow >= 0 && hi.InRow)
            {
                MoveRows(targetRow);
            }
            
            // The early returns above skip this reset and leave the flags for MouseUp or the next
            // MouseDown to clear.
            mInternalDrag = false;
            mExternalToSMDragInProcess = false;
            mSMtoExternalDragInProcess = false;
            mDownHitInfo = null;
        }
        
        /// <summary>
        /// Clears all drag state whenever a mouse button is released over the grid control.
        /// </summary>
        private void mGridControlItems_MouseUp(object sender, MouseEventArgs e)
        {
            mInternalDrag = false;
            mExternalToSMDragInProcess = false;
            mSMtoExternalDragInProcess = false;
            mDownHitInfo = null;
        }
        
        /// <summary>
        /// When a row drag leaves the grid, the selected rows are turned into symbol selection
        /// items and a second drag with that data list starts through DragAndDrop. If the target
        /// reports Move, the selected rows are deleted here. mSMtoExternalDragInProcess is set
        /// before the drag starts so that the grid's own drag handlers ignore events raised during
        /// it.
        /// </summary>
        private void mGridControlItems_DragLeave(object sender, EventArgs e)
        {
            if (mSMtoExternalDragInProcess)
            {
                return;
            }

            // get selected objects
            if (mGridViewItems.GetSelectedRows().Length > 0 && mDownHitInfo != null)
            {
                List<SymbolSelectionItem> symbolSelectionSet = mComponent.CreateSymbolSelectionSet(mGridViewItems.GetSelectedRows());
                
                // ...and create a list using data exchange
                IExchangeDataList dataExchgList = DataExchangeFactory.CreateExchangeDataList();                
                foreach (SymbolSelectionItem item in symbolSelectionSet)
                {
                    dataExchgList.AddSymbolicData(item, null);
                }
                					
                mSMtoExternalDragInProcess = true;
                
                // drag symbols to outside
                using (dataExchgList)
                {
                    DragResult result = DragAndDrop.DragDataList(dataExchgList);
                    if (result == DragResult.Move)
                    {
                        if (mDownHitInfo != null)
                        {
                            DeleteSelectedItems();
                        }
                    }
                }
            }
            mInternalDrag = false;
            mExternalToSMDragInProcess = false;
        }
        #endregion

        #region event handler - renderer

        /// <summary>
        /// Custom painting per cell: name and value cells are drawn by GridHelper from the
        /// presenter. The set-markers cell is drawn by the grid service and flagged true under the
        /// same condition that makes ShowingEditor cancel editing there. Other cells are painted
        /// normally.
        /// </summary>
        private void mGridViewItems_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            LegendSignalPresenter item = GetSignalByRowHandle(e.RowHandle);
            if (item == null)
            {
                return;
            }

            if (e.Column == colName) // name
            {
                GridHelper.DrawLegendNameCell(item, e);
            }
            else if (e.Column == colValue) // current value
            {
                GridHelper.DrawLegendValueCell(item, e);
            }
            else if (e.Column == colSetMarkers) // set markers
            {
                mXtraGridService.CustomDrawCell(e, !item.Active || mStateMonitor.MeasurementRunning, false);
            }
        }
        #endregion
        
        /// <summary>
        /// Any width change stores all six column widths in the configuration, which
        /// SetCurrentColumnWidth reads back on the next Initialize.
        /// </summary>
        private void mGridViewItems_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // save column widths
            mComponent.Configuration.LegendColNameWidth = colName.Width;
            mComponent.Configuration.LegendColTriggConditionWidth = colTriggCondition.Width;
            mComponent.Configuration.LegendColTriggValueWidth = colTriggValue.Width;
            mComponent.Configuration.LegendColTriggActionWidth = colTriggAction.Width;
            mComponent.Configuration.LegendColSetMarkersWidth = colSetMarkers.Width;
            mComponent.Configuration.LegendColValueWidth = colValue.Width;
        }

        #region event handler - StateMonitor
        /// <summary>
        /// Posting first writes a pending in-place value to its row, and closing then hides the
        /// editor, so the configuration commit sees the edited value.
        /// </summary>
        private void Configuration_CommitPendingActions(object sender, EventArgs e)
        {
            this.mGridViewItems.PostEditor();
            this.mGridViewItems.CloseEditor();
        }

        /// <summary>
        /// During a measurement the set-markers column cannot take focus; each row also reads its
        /// initial value, and the grid repaints so marker cells show their disabled look.
        /// </summary>
        private void mStateMonitor_MeasurementInit(object sender, EventArgs e)
        {
            colSetMarkers.OptionsColumn.AllowFocus = !mStateMonitor.MeasurementRunning;

            // read begin value for each signal
            foreach (LegendSignalPresenter presenter in mItemConfigList)
            {
                presenter.UpdateInitialValue();
            }

            mGridViewItems.Invalidate();
        }

        private void mStateMonitor_MeasurementEnd(object sender, EventArgs e)
        {
            // The same focus rule is applied again when the measurement ends, and the grid
            // repaints.
            colSetMarkers.OptionsColumn.AllowFocus = !mStateMonitor.MeasurementRunning;

            mGridViewItems.Invalidate();
        }

        /// <summary>
        /// The grid is never edited row by row; every change to the configured collection rebuilds
        /// the whole list.
        /// </summary>
        private void MonitoredItems_CollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            UpdateDataSource();
        }

        /// <summary>
        /// An open editor is closed before repainting, since the edited value may depend on
        /// definitions that just changed.
        /// </summary>
        private void SVManager_SVDefinitionsChanged(object sender, EventArgs e)
        {
            mGridViewItems.CloseEditor();
            mGridViewItems.Invalidate();
        }

        private void Database_DatabaseChanged()
        {
            mGridViewItems.CloseEditor();
            mGridViewItems.Invalidate();            
        }
        #endregion

        #region event handler - sidebutton scrolldown, scrollup, scrollbegin
        /// <summary>
        /// These handlers forward the component's side-button events to the same methods used by
        /// the keyboard.
        /// </summary>
        private void mComponent_SelectUpper(object sender, EventArgs e)
        {
            SelectUpper();
        }

        private void mComponent_DeleteSelected(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void mComponent_SelectLower(object sender, EventArgs e)
        {
            SelectLower();
        }

        private void mComponent_ScrolledUp(object sender, EventArgs e)
        {
            ScrollUp();
        }

        private void mComponent_ScrolledDown(object sender, EventArgs e)
        {
            ScrollDown();
        }

        private void mComponent_ScrolledToTop(object sender, EventArgs e)
        {
            ScrollToTop();
        }
        #endregion

        #region event handler - other controls

        private void LegendControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mStateMonitor.ShowMainHelp();
        }


        /// <summary>
        /// Flips the stored trigger-column setting, applies it, and resizes the navigator to the
        /// width ShowSimpleTrigger computes for the new state.
        /// </summary>
        private void mLinkLabelToggleSimpleTriggerView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mComponent.Configuration.ShowSimpleTrigger = !mComponent.Configuration.ShowSimpleTrigger;

            int newWidth = ShowSimpleTrigger(mComponent.Configuration.ShowSimpleTrigger);
            mParent.SetNavigatorSize(newWidth, mComponent.Configuration.ShowSimpleTrigger);
        }
        #endregion
        
        #region helper
        /// <summary>
        /// Row handles are used directly as indices into ConfiguredObjects, which holds because the
        /// list mirrors that collection and sorting, grouping and filtering are disabled in the
        /// view. The rows themselves change only when MonitoredItems_CollectionChanged rebuilds the
        /// list.
        /// </summary>
        private void DeleteSelectedItems()
        {
            List<int> selectedRows = GridHelper.GetSelectedRowHandles(mGridViewItems);
            if (selectedRows.Count > 0)
            {
                List<IMonitoredSignal> itemsToRemove = new List<IMonitoredSignal>();
                foreach (int index in selectedRows)
                {
                    itemsToRemove.Add(mComponent.ConfiguredObjects[index]);
                }
                mComponent.Remove(itemsToRemove);
            }
        }
        
        /// <summary>
        /// Fills the action and condition combo editors with their presenter values; called once
        /// from Initialize.
        /// </summary>
        private void InitInplaceEditors()
        {
            mInPlaceEditTriggAction.Items.AddRange(TriggerActionPresenter.GetValues());
            mInPlaceEditTriggCondition.Items.AddRange(SimpleTriggerConditionPresenter.GetValues());            
        }

        /// <summary>
        /// Rebuilds the bound list from ConfiguredObjects and restores one selected row. The first
        /// previously selected row is kept when it still exists, otherwise the last row is chosen.
        /// For example, if row 4 was selected and only 3 rows remain, row 2 is selected; with no
        /// prior selection the last row is selected, and an empty list selects nothing.
        /// </summary>
        private void UpdateDataSource()
        {
            // save selected row
            int selectedRow = -1;
            List<int> selection = GridHelper.GetSelectedRowHandles(mGridViewItems);
            if (selection.Count > 0)
            {
                // Select first item, if there are more than one selected items
                selectedRow = selection[0];
            }

            // refresh grid view
            mItemConfigList.Clear();
            foreach (IMonitoredSignal item in mComponent.ConfiguredObjects)
            {
                mItemConfigList.Add(item.LegendPresenter);
            }
            // RefreshData makes the view pick up the refilled list before selection is restored.
            mGridViewItems.RefreshData();

            // restore selected row
            if (mItemConfigList.Count > 0)
            {
                if (selectedRow >= 0)
                {
                    if (selectedRow < mItemConfigList.Count)
                    {
                        mGridViewItems.SelectRow(selectedRow);
                    }
                    else
                    {
                        mGridViewItems.SelectRow(mItemConfigList.Count - 1);
                    }
                }
                else
                {
                    mGridViewItems.SelectRow(mItemConfigList.Count - 1);
                }
            }            
        }

        /// <summary>
        /// Moves all selected rows to the target index in the component's collection; negative
        /// targets are ignored, and the grid follows through the collection-changed event handler.
        /// </summary>
        private void MoveRows(int targetRow)
        {
            if (targetRow >= 0)
            {
                mComponent.ConfiguredObjects.MoveItems(targetRow, mGridViewItems.GetSelectedRows());
            }
        }
        
        /// <summary>
        /// Maps a row handle to its presenter through the data source index; returns null when the
        /// handle maps to no data row or the list is empty. It needs the data source bound in
        /// Initialize.
        /// </summary>
        private LegendSignalPresenter GetObjectByRowHandle(int rowHandle)
        {
            var list = mGridViewItems.DataSource as BindingList<LegendSignalPresenter>;
            int index = mGridViewItems.GetDataSourceRowIndex(rowHandle);                        
            if (list.Count > 0 && index >= 0)
            {
                return list[index];
            }            
            return null;
        }

        /// <summary>
        /// Shows or hides the four trigger columns and returns the navigator width needed for what
        /// is visible, 10 more than the visible column widths. For example, with widths 150, 80,
        /// 80, 90 and 40 the expanded width is 450, and collapsed it is 160. The link text gets
        /// arrows matching the direction the next click will take.
        /// </summary>
        internal int ShowSimpleTrigger(bool p)
        {
            int width;
            if (p)
            {
                colTriggCondition.Visible = true;
                colTriggValue.Visible = true;
                colTriggAction.Visible = true;
                colSetMarkers.Visible = true;
                width = colName.Width + colTriggAction.Width + colTriggValue.Width + colTriggCondition.Width + colSetMarkers.Width + 10;
                mLinkLabelToggleSimpleTriggerView.Text = "<< " + Strings.STR_SIMPLE_TRIGGER;
            }
            else
            {                
                width = colName.Width + 10;
                colSetMarkers.Visible = false;
                colTriggAction.Visible = false;
                colTriggValue.Visible = false;
                colTriggCondition.Visible = false;
                mLinkLabelToggleSimpleTriggerView.Text = Strings.STR_SIMPLE_TRIGGER + " >>";
            }
            return width;
        }

        /// <summary>
        /// When the value column is shown, every row refreshes its current value so the column does
        /// not start out stale.
        /// </summary>
        internal void ShowCurrentValueColumn(bool show)
        {
            colValue.Visible = show;
            if (show)
            {
                foreach (LegendSignalPresenter presenter in mItemConfigList)
                {
                    presenter.UpdateCurrentValue();
                }
            }
        }

        /// <summary>
        /// Applies the widths saved by mGridViewItems_ColumnWidthChanged to all six columns.
        /// </summary>
        private void SetCurrentColumnWidth()
        {
            colName.Width = mComponent.Configuration.LegendColNameWidth;
            colTriggAction.Width = mComponent.Configuration.LegendColTriggActionWidth;
            colTriggCondition.Width = mComponent.Configuration.LegendColTriggConditionWidth;
            colTriggValue.Width = mComponent.Configuration.LegendColTriggValueWidth;
            colSetMarkers.Width = mComponent.Configuration.LegendColSetMarkersWidth;
            colValue.Width = mComponent.Configuration.LegendColValueWidth;
        }

        /// <summary>
        /// Raises TopRowIndex by one while it is below RowCount, e.g. from 2 to 3 with ten rows,
        /// and stores the result so FocusedRowChanged keeps it.
        /// </summary>
        internal void ScrollUp()
        {
            if (mGridViewItems.TopRowIndex < mGridViewItems.RowCount)
            {
                mGridViewItems.TopRowIndex += 1;
            }
            mCurrentTopRowIndex = mGridViewItems.TopRowIndex;            
        }

        /// <summary>
        /// Lowers TopRowIndex by one but not below 0, and stores the result.
        /// </summary>
        internal void ScrollDown()
        {
            if (mGridViewItems.TopRowIndex > 0)
            {
                mGridViewItems.TopRowIndex -= 1;
            }
            mCurrentTopRowIndex = mGridViewItems.TopRowIndex;
        }

        /// <summary>
        /// Returns to the first row and stores index 0 as the pinned top row.
        /// </summary>
        internal void ScrollToTop()
        {
            if (mGridViewItems.TopRowIndex > 0)
            {
                mGridViewItems.TopRowIndex = 0;
            }
            mCurrentTopRowIndex = mGridViewItems.TopRowIndex;
        }

        /// <summary>
        /// Moves a single selection, and focus, one row down; it does nothing with no rows, several
        /// selected rows, or when the last row is selected. For example, with 5 rows and row 4
        /// selected nothing changes. If the new row is not fully visible, ScrollUp is called, which
        /// raises the top row by one.
        /// </summary>
        private void SelectLower()
        {
            if (mGridViewItems.RowCount > 0 && mGridViewItems.GetSelectedRows() != null && mGridViewItems.GetSelectedRows().Length == 1)
            {
                int selectionIndex = mGridViewItems.GetSelectedRows()[0];
                selectionIndex++;
                if (selectionIndex <= mGridViewItems.RowCount - 1)
                {
                    mGridViewItems.UnselectRow(selectionIndex - 1);
                    mGridViewItems.SelectRow(selectionIndex);
                    mGridViewItems.FocusedRowHandle = selectionIndex;
                    if  (mGridViewItems.IsRowVisible(selectionIndex) != RowVisibleState.Visible)
                    {
                        ScrollUp();

                    }
                }
            }
        }

        /// <summary>
        /// Moves a single selection, and focus, one row up; at row 0 nothing changes. If the new
        /// row is not fully visible, ScrollDown is called, which lowers the top row by one.
        /// </summary>
        private void SelectUpper()
        {
            if (mGridViewItems.RowCount > 0 && mGridViewItems.GetSelectedRows() != null && mGridViewItems.GetSelectedRows().Length == 1)
            {
                int selectionIndex = mGridViewItems.GetSelectedRows()[0];
                selectionIndex--;
                if (selectionIndex >= 0)
                {
                    mGridViewItems.UnselectRow(selectionIndex + 1);
                    mGridViewItems.SelectRow(selectionIndex);
                    mGridViewItems.FocusedRowHandle = selectionIndex;
                    if (mGridViewItems.IsRowVisible(selectionIndex) != RowVisibleState.Visible)
                    {
                        ScrollDown();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Same lookup as GetObjectByRowHandle: row handle to data row index to presenter, or null
        /// when the handle maps to no data row or the list is empty.
        /// </summary>
        private LegendSignalPresenter GetSignalByRowHandle(int rowHandle)
        {
            var list = mGridViewItems.DataSource as BindingList<LegendSignalPresenter>;
            int index = mGridViewItems.GetDataSourceRowIndex(rowHandle);
            if (list.Count > 0 && index >= 0)
            {
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// Keeps one entry per handle, including null for handles that map to no row, and preserves
        /// their order.
        /// </summary>
        private List<LegendSignalPresenter> GetSignalsByRowHandles(List<int> rows)
        {
            List<LegendSignalPresenter> signals = new List<LegendSignalPresenter>();
            foreach (int rowHandle in rows)
            {
                signals.Add(GetSignalByRowHandle(rowHandle));
            }
            return signals;
        }

        /// <summary>
        /// Rebuilds the dynamic submenus from scratch each time the menu opens, so they reflect the
        /// rows selected now. Remove and symbol monitor are enabled whenever any row is selected.
        /// The trigger-action and value-mode submenus need at least one active item among the
        /// selection. Value modes are offered from the frame-state set as soon as any selected
        /// active item renders as a frame state.
        /// </summary>
        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            mTSMenuItemRemove.Enabled = GridHelper.GetSelectedRowHandles(mGridViewItems).Count > 0;

            this.mTSMenuItemSimpleTriggerAction.DropDownItems.Clear();
            this.mTSMenuItemValueMode.DropDownItems.Clear();

            List<int> selectedRows = GridHelper.GetSelectedRowHandles(mGridViewItems);
            List<LegendSignalPresenter> items = LegendSignalPresenter.GetActiveItems(GetSignalsByRowHandles(selectedRows));

            mTSMItemShowSymbolMonitor.Enabled = GridHelper.GetSelectedRowHandles(mGridViewItems).Count > 0;
            mTSMenuItemSimpleTriggerAction.Enabled = items.Count > 0;
            mTSMenuItemValueMode.Enabled = items.Count > 0;

            if (items.Count > 0)
            {
                CreateMenuItems(TriggerActionPresenter.GetValues(), this.mTSMenuItemSimpleTriggerAction);

                // frame states may have its own opinion about which value mode it needs
                bool hasFrameStates = false;
                foreach (LegendSignalPresenter item in items)
                {
                    if (item.Item.RendererType == DrawType.FrameState)
                    {
                        hasFrameStates = true;
                        break;
                    }
                }

                // for frame states the mLogical is supported
                if (hasFrameStates)
                {
                    CreateMenuItems(ValueDisplayModePresenter.GetValues(DrawType.FrameState), this.mTSMenuItemValueMode);
                }
                else
                {
                    CreateMenuItems(ValueDisplayModePresenter.GetValues(), this.mTSMenuItemValueMode);
                }
            }
        }

        /// <summary>
        /// Dispatches the fixed context menu entries; the database-object, trigger-action and
        /// value-mode submenus have their own handlers. The symbol monitor uses only the focused
        /// row, not the whole selection, and only when its object has symbolic data.
        /// </summary>
        private void mContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mTSMenuItemRemove)
            {
                DeleteSelectedItems();
                return;
            }
            if (e.ClickedItem == mTSMenuItemAddVariables)
            {                
                mComponent.AddVariables();
                return;
            }            
            if (e.ClickedItem == mTSMenuItemAddNetwork)
            {
                mComponent.AddNetwork();
                return;
            }

            if (e.ClickedItem == mTSMenuItemAddRawMessage)
            {
                mComponent.AddRawMessage();
                return;
            }

            if (e.ClickedItem == mTSMenuItemConfig)
            {                
                // open configuration dialog
                mParent.MainControl.ShowConfigDialog(GetFocusedSignal());
                return;
            }

            if (e.ClickedItem == mTSMItemShowSymbolMonitor)
            {
                LegendSignalPresenter item = GetObjectByRowHandle(mGridViewItems.FocusedRowHandle);

                // don't show the symbol monitor for non symbolic items
                if (item != null && item.Item.ConfiguredValueObject.GetSymbolicData() != null)
                {
                    List<SymbolSelectionItem> symbols = new List<SymbolSelectionItem>();
                    symbols.Add(item.Item.ConfiguredValueObject.GetSymbolicData());
                    mStateMonitor.Application.ShowSymbolMonitor(mParent.MainControl.Handle, symbols);
                }                
            }
        }
        
        /// <summary>
        /// Handles the database-object submenu, each entry starting the matching add operation on
        /// the component.
        /// </summary>
        private void mTSMenuItemAddDBObjects_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mTSMenuItemAddSignals)
            {
                mComponent.AddSignals();
                return;
            }
            if (e.ClickedItem == mTSMenuItemAddFrames)
            {
                mComponent.AddSymbolicMessages();
                return;
            }
            if (e.ClickedItem == mTSMenuItemAddECUs)
            {
                mComponent.AddECUs();
                return;
            }

            if (e.ClickedItem == mTSMenuItemAddDiagnosticParameters)
            {
                mComponent.AddDiagnosticParameters();
                return;
            }
        }


        /// <summary>
        /// The presenter is kept in Tag so the submenu click handler can read the chosen value
        /// back.
        /// </summary>
        private static ToolStripItem CreateMenuItem(TriggerActionPresenter item)
        {
            ToolStripMenuItem newItem = new ToolStripMenuItem();
            newItem.Text = item.ToString();
            newItem.Tag = item;
            
            return newItem;
        }

        private void CreateMenuItems(TriggerActionPresenter[] commands, ToolStripMenuItem ownerMenu)
        {
            foreach (TriggerActionPresenter cmd in commands)
            {
                ToolStripItem newItem = CreateMenuItem(cmd);
                ownerMenu.DropDownItems.Add(newItem);
            }
        }

        private static ToolStripItem CreateMenuItem(ValueDisplayModePresenter item)
        {
            ToolStripMenuItem newItem = new ToolStripMenuItem();
            newItem.Text = item.ToString();
            newItem.Tag = item;

            return newItem;
        }

        private void CreateMenuItems(ValueDisplayModePresenter[] commands, ToolStripMenuItem ownerMenu)
        {
            foreach (ValueDisplayModePresenter cmd in commands)
            {
                ToolStripItem newItem = CreateMenuItem(cmd);
                ownerMenu.DropDownItems.Add(newItem);
            }
        }

        /// <summary>
        /// Assigns the same trigger action to each given item.
        /// </summary>
        private static void SetSimpleTriggerAction(List<LegendSignalPresenter> items, TriggerActionPresenter ta)
        {
            foreach (LegendSignalPresenter item in items)
            {
                item.SimpleTriggerAction = ta;
            }
        }

        /// <summary>
        /// Applies the chosen trigger action to the active selected rows; clicks on entries without
        /// a TriggerActionPresenter tag are ignored.
        /// </summary>
        private void mTSMenuItemSimpleTriggerAction_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            TriggerActionPresenter ta = (e.ClickedItem.Tag as TriggerActionPresenter);
            if (ta == null)
            {
                return;
            }

            List<int> selectedRows = GridHelper.GetSelectedRowHandles(mGridViewItems);
            List<LegendSignalPresenter> items = LegendSignalPresenter.GetActiveItems(GetSignalsByRowHandles(selectedRows));

            SetSimpleTriggerAction(items, ta);
        }

        /// <summary>
        /// Applies the chosen value display mode to the active selected rows; entries without a
        /// ValueDisplayModePresenter tag are ignored.
        /// </summary>
        private void mTSMenuItemValueMode_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            ValueDisplayModePresenter mode = (e.ClickedItem.Tag as ValueDisplayModePresenter);
            if (mode == null)
            {
                return;
            }

            List<int> selectedRows = GridHelper.GetSelectedRowHandles(mGridViewItems);
            List<LegendSignalPresenter> items = LegendSignalPresenter.GetActiveItems(GetSignalsByRowHandles(selectedRows));

            SetValueMode(items, mode);
        }

        private static void SetValueMode(List<LegendSignalPresenter> items, ValueDisplayModePresenter mode)
        {
            foreach (LegendSignalPresenter item in items)
            {
                item.ValueMode = mode;
            }
        }
                
        /// <summary>
        /// After a reset of all marker data the whole map is cleared, so the next set-markers click
        /// on any row builds a new group.
        /// </summary>
        private void GlobalMarkerService_DataReset(object sender, EventArgs e)
        {
            // clear map
            mMarkerGroupToSignalMap.Clear();
        }

        /// <summary>
        /// The set-markers handler does not remove its own entry after deleting a group; the entry
        /// leaves the map here when the service reports the group as deleted.
        /// </summary>
        private void GlobalMarkerService_GroupDeleted(object sender, JaldaNex.GlobalMarkers.IGlobalMarkersService.GroupEventArgs e)
        {
            // remove marker groups from map
            foreach (IMarkerGroup item in e.Groups)
            {
                if (mMarkerGroupToSignalMap.ContainsKey(item))
                {
                    mMarkerGroupToSignalMap.Remove(item);
                }
            }
        }

        /// <summary>
        /// Toggles trigger markers for the focused row. A group already made for this signal is
        /// deleted and nothing else is done, so a second click removes the markers. Otherwise a
        /// new group is built from the buffer whenever fewer than 100 groups exist. Nothing
        /// happens while a measurement runs or when no row is focused.
        /// </summary>
        private void mInPlaceEditSetMarkers_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // local variables
            IMarkerGroup markerGroup = null;

            // prevent editing while measurement is running
            if (mStateMonitor.MeasurementRunning)
            {
                // Checked again here because the button can be clicked while the editor is already
                // open when a measurement starts.
                return;
            }

            // get focused signal
            LegendSignalPresenter signal = GetSignalByRowHandle(mGridViewItems.FocusedRowHandle);
            // Nothing happens without a focused data row.
            if (signal == null)
            {
                return;
            }

            // remove markers if the same button is clicked again
            if (mMarkerGroupToSignalMap.ContainsValue(signal.Item))
            {
                // get group
                foreach (KeyValuePair<IMarkerGroup, IMonitoredSignal> item in mMarkerGroupToSignalMap)
                {
                    if (item.Value == signal.Item)
                    {
                        mStateMonitor.GlobalMarkerService.DeleteMarkerGroups(new IMarkerGroup[] { item.Key });
                        mParent.MainControl.Invalidate(true);
                        break;
                    }
                }
                return;
            }

            // max count of marker groups
            if (mStateMonitor.GlobalMarkerService.Groups.Count >= 100)
            {
                return;
            }

            // create markers
            try
            {
                // myValue carries the previous sample between iterations; a sample is tested only
                // when SetValue returns true, and MatchesValue compares the current sample with
                // myValue.LastValue under the signal's trigger condition and value.
                ProcessedValue myValue = new ProcessedValue();
                bool firstValue = false;
                // Looks up the recorded samples of this signal in the component buffer; any
                // exception from here on is caught below.
                SamplingSet itemToMark = mComponent.Buffer[signal.Item];

                // create info text
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Strings.STR_TRIGGER_MARKER_DESC);
                sb.AppendLine(Strings.STR_TRIGGER_MARKER_CONDITION + " " + signal.SimpleTriggerCondition.ToString());
                sb.Append(Strings.STR_TRIGGER_MARKER_VALUE + " " + signal.SimpleTriggerValue);

                // for each buffer entry - run through buffer
                int markersCreated = 0;
                Cursor saveCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                foreach (SamplingValue bufferedValue in itemToMark.Samplings)
                {
                    // get processed val
                    firstValue = myValue.SetValue(new Value(bufferedValue), bufferedValue.Time);                    
                    if (
                        firstValue && 
                        signal.Item.ValueDescription.MatchesValue(new Value(bufferedValue), myValue.LastValue, signal.Item.SimpleTrigger.Condition, signal.Item.SimpleTrigger.Value)
                        )
                    {
                        // create marker group (only if new)
                        if (markerGroup == null)
                        {
                            Color backColor = Color.White;
                            Color textColor = Color.Black;
                            // The service chooses the group's colours through the ref parameters;
                            // white and black are the starting values passed in.
                            mStateMonitor.GlobalMarkerService.GetColors(ref backColor, ref textColor);
                            markerGroup = mStateMonitor.GlobalMarkerService.CreateMarkerGroup(signal.Name, sb.ToString(), backColor, textColor);
                        }

                        // create marker
                        markerGroup.CreateMarker(bufferedValue.Time, false);
                        markersCreated++;
                    }
                }
                this.Cursor = saveCursor;

                // mark signal
                if (markerGroup != null)
                {
                    // Recording the group here is what lets a second click on the same row delete
                    // it.
                    mMarkerGroupToSignalMap[markerGroup] = signal.Item;
                    mComponent.GlobalMarkerManager.AddAllMarkersFromGroup(markerGroup);
                    // A difference between markers created and markers held, e.g. 250 created but
                    // 200 in the group, is reported with an information message.
                    if (markersCreated != markerGroup.Markers.Count)
                    {
                        MessageBox.Show(Strings.STR_GMARKER_NUMBER_EXCEEDED, Strings.STR_GMARKER_TRIGGER, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the trace window and not rethrown, so the click leaves the
                // control running.
                mStateMonitor.Application.WriteToTrcWin("Error: JaldaNex.StateMonitor.Controls.LegendControl.SetMarkerButton_Click \n" + ex.ToString());
            }
        }

        #region Public Interface

        /// <summary>
        /// Refreshes the current value of every row on each call.
        /// </summary>
        internal void LegendUpdateIntervalElapsed()
        {
            foreach (LegendSignalPresenter presenter in mItemConfigList)
            {
                presenter.UpdateCurrentValue();
            }
        }

        /// <summary>
        /// Determines whether the drag and drop is internaly started.
        /// </summary>
        /// <value><c>true</c> if [internal drag]; otherwise, <c>false</c>.</value>
        internal bool InternalDrag
        {
            // Read from outside the control to tell whether the running drag began inside this
            // grid.
            get
            {
                return mInternalDrag;
            }
        }

        #endregion

        /// <summary>
        /// Removes the event subscriptions first, so no component or state monitor event reaches a
        /// control being torn down. Then the context menu, tooltip controller, bound list and
        /// designer components are released when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnRegisterEventHandler();

            // Component Designer generated code
            if (disposing && (mContextMenuStrip != null))
            {
                mContextMenuStrip.Dispose();
                mContextMenuStrip = null;
            }

            if (disposing && mToolTipController != null)
            {
                // The tooltip handler is detached before the controller is disposed and the field
                // is cleared.
                mToolTipController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);
                mToolTipController.Dispose();
                mToolTipController = null;
            }

            if (disposing && mItemConfigList != null)
            {
                // The list is emptied and dropped; the grid still refers to it as its data source.
                mItemConfigList.Clear();
                mItemConfigList = null;
            }
            
            // Component Designer generated code
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
