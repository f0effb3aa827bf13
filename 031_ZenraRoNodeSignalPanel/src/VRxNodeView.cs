/*
 * Shows the received signals of the model's receiving nodes in a master-detail DevExpress grid,
 * with one master row per VRxNode from the model's node list and detail views listing that node's
 * signals, and lets the user edit raw, physical and symbolic values there. A value the user
 * commits subscribes Model_OnSignalChanged once on that signal. While a measurement runs, that
 * handler marks the signal pending, registers a trigger with the shared VSignalChecker and sends
 * the value through the panel helper; SignalServer_OnSignal clears the pending mark once the
 * checker confirms the value. The view also saves and restores column visibility, order and width
 * plus the grouping through ISerializable, stages the restored values in a persistency object
 * until Initialize builds the control, and supports dragging selected nodes or signals out of the
 * grid. Call Initialize before using any grid member, and Dispose to detach every model and
 * control handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Runtime.Serialization;
using Vector.Common;
using Vector.Common.DevExpress;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// The versioning attribute's third number is the patch level that the deserialization
    /// constructor tests: data written at patch 0 has no SigLen entries, and data below patch 2 has
    /// no column widths, so GetObjectData and that constructor must stay in step with it.
    /// </summary>
    [Serializable]
    [JaldaNex.Serialization.Versionable(0x1, 0x0, 0x2)]
    internal class VRxNodeView : IView, ICommandProvider, ISerializable
    {
        #region Construction

        /// <summary>
        /// Constructor of class VRxNodeView
        /// </summary>
        /// <param name="model">the object of VModel</param>
        public VRxNodeView(VModel model)
        {
            // A view built this way has no persistency object, so Initialize takes its default
            // layout branch instead of restoring a saved one; the helper stays null until
            // OnNodeSignalPanelHelperChanged supplies it.
            mNodeSignalPanelHelper = null;
            mModel = model;
            mPersistency = null;
            mSignalChecker = new VSignalChecker();
            mMultiSelectEditServiceDictionary = new VMultiSelectEditServiceDictionary();
        }

        /// <summary>
        /// Deserialization constructor of class VRxNodeView
        /// </summary>
        /// <param name="info">object holding the serialized data for a VRxNodeView object</param>
        /// <param name="context">object describing the source and destination of the serialized stream specified by info</param>
        protected VRxNodeView(SerializationInfo info, StreamingContext context)
        {
            // The version stored with the data decides which optional keys exist below; asking
            // SerializationInfo for a missing key throws, so every newer key must stay behind a
            // version test.
            JaldaNex.Serialization.SerializationVersion version = (JaldaNex.Serialization.SerializationVersion)info.GetValue("SerializationVersion", typeof(JaldaNex.Serialization.SerializationVersion));

            // No model is known while deserializing; it arrives later through the Model setter,
            // and the saved layout waits in mPersistency until Initialize applies it to a real
            // control.
            mNodeSignalPanelHelper = null;
            mModel = null;
            mPersistency = new VRxNodeViewPersistency();
            mSignalChecker = new VSignalChecker();
            mMultiSelectEditServiceDictionary = new VMultiSelectEditServiceDictionary();

            // restore configuration data
            mPersistency.Grouping = (int)info.GetValue("Grouping", typeof(int));
            // Keys are read by name, so their order here need not match the order GetObjectData
            // writes them, but each name must match the writer exactly.
            mPersistency.RxNodeColumnVisible = (bool)info.GetValue("RxNodeColumn_Visible", typeof(bool));
            mPersistency.SignalColumnVisible = (bool)info.GetValue("SignalColumn_Visible", typeof(bool));
            mPersistency.MuxColumnVisible = (bool)info.GetValue("MuxColumn_Visible", typeof(bool));
            mPersistency.SubframeColumnVisible = (bool)info.GetValue("SubframeColumn_Visible", typeof(bool));
            mPersistency.PhysColumnVisible = (bool)info.GetValue("PhysColumn_Visible", typeof(bool));
            mPersistency.RawColumnVisible = (bool)info.GetValue("RawColumn_Visible", typeof(bool));
            mPersistency.UnitColumnVisible = (bool)info.GetValue("UnitColumn_Visible", typeof(bool));
            mPersistency.MessageColumnVisible = (bool)info.GetValue("MessageColumn_Visible", typeof(bool));
            mPersistency.TxNodeColumnVisible = (bool)info.GetValue("TxNodeColumn_Visible", typeof(bool));
            mPersistency.SymbolicValueColumnVisible = (bool)info.GetValue("SymbolicValueColumn_Visible", typeof(bool));
            mPersistency.TxAckColumnVisible = (bool)info.GetValue("TxAckColumn_Visible", typeof(bool));
            // Example: data saved at patch 0 lacks SigLenColumn_Visible, so the SigLen column
            // falls back to hidden; data saved at patch 1 or 2 carries the stored flag.
            if (version.Patch > 0)
            {
                mPersistency.SigLenColumnVisible = (bool)info.GetValue("SigLenColumn_Visible", typeof(bool));
            }
            else
            {
                mPersistency.SigLenColumnVisible = false;
            }

            // Visible indexes go into mPersistency unchanged; Initialize assigns them after the
            // Visible flags, so the stored order is rebuilt on the live columns.
            mPersistency.RxNodeColumnVisibleIndex = (int)info.GetValue("RxNodeColumn_VisibleIndex", typeof(int));
            mPersistency.SignalColumnVisibleIndex = (int)info.GetValue("SignalColumn_VisibleIndex", typeof(int));
            mPersistency.MuxColumnVisibleIndex = (int)info.GetValue("MuxColumn_VisibleIndex", typeof(int));
            mPersistency.SubframeColumnVisibleIndex = (int)info.GetValue("SubframeColumn_VisibleIndex", typeof(int));
            mPersistency.PhysColumnVisibleIndex = (int)info.GetValue("PhysColumn_VisibleIndex", typeof(int));
            mPersistency.RawColumnVisibleIndex = (int)info.GetValue("RawColumn_VisibleIndex", typeof(int));
            mPersistency.MessageColumnVisibleIndex = (int)info.GetValue("MessageColumn_VisibleIndex", typeof(int));
            mPersistency.UnitColumnVisibleIndex = (int)info.GetValue("UnitColumn_VisibleIndex", typeof(int));
            mPersistency.MessageColumnVisibleIndex = (int)info.GetValue("MessageColumn_VisibleIndex", typeof(int));
            mPersistency.TxNodeColumnVisibleIndex = (int)info.GetValue("TxNodeColumn_VisibleIndex", typeof(int));
            mPersistency.SymbolicValueColumnVisibleIndex = (int)info.GetValue("SymbolicValueColumn_VisibleIndex", typeof(int));
            mPersistency.TxAckColumnVisibleIndex = (int)info.GetValue("TxAckColumn_VisibleIndex", typeof(int));
            if (version.Patch > 0)
            {
                mPersistency.SigLenColumnVisibleIndex = (int)info.GetValue("SigLenColumn_VisibleIndex", typeof(int));
            }
            else
            {
                // Without a stored index the SigLen column gets -1, which in a DevExpress grid
                // keeps the column out of the visible order, matching the hidden default set
                // above.
                mPersistency.SigLenColumnVisibleIndex = -1;
            }

            // Widths exist only from patch 2 on; for older data they are not read and keep
            // whatever VRxNodeViewPersistency starts with, and Initialize applies a width only
            // when it is non-zero.
            if (version.Patch > 1)
            {
                mPersistency.RxNodeColumnWidth = (int)info.GetValue("RxNodeColumn_Width", typeof(int));
                mPersistency.SignalColumnWidth = (int)info.GetValue("SignalColumn_Width", typeof(int));
                mPersistency.MuxColumnWidth = (int)info.GetValue("MuxColumn_Width", typeof(int));
                mPersistency.SubframeColumnWidth = (int)info.GetValue("SubframeColumn_Width", typeof(int));
                mPersistency.PhysColumnWidth = (int)info.GetValue("PhysColumn_Width", typeof(int));
                mPersistency.RawColumnWidth = (int)info.GetValue("RawColumn_Width", typeof(int));
                mPersistency.MessageColumnWidth = (int)info.GetValue("MessageColumn_Width", typeof(int));
                mPersistency.UnitColumnWidth = (int)info.GetValue("UnitColumn_Width", typeof(int));
                mPersistency.MessageColumnWidth = (int)info.GetValue("MessageColumn_Width", typeof(int));
                mPersistency.TxNodeColumnWidth = (int)info.GetValue("TxNodeColumn_Width", typeof(int));
                mPersistency.SymbolicValueColumnWidth = (int)info.GetValue("SymbolicValueColumn_Width", typeof(int));
                mPersistency.TxAckColumnWidth = (int)info.GetValue("TxAckColumn_Width", typeof(int));
                mPersistency.SigLenColumnWidth = (int)info.GetValue("SigLenColumn_Width", typeof(int));
            }
        }

        #endregion

        #region Destruction

        /// <summary>
        /// Free of resources of class VRxNodeView
        /// </summary>
        public void Dispose()
        {
            // Makes Dispose callable more than once; the second call returns before touching the
            // checker, model or control.
            if (mDisposed)
            {
                return;
            }

            // Pending signal triggers are removed so no callback reaches this view after disposal.
            mSignalChecker.RemoveAllOnSignalHandler();

            // The view detaches from the model before dropping its reference, so later model
            // events no longer call back into a view whose control is gone.
            if (mModel != null)
            {
                mModel.OnDataLoaded -= Model_OnDataLoaded;
                mModel.OnSignalsChanged -= Model_OnSignalsChanged;
                mModel.OnGlobalOptionsChanged -= Model_OnGlobalOptionsChanged;
                mModel.OnMessageEnabled -= Model_OnMessageEnabled;
                mModel = null;
            }

            // Runs after the model handlers are removed, so no model event can reach a handler
            // that touches mControl while it is being disposed.
            DisposeControl();

            mDisposed = true;
        }

        /// <summary>
        /// Free control
        /// </summary>
        private void DisposeControl()
        {
            // clear the user controls
            if (mControl != null)
            {
                // remove event handlers of mControl
                mControl.GridView.MasterRowExpanded -= GridView_MasterRowExpanded;
                mControl.GridView.ColumnWidthChanged -= GridViews_ColumnWidthChanged;
                mControl.DetailView.ColumnWidthChanged -= GridViews_ColumnWidthChanged;
                mControl.GridView.ColumnPositionChanged -= GridViews_ColumnPositionChanged;
                mControl.DetailView.ColumnPositionChanged -= GridViews_ColumnPositionChanged;
                mControl.Resize -= GridControl_Resize;
                mControl.GridControl.Load -= GridControl_Load;
                mControl.GridControl.ViewRegistered -= GridControl_ViewRegistered;
                mControl.GridControl.ViewRemoved -= GridControl_ViewRemoved;
                mControl.GridControl.FocusedViewChanged -= GridControl_FocusedViewChanged;
                mControl.GridView.PopupMenuShowing -= VGridHelper.ShowGridHeaderPopupMenu;
                mControl.DetailView.PopupMenuShowing -= VGridHelper.ShowGridHeaderPopupMenu;
                mControl.DetailView.CustomDrawGroupRow -= DetailView_CustomDrawGroupRow;
                mControl.TextEditPhysValue.KeyDown -= TextEditSignalValue_KeyDown;
                mControl.TextEditPhysValue.Validating -= TextEditPhysValue_Validating;
                mControl.TextEditRawValue.KeyDown -= TextEditSignalValue_KeyDown;
                mControl.TextEditRawValue.Validating -= TextEditRawValue_Validating;
                mControl.DetailView.InvalidValueException -= DetailView_InvalidValueException;
                mControl.DetailView.ShowingEditor -= DetailView_ShowingEditor;
                mControl.DetailView.CustomRowCellEdit -= DetailView_CustomRowCellEdit;
                mControl.GridView.CustomRowCellEdit -= GridView_CustomRowCellEdit;
                mControl.GridView.RowCellStyle -= GridView_RowCellStyle;
                mControl.DetailView.RowCellStyle -= DetailView_RowCellStyle;
                mControl.GridView.MouseDown -= GridView_MouseDown;
                mControl.GridView.MouseMove -= GridView_MouseMove;
                mControl.DetailView.MouseDown -= DetailView_MouseDown;
                mControl.DetailView.MouseUp -= DetailView_MouseUp;
                mControl.DetailView.MouseMove -= DetailView_MouseMove;
                mControl.DetailView.CellValueChanged -= DetailView_CellValueChanged;
                mControl.DetailView.CustomUnboundColumnData -= DetailView_CustomUnboundColumnData;
                mControl.DetailView.ShownEditor -= DetailView_ShownEditor;
                mControl.ComboSymbolicValue.SelectedIndexChanged -= ComboSymbolicValue_SelectedIndexChanged;
                mControl.ComboSymbolicValue.Validating -= ComboSymbolicValue_Validating;
                // Every handler added in Initialize is removed above before the control is
                // disposed, and the field is cleared so later null checks in the handlers return
                // early.
                mControl.Dispose();
                mControl = null;
            }
        }

        #endregion

        #region Interface IView

        /// <summary>
        /// Init view during creation
        /// </summary>
        public void Initialize()
        {
            // Initialize may be called on an already initialized view; disposing the old control
            // first leaves no second set of grid handlers on a stale control.
            DisposeControl();

            // A new control is built on each Initialize, so all grid and editor handlers below are
            // attached to this instance only.
            mControl = new VRxNodeControl();
            // register context menu
            mControl.GridControl.ContextMenuStrip = new VContextMenuFactory(this);
            // Grouping starts at None here and is replaced by the stored value only when a saved
            // layout is restored further down.
            mControl.Dock = DockStyle.Fill;
            mGrouping = VGroupingToolStripDropDownButton.Grouping.None;

            // The master view binds to the model's receiving-node list; detail views come from the
            // relation defined on the control, not from code here.
            if (mModel != null)
            {
                // set DataSource for DevExpress GridControl
                mControl.GridControl.DataSource = mModel.RxNodeList;
            }

            if (mModel != null)
            {
                // Each model event is removed before being added so a handler subscribed earlier
                // by the Model setter or a previous Initialize is not called twice per event.
                mModel.OnDataLoaded -= Model_OnDataLoaded;
                mModel.OnDataLoaded += Model_OnDataLoaded;
                mModel.OnSignalsChanged -= Model_OnSignalsChanged;
                mModel.OnSignalsChanged += Model_OnSignalsChanged;
                mModel.OnGlobalOptionsChanged -= Model_OnGlobalOptionsChanged;
                mModel.OnGlobalOptionsChanged += Model_OnGlobalOptionsChanged;
                mModel.OnMessageEnabled -= Model_OnMessageEnabled;
                mModel.OnMessageEnabled += Model_OnMessageEnabled;
            }

            // register event handlers
            mControl.GridView.MasterRowExpanded += GridView_MasterRowExpanded;
            // The same width and position handlers serve master and detail views; they read the
            // affected view from sender or from the column rather than from mControl.
            mControl.GridView.ColumnWidthChanged += GridViews_ColumnWidthChanged;
            mControl.DetailView.ColumnWidthChanged += GridViews_ColumnWidthChanged;
            mControl.GridView.ColumnPositionChanged += GridViews_ColumnPositionChanged;
            mControl.DetailView.ColumnPositionChanged += GridViews_ColumnPositionChanged;
            mControl.Resize += GridControl_Resize;
            mControl.GridControl.Load += GridControl_Load;
            mControl.GridControl.ViewRegistered += GridControl_ViewRegistered;
            mControl.GridControl.ViewRemoved += GridControl_ViewRemoved;
            mControl.GridControl.FocusedViewChanged += GridControl_FocusedViewChanged;
            mControl.GridView.PopupMenuShowing += VGridHelper.ShowGridHeaderPopupMenu;
            mControl.DetailView.PopupMenuShowing += VGridHelper.ShowGridHeaderPopupMenu;
            mControl.DetailView.CustomDrawGroupRow += DetailView_CustomDrawGroupRow;
            mControl.TextEditPhysValue.KeyDown += TextEditSignalValue_KeyDown;
            mControl.TextEditPhysValue.Validating += TextEditPhysValue_Validating;
            mControl.TextEditRawValue.KeyDown += TextEditSignalValue_KeyDown;
            mControl.TextEditRawValue.Validating += TextEditRawValue_Validating;
            mControl.DetailView.InvalidValueException += DetailView_InvalidValueException;
            // Handlers on DetailView act as the pattern for the detail views that DevExpress
            // creates per expanded master row, which is why the detail handlers cast sender
            // instead of using mControl.DetailView.
            mControl.DetailView.ShowingEditor += DetailView_ShowingEditor;
            mControl.DetailView.CustomRowCellEdit += DetailView_CustomRowCellEdit;
            mControl.GridView.CustomRowCellEdit += GridView_CustomRowCellEdit;
            mControl.GridView.RowCellStyle += GridView_RowCellStyle;
            mControl.DetailView.RowCellStyle += DetailView_RowCellStyle;
            mControl.GridView.MouseDown += GridView_MouseDown;
            mControl.GridView.MouseMove += GridView_MouseMove;
            mControl.DetailView.MouseDown += DetailView_MouseDown;
            mControl.DetailView.MouseUp += DetailView_MouseUp;
            mControl.DetailView.MouseMove += DetailView_MouseMove;
            mControl.DetailView.CellValueChanged += DetailView_CellValueChanged;
            mControl.DetailView.CustomUnboundColumnData += DetailView_CustomUnboundColumnData;
            mControl.DetailView.ShownEditor += DetailView_ShownEditor;
            mControl.ComboSymbolicValue.SelectedIndexChanged += ComboSymbolicValue_SelectedIndexChanged;
            mControl.ComboSymbolicValue.Validating += ComboSymbolicValue_Validating;

            // Only a view built by the deserialization constructor has mPersistency, so only it
            // restores a saved layout; a fresh view skips to the bus-context default below.
            if (mPersistency != null)
            {
                // restore data from persistent store
                // restore grouping
                mGrouping = (VGroupingToolStripDropDownButton.Grouping)mPersistency.Grouping;
                // force GridControl to create its columns immediately
                mControl.GridControl.ForceInitialize();
                // restore column visibility
                mControl.RxNodeColumn.Visible = mPersistency.RxNodeColumnVisible;
                // Visibility is set before the visible indexes, since assigning a VisibleIndex to
                // a hidden column would make it visible again.
                mControl.SignalColumn.Visible = mPersistency.SignalColumnVisible;
                mControl.MuxColumn.Visible = mPersistency.MuxColumnVisible;
                mControl.SubframeColumn.Visible = mPersistency.SubframeColumnVisible;
                mControl.PhysColumn.Visible = mPersistency.PhysColumnVisible;
                mControl.RawColumn.Visible = mPersistency.RawColumnVisible;
                mControl.UnitColumn.Visible = mPersistency.UnitColumnVisible;
                mControl.MessageColumn.Visible = mPersistency.MessageColumnVisible;
                mControl.TxNodeColumn.Visible = mPersistency.TxNodeColumnVisible;
                mControl.SymbolicValueColumn.Visible = mPersistency.SymbolicValueColumnVisible;
                mControl.TxAckColumn.Visible = mPersistency.TxAckColumnVisible;
                mControl.SigLenColumn.Visible = mPersistency.SigLenColumnVisible;

                // restore column index
                mControl.RxNodeColumn.VisibleIndex = mPersistency.RxNodeColumnVisibleIndex;
                mControl.SignalColumn.VisibleIndex = mPersistency.SignalColumnVisibleIndex;
                mControl.MuxColumn.VisibleIndex = mPersistency.MuxColumnVisibleIndex;
                mControl.SubframeColumn.VisibleIndex = mPersistency.SubframeColumnVisibleIndex;
                mControl.PhysColumn.VisibleIndex = mPersistency.PhysColumnVisibleIndex;
                mControl.RawColumn.VisibleIndex = mPersistency.RawColumnVisibleIndex;
                mControl.MessageColumn.VisibleIndex = mPersistency.MessageColumnVisibleIndex;
                mControl.UnitColumn.VisibleIndex = mPersistency.UnitColumnVisibleIndex;
                mControl.MessageColumn.VisibleIndex = mPersistency.MessageColumnVisibleIndex;
                mControl.TxNodeColumn.VisibleIndex = mPersistency.TxNodeColumnVisibleIndex;
                mControl.SymbolicValueColumn.VisibleIndex = mPersistency.SymbolicValueColumnVisibleIndex;
                mControl.TxAckColumn.VisibleIndex = mPersistency.TxAckColumnVisibleIndex;
                mControl.SigLenColumn.VisibleIndex = mPersistency.SigLenColumnVisibleIndex;

                // restore column width
                if (mPersistency.RxNodeColumnWidth != 0)
                {
                    // A stored width of zero means no width was saved, so the designer width of
                    // that column is kept; any non-zero value replaces it.
                    mControl.RxNodeColumn.Width = mPersistency.RxNodeColumnWidth;
                }

                if (mPersistency.SignalColumnWidth != 0)
                {
                    mControl.SignalColumn.Width = mPersistency.SignalColumnWidth;
                }

                if (mPersistency.MuxColumnWidth != 0)
                {
                    mControl.MuxColumn.Width = mPersistency.MuxColumnWidth;
                }

                if (mPersistency.SubframeColumnWidth != 0)
                {
                    mControl.SubframeColumn.Width = mPersistency.SubframeColumnWidth;
                }

                if (mPersistency.PhysColumnWidth != 0)
                {
                    mControl.PhysColumn.Width = mPersistency.PhysColumnWidth;
                }

                if (mPersistency.RawColumnWidth != 0)
                {
                    mControl.RawColumn.Width = mPersistency.RawColumnWidth;
                }

                if (mPersistency.MessageColumnWidth != 0)
                {
                    mControl.MessageColumn.Width = mPersistency.MessageColumnWidth;
                }

                if (mPersistency.UnitColumnWidth != 0)
                {
                    mControl.UnitColumn.Width = mPersistency.UnitColumnWidth;
                }

                if (mPersistency.MessageColumnWidth != 0)
                {
                    mControl.MessageColumn.Width = mPersistency.MessageColumnWidth;
                }

                if (mPersistency.TxNodeColumnWidth != 0)
                {
                    mControl.TxNodeColumn.Width = mPersistency.TxNodeColumnWidth;
                }

                if (mPersistency.SymbolicValueColumnWidth != 0)
                {
                    mControl.SymbolicValueColumn.Width = mPersistency.SymbolicValueColumnWidth;
                }

                if (mPersistency.TxAckColumnWidth != 0)
                {
                    mControl.TxAckColumn.Width = mPersistency.TxAckColumnWidth;
                }
                
                if (mPersistency.SigLenColumnWidth != 0)
                {
                    mControl.SigLenColumn.Width = mPersistency.SigLenColumnWidth;
                }

                // Applies the restored grouping only after the columns exist and have their final
                // layout, since grouping sets GroupIndex on MessageColumn or MuxColumn.
                UpdateGrouping();
            }
            else if (mModel.BusContext)
            {
                // This branch runs for a view without saved layout; mModel is dereferenced here,
                // so a model must be set before Initialize in that case.
                mControl.TxNodeColumn.Visible = true;
            }

            // Grid lines of both master and detail pattern views use the shared grid line color,
            // applied after any restored layout.
            mControl.GridView.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mControl.GridView.Appearance.VertLine.BackColor = GridColors.GridLines;
            mControl.DetailView.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mControl.DetailView.Appearance.VertLine.BackColor = GridColors.GridLines;

            // Refresh and Update run last so the grid shows the model data with the editors chosen
            // for the model's PDU setting.
            VUtilFunctions.Instance.Refresh(mControl.GridView);
            Update();
        }

        /// <summary>
        /// Serialize the state of the view
        /// </summary>
        /// <param name="info">object holding the serialized data for a VRxNodeView object</param>
        /// <param name="context">object describing the source and destination of the serialized stream specified by info</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialize configuration data
            info.AddValue("Grouping", (int)mGrouping);
            // Each value comes from the live column when the control exists, otherwise from the
            // staged persistency data of a deserialized view that was never initialized, so saving
            // such a view keeps its layout.
            info.AddValue("RxNodeColumn_Visible", (mControl != null) ? mControl.RxNodeColumn.Visible : mPersistency.RxNodeColumnVisible);
            info.AddValue("SignalColumn_Visible", (mControl != null) ? mControl.SignalColumn.Visible : mPersistency.SignalColumnVisible);
            info.AddValue("MuxColumn_Visible", (mControl != null) ? mControl.MuxColumn.Visible : mPersistency.MuxColumnVisible);
            info.AddValue("SubframeColumn_Visible", (mControl != null) ? mControl.SubframeColumn.Visible : mPersistency.SubframeColumnVisible);
            info.AddValue("PhysColumn_Visible", (mControl != null) ? mControl.PhysColumn.Visible : mPersistency.PhysColumnVisible);
            info.AddValue("RawColumn_Visible", (mControl != null) ? mControl.RawColumn.Visible : mPersistency.RawColumnVisible);
            info.AddValue("UnitColumn_Visible", (mControl != null) ? mControl.UnitColumn.Visible : mPersistency.UnitColumnVisible);
            info.AddValue("MessageColumn_Visible", (mControl != null) ? mControl.MessageColumn.Visible : mPersistency.MessageColumnVisible);
            info.AddValue("TxNodeColumn_Visible", (mControl != null) ? mControl.TxNodeColumn.Visible : mPersistency.TxNodeColumnVisible);
            info.AddValue("SymbolicValueColumn_Visible", (mControl != null) ? mControl.SymbolicValueColumn.Visible : mPersistency.SymbolicValueColumnVisible);
            info.AddValue("TxAckColumn_Visible", (mControl != null) ? mControl.TxAckColumn.Visible : mPersistency.TxAckColumnVisible);
            info.AddValue("SigLenColumn_Visible", (mControl != null) ? mControl.SigLenColumn.Visible : mPersistency.SigLenColumnVisible);

            // All SigLen keys and all width keys are written every time, which is what lets a
            // reader at patch 1 or higher find them.
            info.AddValue("RxNodeColumn_VisibleIndex", (mControl != null) ? mControl.RxNodeColumn.VisibleIndex : mPersistency.RxNodeColumnVisibleIndex);
            info.AddValue("SignalColumn_VisibleIndex", (mControl != null) ? mControl.SignalColumn.VisibleIndex : mPersistency.SignalColumnVisibleIndex);
            info.AddValue("MuxColumn_VisibleIndex", (mControl != null) ? mControl.MuxColumn.VisibleIndex : mPersistency.MuxColumnVisibleIndex);
            info.AddValue("SubframeColumn_VisibleIndex", (mControl != null) ? mControl.SubframeColumn.VisibleIndex : mPersistency.SubframeColumnVisibleIndex);
            info.AddValue("PhysColumn_VisibleIndex", (mControl != null) ? mControl.PhysColumn.VisibleIndex : mPersistency.PhysColumnVisibleIndex);
            info.AddValue("RawColumn_VisibleIndex", (mControl != null) ? mControl.RawColumn.VisibleIndex : mPersistency.RawColumnVisibleIndex);
            info.AddValue("UnitColumn_VisibleIndex", (mControl != null) ? mControl.UnitColumn.VisibleIndex : mPersistency.UnitColumnVisibleIndex);
            info.AddValue("MessageColumn_VisibleIndex", (mControl != null) ? mControl.MessageColumn.VisibleIndex : mPersistency.MessageColumnVisibleIndex);
            info.AddValue("TxNodeColumn_VisibleIndex", (mControl != null) ? mControl.TxNodeColumn.VisibleIndex : mPersistency.TxNodeColumnVisibleIndex);
            info.AddValue("SymbolicValueColumn_VisibleIndex", (mControl != null) ? mControl.SymbolicValueColumn.VisibleIndex : mPersistency.SymbolicValueColumnVisibleIndex);
            info.AddValue("TxAckColumn_VisibleIndex", (mControl != null) ? mControl.TxAckColumn.VisibleIndex : mPersistency.TxAckColumnVisibleIndex);
            info.AddValue("SigLenColumn_VisibleIndex", (mControl != null) ? mControl.SigLenColumn.VisibleIndex : mPersistency.SigLenColumnVisibleIndex);

            // Widths are saved as the columns report them, so a column never resized still writes
            // its current width, which Initialize later applies since it is non-zero.
            info.AddValue("RxNodeColumn_Width", (mControl != null) ? mControl.RxNodeColumn.Width : mPersistency.RxNodeColumnWidth);
            info.AddValue("SignalColumn_Width", (mControl != null) ? mControl.SignalColumn.Width : mPersistency.SignalColumnWidth);
            info.AddValue("MuxColumn_Width", (mControl != null) ? mControl.MuxColumn.Width : mPersistency.MuxColumnWidth);
            info.AddValue("SubframeColumn_Width", (mControl != null) ? mControl.SubframeColumn.Width : mPersistency.SubframeColumnWidth);
            info.AddValue("PhysColumn_Width", (mControl != null) ? mControl.PhysColumn.Width : mPersistency.PhysColumnWidth);
            info.AddValue("RawColumn_Width", (mControl != null) ? mControl.RawColumn.Width : mPersistency.RawColumnWidth);
            info.AddValue("UnitColumn_Width", (mControl != null) ? mControl.UnitColumn.Width : mPersistency.UnitColumnWidth);
            info.AddValue("MessageColumn_Width", (mControl != null) ? mControl.MessageColumn.Width : mPersistency.MessageColumnWidth);
            info.AddValue("TxNodeColumn_Width", (mControl != null) ? mControl.TxNodeColumn.Width : mPersistency.TxNodeColumnWidth);
            info.AddValue("SymbolicValueColumn_Width", (mControl != null) ? mControl.SymbolicValueColumn.Width : mPersistency.SymbolicValueColumnWidth);
            info.AddValue("TxAckColumn_Width", (mControl != null) ? mControl.TxAckColumn.Width : mPersistency.TxAckColumnWidth);
            info.AddValue("SigLenColumn_Width", (mControl != null) ? mControl.SigLenColumn.Width : mPersistency.SigLenColumnWidth);
        }

        /// <summary>
        /// Get or Set VModel object
        /// </summary>
        public VModel Model
        {
            get { return mModel; }
            set
            {
                // Handlers are removed from the old model before switching, so events from a
                // replaced model no longer reach this view.
                if (mModel != null)
                {
                    mModel.OnDataLoaded -= Model_OnDataLoaded;
                    mModel.OnSignalsChanged -= Model_OnSignalsChanged;
                    mModel.OnGlobalOptionsChanged -= Model_OnGlobalOptionsChanged;
                    mModel.OnMessageEnabled -= Model_OnMessageEnabled;
                }

                // The setter does not touch mControl; the grid keeps whatever DataSource
                // Initialize gave it until Initialize runs again.
                mModel = value;

                if (mModel != null)
                {
                    mModel.OnDataLoaded += Model_OnDataLoaded;
                    mModel.OnSignalsChanged += Model_OnSignalsChanged;
                    mModel.OnGlobalOptionsChanged += Model_OnGlobalOptionsChanged;
                    mModel.OnMessageEnabled += Model_OnMessageEnabled;
                }
            }
        }

        /// <summary>
        /// Returns an instance of the helper interface
        /// </summary>
        public INodeSignalPanelHelper Helper
        {
            // Null until OnNodeSignalPanelHelperChanged is called; the signal handlers test it
            // before sending values.
            get { return mNodeSignalPanelHelper; }
        }

        /// <summary>
        /// Returns root GridControl
        /// </summary>
        public GridControl GridControl
        {
            // This and the following grid getters require Initialize to have run, because mControl
            // is null before that and after Dispose.
            get { return mControl.GridControl; }
        }

        /// <summary>
        /// Returns master GridView
        /// </summary>
        public GridView MasterView
        {
            get { return mControl.GridView; }
        }

        /// <summary>
        /// Returns instance of user control
        /// </summary>
        public VRxNodeControl ViewControl
        {
            get { return mControl; }
        }

        /// <summary>
        /// Returns the current grouping
        /// </summary>
        public VGroupingToolStripDropDownButton.Grouping Grouping
        {
            get { return mGrouping; }
        }

        /// <summary>
        /// Event handler for GridViews_ColumnWidthChanged
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">DevExpress.XtraGrid.Views.Base.ColumnEventArgs</param>
        private void GridViews_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // Only GridView senders are resized; the same handler serves the master and every
            // detail view.
            GridView view = sender as GridView;
            if (view != null)
            {
                VUtilFunctions.Instance.Resize(view);
            }
        }

        /// <summary>
        /// Event handler for GridViews_ColumnPositionChanged
        /// </summary>
        /// <param name="sender">object of GridColumn, send event</param>
        /// <param name="e">EventArgs</param>
        private void GridViews_ColumnPositionChanged(object sender, EventArgs e)
        {
            // The sender here is the moved column, so its owning view is taken from the column
            // before the layout and sizes are recomputed.
            GridColumn column = sender as GridColumn;
            GridView view = column.View as GridView;
            if (view != null)
            {
                VUtilFunctions.Instance.UpdateLayout(view);
                VUtilFunctions.Instance.Resize(view);
            }
        }

        /// <summary>
        /// Event handler GridControl_Resize
        /// </summary>
        /// <param name="sender">object of GridControl, send event</param>
        /// <param name="e">EventArgs</param>
        private void GridControl_Resize(object sender, EventArgs e)
        {
            // A resize can arrive after DisposeControl cleared the field, so the handler returns
            // when no control exists.
            if (mControl == null)
            {
                return;
            }

            VUtilFunctions.Instance.ResizeAll(mControl.GridView);
        }

        /// <summary>
        /// This method will be called by panel management to pass a new version of 
        /// INodeSignalPanelHelper.
        /// </summary>
        /// <param name="nodeSignalPanelHelper">A new version of INodeSignalPanelHelper</param>
        public void OnNodeSignalPanelHelperChanged(INodeSignalPanelHelper nodeSignalPanelHelper)
        {
            // The same helper is handed to the signal checker, so the view and the checker always
            // use one helper instance for setting and watching signals.
            mNodeSignalPanelHelper = nodeSignalPanelHelper;
            mSignalChecker.SetNodeSignalPanelHelper(mNodeSignalPanelHelper);
        }

        /// <summary>
        /// This method will be called by panel management if the "active" state has changed.
        /// </summary>
        /// <param name="active">true if the panel is active</param>
        /// <remarks>The normal behaviour is to enable/disable the control according to the "active" state.</remarks>
        public void OnActiveChanged(bool active)
        {
            // Disabling the control blocks user input while the panel is inactive; the layout is
            // recomputed so the grid reflects the new state.
            if (mControl != null)
            {
                mControl.Enabled = active;
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Event handler TextEditRawValue_Validating
        /// </summary>
        /// <param name="sender">object of TextEdit, send event</param>
        /// <param name="e">CancelEventArgs</param>
        private void TextEditRawValue_Validating(object sender, CancelEventArgs e)
        {
            TextEdit edit = sender as TextEdit;
            if (edit != null)
            {
                // The edit belongs to whichever view has focus, which is the detail view holding
                // the edited signal row; without a focused grid view nothing is validated.
                GridView detailView = mControl.GridControl.FocusedView as GridView;
                if (detailView == null)
                {
                    return;
                }

                // The focused signal is the row being edited; if none is found the event is left
                // as is and the editor closes normally.
                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(detailView);
                if (signal != null)
                {
                    // The signal parses and stores the raw text; a false result means the text was
                    // rejected.
                    bool ret = signal.ValidateRawValue(edit.Text);
                    if (ret)
                    {
                        // Subscribing only after a successful validation means
                        // Model_OnSignalChanged runs once for the resulting change and then
                        // unsubscribes itself, so the value is sent to the bus a single time.
                        signal.OnSignalChanged += Model_OnSignalChanged;
                    }

                    // Cancelling on a rejected value keeps the editor open with the bad text, so
                    // the user must correct it before leaving the cell.
                    e.Cancel = !ret;
                }
            }
        }

        /// <summary>
        /// Event handler TextEditPhysValue_Validating
        /// </summary>
        /// <param name="sender">object of TextEdit, send event</param>
        /// <param name="e">CancelEventArgs</param>
        private void TextEditPhysValue_Validating(object sender, CancelEventArgs e)
        {
            // Same flow as the raw-value editor, except the text is checked as a physical value by
            // ValidatePhysValue before the one-shot change handler is attached.
            TextEdit edit = sender as TextEdit;
            if (edit != null)
            {
                GridView detailView = mControl.GridControl.FocusedView as GridView;
                if (detailView == null)
                {
                    return;
                }

                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(detailView);
                if (signal != null)
                {
                    bool ret = signal.ValidatePhysValue(edit.Text);
                    if (ret)
                    {
                        signal.OnSignalChanged += Model_OnSignalChanged;
                    }

                    e.Cancel = !ret;
                }
            }
        }

        /// <summary>
        /// Event handler DetailView_InvalidValueException
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">InvalidValueExceptionEventArgs</param>
        private void DetailView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // Validation errors are already handled by cancelling in the editors' Validating
            // handlers, so the grid is told not to raise its own error handling for an invalid
            // value.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// handle event from VGroupingToolStripDropDownButton 
        /// </summary>
        /// <param name="curSelection">current grouping from VGroupingToolStripDropDownButton</param>
        public void DropDownMenu_OnGroupingChanged(VGroupingToolStripDropDownButton.Grouping curSelection)
        {
            // Called by the grouping drop-down; the new choice is stored first because
            // UpdateGrouping and the group-row drawing read mGrouping.
            mGrouping = curSelection;
            UpdateGrouping();
        }

        private void UpdateGrouping()
        {
            // Selections are captured before regrouping and reapplied afterwards, since changing
            // GroupIndex rebuilds the detail rows and would otherwise drop the user's selection.
            int[] masterRowSelection = null;
            int[] detailRowSelection = null;
            bool selected = false;
            bool detailSelected = false;
            int selectedRowHandle = 0;
            GridView detailView = null;

            // The master selection is kept as row handles, which grouping of the detail columns
            // does not change.
            if (mControl.GridView.SelectedRowsCount > 0)
            {
                selected = true;
                masterRowSelection = mControl.GridView.GetSelectedRows();
            }

            // Each master data row is probed for its first relation's detail view; collapsed rows
            // return null and are skipped.
            for (int index = 0; index < mControl.GridView.DataRowCount; index++)
            {
                detailView = (GridView)mControl.GridView.GetDetailView(index, 0);
                if (detailView != null)
                {
                    if (detailView.SelectedRowsCount > 0)
                    {
                        detailSelected = true;
                        selectedRowHandle = index;
                        detailRowSelection = detailView.GetSelectedRows();
                        // Only the first detail view with a selection is remembered;
                        // GridControl_FocusedViewChanged clears selection in the view losing
                        // focus, so normally at most one detail view has one.
                        break;
                    }
                }
            }

            // Grouping is reset on the pattern detail view's columns, so no previous grouping
            // remains before the new one is applied.
            foreach (GridColumn column in mControl.DetailView.Columns)
            {
                column.GroupIndex = -1;
            }

            // Message grouping uses MessageColumn and Mux grouping uses MuxColumn as the only
            // group level; any other value, such as None, leaves all detail columns ungrouped.
            switch (mGrouping)
            {
                case VGroupingToolStripDropDownButton.Grouping.Message:
                    mControl.MessageColumn.GroupIndex = 0;
                    break;
                case VGroupingToolStripDropDownButton.Grouping.Mux:
                    mControl.MuxColumn.GroupIndex = 0;
                    break;
            }

            // Selection changes are wrapped in Begin/EndSelection so the grid raises one selection
            // change instead of one per row, and each row is scrolled into view before being
            // selected.
            if (selected)
            {
                mControl.GridView.BeginSelection();
                foreach (int handle in masterRowSelection)
                {
                    mControl.GridView.MakeRowVisible(handle, true);
                    mControl.GridView.SelectRow(handle);
                }
                mControl.GridView.EndSelection();
            }

            // The master row that owns the remembered detail view is scrolled into view first,
            // then the detail rows are reselected by their saved handles.
            if (detailSelected && (detailView != null))
            {
                mControl.GridView.MakeRowVisible(selectedRowHandle, true);
                detailView.BeginSelection();
                foreach (int handle in detailRowSelection)
                {
                    detailView.MakeRowVisible(handle, true);
                    detailView.SelectRow(handle);
                }
                detailView.EndSelection();
            }
        }
        /// <summary>
        /// Event handler GridView_MouseDown
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">MouseEventArgs</param>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit info is taken from the master view at mouse down and is the start point that
            // GridView_MouseMove measures drag distance from.
            mDragHitInfo = mControl.GridView.CalcHitInfo(e.Location);
        }

        /// <summary>
        /// Event handler GridView_MouseMove
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">MouseEventArgs</param>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag is only considered while the left button is held and a mouse-down hit point
            // exists.
            if (mDragHitInfo != null && e.Button == MouseButtons.Left)
            {
                // the limit area for drag operation
                Point p = mDragHitInfo.HitPoint;
                // The rectangle is centred on the hit point with the system drag size; example: a
                // 4 by 4 drag size and hit point (100, 50) give a rectangle from (98, 48) with
                // width and height 4, so moving to (103, 50) lies outside it and starts a drag.
                Rectangle dragRectangle = new Rectangle(new Point(p.X - SystemInformation.DragSize.Width / 2, mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                // The drag starts only when the mouse left the rectangle and the press was inside
                // a row cell, so presses on headers or empty space never drag.
                if (!dragRectangle.Contains(e.Location) && mDragHitInfo.InRowCell)
                {
                    // All selected node rows of the master view are dragged together, and the
                    // model is passed along with them.
                    List<VRxNode> nodeList = VUtilFunctions.Instance.GetSelectedNodeRows(sender as GridView);
                    VDataExchangeServer.DragNodeData(nodeList, mModel);
                }
            }
        }

        /// <summary>
        /// Event handler DetailView_MouseDown
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">MouseEventArgs</param>
        private void DetailView_MouseDown(object sender, MouseEventArgs e)
        {
            // clean the dragged info
            mDragHitInfo = null;

            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // mDragHitInfo is cleared before the cast so a non-grid sender leaves no stale hit
            // point from an earlier press to start a drag.
            mDragHitInfo = view.CalcHitInfo(e.Location);
            XtraGridMultiSelectEditService multiSelectService;
            // Each detail view has its own multi-select edit service, created in
            // GridControl_ViewRegistered; a view without one gets no forwarding.
            mMultiSelectEditServiceDictionary.TryGetValue(view, out multiSelectService);
            if (multiSelectService != null)
            {
                multiSelectService.MouseDown(e);
            }
        }

        /// <summary>
        /// Event handler DetailView_MouseUp
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">MouseEventArgs</param>
        private void DetailView_MouseUp(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // Mouse up goes to the same per-view service as mouse down so it sees both ends of a
            // click on a value cell.
            XtraGridMultiSelectEditService multiSelectService;
            mMultiSelectEditServiceDictionary.TryGetValue(view, out multiSelectService);
            if (multiSelectService != null)
            {
                multiSelectService.MouseUp(e);
            }
        }

        /// <summary>
        /// Event handler DetailView_CellValueChanged
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">CellValueChangedEventArgs</param>
        private void DetailView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // Cell value changes in a detail view go to its multi-select edit service, which
            // receives the raw and physical value columns at creation.
            XtraGridMultiSelectEditService multiSelectService;
            mMultiSelectEditServiceDictionary.TryGetValue(view, out multiSelectService);
            if (multiSelectService != null)
            {
                multiSelectService.CellValueChanged(e);
            }
        }

        /// <summary>
        /// Event handler DetailView_MouseMove
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">MouseEventArgs</param>
        private void DetailView_MouseMove(object sender, MouseEventArgs e)
        {
            // Same drag test as in the master view, but the hit point comes from a detail view and
            // the selected signal rows are dragged instead of nodes.
            if (mDragHitInfo != null && e.Button == MouseButtons.Left)
            {
                // the limit area for drag operation
                Point p = mDragHitInfo.HitPoint;
                Rectangle dragRectangle = new Rectangle(new Point(p.X - SystemInformation.DragSize.Width / 2, mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                if (!dragRectangle.Contains(e.Location) && mDragHitInfo.InRowCell)
                {
                    List<VSignal> signalList = VUtilFunctions.Instance.GetSelectedSignalRows(sender as GridView);
                    VDataExchangeServer.DragSignalData(signalList, mModel);
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_CustomDrawGroupRow
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs</param>
        private void DetailView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Group rows may be drawn while the control is being replaced or after disposal, so
            // drawing keeps the default text in that case.
            if (mControl == null || mControl.GridView == null)
            {
                return;
            }

            // Only group rows get custom text; other rows keep their default drawing.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo rowInfo = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            if ((rowInfo != null) && rowInfo.IsGroupRow)
            {
                DevExpress.Data.GroupRowInfo groupInfo = rowInfo.RowKey as DevExpress.Data.GroupRowInfo;
                if (groupInfo != null)
                {
                    // The group's child controller row is passed to the master view's GetRow; only
                    // a VRxNode result is used.
                    VRxNode parentRowInfo = mControl.GridView.GetRow(groupInfo.ChildControllerRow) as VRxNode;
                    // The text is replaced only under Mux grouping and only when that node's first
                    // signal neither has a multiplexor nor is one, so the group is labelled as
                    // holding signals without multiplexing; a node without signals keeps the
                    // default text.
                    if ((parentRowInfo != null) && (mGrouping == VGroupingToolStripDropDownButton.Grouping.Mux) && (parentRowInfo.SignalList.Count > 0) && !parentRowInfo.SignalList[0].HasMultiplexor() && !parentRowInfo.SignalList[0].IsMultiplexor())
                    {
                        rowInfo.GroupText = GlobalResources.STR_SIGNALS_NO_MUX;
                    }
                }
            }
        }
    
        /// <summary>
        /// event handler of GridControl_Load
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">EventArgs</param>
        private void GridControl_Load(object sender, EventArgs e)
        {
            // Column sizes of the master view are computed once the grid has loaded, so they match
            // the real control size.
            VUtilFunctions.Instance.Resize(mControl.GridView);
        }

        /// <summary>
        /// event handler of GridView_MasterRowExpanded
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs</param>
        private void GridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Expanding a master row adds a detail view, so sizes of the master and its detail
            // views are recomputed together.
            VUtilFunctions.Instance.ResizeAll(mControl.GridView);
        }

        /// <summary>
        /// event handler of GridControl_ViewRegistered
        /// </summary>
        /// <param name="sender">object of GridControl, send event</param>
        /// <param name="e">object of ViewOperationEventArgs</param>
        private void GridControl_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            // Detail views appear in this event as the grid creates them; non-GridView views are
            // ignored.
            GridView gridView = e.View as GridView;
            if (gridView == null)
            {
                return;
            }

            // Checking for an existing key keeps one service per view if the same view is
            // registered again, so Add never throws a duplicate key error.
            if (!mMultiSelectEditServiceDictionary.ContainsKey(gridView))
                {
                // The service is limited to the RawValueString and PhysValueString columns;
                // DetailView_MouseDown, MouseUp and CellValueChanged forward to it by view.
                mMultiSelectEditServiceDictionary.Add(gridView, new XtraGridMultiSelectEditService(gridView, new GridColumn[] { gridView.Columns["RawValueString"], gridView.Columns["PhysValueString"] }));
            }
        }

        /// <summary>
        /// event handler of GridControl_ViewRemoved
        /// </summary>
        /// <param name="sender">object of GridControl, send event</param>
        /// <param name="e">object of ViewOperationEventArgs</param>
        private void GridControl_ViewRemoved(object sender, ViewOperationEventArgs e)
        {
            GridView gridView = e.View as GridView;
            if (gridView == null)
            {
                return;
            }

            // The service is dropped when its view is removed, so the dictionary holds only views
            // that still exist and the forwarding handlers find nothing for a removed view.
            if (mMultiSelectEditServiceDictionary.ContainsKey(gridView))
            {
                mMultiSelectEditServiceDictionary.Remove(gridView);
            }
        }

        /// <summary>
        /// event handler of GridControl_FocusedViewChanged
        /// </summary>
        /// <param name="sender">object of GridControl, send event</param>
        /// <param name="e">object of ViewFocusEventArgs</param>
        private void GridControl_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            // Clearing the previous view's selection keeps selection in one view at a time, which
            // drag, UpdateGrouping and the data commands rely on.
            if (e.PreviousView != null)
            {
                GridView previousView = e.PreviousView as GridView;
                if (previousView != null)
                {
                    previousView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// event handler of GridView_CustomRowCellEdit
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">object of CustomRowCellEditEventArgs</param>
        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Master-view editors are chosen per cell; only the Name column gets a bus-specific
            // editor.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            if (view.Columns["Name"] == e.Column)
            {
                // CAN, LIN, FlexRay and Ethernet each have their own node-name editor, and any
                // other bus type falls back to the default editor; this requires a model to be
                // set.
                switch (mModel.BusType)
                {
                    case JaldaNex.BusType.bcCAN:
                        e.RepositoryItem = mControl.TextEditNodeCAN;
                        break;
                    case JaldaNex.BusType.bcLIN:
                        e.RepositoryItem = mControl.TextEditNodeLIN;
                        break;
                    case JaldaNex.BusType.bcFlexRay:
                        e.RepositoryItem = mControl.TextEditNodeFR;
                        break;
                    case JaldaNex.BusType.bcEthernet:
                        e.RepositoryItem = mControl.TextEditNodeETH;
                        break;
                    default:
                        e.RepositoryItem = mControl.TextEditNodeDefault;
                        break;
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_CustomRowCellEdit
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">object of CustomRowCellEditEventArgs</param>
        private void DetailView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Editors for the detail views are chosen per cell, and columns other than those
            // tested below keep their configured editor.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // The transmitting message column is tested first; a PDU database always gets the PDU
            // editor and returns before the bus type is checked.
            if (view.Columns["TxMessageName"] == e.Column)
            {
                if (mModel.IsPduDatabase)
                {
                    e.RepositoryItem = mControl.TextEditMessagePDU;
                    return;
                }

                // Without a PDU database the message editor follows the bus type, with the default
                // editor for any type not listed.
                switch (mModel.BusType)
                {
                    case JaldaNex.BusType.bcCAN:
                        e.RepositoryItem = mControl.TextEditMessageCAN;
                        break;
                    case JaldaNex.BusType.bcLIN:
                        e.RepositoryItem = mControl.TextEditMessageLIN;
                        break;
                    case JaldaNex.BusType.bcFlexRay:
                        e.RepositoryItem = mControl.TextEditMessageFR;
                        break;
                    case JaldaNex.BusType.bcEthernet:
                        e.RepositoryItem = mControl.TextEditMessageETH;
                        break;
                    default:
                        e.RepositoryItem = mControl.TextEditMessageDefault;
                        break;
                }
            }
            else if (view.Columns["Name"] == e.Column)
            {
                // Signal names use their own per-bus editors, chosen the same way as the message
                // editors.
                switch (mModel.BusType)
                {
                    case JaldaNex.BusType.bcCAN:
                        e.RepositoryItem = mControl.TextEditNameCAN;
                        break;
                    case JaldaNex.BusType.bcLIN:
                        e.RepositoryItem = mControl.TextEditNameLIN;
                        break;
                    case JaldaNex.BusType.bcFlexRay:
                        e.RepositoryItem = mControl.TextEditNameFR;
                        break;
                    case JaldaNex.BusType.bcEthernet:
                        e.RepositoryItem = mControl.TextEditNameETH;
                        break;
                    default:
                        e.RepositoryItem = mControl.TextEditNameDefault;
                        break;
                }
            }
            else if (view.Columns["Multiplexor"] == e.Column)
            {
                // The Multiplexor column uses per-bus editors as well, again with a default for
                // unlisted bus types.
                switch (mModel.BusType)
                {
                    case JaldaNex.BusType.bcCAN:
                        e.RepositoryItem = mControl.TextEditMuxCAN;
                        break;
                    case JaldaNex.BusType.bcLIN:
                        e.RepositoryItem = mControl.TextEditMuxLIN;
                        break;
                    case JaldaNex.BusType.bcFlexRay:
                        e.RepositoryItem = mControl.TextEditMuxFR;
                        break;
                    case JaldaNex.BusType.bcEthernet:
                        e.RepositoryItem = mControl.TextEditMuxETH;
                        break;
                    default:
                        e.RepositoryItem = mControl.TextEditMuxDefault;
                        break;
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_ShowingEditor
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">CancelEventArgs</param>
        private void DetailView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                // The decision whether the focused cell may be edited is made by VUtilFunctions
                // for the focused row; a true result keeps the editor closed.
                e.Cancel = VUtilFunctions.Instance.CancelShowingEditor(view, view.FocusedRowHandle);
            }
        }

        /// <summary>
        /// event handler of GridView_RowCellStyle
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">RowCellStyleEventArgs</param>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                // Cells that VUtilFunctions reports as disabled are drawn in the system gray text
                // color; other cells keep the normal style.
                if (VUtilFunctions.Instance.DisplayRowCellDisabled(view, e.Column, e.RowHandle))
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_RowCellStyle
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">RowCellStyleEventArgs</param>
        private void DetailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                // Same disabled-cell coloring as the master view, applied to each detail view's
                // rows.
                if (VUtilFunctions.Instance.DisplayRowCellDisabled(view, e.Column, e.RowHandle))
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_CustomUnboundColumnData
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">CustomColumnDataEventArgs</param>
        private void DetailView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The two unbound detail columns have no data-source field; their values are produced
            // and stored here on request.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // The list-source index is turned into a row handle first, because GetSignal looks
            // signals up by handle and handles differ from list indexes once rows are grouped.
            if (view.Columns["colSymbolicValue"] == e.Column)
            {
                // convey the correct handle to the Signal
                int handle = view.GetRowHandle(e.ListSourceRowIndex);

                VSignal signal = VUtilFunctions.Instance.GetSignal(view, handle);
                if (signal != null)
                {
                    // Reading returns the signal's current symbolic value; writing accepts only a
                    // VTextualEncoding and ignores any other value type.
                    if (e.IsGetData)
                    {
                        e.Value = signal.GetSymbolicValue();
                    }
                    else if (e.IsSetData)
                    {
                        // A committed combo selection arrives here after
                        // ComboSymbolicValue_SelectedIndexChanged posts the editor, and is stored
                        // on the signal through SetSymbolicValue.
                        VTextualEncoding value = e.Value as VTextualEncoding;
                        if (value != null)
                        {
                            signal.SetSymbolicValue(value);
                        }
                    }
                }
            }
            else if (view.Columns["colTxAck"] == e.Column)
            {
                // convey the correct handle to the Signal
                int handle = view.GetRowHandle(e.ListSourceRowIndex);

                VSignal signal = VUtilFunctions.Instance.GetSignal(view, handle);

                // The TxAck column is read-only; it shows the pending icon while the signal waits
                // for confirmation and nothing once Pending is false.
                if ((signal != null) && e.IsGetData)
                {
                    e.Value = GetPendingCellIcon(signal);
                }
            }
        }

        /// <summary>
        /// event handler of DetailView_ShownEditor
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">EventArgs</param>
        private void DetailView_ShownEditor(object sender, EventArgs e)
        {
            GridView detailView = sender as GridView;
            if (detailView == null)
            {
                return;
            }

            // Only the symbolic value column needs its list filled, since each signal has its own
            // set of symbolic values.
            if (detailView.Columns["colSymbolicValue"] == detailView.FocusedColumn)
            {
                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(detailView);
                if (signal != null)
                {
                    ComboBoxEdit edit = detailView.ActiveEditor as ComboBoxEdit;
                    if (edit != null)
                    {
                        // The shared combo's items are cleared before each fill so values of the
                        // previously edited signal never remain in the list.
                        edit.Properties.Items.Clear();
                        edit.Properties.Items.AddRange(signal.GetSymbolicValues().ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// event handler of TextEdit_KeyDown
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">KeyEventArgs</param>
        private void TextEditSignalValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter marks the editor as modified so validation runs even when the text did not
            // change, which lets the user resend the same value.
            TextEdit edit = sender as TextEdit;
            if ((edit != null) && e.KeyCode == Keys.Return)
            {
                // Force to fire Validating
                edit.IsModified = true;
            }
        }

        /// <summary>
        /// event handler of ComboEdit_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">EventArgs</param>
        /// <remarks>This method is used to do the change right away if it has
        /// been changed and not saved.</remarks>
        private void ComboSymbolicValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo belongs to the focused detail view; without a focused grid view the
            // selection is not posted.
            GridView view = mControl.GridControl.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            // Posting the editor writes the new choice to the unbound column at once, instead of
            // waiting for the cell to lose focus.
            view.PostEditor();
        }

        /// <summary>
        /// event handler of ComboEdit_Validating
        /// </summary>
        /// <param name="sender">object of GridView, send event</param>
        /// <param name="e">CancelEventArgs</param>
        private void ComboSymbolicValue_Validating(object sender, CancelEventArgs e)
        {
            // Validating a symbolic value only attaches the one-shot change handler; the value
            // itself reaches the signal through the unbound column's set path.
            ComboBoxEdit edit = sender as ComboBoxEdit;
            if (edit != null)
            {
                GridView detailView = mControl.GridControl.FocusedView as GridView;
                if (detailView == null)
                {
                    return;
                }

                VSignal signal = VUtilFunctions.Instance.GetFocusedSignal(detailView);
                if (signal != null)
                {
                    // Like the raw and physical editors, this makes the resulting change be sent
                    // to the bus once during a measurement.
                    signal.OnSignalChanged += Model_OnSignalChanged;
                }
            }
        }

        /// <summary>
        /// Set view with mModel.busType
        /// </summary>
        private void Update()
        {
            if (mControl != null)
            {
                // Passes the model's PDU setting to the control, so the model must be set before
                // this runs.
                mControl.Update(mModel.IsPduDatabase);
            }
        }

        /// <summary>
        /// Event handler measurement stopped
        /// </summary>
        public void OnMeasurementStopped()
        {
            // All pending triggers are dropped when the measurement stops, and the grid layout is
            // recomputed.
            mSignalChecker.RemoveAllOnSignalHandler();
            if (mControl != null)
            {
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            }
        }

        /// <summary>
        /// the response of event mModel.OnDataLoaded
        /// </summary>
        private void Model_OnDataLoaded()
        {
            // New data is shown only when a control exists; Update also refreshes the control for
            // the model's PDU setting.
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);
                Update();
            }
        }

        /// <summary>
        /// the response of event mModel.OnSignalsChanged
        /// </summary>
        private void Model_OnSignalsChanged()
        {
            // Values are resent only while a helper exists and reports a running measurement;
            // otherwise the change only refreshes the grid.
            if ((mModel != null) && (mNodeSignalPanelHelper != null) && mNodeSignalPanelHelper.IsMeasurementStarted())
            {
                // Every signal of the model is marked pending, gets a trigger and is sent again,
                // so the TxAck column shows each one until its confirmation arrives.
                foreach (VSignal signal in mModel.SignalList)
                {
                    signal.Pending = true;
                    // The trigger is registered before the value is sent, so a confirmation that
                    // arrives right after SetSignal already finds a trigger in the checker.
                    mSignalChecker.AddOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
                    mNodeSignalPanelHelper.SetSignal(mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
                }
            }
            
            // The grid is refreshed whether or not a measurement runs, so edited values are always
            // shown.
            if (mControl != null)
            {
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// the response of event signal.OnSignalChanged
        /// </summary>
        /// <param name="signal">object of VSignal, value was changed</param>
        private void Model_OnSignalChanged(VSignal signal)
        {
            // The handler removes itself first, making each subscription from the editors or
            // ResetData fire once per signal change.
            signal.OnSignalChanged -= Model_OnSignalChanged;

            // Sending follows the same order as in Model_OnSignalsChanged: pending mark, then
            // trigger, then the value through the helper.
            if ((mNodeSignalPanelHelper != null) && mNodeSignalPanelHelper.IsMeasurementStarted())
            {
                signal.Pending = true;
                mSignalChecker.AddOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
                mNodeSignalPanelHelper.SetSignal(mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode(mModel.TxECUName), signal.PhysValue);
            }

            // The layout is updated so the TxAck column redraws with the new pending state.
            if (mControl != null)
            {
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// the response of event SignalServer.OnSignal
        /// </summary>
        /// <param name="signal">object of IMappedSignal</param>
        /// <param name="value">double value</param>
        private void SignalServer_OnSignal(Vector.COMdbLib.IMappedSignal signal, double value)
        {
            // Callbacks for signals not in the model's list are ignored.
            VSignal vSignal = mModel.SignalList.GetSignal(signal);
            if (vSignal == null)
            {
                return;
            }

            // The checker decides whether the reported value confirms the sent one; until it does
            // the signal stays pending and its trigger stays registered.
            if (mSignalChecker.Check(signal, value))
            {
                vSignal.Pending = false;
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
                // After confirmation the trigger is removed, keyed by channel, signal and the
                // first transmitting node of the signal's frame or PDU.
                mSignalChecker.RemoveOnSignalTrigger(SignalServer_OnSignal, mModel.AppChannel, signal, signal.FrameOrPDU.TxNodes[0]);
            }
        }
        
        /// <summary>
        /// the response of event mModel.OnGlobalOptionsChanged
        /// </summary>
        private void Model_OnGlobalOptionsChanged()
        {
            // A change of global options only needs a refresh of the grid's displayed data.
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// the response of event mModel.OnMessageEnabled
        /// </summary>
        private void Model_OnMessageEnabled(VMessage message, bool enabled)
        {
            // The event's message and flag are not read; any enable change refreshes the grid so
            // disabled cells can be redrawn in gray.
            if (mControl != null)
            {
                VUtilFunctions.Instance.Refresh(mControl.GridView);
            }
        }

        /// <summary>
        /// Get the correct icon
        /// </summary>
        /// <param name="signal">The signal information which needs to be drawn</param>
        /// <returns>image of the pending icon</returns>
        private Image GetPendingCellIcon(VSignal signal)
        {
            // Signals that are not pending get no icon, which leaves the TxAck cell empty.
            if ((signal == null) || !signal.Pending)
            {
                return null;
            }

            // The image list is indexed by bus type: CAN uses image 0, LIN 1, FlexRay 2 and
            // Ethernet 4.
            if (mModel.BusType == JaldaNex.BusType.bcCAN)
            {
                return mControl.PendingImageList.Images[0];
            }

            if (mModel.BusType == JaldaNex.BusType.bcLIN)
            {
                return mControl.PendingImageList.Images[1];
            }

            if (mModel.BusType == JaldaNex.BusType.bcFlexRay)
            {
                return mControl.PendingImageList.Images[2];
            }

            if (mModel.BusType == JaldaNex.BusType.bcEthernet)
            {
                return mControl.PendingImageList.Images[4];
            }

            // Any bus type not tested above uses image 3.
            return mControl.PendingImageList.Images[3];
        }

        /// <summary>
        /// Enables/disables data (e.g. by changing the display style of the affected nodes, messages and signals).
        /// </summary>
        /// <param name="dataList">all instances of IData interface</param>
        /// <param name="enable">true to enable, false to disable</param>
        public void EnableData(List<IData> dataList, bool enable)
        {
            // Only the messages among the given data are enabled or disabled; other data types are
            // filtered out by GetMessageList.
            List<IData> messageList = VUtilFunctions.Instance.GetMessageList(dataList);
            if (messageList != null)
            {
                foreach (VMessage message in messageList)
                {
                    // Messages already in the requested state are skipped, so DoEnable runs only
                    // for real state changes.
                    if (message.IsEnabled() != enable)
                    {
                        message.DoEnable(Helper, Model, enable);
                    }
                }

                // The layout is recomputed once after all messages are handled, not per message.
                VUtilFunctions.Instance.UpdateLayout(mControl.GridView);
            }
        }

        /// <summary>
        /// Resets signal values to simulation defaults.
        /// </summary>
        /// <param name="dataList">all instances of IData interface</param>
        public void ResetData(List<IData> dataList)
        {
            // Only signals are reset; GetSignalList filters them out of the given data.
            List<IData> signalList = VUtilFunctions.Instance.GetSignalList(dataList);
            if (signalList != null)
            {
                foreach (VSignal signal in signalList)
                {
                    // The change handler is attached before Reset so the reset value is sent once
                    // to the bus during a measurement, just like a value typed by the user.
                    signal.OnSignalChanged += Model_OnSignalChanged;
                    signal.Reset();
                }
            }
        }

        /// <summary>
        /// Updates expressions.
        /// </summary>
        /// <param name="dataList">all instances of IData interface</param>
        public void UpdateData(List<IData> dataList)
        {
        }
        #endregion
 
        #region Fields

        /// <summary>
        /// Set at the end of Dispose and checked at its start, so a second Dispose does nothing.
        /// </summary>
        private bool mDisposed; // overall disposing status of the object
        /// <summary>
        /// Created in Initialize and cleared in DisposeControl; handlers that run after disposal
        /// test it for null.
        /// </summary>
        private VRxNodeControl mControl; // control instance
        /// <summary>
        /// Source of the node list, bus type, channel and transmitting ECU name used when sending
        /// values.
        /// </summary>
        private VModel mModel; // Model instance
        /// <summary>
        /// Read by UpdateGrouping and group-row drawing, and saved by GetObjectData.
        /// </summary>
        private VGroupingToolStripDropDownButton.Grouping mGrouping; // grouping
        private INodeSignalPanelHelper mNodeSignalPanelHelper; // instance of INodeSignalPanelHelper
        /// <summary>
        /// Non-null only for a deserialized view; holds the saved layout until Initialize applies
        /// it and serves GetObjectData when no control exists.
        /// </summary>
        private VRxNodeViewPersistency mPersistency; // instance of persistence data
        /// <summary>
        /// Shared by the master and detail mouse handlers; the latest mouse down sets the start
        /// point of a possible drag.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo mDragHitInfo; // drag info
        /// <summary>
        /// Holds the pending triggers for sent signal values; it is cleared on Dispose and when the
        /// measurement stops.
        /// </summary>
        private VSignalChecker mSignalChecker; // instance of VSignalChecker
        /// <summary>
        /// Maps each registered grid view to its multi-select edit service; entries are added on
        /// ViewRegistered and removed on ViewRemoved.
        /// </summary>
        private VMultiSelectEditServiceDictionary mMultiSelectEditServiceDictionary; // dictionary of XtraGridMultiSelectEditServices
        #endregion
    }
}
