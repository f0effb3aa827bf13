/*
 * Shows a VModel's messages in an XtraGrid master view whose expandable detail views list each
 * message's signals. The user can edit raw, physical and symbolic values, enable messages, drag
 * rows out, and send a message's signals as one group update through the INodeSignalPanelHelper.
 * Initialize builds a new VMessageControl, hooks grid, editor and model events, and restores the
 * column layout and grouping held in mPersistency; DisposeControl removes those hooks. A group
 * update marks signals Pending and registers them with mSignalChecker, and SignalServer_OnSignal
 * clears the flag once a matching value arrives. Initialize reads mModel, so the model must be set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

using JaldaNex;
using Vector.COMdbLib;
using JaldaNex.Serialization;
using Vector.Common;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// The patch number 2 is the newest layout the deserialization constructor reads. Data at patch
    /// 0 has no SigLen column keys, and data below patch 2 has no column widths.
    /// </summary>
    [Serializable, Versionable(1, 0, 2)]
    class VMessageView : IView, ICommandProvider, ISerializable
    {
        /// <summary>
        /// Set once Dispose has run, so a second Dispose call returns at once.
        /// </summary>
        private bool mDisposed;
        /// <summary>
        /// Exists only between Initialize and DisposeControl, which is why several members test it
        /// for null before touching the grid.
        /// </summary>
        private VMessageControl mControl;
        /// <summary>
        /// Source of the message list, bus type, channel and Tx ECU name. Its four events are
        /// hooked by the Model setter and Initialize, and unhooked by Dispose.
        /// </summary>
        private VModel mModel;
        /// <summary>
        /// Current grouping choice. Only Node groups rows, by the Rx node column, and GetObjectData
        /// writes this value out.
        /// </summary>
        private VGroupingToolStripDropDownButton.Grouping mGrouping;
        /// <summary>
        /// Supplied through OnNodeSignalPanelHelperChanged; group updates and the Update button do
        /// nothing while it is null.
        /// </summary>
        private INodeSignalPanelHelper mNodeSignalPanelHelper;
        /// <summary>
        /// Non-null only when the view came from the deserialization constructor, in which case
        /// Initialize applies its stored layout instead of the defaults.
        /// </summary>
        private VMessageViewPersistency mPersistency;
        /// <summary>
        /// Hit test from the last mouse press in either the master view or a detail view; both
        /// MouseMove handlers decide from it whether to start a drag.
        /// </summary>
        private GridHitInfo mDragHitInfo;
        /// <summary>
        /// Tracks the signals sent in a group update and tells SignalServer_OnSignal when an
        /// observed value matches. Its triggers are dropped on Dispose and when a measurement
        /// stops.
        /// </summary>
        private VSignalChecker mSignalChecker;
        /// <summary>
        /// Holds one multi-select edit service per registered grid view, added in
        /// GridControl_ViewRegistered and removed in GridControl_ViewRemoved. The detail view mouse
        /// and cell events are forwarded to the matching entry.
        /// </summary>
        private VMultiSelectEditServiceDictionary mMultiSelectEditServiceDictionary;

        /// <summary>
        /// Stores the model without hooking its events, because Initialize subscribes them later.
        /// mPersistency stays null, so Initialize falls back to the default layout.
        /// </summary>
        public VMessageView(VModel model)
        {
            mNodeSignalPanelHelper = null;
            mPersistency = null;
            mModel = model;

            mSignalChecker = new VSignalChecker();
            mMultiSelectEditServiceDictionary = new VMultiSelectEditServiceDictionary();
        }

        //deserialization Constructor
        protected VMessageView(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds only layout settings into a new VMessageViewPersistency; the model, helper
            // and control stay empty until the host assigns Model and calls Initialize. The
            // SerializationVersion entry decides which keys exist. Every version has the grouping
            // plus the visibility and position of twelve columns, patch 1 and later add the SigLen
            // column, and patch 2 and later add all widths.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            mNodeSignalPanelHelper = null;
            mPersistency = new VMessageViewPersistency();
            mModel = null;

            mSignalChecker = new VSignalChecker();
            mMultiSelectEditServiceDictionary = new VMultiSelectEditServiceDictionary();

            // Kept as an int here; Initialize casts it back to the grouping enum.
            mPersistency.Grouping = (int)info.GetValue("Grouping", typeof(int));

            mPersistency.MessageColumnVisible = (bool)info.GetValue("MessageColumn_Visible", typeof(bool));
            mPersistency.RxNodeColumnVisible = (bool)info.GetValue("RxNodeColumn_Visible", typeof(bool));
            mPersistency.TxNodeColumnVisible = (bool)info.GetValue("TxNodeColumn_Visible", typeof(bool));
            mPersistency.ButtonColumnVisible = (bool)info.GetValue("ButtonColumn_Visible", typeof(bool));
            mPersistency.SignalColumnVisible = (bool)info.GetValue("SignalColumn_Visible", typeof(bool));
            mPersistency.MuxColumnVisible = (bool)info.GetValue("MuxColumn_Visible", typeof(bool));
            mPersistency.SubframeColumnVisible = (bool)info.GetValue("SubframeColumn_Visible", typeof(bool));
            mPersistency.PhysColumnVisible = (bool)info.GetValue("PhysColumn_Visible", typeof(bool));
            mPersistency.RawColumnVisible = (bool)info.GetValue("RawColumn_Visible", typeof(bool));
            mPersistency.UnitColumnVisible = (bool)info.GetValue("UnitColumn_Visible", typeof(bool));
            mPersistency.SymbolicValueColumnVisible = (bool)info.GetValue("SymbolicValueColumn_Visible", typeof(bool));
            mPersistency.TxAckColumnVisible = (bool)info.GetValue("TxAckColumn_Visible", typeof(bool));

            // Patch 0 data carries no SigLen keys, and SerializationInfo.GetValue throws on a
            // missing name, so the column simply starts hidden.
            if (version.Patch > 0)
                mPersistency.SigLenColumnVisible = (bool)info.GetValue("SigLenColumn_Visible", typeof(bool));
            else
                mPersistency.SigLenColumnVisible = false;

            mPersistency.MessageColumnVisibleIndex = (int)info.GetValue("MessageColumn_VisibleIndex", typeof(int));
            mPersistency.RxNodeColumnVisibleIndex = (int)info.GetValue("RxNodeColumn_VisibleIndex", typeof(int));
            mPersistency.TxNodeColumnVisibleIndex = (int)info.GetValue("TxNodeColumn_VisibleIndex", typeof(int));
            mPersistency.ButtonColumnVisibleIndex = (int)info.GetValue("ButtonColumn_VisibleIndex", typeof(int));
            mPersistency.SignalColumnVisibleIndex = (int)info.GetValue("SignalColumn_VisibleIndex", typeof(int));
            mPersistency.MuxColumnVisibleIndex = (int)info.GetValue("MuxColumn_VisibleIndex", typeof(int));
            mPersistency.SubframeColumnVisibleIndex = (int)info.GetValue("SubframeColumn_VisibleIndex", typeof(int));
            mPersistency.PhysColumnVisibleIndex = (int)info.GetValue("PhysColumn_VisibleIndex", typeof(int));
            mPersistency.RawColumnVisibleIndex = (int)info.GetValue("RawColumn_VisibleIndex", typeof(int));
            mPersistency.UnitColumnVisibleIndex = (int)info.GetValue("UnitColumn_VisibleIndex", typeof(int));
            mPersistency.SymbolicValueColumnVisibleIndex = (int)info.GetValue("SymbolicValueColumn_VisibleIndex", typeof(int));
            mPersistency.TxAckColumnVisibleIndex = (int)info.GetValue("TxAckColumn_VisibleIndex", typeof(int));

            // A visible index of -1 is the grid's hidden position, matching the hidden default
            // chosen above.
            if (version.Patch > 0)
                mPersistency.SigLenColumnVisibleIndex = (int)info.GetValue("SigLenColumn_VisibleIndex", typeof(int));
            else
                mPersistency.SigLenColumnVisibleIndex = -1;

            // Widths are read only from patch 2 data; otherwise they keep the persistency object's
            // initial values. Initialize applies a width only when it is nonzero.
            if (version.Patch > 1)
            {
                mPersistency.MessageColumnWidth = (int)info.GetValue("MessageColumn_Width", typeof(int));
                mPersistency.RxNodeColumnWidth = (int)info.GetValue("RxNodeColumn_Width", typeof(int));
                mPersistency.TxNodeColumnWidth = (int)info.GetValue("TxNodeColumn_Width", typeof(int));
                mPersistency.ButtonColumnWidth = (int)info.GetValue("ButtonColumn_Width", typeof(int));
                mPersistency.SignalColumnWidth = (int)info.GetValue("SignalColumn_Width", typeof(int));
                mPersistency.MuxColumnWidth = (int)info.GetValue("MuxColumn_Width", typeof(int));
                mPersistency.SubframeColumnWidth = (int)info.GetValue("SubframeColumn_Width", typeof(int));
                mPersistency.PhysColumnWidth = (int)info.GetValue("PhysColumn_Width", typeof(int));
                mPersistency.RawColumnWidth = (int)info.GetValue("RawColumn_Width", typeof(int));
                mPersistency.UnitColumnWidth = (int)info.GetValue("UnitColumn_Width", typeof(int));
                mPersistency.SymbolicValueColumnWidth = (int)info.GetValue("SymbolicValueColumn_Width", typeof(int));
                mPersistency.TxAckColumnWidth = (int)info.GetValue("TxAckColumn_Width", typeof(int));
                mPersistency.SigLenColumnWidth = (int)info.GetValue("SigLenColumn_Width", typeof(int));
            }
        }

        //Serialization Function
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Written from mGrouping whether or not a control exists.
            info.AddValue("Grouping", (int)mGrouping);

            // Each entry comes from the live column when a control exists, so the user's current
            // layout is saved; without one, the values held in mPersistency are used. Every key,
            // including the SigLen and width keys that the constructor treats as optional, is
            // always written.
            info.AddValue("MessageColumn_Visible", mControl == null ? mPersistency.MessageColumnVisible : mControl.MessageColumn.Visible);
            info.AddValue("RxNodeColumn_Visible", mControl == null ? mPersistency.RxNodeColumnVisible : mControl.RxNodeColumn.Visible);
            info.AddValue("TxNodeColumn_Visible", mControl == null ? mPersistency.TxNodeColumnVisible : mControl.TxNodeColumn.Visible);
            info.AddValue("ButtonColumn_Visible", mControl == null ? mPersistency.ButtonColumnVisible : mControl.ButtonColumn.Visible);
            info.AddValue("SignalColumn_Visible", mControl == null ? mPersistency.SignalColumnVisible : mControl.SignalColumn.Visible);
            info.AddValue("MuxColumn_Visible", mControl == null ? mPersistency.MuxColumnVisible : mControl.MuxColumn.Visible);
            info.AddValue("SubframeColumn_Visible", mControl == null ? mPersistency.SubframeColumnVisible : mControl.SubframeColumn.Visible);
            info.AddValue("PhysColumn_Visible", mControl == null ? mPersistency.PhysColumnVisible : mControl.PhysColumn.Visible);
            info.AddValue("RawColumn_Visible", mControl == null ? mPersistency.RawColumnVisible : mControl.RawColumn.Visible);
            info.AddValue("UnitColumn_Visible", mControl == null ? mPersistency.UnitColumnVisible : mControl.UnitColumn.Visible);
            info.AddValue("SymbolicValueColumn_Visible", mControl == null ? mPersistency.SymbolicValueColumnVisible : mControl.SymbolicValueColumn.Visible);
            info.AddValue("TxAckColumn_Visible", mControl == null ? mPersistency.TxAckColumnVisible : mControl.TxAckColumn.Visible);
            info.AddValue("SigLenColumn_Visible", mControl == null ? mPersistency.SigLenColumnVisible : mControl.SigLenColumn.Visible);

            // Positions follow the same live-or-stored choice; a hidden grid column reports -1
            // here.
            info.AddValue("MessageColumn_VisibleIndex", mControl == null ? mPersistency.MessageColumnVisibleIndex : mControl.MessageColumn.VisibleIndex);
            info.AddValue("RxNodeColumn_VisibleIndex", mControl == null ? mPersistency.RxNodeColumnVisibleIndex : mControl.RxNodeColumn.VisibleIndex);
            info.AddValue("TxNodeColumn_VisibleIndex", mControl == null ? mPersistency.TxNodeColumnVisibleIndex : mControl.TxNodeColumn.VisibleIndex);
            info.AddValue("ButtonColumn_VisibleIndex", mControl == null ? mPersistency.ButtonColumnVisibleIndex : mControl.ButtonColumn.VisibleIndex);
            info.AddValue("SignalColumn_VisibleIndex", mControl == null ? mPersistency.SignalColumnVisibleIndex : mControl.SignalColumn.VisibleIndex);
            info.AddValue("MuxColumn_VisibleIndex", mControl == null ? mPersistency.MuxColumnVisibleIndex : mControl.MuxColumn.VisibleIndex);
            info.AddValue("SubframeColumn_VisibleIndex", mControl == null ? mPersistency.SubframeColumnVisibleIndex : mControl.SubframeColumn.VisibleIndex);
            info.AddValue("PhysColumn_VisibleIndex", mControl == null ? mPersistency.PhysColumnVisibleIndex : mControl.PhysColumn.VisibleIndex);
            info.AddValue("RawColumn_VisibleIndex", mControl == null ? mPersistency.RawColumnVisibleIndex : mControl.RawColumn.VisibleIndex);
            info.AddValue("UnitColumn_VisibleIndex", mControl == null ? mPersistency.UnitColumnVisibleIndex : mControl.UnitColumn.VisibleIndex);
            info.AddValue("SymbolicValueColumn_VisibleIndex", mControl == null ? mPersistency.SymbolicValueColumnVisibleIndex : mControl.SymbolicValueColumn.VisibleIndex);
            info.AddValue("TxAckColumn_VisibleIndex", mControl == null ? mPersistency.TxAckColumnVisibleIndex : mControl.TxAckColumn.VisibleIndex);
            info.AddValue("SigLenColumn_VisibleIndex", mControl == null ? mPersistency.SigLenColumnVisibleIndex : mControl.SigLenColumn.VisibleIndex);

            // Widths are saved as the columns report them. A stored width of 0 is skipped when
            // Initialize restores the layout.
            info.AddValue("MessageColumn_Width", mControl == null ? mPersistency.MessageColumnWidth : mControl.MessageColumn.Width);
            info.AddValue("RxNodeColumn_Width", mControl == null ? mPersistency.RxNodeColumnWidth : mControl.RxNodeColumn.Width);
            info.AddValue("TxNodeColumn_Width", mControl == null ? mPersistency.TxNodeColumnWidth : mControl.TxNodeColumn.Width);
            info.AddValue("ButtonColumn_Width", mControl == null ? mPersistency.ButtonColumnWidth : mControl.ButtonColumn.Width);
            info.AddValue("SignalColumn_Width", mControl == null ? mPersistency.SignalColumnWidth : mControl.SignalColumn.Width);
            info.AddValue("MuxColumn_Width", mControl == null ? mPersistency.MuxColumnWidth : mControl.MuxColumn.Width);
            info.AddValue("SubframeColumn_Width", mControl == null ? mPersistency.SubframeColumnWidth : mControl.SubframeColumn.Width);
            info.AddValue("PhysColumn_Width", mControl == null ? mPersistency.PhysColumnWidth : mControl.PhysColumn.Width);
            info.AddValue("RawColumn_Width", mControl == null ? mPersistency.RawColumnWidth : mControl.RawColumn.Width);
            info.AddValue("UnitColumn_Width", mControl == null ? mPersistency.UnitColumnWidth : mControl.UnitColumn.Width);
            info.AddValue("SymbolicValueColumn_Width", mControl == null ? mPersistency.SymbolicValueColumnWidth : mControl.SymbolicValueColumn.Width);
            info.AddValue("TxAckColumn_Width", mControl == null ? mPersistency.TxAckColumnWidth : mControl.TxAckColumn.Width);
            info.AddValue("SigLenColumn_Width", mControl == null ? mPersistency.SigLenColumnWidth : mControl.SigLenColumn.Width);
        }

        /// <summary>
        /// Assigning a model moves the four event subscriptions from the old model to the new one,
        /// so only the current model can refresh this view. The grid's DataSource is not rebound
        /// here; that happens in Initialize.
        /// </summary>
        public VModel Model
        {
            get { return mModel; }
            set
            {
                if (mModel != null)
                {
                    mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler(Model_OnDataLoaded);
                    mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler(Model_OnSignalsChanged);
                    mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler(Model_OnGlobalOptionsChanged);
                    mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler(Model_OnMessageEnabled);
                }
                mModel = value;
                if (mModel != null)
                {
                    mModel.OnDataLoaded += new VModel.OnDataLoadedHandler(Model_OnDataLoaded);
                    mModel.OnSignalsChanged += new VModel.OnSignalsChangedHandler(Model_OnSignalsChanged);
                    mModel.OnGlobalOptionsChanged += new VModel.OnGlobalOptionsChangedHandler(Model_OnGlobalOptionsChanged);
                    mModel.OnMessageEnabled += new VModel.OnMessageEnabledHandler(Model_OnMessageEnabled);
                }
            }
        }
        public INodeSignalPanelHelper Helper
        {
            get { return mNodeSignalPanelHelper; }
        }
        /// <summary>
        /// Both grid accessors read through mControl, so they are usable only between Initialize
        /// and DisposeControl.
        /// </summary>
        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return mControl.GridControl; }
        }
        public DevExpress.XtraGrid.Views.Grid.GridView MasterView
        {
            get { return mControl.GridView; }
        }
        /// <summary>
        /// Runs once; mDisposed turns later calls into no-ops. Signal triggers are dropped first so
        /// checker callbacks stop before the model goes away, then model events are unhooked, and
        /// then the control is torn down.
        /// </summary>
        public void Dispose()
        {
            if (mDisposed)
                return;

            mSignalChecker.RemoveAllOnSignalHandler();

            if (mModel != null)
            {
                mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler(Model_OnDataLoaded);
                mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler(Model_OnSignalsChanged);
                mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler(Model_OnGlobalOptionsChanged);
                mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler(Model_OnMessageEnabled);
                // With mModel cleared, a later Model assignment has nothing to unhook.
                mModel = null;
            }

            // dispose control
            DisposeControl();

            mDisposed = true;
        }
        /// <summary>
        /// Removes exactly the handlers Initialize adds, then disposes the control. A handler added
        /// in Initialize needs a matching removal here, or the view keeps reacting to the old
        /// control's events. Initialize also calls this first, which is how a repeated Initialize
        /// replaces the control.
        /// </summary>
        private void DisposeControl()
        {
            if (mControl != null)
            {
                // detach from view
                mControl.GridView.MasterRowExpanded -= new CustomMasterRowEventHandler(GridView_MasterRowExpanded);
                mControl.GridView.ColumnWidthChanged -= new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(GridViews_ColumnWidthChanged);
                mControl.DetailView.ColumnWidthChanged -= new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(GridViews_ColumnWidthChanged);
                mControl.GridView.ColumnPositionChanged -= new EventHandler(GridViews_ColumnPositionChanged);
                mControl.DetailView.ColumnPositionChanged -= new EventHandler(GridViews_ColumnPositionChanged);
                mControl.Resize -= new EventHandler(GridControl_Resize);
                // GridControl
                mControl.GridControl.Load -= new EventHandler(GridControl_Load);
                mControl.GridControl.ViewRegistered -= new DevExpress.XtraGrid.ViewOperationEventHandler(GridControl_ViewRegistered);
                mControl.GridControl.ViewRemoved -= new DevExpress.XtraGrid.ViewOperationEventHandler(GridControl_ViewRemoved);
                mControl.GridControl.FocusedViewChanged -= new DevExpress.XtraGrid.ViewFocusEventHandler(GridControl_FocusedViewChanged);

                // Update Button
                mControl.UpdateButton.ButtonClick -= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Update_ButtonClick);

                // pop-up menu
                mControl.GridView.PopupMenuShowing -= new PopupMenuShowingEventHandler(VGridHelper.ShowGridHeaderPopupMenu);
                mControl.DetailView.PopupMenuShowing -= new PopupMenuShowingEventHandler(VGridHelper.ShowGridHeaderPopupMenu);

                // grid
                mControl.GridView.CustomDrawGroupRow -= new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(GridView_CustomDrawGroupRow);
                mControl.GridView.CustomDrawCell -= new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(GridView_CustomDrawCell);
                mControl.GridView.CustomRowCellEdit -= new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
                mControl.DetailView.CustomRowCellEdit -= new CustomRowCellEditEventHandler(DetailView_CustomRowCellEdit);

                mControl.TextEditPhysValue.KeyDown -= new KeyEventHandler(TextEditSignalValue_KeyDown);
                mControl.TextEditPhysValue.Validating -= new CancelEventHandler(TextEditPhysValue_Validating);
                mControl.TextEditRawValue.KeyDown -= new KeyEventHandler(TextEditSignalValue_KeyDown);
                mControl.TextEditRawValue.Validating -= new CancelEventHandler(TextEditRawValue_Validating);

                mControl.DetailView.ShowingEditor -= new CancelEventHandler(DetailView_ShowingEditor);

                mControl.GridView.ShowingEditor -= new CancelEventHandler(GridView_ShowingEditor);

                mControl.GridView.RowCellStyle -= new RowCellStyleEventHandler(GridView_RowCellStyle);
                mControl.DetailView.RowCellStyle -= new RowCellStyleEventHandler(DetailView_RowCellStyle);

                mControl.DetailView.InvalidValueException -= new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(DetailView_InvalidValueException);

                mControl.GridView.MouseDown -= new MouseEventHandler(GridView_MouseDown);
                mControl.GridView.MouseMove -= new MouseEventHandler(GridView_MouseMove);
                mControl.DetailView.MouseDown -= new MouseEventHandler(DetailView_MouseDown);
                mControl.DetailView.MouseUp -= new MouseEventHandler(DetailView_MouseUp);
                mControl.DetailView.MouseMove -= new MouseEventHandler(DetailView_MouseMove);
                mControl.DetailView.CellValueChanged -= new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(DetailView_CellValueChanged);

                mControl.DetailView.CustomUnboundColumnData -= new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(DetailView_CustomUnboundColumnData);
                mControl.DetailView.ShownEditor -= new EventHandler(DetailView_ShownEditor);
                mControl.ComboSymbolicValue.SelectedIndexChanged -= new EventHandler(ComboSymbolicValue_SelectedIndexChanged);
                mControl.ComboSymbolicValue.Validating -= new CancelEventHandler(ComboSymbolicValue_Validating);

                // Once the field is null, other members treat the view as having no control.
                mControl.Dispose();
                mControl = null;
            }
        }

        /// <summary>
        /// May be called more than once; each call discards the previous control, builds a new one,
        /// resets grouping to None and then reapplies any stored layout. The steps run in a fixed
        /// order: build the control, bind data, hook events, apply the layout, set grid line
        /// colours, refresh, and push the PDU flag into the control.
        /// </summary>
        public void Initialize()
        {
            DisposeControl();

            mControl = new VMessageControl();
            // The context menu factory receives this view, so its menu items can reach the view's
            // members.
            mControl.GridControl.ContextMenuStrip = new VContextMenuFactory(this);

            mControl.Dock = DockStyle.Fill;

            // Default grouping; it is replaced from mPersistency further down when stored settings
            // exist.
            mGrouping = VGroupingToolStripDropDownButton.Grouping.None;

            // Binding the message list makes each VMessage a master row. With no model, the grid
            // stays unbound.
            if (mModel != null)
                mControl.GridControl.DataSource = mModel.MessageList;

            if (mModel != null)
            {
                // Each event is removed before it is added, so the handler ends up hooked exactly
                // once. This holds even when the Model setter already subscribed it or Initialize
                // runs again on the same model, because removing an absent delegate does nothing.
                mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler(Model_OnDataLoaded);
                mModel.OnDataLoaded += new VModel.OnDataLoadedHandler(Model_OnDataLoaded);
                mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler(Model_OnSignalsChanged);
                mModel.OnSignalsChanged += new VModel.OnSignalsChangedHandler(Model_OnSignalsChanged);
                mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler(Model_OnGlobalOptionsChanged);
                mModel.OnGlobalOptionsChanged += new VModel.OnGlobalOptionsChangedHandler(Model_OnGlobalOptionsChanged);
                mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler(Model_OnMessageEnabled);
                mModel.OnMessageEnabled += new VModel.OnMessageEnabledHandler(Model_OnMessageEnabled);
            }

            // event subscription
            mControl.GridView.MasterRowExpanded += new CustomMasterRowEventHandler(GridView_MasterRowExpanded);
            mControl.GridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(GridViews_ColumnWidthChanged);
            mControl.DetailView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(GridViews_ColumnWidthChanged);
            mControl.GridView.ColumnPositionChanged += new EventHandler(GridViews_ColumnPositionChanged);
            mControl.DetailView.ColumnPositionChanged += new EventHandler(GridViews_ColumnPositionChanged);
            mControl.Resize += new EventHandler(GridControl_Resize);
            // GridControl
            mControl.GridControl.Load += new EventHandler(GridControl_Load);
            mControl.GridControl.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(GridControl_ViewRegistered);
            mControl.GridControl.ViewRemoved += new DevExpress.XtraGrid.ViewOperationEventHandler(GridControl_ViewRemoved);
            mControl.GridControl.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(GridControl_FocusedViewChanged);

            // Update Button
            mControl.UpdateButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Update_ButtonClick);

            // pop-up menu
            mControl.GridView.PopupMenuShowing += new PopupMenuShowingEventHandler(VGridHelper.ShowGridHeaderPopupMenu);
            mControl.DetailView.PopupMenuShowing += new PopupMenuShowingEventHandler(VGridHelper.ShowGridHeaderPopupMenu);

            // grid
            mControl.GridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(GridView_CustomDrawGroupRow);
            mControl.GridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(GridView_CustomDrawCell);
            mControl.GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
            mControl.DetailView.CustomRowCellEdit += new CustomRowCellEditEventHandler(DetailView_CustomRowCellEdit);

            mControl.TextEditPhysValue.KeyDown += new KeyEventHandler(TextEditSignalValue_KeyDown);
            mControl.TextEditPhysValue.Validating += new CancelEventHandler(TextEditPhysValue_Validating);
            mControl.TextEditRawValue.KeyDown += new KeyEventHandler(TextEditSignalValue_KeyDown);
            mControl.TextEditRawValue.Validating += new CancelEventHandler(TextEditRawValue_Validating);

            mControl.DetailView.ShowingEditor += new CancelEventHandler(DetailView_ShowingEditor);

            mControl.GridView.ShowingEditor += new CancelEventHandler(GridView_ShowingEditor);

            mControl.GridView.RowCellStyle += new RowCellStyleEventHandler(GridView_RowCellStyle);
            mControl.DetailView.RowCellStyle += new RowCellStyleEventHandler(DetailView_RowCellStyle);

            mControl.DetailView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(DetailView_InvalidValueException);

            mControl.GridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
            mControl.GridView.MouseMove += new MouseEventHandler(GridView_MouseMove);
            mControl.DetailView.MouseDown += new MouseEventHandler(DetailView_MouseDown);
            mControl.DetailView.MouseUp += new MouseEventHandler(DetailView_MouseUp);
            mControl.DetailView.MouseMove += new MouseEventHandler(DetailView_MouseMove);
            mControl.DetailView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(DetailView_CellValueChanged);

            mControl.DetailView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(DetailView_CustomUnboundColumnData);
            mControl.DetailView.ShownEditor += new EventHandler(DetailView_ShownEditor);
            mControl.ComboSymbolicValue.SelectedIndexChanged += new EventHandler(ComboSymbolicValue_SelectedIndexChanged);
            mControl.ComboSymbolicValue.Validating += new CancelEventHandler(ComboSymbolicValue_Validating);

            if (mPersistency != null)
            {
                // The stored grouping is restored here; UpdateGrouping below turns it into column
                // group indexes.
                mGrouping = (VGroupingToolStripDropDownButton.Grouping)mPersistency.Grouping;

                // ForceInitialize makes the grid create its views and columns now, so the column
                // settings below land on a fully set-up grid before it is first shown.
                mControl.GridControl.ForceInitialize();

                // Visibility goes first and positions second, because setting a VisibleIndex also
                // shows or hides a column. The stored index therefore decides the final state; for
                // example, the -1 default for SigLen from patch 0 data keeps that column hidden.
                mControl.MessageColumn.Visible = mPersistency.MessageColumnVisible;
                mControl.RxNodeColumn.Visible = mPersistency.RxNodeColumnVisible;
                mControl.TxNodeColumn.Visible = mPersistency.TxNodeColumnVisible;
                mControl.ButtonColumn.Visible = mPersistency.ButtonColumnVisible;
                mControl.SignalColumn.Visible = mPersistency.SignalColumnVisible;
                mControl.MuxColumn.Visible = mPersistency.MuxColumnVisible;
                mControl.SubframeColumn.Visible = mPersistency.SubframeColumnVisible;
                mControl.PhysColumn.Visible = mPersistency.PhysColumnVisible;
                mControl.RawColumn.Visible = mPersistency.RawColumnVisible;
                mControl.UnitColumn.Visible = mPersistency.UnitColumnVisible;
                mControl.SymbolicValueColumn.Visible = mPersistency.SymbolicValueColumnVisible;
                mControl.TxAckColumn.Visible = mPersistency.TxAckColumnVisible;
                mControl.SigLenColumn.Visible = mPersistency.SigLenColumnVisible;

                mControl.MessageColumn.VisibleIndex = mPersistency.MessageColumnVisibleIndex;
                mControl.RxNodeColumn.VisibleIndex = mPersistency.RxNodeColumnVisibleIndex;
                mControl.TxNodeColumn.VisibleIndex = mPersistency.TxNodeColumnVisibleIndex;
                mControl.ButtonColumn.VisibleIndex = mPersistency.ButtonColumnVisibleIndex;
                mControl.SignalColumn.VisibleIndex = mPersistency.SignalColumnVisibleIndex;
                mControl.MuxColumn.VisibleIndex = mPersistency.MuxColumnVisibleIndex;
                mControl.SubframeColumn.VisibleIndex = mPersistency.SubframeColumnVisibleIndex;
                mControl.PhysColumn.VisibleIndex = mPersistency.PhysColumnVisibleIndex;
                mControl.RawColumn.VisibleIndex = mPersistency.RawColumnVisibleIndex;
                mControl.UnitColumn.VisibleIndex = mPersistency.UnitColumnVisibleIndex;
                mControl.SymbolicValueColumn.VisibleIndex = mPersistency.SymbolicValueColumnVisibleIndex;
                mControl.TxAckColumn.VisibleIndex = mPersistency.TxAckColumnVisibleIndex;
                mControl.SigLenColumn.VisibleIndex = mPersistency.SigLenColumnVisibleIndex;

                // A width of 0 counts as not stored and leaves the control's own width in place.
                if (mPersistency.MessageColumnWidth != 0)
                    mControl.MessageColumn.Width = mPersistency.MessageColumnWidth;
                if (mPersistency.RxNodeColumnWidth != 0)
                    mControl.RxNodeColumn.Width = mPersistency.RxNodeColumnWidth;
                if (mPersistency.TxNodeColumnWidth != 0)
                    mControl.TxNodeColumn.Width = mPersistency.TxNodeColumnWidth;
                if (mPersistency.ButtonColumnWidth != 0)
                    mControl.ButtonColumn.Width = mPersistency.ButtonColumnWidth;
                if (mPersistency.SignalColumnWidth != 0)
                    mControl.SignalColumn.Width = mPersistency.SignalColumnWidth;
                if (mPersistency.MuxColumnWidth != 0)
                    mControl.MuxColumn.Width = mPersistency.MuxColumnWidth;
                if (mPersistency.SubframeColumnWidth != 0)
                    mControl.SubframeColumn.Width = mPersistency.SubframeColumnWidth;
                if (mPersistency.PhysColumnWidth != 0)
                    mControl.PhysColumn.Width = mPersistency.PhysColumnWidth;
                if (mPersistency.RawColumnWidth != 0)
                    mControl.RawColumn.Width = mPersistency.RawColumnWidth;
                if (mPersistency.UnitColumnWidth != 0)
                    mControl.UnitColumn.Width = mPersistency.UnitColumnWidth;
                if (mPersistency.SymbolicValueColumnWidth != 0)
                    mControl.SymbolicValueColumn.Width = mPersistency.SymbolicValueColumnWidth;
                if (mPersistency.TxAckColumnWidth != 0)
                    mControl.TxAckColumn.Width = mPersistency.TxAckColumnWidth;
                if (mPersistency.SigLenColumnWidth != 0)
                    mControl.SigLenColumn.Width = mPersistency.SigLenColumnWidth;

                // Grouping is applied only after the columns are configured. Without stored
                // settings, mGrouping stays None and this call is skipped.
                UpdateGrouping();
            }
            else
            {
                //show tx column automatically in Gateway (BusContext)
                if (mModel.BusContext)
                    mControl.TxNodeColumn.Visible = true;
            }

            // applied preferences won't be applied to tab id=2 and id=3
            mControl.GridView.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mControl.GridView.Appearance.VertLine.BackColor = GridColors.GridLines;
            mControl.GridView.Appearance.FixedLine.BackColor = GridColors.GridLines;
            mControl.DetailView.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mControl.DetailView.Appearance.VertLine.BackColor = GridColors.GridLines;

            // Refresh redraws with the colours just set, and Update passes the model's PDU flag to
            // the control; both read the model, so it must be set by now.
            VUtilFunctions.Instance.Refresh(mControl.GridView);
            Update();
        }

        /// <summary>
        /// handle drag&drop column & width resize
        /// </summary>
        private void GridViews_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // The master view and every detail view share this handler, so the sender decides
            // which view is resized. A sender that is not a GridView is ignored.
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            VUtilFunctions.Instance.Resize(gridView);
        }

        private void GridViews_ColumnPositionChanged(object sender, EventArgs e)
        {
            // The sender is taken to be the moved column. Its owning view gets a layout update
            // first and then a resize.
            GridColumn curColumn = sender as GridColumn;
            GridView gridView = curColumn.View as GridView;
            if (gridView == null)
                return;

            VUtilFunctions.Instance.UpdateLayout(gridView);
            VUtilFunctions.Instance.Resize(gridView);
        }

        /// <summary>
        /// Returns when no control exists; otherwise ResizeAll runs on the master view.
        /// </summary>
        private void GridControl_Resize(object sender, EventArgs e)
        {
            if (mControl == null)
                return;

            VUtilFunctions.Instance.ResizeAll(mControl.GridView);
        }

        /// <summary>
        /// draw Node Update column check status: enabled for pass,disabled for msg:Enable
        /// </summary>
        private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the group update column is touched; other columns draw unchanged. The cell's
            // view info is cast to a button edit, and only its first right-side button changes
            // state, following IsRowItemEnabled for that row handle.
            GridView messageView = sender as GridView;
            if (messageView == null)
                return;

            if (mControl.GroupUpdateColumn == e.Column)
            {
                DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo info = (DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                if (info != null)
                {
                    if (VUtilFunctions.Instance.IsRowItemEnabled(messageView, e.RowHandle))
                        info.RightButtons[0].State = ObjectState.Normal;
                    else
                        info.RightButtons[0].State = ObjectState.Disabled;
                }
            }
        }

        /// <summary>
        /// Sizes the master view once the grid control has loaded.
        /// </summary>
        private void GridControl_Load(object sender, EventArgs e)
        {
            VUtilFunctions.Instance.Resize(mControl.GridView);
        }

        // redraw detail view
        private void GridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Expanding a master row brings its detail view on screen, so ResizeAll runs to fit
            // it.
            VUtilFunctions.Instance.ResizeAll(mControl.GridView);
        }

        /// <summary>
        /// Each view the grid registers, such as a detail view opened under a master row, is sized
        /// and given a multi-select edit service bound to its RawValueString and PhysValueString
        /// columns. The ContainsKey test keeps a view that registers again from getting a second
        /// service.
        /// </summary>
        private void GridControl_ViewRegistered(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            GridView view = e.View as GridView;
            if (view == null)
                return;

            VUtilFunctions.Instance.Resize(view);

            if (!mMultiSelectEditServiceDictionary.ContainsKey(view))
                mMultiSelectEditServiceDictionary.Add(view, new Vector.Common.DevExpress.XtraGridMultiSelectEditService(view,
                    new GridColumn[] { view.Columns["RawValueString"], view.Columns["PhysValueString"] }));
        }

        /// <summary>
        /// Drops the service of a view the grid has removed, so the dictionary does not hold views
        /// that no longer exist; views without an entry are ignored.
        /// </summary>
        private void GridControl_ViewRemoved(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            GridView view = e.View as GridView;
            if (view == null)
                return;

            if (mMultiSelectEditServiceDictionary.ContainsKey(view))
                mMultiSelectEditServiceDictionary.Remove(view);
        }

        // It's for uncompletion editing state before switching to other GridView (master or subview)
        private void GridControl_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
        {
            // Only the view that lost focus is touched, and a null previous view is skipped.
            // Clearing its selection means rows selected there do not stay highlighted once the
            // user works in another view.
            if (e.PreviousView == null)
                return;

            GridView view = e.PreviousView as GridView;
            if (view == null)
                return;
            view.ClearSelection();
        }

        /// <summary>
        /// Chooses the cell editor for the master view's message and node columns by bus type,
        /// using a separate repository item per bus in the control. J1939 shares the default item
        /// with any bus type not listed, and other columns keep their standard editor.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (mControl.MessageColumn == e.Column)
            {
                // A PDU database overrides the bus choice for the message column only; node
                // columns still follow the bus type.
                if (mModel.IsPduDatabase)
                {
                    e.RepositoryItem = mControl.TextEditMessagePDU;
                    return;
                }

                switch (mModel.BusType)
                {
                    case BusType.btCAN:
                        e.RepositoryItem = mControl.TextEditMessageCAN;
                        break;
                    case BusType.btLIN:
                        e.RepositoryItem = mControl.TextEditMessageLIN;
                        break;
                    case BusType.bt_FLEXRAY:
                        e.RepositoryItem = mControl.TextEditMessageFR;
                        break;
                    case BusType.bt_ETHERNET:
                        e.RepositoryItem = mControl.TextEditMessageETH;
                        break;
                    case BusType.bt_J1939:
                    default:
                        e.RepositoryItem = mControl.TextEditMessageDefault;
                        break;
                }
            }
            else if (mControl.RxNodeColumn == e.Column || mControl.TxNodeColumn == e.Column)
            {
                // The Rx and Tx node columns share one editor per bus type.
                switch (mModel.BusType)
                {
                    case BusType.btCAN:
                        e.RepositoryItem = mControl.TextEditNodeCAN;
                        break;
                    case BusType.btLIN:
                        e.RepositoryItem = mControl.TextEditNodeLIN;
                        break;
                    case BusType.bt_FLEXRAY:
                        e.RepositoryItem = mControl.TextEditNodeFR;
                        break;
                    case BusType.bt_ETHERNET:
                        e.RepositoryItem = mControl.TextEditNodeETH;
                        break;
                    case BusType.bt_J1939:
                    default:
                        e.RepositoryItem = mControl.TextEditNodeDefault;
                        break;
                }
            }
        }

        /// <summary>
        /// Makes the same bus-based choice for a detail view's Name and Multiplexor columns. The
        /// columns are looked up by field name because each detail view instance carries its own
        /// column objects.
        /// </summary>
        private void DetailView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            GridView detailView = sender as GridView;
            if (detailView == null)
                return;

            if (detailView.Columns["Name"] == e.Column)
            {
                switch (mModel.BusType)
                {
                    case BusType.btCAN:
                        e.RepositoryItem = mControl.TextEditNameCAN;
                        break;
                    case BusType.btLIN:
                        e.RepositoryItem = mControl.TextEditNameLIN;
                        break;
                    case BusType.bt_FLEXRAY:
                        e.RepositoryItem = mControl.TextEditNameFR;
                        break;
                    case BusType.bt_ETHERNET:
                        e.RepositoryItem = mControl.TextEditNameETH;
                        break;
                    case BusType.bt_J1939:
                    default:
                        e.RepositoryItem = mControl.TextEditNameDefault;
                        break;
                }
            }
            else if (detailView.Columns["Multiplexor"] == e.Column)
            {
                switch (mModel.BusType)
                {
                    case BusType.btCAN:
                        e.RepositoryItem = mControl.TextEditMuxCAN;
                        break;
                    case BusType.btLIN:
                        e.RepositoryItem = mControl.TextEditMuxLIN;
                        break;
                    case BusType.bt_FLEXRAY:
                        e.RepositoryItem = mControl.TextEditMuxFR;
                        break;
                    case BusType.bt_ETHERNET:
                        e.RepositoryItem = mControl.TextEditMuxETH;
                        break;
                    case BusType.bt_J1939:
                    default:
                        e.RepositoryItem = mControl.TextEditMuxDefault;
                        break;
                }
            }
        }

        /// <summary>
        /// The control built by Initialize; null before Initialize and after Dispose.
        /// </summary>
        public VMessageControl ViewControl
        {
            get { return mControl; }
        }

        /// <summary>
        /// Read-only; it changes through DropDownMenu_OnGroupingChanged or is restored in
        /// Initialize.
        /// </summary>
        public VGroupingToolStripDropDownButton.Grouping Grouping
        {
            get { return mGrouping; }
        }

        /// <summary>
        /// Keeps the helper here and in mSignalChecker so both use the same one. Passing null turns
        /// the Update button and group updates into no-ops.
        /// </summary>
        public void OnNodeSignalPanelHelperChanged(INodeSignalPanelHelper nodeSignalPanelHelper)
        {
            mNodeSignalPanelHelper = nodeSignalPanelHelper;
            mSignalChecker.SetNodeSignalPanelHelper(mNodeSignalPanelHelper);
        }

        /// <summary>
        /// Disables the whole control while inactive and updates the master view's layout; does
        /// nothing before Initialize.
        /// </summary>
        public void OnActiveChanged(bool active)
        {
            if (mControl != null)
            {
                mControl.Enabled = active;
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            }
        }

        /// <summary>
        /// Checks raw text typed into a detail cell against the focused signal of the focused view.
        /// Valid text leaves e.Cancel false so the value is posted, and adds an OnSignalChanged
        /// subscription that Model_OnSignalChanged removes when it fires, so the grid refreshes
        /// once. Invalid text sets e.Cancel, which keeps the editor open, and
        /// DetailView_InvalidValueException hides the error text.
        /// </summary>
        private void TextEditRawValue_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit textEdit = sender as DevExpress.XtraEditors.TextEdit;

            if (textEdit != null)
            {
                GridView gridViewDetail = mControl.GridControl.FocusedView as GridView;
                if (gridViewDetail == null)
                    return;

                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(gridViewDetail);
                if (signal != null)
                {
                    bool validated = signal.ValidateRawValue(textEdit.Text);
                    if (validated)
                        signal.OnSignalChanged += new VSignal.OnSignalChangedHandler(Model_OnSignalChanged);
                    e.Cancel = !validated;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as TextEditRawValue_Validating, but checks the text as a physical
        /// value.
        /// </summary>
        private void TextEditPhysValue_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit textEdit = sender as DevExpress.XtraEditors.TextEdit;

            if (textEdit != null)
            {
                GridView gridViewDetail = mControl.GridControl.FocusedView as GridView;
                if (gridViewDetail == null)
                    return;

                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(gridViewDetail);
                if (signal != null)
                {
                    bool validated = signal.ValidatePhysValue(textEdit.Text);
                    if (validated)
                        signal.OnSignalChanged += new VSignal.OnSignalChangedHandler(Model_OnSignalChanged);                    
                    e.Cancel = !validated;
                }
            }
        }

        /// <summary>
        /// Prevent Exception Error Description show
        /// whatever e.Info.IsError == true/false, always set ExceptionMode.Ignore
        /// </summary>
        private void DetailView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Covers a cancelled Validating handler as well as any other invalid value the detail
            // view raises.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
        }

        /// <summary>
        /// Sends one message's signals as a batch: PrepareGroupUpdate, then the multiplexor if any,
        /// then every non-multiplexor signal, then CommitGroupUpdate. Nothing is sent for a null,
        /// empty or disabled message, or while no helper is set. Each sent signal is marked Pending
        /// and registered with mSignalChecker under the model's channel, its unique Tx node and its
        /// current physical value, so that SignalServer_OnSignal can clear the flag later.
        /// </summary>
        private void CommitGroupUpdate(VMessage message)
        {
            if (message != null && message.SignalList.Count > 0 && message.IsEnabled())
            {
                if (mNodeSignalPanelHelper != null)
                {
                    mNodeSignalPanelHelper.PrepareGroupUpdate();

                    // The multiplexor is found only from the first signal, which is either a
                    // multiplexor itself or points to one through MuxSignal. With [A, B] where A's
                    // MuxSignal is M, the order sent is M, A, B; with [M, A, B] it is also M, A,
                    // B. With [A, M] where A has no multiplexor, only A is sent, because the loop
                    // below skips every multiplexor.
                    VSignal multiplexorSignal = null;
                    VSignal firstSignal = message.SignalList[0];
                    if (firstSignal.IsMultiplexor())
                    {
                        multiplexorSignal = firstSignal;
                    }
                    else if (firstSignal.HasMultiplexor())
                    {
                        multiplexorSignal = firstSignal.MuxSignal;
                    }
                    // The multiplexor value enters the batch ahead of the signals that depend on
                    // it.
                    if (multiplexorSignal != null)
                    {
                        multiplexorSignal.Pending = true;
                        mSignalChecker.AddOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, multiplexorSignal.DatabaseSignal, multiplexorSignal.GetUniqueTxNode(mModel.TxECUName), multiplexorSignal.PhysValue);
                        mNodeSignalPanelHelper.AddGroupSignal(mModel.AppChannel, multiplexorSignal.DatabaseSignal, multiplexorSignal.GetUniqueTxNode(mModel.TxECUName), multiplexorSignal.PhysValue);
                    }
                    foreach (VSignal signal in message.SignalList)
                    {
                        // Multiplexors are skipped here because the relevant one was already added
                        // above.
                        if (!signal.IsMultiplexor())
                        {
                            signal.Pending = true;
                            mSignalChecker.AddOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
                            mNodeSignalPanelHelper.AddGroupSignal(mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
                        }
                    }

                    // Closes the batch opened by PrepareGroupUpdate; every AddGroupSignal call
                    // sits between the two.
                    mNodeSignalPanelHelper.CommitGroupUpdate();
                }
            }
        }

        /// <summary>
        /// Update Node Button
        /// </summary>
        private void Update_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Acts only when a helper, the control and its master view exist, a data row is
            // focused and a measurement is running. Group rows and the no-focus state have
            // negative handles and are excluded.
            if (mNodeSignalPanelHelper == null || mControl == null || mControl.GridView == null || mControl.GridView.FocusedRowHandle < 0 || !mNodeSignalPanelHelper.IsMeasurementStarted())
                return;

            // A row whose object is not a VMessage yields null, and nothing happens.
            VMessage message = mControl.GridView.GetRow(mControl.GridView.FocusedRowHandle) as VMessage;
            if (message != null)
            {
                CommitGroupUpdate(message);

                // The layout is updated so the Pending state set in CommitGroupUpdate shows, and
                // then the view is refreshed.
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// Callback that mSignalChecker invokes for each signal sent in a group update. The
        /// reported signal is mapped to the model's VSignal, and unknown signals are ignored. When
        /// mSignalChecker.Check accepts the value, Pending is cleared, the layout is updated so the
        /// TxAck cell loses its icon, and the trigger is removed so later values for that signal
        /// are no longer checked.
        /// </summary>
        private void SignalServer_OnSignal(Vector.COMdbLib.IMappedSignal signal, double value)
        {
            VSignal currentSignal = mModel.SignalList.GetSignal(signal);
            if (currentSignal == null)
                return;

            if (mSignalChecker.Check(signal, value))
            {
                currentSignal.Pending = false;
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);

                mSignalChecker.RemoveOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, signal, signal.FrameOrPDU.TxNodes[0]);
            }
        }

        /// <summary>
        /// Records where the press landed; GridView_MouseMove reads it to decide on a drag.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            mDragHitInfo = mControl.GridView.CalcHitInfo(e.Location);
        }

        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs a recorded press and the left button held down.
            if (mDragHitInfo == null || e.Button != MouseButtons.Left)
                return;

            // The dead zone is SystemInformation.DragSize centred on the press. With a 4×4 size
            // and a press at (100, 50), the rectangle starts at (98, 48) and covers x 98 to 101
            // and y 48 to 51, so a move to (102, 50) leaves it. Integer division shifts odd sizes
            // up and left.
            Rectangle dragRectangle = new Rectangle(
                    new Point(
                        mDragHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                        mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                    SystemInformation.DragSize);

            // A drag starts only when the press landed on a data cell, so presses on headers or
            // empty space never drag. The selected messages are handed to VDataExchangeServer
            // together with the model.
            if (!dragRectangle.Contains(e.Location) && mDragHitInfo.InRowCell)
            {
                List<VMessage> messageRows = VUtilFunctions.Instance.GetSelectedMessageRows(sender as GridView);
                VDataExchangeServer.DragMessageData(messageRows, mModel);
            }
        }

        /// <summary>
        /// Clears the previous hit info first, so a press from a sender that is not a GridView
        /// leaves nothing to drag. It then records the new hit and forwards the press to that
        /// view's multi-select edit service when one is registered.
        /// </summary>
        private void DetailView_MouseDown(object sender, MouseEventArgs e)
        {
            mDragHitInfo = null;

            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            mDragHitInfo = gridView.CalcHitInfo(e.Location);

            Vector.Common.DevExpress.XtraGridMultiSelectEditService service;
            mMultiSelectEditServiceDictionary.TryGetValue(gridView, out service);
            if (service != null)
                service.MouseDown(e);
        }

        /// <summary>
        /// Forwards the release to the view's multi-select edit service; views without one are
        /// ignored.
        /// </summary>
        private void DetailView_MouseUp(object sender, MouseEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            Vector.Common.DevExpress.XtraGridMultiSelectEditService service;
            mMultiSelectEditServiceDictionary.TryGetValue(gridView, out service);
            if (service != null)
                service.MouseUp(e);
        }

        /// <summary>
        /// Passes each cell value change to the view's multi-select edit service; views without one
        /// are ignored.
        /// </summary>
        private void DetailView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            Vector.Common.DevExpress.XtraGridMultiSelectEditService service;
            mMultiSelectEditServiceDictionary.TryGetValue(gridView, out service);
            if (service != null)
                service.CellValueChanged(e);
        }

        /// <summary>
        /// Applies the same drag test as GridView_MouseMove, but in detail views, and hands over
        /// the selected signal rows instead of messages.
        /// </summary>
        private void DetailView_MouseMove(object sender, MouseEventArgs e)
        {
            if (mDragHitInfo == null || e.Button != MouseButtons.Left)
                return;

            Rectangle dragRectangle = new Rectangle(
                    new Point(
                        mDragHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                        mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                    SystemInformation.DragSize);

            if (!dragRectangle.Contains(e.Location) && mDragHitInfo.InRowCell)
            {
                List<VSignal> signalRows = VUtilFunctions.Instance.GetSelectedSignalRows(sender as GridView);
                VDataExchangeServer.DragSignalData(signalRows, mModel);
            }
        }

        /// <summary>
        /// Called by the grouping drop-down. The choice is stored, so GetObjectData saves it, and
        /// then applied at once.
        /// </summary>
        public void DropDownMenu_OnGroupingChanged(VGroupingToolStripDropDownButton.Grouping curSelection)
        {
            mGrouping = curSelection;
            UpdateGrouping();
        }

        /// <summary>
        /// Captures the selected rows before regrouping and reselects them afterwards. Master
        /// selections are kept in full; for detail views, only the first master row from row 0
        /// whose detail view has a selection is kept. Grouping is rebuilt from scratch: every
        /// column's GroupIndex is reset to -1, Node then puts the Rx node column at group level 0,
        /// and None leaves the grid flat.
        /// </summary>
        private void UpdateGrouping()
        {
            int[] masterSelectedRows = null;
            int[] detailSelectedRows = null;
            bool masterSelected = false;
            bool detailSelected = false;
            int masterRowSelected = 0;
            GridView detailView = null;

            //save selected rows
            if (mControl.GridView.SelectedRowsCount > 0)
            {
                masterSelected = true;
                masterSelectedRows = mControl.GridView.GetSelectedRows();
            }

            // Scans the data rows and asks each for its first detail view, skipping null results.
            // The loop stops at the first view with selected rows, leaving detailView pointing at
            // it.
            for (int row = 0; row < mControl.GridView.DataRowCount; row++)
            {
                detailView = (GridView)mControl.GridView.GetDetailView(row, 0);
                if (detailView != null && detailView.SelectedRowsCount > 0)
                {
                    detailSelected = true;
                    masterRowSelected = row;
                    detailSelectedRows = detailView.GetSelectedRows();
                    break;
                }
            }

            //clear grouping
            foreach (GridColumn column in mControl.GridView.Columns)
                column.GroupIndex = -1;

            // Any grouping value other than Node falls through with no grouping, the same as None.
            switch (mGrouping)
            {
                case VGroupingToolStripDropDownButton.Grouping.Node:
                    {
                        mControl.RxNodeColumn.GroupIndex = 0;
                        break;
                    }
                case VGroupingToolStripDropDownButton.Grouping.None:
                default:
                    break;
            }

            //restore selected
            if (masterSelected)
            {
                // BeginSelection and EndSelection wrap the loop so the view applies all
                // reselections together. MakeRowVisible brings each saved row into view before it
                // is selected.
                mControl.GridView.BeginSelection();
                foreach (int index in masterSelectedRows)
                {
                    mControl.GridView.MakeRowVisible(index);
                    mControl.GridView.SelectRow(index);
                }
                mControl.GridView.EndSelection();
            }

            if (detailSelected && detailView != null)
            {
                // The owning master row is made visible before its detail view's rows are
                // reselected.
                mControl.GridView.MakeRowVisible(masterRowSelected);
                detailView.BeginSelection();
                foreach (int index in detailSelectedRows)
                {
                    detailView.MakeRowVisible(index);
                    detailView.SelectRow(index);
                }
                detailView.EndSelection();
            }
        }

        /// <summary>
        /// Relabels group rows only while grouping by Node. The message behind the group's first
        /// child row is read, and if it has no Rx nodes the group text becomes
        /// STR_MESSAGES_NO_NODE. Non-group rows, rows without a VMessage, and calls made while no
        /// control exists keep the default text.
        /// </summary>
        private void GridView_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            if (mControl == null || mControl.GridView == null)
                return;

            GridGroupRowInfo groupInfo = e.Info as GridGroupRowInfo;
            if (groupInfo != null && groupInfo.IsGroupRow)
            {
                GroupRowInfo rowInfo = groupInfo.RowKey as GroupRowInfo;
                if (rowInfo != null)
                {
                    VMessage message = mControl.GridView.GetRow(rowInfo.ChildControllerRow) as VMessage;
                    if (message != null)
                    {
                        if (mGrouping == VGroupingToolStripDropDownButton.Grouping.Node && message.GetRxNodes().Count == 0)
                            groupInfo.GroupText = GlobalResources.STR_MESSAGES_NO_NODE;
                    }
                }
            }
        }

        /// <summary>
        /// The decision whether a cell may open an editor comes from CancelShowingEditor for the
        /// focused row; the master view's handler below uses the same call.
        /// </summary>
        private void DetailView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
                e.Cancel = VUtilFunctions.Instance.CancelShowingEditor(gridView, gridView.FocusedRowHandle);
        }

        private void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
                e.Cancel = VUtilFunctions.Instance.CancelShowingEditor(gridView, gridView.FocusedRowHandle);
        }

        /// <summary>
        /// Cells that DisplayRowCellDisabled reports as disabled are drawn in grey text, and other
        /// styling is left untouched; the detail view's handler below works the same way.
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView masterView = sender as GridView;
            if (masterView != null && VUtilFunctions.Instance.DisplayRowCellDisabled(masterView, e.Column, e.RowHandle))
                e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
        }
        private void DetailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView detailView = sender as GridView;
            if (detailView != null && VUtilFunctions.Instance.DisplayRowCellDisabled(detailView, e.Column, e.RowHandle))
                e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
        }

        /// <summary>
        /// Supplies the two unbound detail columns. colSymbolicValue reads and writes the signal's
        /// symbolic value, while colTxAck is read-only and returns the Pending icon. The event's
        /// list index is turned into a row handle, held in a variable called visibleIndex, before
        /// GetSignal is called. Rows with no signal get no value.
        /// </summary>
        private void DetailView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            GridView detailView = sender as GridView;
            if (detailView == null)
                return;

            if (detailView.Columns["colSymbolicValue"] == e.Column)
            {
                int visibleIndex = detailView.GetRowHandle(e.ListSourceRowIndex);
                VSignal signal = VUtilFunctions.Instance.GetSignal(detailView, visibleIndex);

                if (null != signal)
                {
                    if (e.IsGetData)
                    {
                        e.Value = signal.GetSymbolicValue();
                        return;
                    }
                    else if (e.IsSetData)
                    {
                        // Type Check
                        VTextualEncoding value = e.Value as VTextualEncoding;
                        // Only a VTextualEncoding is accepted; any other value type is dropped
                        // without an error.
                        if (null != value)
                            signal.SetSymbolicValue(value);
                        return;
                    }
                }
            }
            else if (detailView.Columns["colTxAck"] == e.Column)
            {
                int visibleIndex = detailView.GetRowHandle(e.ListSourceRowIndex);
                VSignal signal = VUtilFunctions.Instance.GetSignal(detailView, visibleIndex);
                if (null != signal)
                {
                    if (e.IsGetData)
                    {
                        // Returns null when the signal is not pending, which leaves the cell
                        // empty.
                        e.Value = GetPendingCellIcon(signal);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each time a symbolic-value editor opens, its drop-down is cleared and refilled with the
        /// focused signal's symbolic values, so entries from a previously edited signal never
        /// remain. Other columns and editors that are not combo boxes are left alone.
        /// </summary>
        private void DetailView_ShownEditor(object sender, EventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            if (gridView.Columns["colSymbolicValue"] == gridView.FocusedColumn)
            {
                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(gridView);
                if (signal != null)
                {
                    DevExpress.XtraEditors.ComboBoxEdit comboBox = gridView.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
                    if (comboBox != null)
                    {
                        comboBox.Properties.Items.Clear();
                        comboBox.Properties.Items.AddRange(signal.GetSymbolicValues().ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the raw and physical value editors. Marking the editor modified on Enter makes
        /// the grid treat the entry as changed even when the text is the same, so it is validated
        /// and posted again.
        /// </summary>
        private void TextEditSignalValue_KeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit != null)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    textEdit.IsModified = true;
            }
        }
        /// <summary>
        /// Posts the choice as soon as an item is picked, without waiting for the editor to close.
        /// The value then reaches the signal through DetailView_CustomUnboundColumnData.
        /// </summary>
        private void ComboSymbolicValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridView gridView = mControl.GridControl.FocusedView as GridView;
            if (gridView == null)
                return;

            gridView.PostEditor();
        }

        /// <summary>
        /// Does not check the value. It only adds a one-shot OnSignalChanged subscription for the
        /// focused signal, so the grid refreshes once the symbolic value is applied.
        /// </summary>
        private void ComboSymbolicValue_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;

            if (comboBox != null)
            {
                GridView gridViewDetail = mControl.GridControl.FocusedView as GridView;
                if (gridViewDetail == null)
                    return;

                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(gridViewDetail);
                if (signal != null)
                {
                    signal.OnSignalChanged += new VSignal.OnSignalChangedHandler(Model_OnSignalChanged);
                }
            }
        }

        /// <summary>
        /// Passes the model's PDU flag to the control. It reads mModel, so a model must be set
        /// whenever a control exists.
        /// </summary>
        private void Update()
        {
            if (mControl != null)
                mControl.Update(mModel.IsPduDatabase);
        }

        /// <summary>
        /// Drops every pending signal trigger so no checker callbacks arrive after the measurement
        /// ends, then updates the master view's layout.
        /// </summary>
        public void OnMeasurementStopped()
        {
            mSignalChecker.RemoveAllOnSignalHandler();
            if (mControl != null)
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
        }

        /// <summary>
        /// New data can change the rows, so the grid is refreshed and the model's PDU flag is
        /// passed to the control again.
        /// </summary>
        private void Model_OnDataLoaded()
        {
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);

                Update();
            }
        }

        /// <summary>
        /// Touches the grid only when both a model and a helper are set. The layout is updated
        /// before the refresh.
        /// </summary>
        private void Model_OnSignalsChanged()
        {
            if ((mModel == null) || (mNodeSignalPanelHelper == null))
                return;

            VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            VUtilFunctions.Instance.Refresh(mControl.GridView);
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself first, so each subscription added by the
        /// Validating handlers or ResetData fires once. Only a multiplexor change triggers a layout
        /// update, and any change refreshes the grid while a control exists.
        /// </summary>
        private void Model_OnSignalChanged(VSignal signal)
        {
            signal.OnSignalChanged -= new VSignal.OnSignalChangedHandler(Model_OnSignalChanged);

            if (mControl != null)
            {
                // multiplexor signal changed
                if (signal.IsMultiplexor())
                    VUtilFunctions.Instance.UpdateLayout(mControl.GridView);

                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// A change to the global options only needs a redraw.
        /// </summary>
        private void Model_OnGlobalOptionsChanged()
        {
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// The message and flag are not read; any enable change refreshes the whole grid.
        /// </summary>
        private void Model_OnMessageEnabled(VMessage message, bool enabled)
        {
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// Chooses the TxAck pending icon by bus type: image 0 for CAN, 1 for LIN, 2 for FlexRay, 4
        /// for Ethernet, and 3 for any other bus, J1939 included. A null or non-pending signal gets
        /// null.
        /// </summary>
        private System.Drawing.Image GetPendingCellIcon(VSignal signal)
        {
            if (signal == null || !signal.Pending)
                return null;

            if (mModel.BusType == BusType.btCAN)
                return mControl.PendingImageList.Images[0];
            else if (mModel.BusType == BusType.btLIN)
                return mControl.PendingImageList.Images[1];
            else if (mModel.BusType == BusType.bt_FLEXRAY)
                return mControl.PendingImageList.Images[2];
            else if (mModel.BusType == BusType.bt_ETHERNET)
                return mControl.PendingImageList.Images[4];
            else
                return mControl.PendingImageList.Images[3];
        }

        /// <summary>
        /// Non-message items are filtered out by GetMessageList. Only messages whose enabled state
        /// differs from the request are switched, so enabling an already enabled message does
        /// nothing. The layout is updated once at the end.
        /// </summary>
        public void EnableData(List<IData> dataList, bool enable)
        {
            List<IData> messageList = VUtilFunctions.Instance.GetMessageList(dataList);
            foreach (VMessage message in messageList)
            {
                if (message.IsEnabled() != enable)
                    message.DoEnable(Helper, Model, enable);
            }
            VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
        }

        /// <summary>
        /// Non-signal items are filtered out by GetSignalList, and a null list does nothing.
        /// Subscribing before Reset lets an OnSignalChanged raised during the reset still refresh
        /// the grid.
        /// </summary>
        public void ResetData(List<IData> dataList)
        {
            List<IData> signalList = VUtilFunctions.Instance.GetSignalList(dataList);
            if (signalList != null)
            {
                foreach (VSignal signal in signalList)
                {
                    signal.OnSignalChanged += new VSignal.OnSignalChangedHandler(Model_OnSignalChanged);
                    signal.Reset();
                }
            }
        }

        /// <summary>
        /// Runs CommitGroupUpdate once per message, each as its own Prepare/Commit batch, then
        /// updates and refreshes the grid once. The null-helper and disabled-message rules of
        /// CommitGroupUpdate apply to each message.
        /// </summary>
        public void UpdateData(List<IData> dataList)
        {
            List<IData> messageList = VUtilFunctions.Instance.GetMessageList(dataList);
            foreach (VMessage message in messageList)
            {
                CommitGroupUpdate(message);
            }

            VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            VUtilFunctions.Instance.Refresh(mControl.GridView);
        }
    }
}
