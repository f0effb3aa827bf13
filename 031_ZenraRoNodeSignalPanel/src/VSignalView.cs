/*
 * Shows a model's signal list in a DevExpress grid, lets the user edit raw, physical and symbolic
 * values, and saves the grid's column layout and grouping through ISerializable. A view is built
 * either from a model or by the deserialization constructor, which holds the saved layout until
 * Initialize creates the grid control, hooks its events and applies that layout. Model events
 * refresh the grid. While a measurement runs, each accepted edit or reset marks the signal
 * pending, registers the expected value with a checker and sends the value through the helper.
 * When the checker matches an incoming signal value, the pending flag is cleared. Dispose and
 * DisposeControl remove what Initialize and the Model setter subscribed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Vector.Common.DevExpress;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

using JaldaNex;
using JaldaNex.Serialization;
using JaldaNex.UI;
using JaldaNex.UI.CommandHandling;
using ZenraRo;
using ZenraRo.Runtime;
using ZenraRo.NodeSignalPanel;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
  /// <summary>
  /// The patch level of this version decides which keys the deserialization constructor reads.
  /// SigLen keys are read only when patch is above 0, and column widths only when it is above 1.
  /// Any new persisted field needs a patch bump and a matching guarded read.
  /// </summary>
  [JaldaNex.Serialization.Versionable( 1 /* major*/, 0 /*minor*/, 2 /*patch (code fix) level*/ )]
  [Serializable]
  internal class VSignalView : IView, ICommandProvider, ISerializable
  {
#region Attributes

    /// <summary>
    /// Makes Dispose idempotent: a second call returns at once.
    /// </summary>
    private bool mDisposed = false;
    /// <summary>
    /// Each Initialize call replaces this control. It is null before the first Initialize and after
    /// Dispose; most grid handlers assume it exists.
    /// </summary>
    private VSignalControl mControl = null;
    /// <summary>
    /// Model events are subscribed through the Model setter and Initialize. Dispose clears the
    /// field, so the view stops reacting to the model.
    /// </summary>
    private VModel mModel = null;
    /// <summary>
    /// Current grouping. Initialize resets it to None and then takes the persisted value if there
    /// is one; GetObjectData writes it back as an int.
    /// </summary>
    private VGroupingToolStripDropDownButton.Grouping mGrouping = VGroupingToolStripDropDownButton.Grouping.None;
    /// <summary>
    /// Set only by OnNodeSignalPanelHelperChanged. While it is null, or no measurement is started,
    /// edits are not sent or tracked as pending.
    /// </summary>
    private INodeSignalPanelHelper mNodeSignalPanelHelper = null;

    // for initialisation
    private VSignalViewPersistency mPersistency = null;

    /// <summary>
    /// Set on every mouse down as the drag origin; MouseMove compares the cursor against it.
    /// </summary>
    private GridHitInfo mDragHitInfo = null;

    /// <summary>
    /// Holds the expected values of sent signals until SignalServer_OnSignal confirms them; Dispose
    /// and OnMeasurementStopped clear all its triggers.
    /// </summary>
    private VSignalChecker mSignalChecker = null;

    /// <summary>
    /// Created in Initialize for the raw, physical and symbolic columns only; the grid's mouse and
    /// cell-change events are forwarded to it.
    /// </summary>
    private XtraGridMultiSelectEditService mMultiSelectEditService = null;

    #endregion



#region Construction

    /// <summary>
    /// Runtime path: with no persisted layout, Initialize takes its default branch and only shows
    /// the TxNode column in a bus context.
    /// </summary>
    public VSignalView( VModel model )
    {
      mModel = model;
      mSignalChecker = new VSignalChecker();
    }

    /// <summary>
    /// Every key that existed at patch 0 is read unconditionally, and SerializationInfo.GetValue
    /// throws when a key is missing. A stream therefore must contain all of those keys.
    /// </summary>
    protected VSignalView( SerializationInfo info, StreamingContext context )
    {
      // The version is read first because it decides which optional keys exist in the stream.
      SerializationVersion serializationVersion = (SerializationVersion)info.GetValue( "SerializationVersion", typeof( SerializationVersion ) );

      mPersistency = new VSignalViewPersistency();
      // The model is not part of the stream; it must be supplied later through the Model property.
      mModel = null;
      mSignalChecker = new VSignalChecker();
      mPersistency.Grouping = (int)info.GetValue( "Grouping", typeof( int ) );
      mPersistency.SignalColumnVisible = (bool)info.GetValue( "SignalColumn_Visible", typeof( bool ) );
      mPersistency.MuxColumnVisible = (bool)info.GetValue( "MuxColumn_Visible", typeof( bool ) );
      mPersistency.SubframeColumnVisible = (bool)info.GetValue( "SubframeColumn_Visible", typeof( bool ) );
      mPersistency.PhysColumnVisible = (bool)info.GetValue( "PhysColumn_Visible", typeof( bool ) );
      mPersistency.RawColumnVisible = (bool)info.GetValue( "RawColumn_Visible", typeof( bool ) );
      mPersistency.MessageColumnVisible = (bool)info.GetValue( "MessageColumn_Visible", typeof( bool ) );
      mPersistency.UnitColumnVisible = (bool)info.GetValue( "UnitColumn_Visible", typeof( bool ) );
      mPersistency.RxNodeColumnVisible = (bool)info.GetValue( "RxNodeColumn_Visible", typeof( bool ) );
      mPersistency.TxNodeColumnVisible = (bool)info.GetValue( "TxNodeColumn_Visible", typeof( bool ) );
      mPersistency.SymbolicValueColumnVisible = (bool)info.GetValue( "SymbolicValueColumn_Visible", typeof( bool ) );
      mPersistency.TxAckColumnVisible = (bool)info.GetValue( "TxAckColumn_Visible", typeof( bool ) );
      // A patch-0 stream has no SigLen keys, so that column starts hidden.
      if ( serializationVersion.Patch > 0 )
      {
        mPersistency.SigLenColumnVisible = (bool)info.GetValue( "SigLenColumn_Visible", typeof( bool ) );
      }
      else
      {
        mPersistency.SigLenColumnVisible = false;
      }
      mPersistency.SignalColumnVisibleIndex = (int)info.GetValue( "SignalColumn_VisibleIndex", typeof( int ) );
      mPersistency.MuxColumnVisibleIndex = (int)info.GetValue( "MuxColumn_VisibleIndex", typeof( int ) );
      mPersistency.SubframeColumnVisibleIndex = (int)info.GetValue( "SubframeColumn_VisibleIndex", typeof( int ) );
      mPersistency.PhysColumnVisibleIndex = (int)info.GetValue( "PhysColumn_VisibleIndex", typeof( int ) );
      mPersistency.RawColumnVisibleIndex = (int)info.GetValue( "RawColumn_VisibleIndex", typeof( int ) );
      mPersistency.MessageColumnVisibleIndex = (int)info.GetValue( "MessageColumn_VisibleIndex", typeof( int ) );
      mPersistency.UnitColumnVisibleIndex = (int)info.GetValue( "UnitColumn_VisibleIndex", typeof( int ) );
      mPersistency.RxNodeColumnVisibleIndex = (int)info.GetValue( "RxNodeColumn_VisibleIndex", typeof( int ) );
      mPersistency.TxNodeColumnVisibleIndex = (int)info.GetValue( "TxNodeColumn_VisibleIndex", typeof( int ) );
      mPersistency.SymbolicValueColumnVisibleIndex = (int)info.GetValue( "SymbolicValueColumn_VisibleIndex", typeof( int ) );
      mPersistency.TxAckColumnVisibleIndex = (int)info.GetValue( "TxAckColumn_VisibleIndex", typeof( int ) );
      if ( serializationVersion.Patch > 0 )
      {
        mPersistency.SigLenColumnVisibleIndex = (int)info.GetValue( "SigLenColumn_VisibleIndex", typeof( int ) );
      }
      else
      {
        // A VisibleIndex of -1 keeps the column out of the grid's visible order, which matches the
        // hidden state set above.
        mPersistency.SigLenColumnVisibleIndex = -1;
      }
      // Widths exist only from patch 2 on. For older streams these fields are left unset, and the
      // zero checks in Initialize then keep the control's own widths. For example, a patch-1
      // stream keeps every designer width.
      if ( serializationVersion.Patch > 1 )
      {
        mPersistency.SignalColumnWidth = (int)info.GetValue( "SignalColumn_Width", typeof( int ) );
        mPersistency.MuxColumnWidth = (int)info.GetValue( "MuxColumn_Width", typeof( int ) );
        mPersistency.SubframeColumnWidth = (int)info.GetValue( "SubframeColumn_Width", typeof( int ) );
        mPersistency.PhysColumnWidth = (int)info.GetValue( "PhysColumn_Width", typeof( int ) );
        mPersistency.RawColumnWidth = (int)info.GetValue( "RawColumn_Width", typeof( int ) );
        mPersistency.MessageColumnWidth = (int)info.GetValue( "MessageColumn_Width", typeof( int ) );
        mPersistency.UnitColumnWidth = (int)info.GetValue( "UnitColumn_Width", typeof( int ) );
        mPersistency.RxNodeColumnWidth = (int)info.GetValue( "RxNodeColumn_Width", typeof( int ) );
        mPersistency.TxNodeColumnWidth = (int)info.GetValue( "TxNodeColumn_Width", typeof( int ) );
        mPersistency.SymbolicValueColumnWidth = (int)info.GetValue( "SymbolicValueColumn_Width", typeof( int ) );
        mPersistency.TxAckColumnWidth = (int)info.GetValue( "TxAckColumn_Width", typeof( int ) );
        mPersistency.SigLenColumnWidth = (int)info.GetValue( "SigLenColumn_Width", typeof( int ) );
      }
    }

    /// <summary>
    /// The order is: drop checker triggers so no signal callback reaches this view, detach from the
    /// model, then tear down the control.
    /// </summary>
    public void Dispose()
    {
      if ( mDisposed ) return;

      mSignalChecker.RemoveAllOnSignalHandler();

      if ( mModel != null )
      {
        mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler( Model_OnDataLoaded );
        mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler( Model_OnSignalsChanged );
        mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler( Model_OnGlobalOptionsChanged );
        mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler( Model_OnMessageEnabled );
        mModel = null;
      }

      // DisposeControl unhooks grid and editor events before disposing the control.
      DisposeControl();

      mDisposed = true;
    }

    /// <summary>
    /// Mirrors the subscription list in Initialize handler for handler. A handler added there but
    /// not removed here would keep this view attached to the disposed control.
    /// </summary>
    private void DisposeControl()
    {
      if ( mControl != null )
      {
        mControl.GridView.ColumnWidthChanged -= new ColumnEventHandler( GridView_ColumnWidthChanged );
        mControl.GridView.ColumnPositionChanged -= new EventHandler( GridView_ColumnPositionChanged );
        mControl.Resize -= new EventHandler( GridControl_Resize );
        mControl.GridControl.Load -= new EventHandler( GridControl_Load );
        mControl.GridView.PopupMenuShowing -= new PopupMenuShowingEventHandler( VGridHelper.ShowGridHeaderPopupMenu );
        mControl.GridView.CustomDrawGroupRow -= new RowObjectCustomDrawEventHandler( GridView_CustomDrawGroupRow );
        mControl.GridView.CustomRowCellEdit -= new CustomRowCellEditEventHandler( GridView_CustomRowCellEdit );
        mControl.GridView.ShowingEditor -= new CancelEventHandler( GridView_ShowingEditor );
        mControl.GridView.RowCellStyle -= new RowCellStyleEventHandler( GridView_RowCellStyle );
        mControl.TextEditPhysValue.KeyDown -= new KeyEventHandler( TextEditSignalValue_KeyDown );
        mControl.TextEditPhysValue.Validating -= new CancelEventHandler( TextEditPhysValue_Validating );
        mControl.TextEditRawValue.KeyDown -= new KeyEventHandler( TextEditSignalValue_KeyDown );
        mControl.TextEditRawValue.Validating -= new CancelEventHandler( TextEditRawValue_Validating );
        mControl.GridView.InvalidValueException -= new InvalidValueExceptionEventHandler( GridView_InvalidValueException );
        mControl.GridView.MouseDown -= new MouseEventHandler( GridView_MouseDown );
        mControl.GridView.MouseUp -= new MouseEventHandler( GridView_MouseUp );
        mControl.GridView.MouseMove -= new MouseEventHandler( GridView_MouseMove );
        mControl.GridView.CellValueChanged -= new CellValueChangedEventHandler( GridView_CellValueChanged );
        mControl.GridView.CustomUnboundColumnData -= new CustomColumnDataEventHandler( GridView_CustomUnboundColumnData );
        mControl.GridView.ShownEditor -= new EventHandler( GridView_ShownEditor );
        mControl.ComboSymbolicValue.SelectedIndexChanged -= new EventHandler( ComboSymbolicValue_SelectedIndexChanged );
        mControl.ComboSymbolicValue.Validating -= new CancelEventHandler( ComboSymbolicValue_Validating );

        // Nulling the field lets a later Dispose or Initialize skip this block, and makes the
        // handlers that check for null return early.
        mControl.Dispose();
        mControl = null;
      }
    }

    /// <summary>
    /// Can be called more than once: the old control is disposed first and a new one is built. The
    /// method then binds the data source, (re)subscribes model events, hooks the grid, applies the
    /// persisted layout or the default, creates the multi-select service and refreshes.
    /// </summary>
    public void Initialize()
    {
      DisposeControl();

      mControl = new VSignalControl();
      // The context menu is built by a factory that receives this view, so its commands can reach
      // the grid and grouping state.
      mControl.GridControl.ContextMenuStrip = new VContextMenuFactory( this );
      mControl.Dock = DockStyle.Fill;

      // This is the default state. It is overwritten below when persisted data exists; in the
      // default branch no grouping is applied.
      mGrouping = VGroupingToolStripDropDownButton.Grouping.None;

      if ( mModel != null )
      {
        mControl.GridControl.DataSource = mModel.SignalList;
      }

      if ( mModel != null )
      {
        // Removing before adding keeps one subscription per event, even when the Model setter
        // already subscribed or Initialize runs again. Removing a delegate that is not in the list
        // does nothing.
        mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler( Model_OnDataLoaded );
        mModel.OnDataLoaded += new VModel.OnDataLoadedHandler( Model_OnDataLoaded );
        mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler( Model_OnSignalsChanged );
        mModel.OnSignalsChanged += new VModel.OnSignalsChangedHandler( Model_OnSignalsChanged );
        mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler( Model_OnGlobalOptionsChanged );
        mModel.OnGlobalOptionsChanged += new VModel.OnGlobalOptionsChangedHandler( Model_OnGlobalOptionsChanged );
        mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler( Model_OnMessageEnabled );
        mModel.OnMessageEnabled += new VModel.OnMessageEnabledHandler( Model_OnMessageEnabled );
      }


      // These events belong to the control created just above, so no duplicates can exist yet.
      mControl.GridView.ColumnWidthChanged += new ColumnEventHandler( GridView_ColumnWidthChanged );
      mControl.GridView.ColumnPositionChanged += new EventHandler( GridView_ColumnPositionChanged );
      mControl.Resize += new EventHandler( GridControl_Resize );
      mControl.GridControl.Load += new EventHandler( GridControl_Load );
      mControl.GridView.PopupMenuShowing += new PopupMenuShowingEventHandler( VGridHelper.ShowGridHeaderPopupMenu );
      mControl.GridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler( GridView_CustomDrawGroupRow );
      mControl.GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler( GridView_CustomRowCellEdit );
      mControl.GridView.ShowingEditor += new CancelEventHandler( GridView_ShowingEditor );
      mControl.GridView.RowCellStyle += new RowCellStyleEventHandler( GridView_RowCellStyle );
      mControl.TextEditPhysValue.KeyDown += new KeyEventHandler( TextEditSignalValue_KeyDown );
      mControl.TextEditPhysValue.Validating += new CancelEventHandler( TextEditPhysValue_Validating );
      mControl.TextEditRawValue.KeyDown += new KeyEventHandler( TextEditSignalValue_KeyDown );
      mControl.TextEditRawValue.Validating += new CancelEventHandler( TextEditRawValue_Validating );
      mControl.GridView.InvalidValueException += new InvalidValueExceptionEventHandler( GridView_InvalidValueException );
      mControl.GridView.MouseDown += new MouseEventHandler( GridView_MouseDown );
      mControl.GridView.MouseUp += new MouseEventHandler( GridView_MouseUp );
      mControl.GridView.MouseMove += new MouseEventHandler( GridView_MouseMove );
      mControl.GridView.CellValueChanged += new CellValueChangedEventHandler( GridView_CellValueChanged );
      mControl.GridView.CustomUnboundColumnData += new CustomColumnDataEventHandler( GridView_CustomUnboundColumnData );
      mControl.GridView.ShownEditor += new EventHandler( GridView_ShownEditor );
      mControl.ComboSymbolicValue.SelectedIndexChanged += new EventHandler( ComboSymbolicValue_SelectedIndexChanged );
      mControl.ComboSymbolicValue.Validating += new CancelEventHandler( ComboSymbolicValue_Validating );


      // init GUI from serialization info
      if ( mPersistency != null )
      {
        // The persisted int is cast back to the enum and applied later by UpdateGrouping.
        mGrouping = (VGroupingToolStripDropDownButton.Grouping)mPersistency.Grouping;

        // enforce grid generation here so properties can be set
        mControl.GridControl.ForceInitialize();

        // Details Settings
        mControl.SignalNameColumn.Visible = mPersistency.SignalColumnVisible;
        mControl.MuxColumn.Visible = mPersistency.MuxColumnVisible;
        mControl.SubframeColumn.Visible = mPersistency.SubframeColumnVisible;
        mControl.PhysColumn.Visible = mPersistency.PhysColumnVisible;
        mControl.RawColumn.Visible = mPersistency.RawColumnVisible;
        mControl.MessageColumn.Visible = mPersistency.MessageColumnVisible;
        mControl.UnitColumn.Visible = mPersistency.UnitColumnVisible;
        mControl.RxNodeColumn.Visible = mPersistency.RxNodeColumnVisible;
        mControl.TxNodeColumn.Visible = mPersistency.TxNodeColumnVisible;
        mControl.SymbolicValueColumn.Visible = mPersistency.SymbolicValueColumnVisible;
        mControl.TxAckColumn.Visible = mPersistency.TxAckColumnVisible;
        mControl.SigLenColumn.Visible = mPersistency.SigLenColumnVisible;
        // In the grid, a VisibleIndex of -1 hides a column and a non-negative index places it.
        // These index assignments therefore also shape visibility after the Visible flags above.
        mControl.SignalNameColumn.VisibleIndex = mPersistency.SignalColumnVisibleIndex;
        mControl.MuxColumn.VisibleIndex = mPersistency.MuxColumnVisibleIndex;
        mControl.SubframeColumn.VisibleIndex = mPersistency.SubframeColumnVisibleIndex;
        mControl.PhysColumn.VisibleIndex = mPersistency.PhysColumnVisibleIndex;
        mControl.RawColumn.VisibleIndex = mPersistency.RawColumnVisibleIndex;
        mControl.MessageColumn.VisibleIndex = mPersistency.MessageColumnVisibleIndex;
        mControl.UnitColumn.VisibleIndex = mPersistency.UnitColumnVisibleIndex;
        mControl.RxNodeColumn.VisibleIndex = mPersistency.RxNodeColumnVisibleIndex;
        mControl.TxNodeColumn.VisibleIndex = mPersistency.TxNodeColumnVisibleIndex;
        mControl.SymbolicValueColumn.VisibleIndex = mPersistency.SymbolicValueColumnVisibleIndex;
        mControl.TxAckColumn.VisibleIndex = mPersistency.TxAckColumnVisibleIndex;
        mControl.SigLenColumn.VisibleIndex = mPersistency.SigLenColumnVisibleIndex;

        // default is 0
        if ( mPersistency.SignalColumnWidth != 0 ) mControl.SignalNameColumn.Width = mPersistency.SignalColumnWidth;
        // A zero width, which comes from an older stream or an unset field, keeps the width the
        // control already has.
        if ( mPersistency.MuxColumnWidth != 0 ) mControl.MuxColumn.Width = mPersistency.MuxColumnWidth;
        if ( mPersistency.SubframeColumnWidth != 0 ) mControl.SubframeColumn.Width = mPersistency.SubframeColumnWidth;
        if ( mPersistency.PhysColumnWidth != 0 ) mControl.PhysColumn.Width = mPersistency.PhysColumnWidth;
        if ( mPersistency.RawColumnWidth != 0 ) mControl.RawColumn.Width = mPersistency.RawColumnWidth;
        if ( mPersistency.MessageColumnWidth != 0 ) mControl.MessageColumn.Width = mPersistency.MessageColumnWidth;
        if ( mPersistency.UnitColumnWidth != 0 ) mControl.UnitColumn.Width = mPersistency.UnitColumnWidth;
        if ( mPersistency.RxNodeColumnWidth != 0 ) mControl.RxNodeColumn.Width = mPersistency.RxNodeColumnWidth;
        if ( mPersistency.TxNodeColumnWidth != 0 ) mControl.TxNodeColumn.Width = mPersistency.TxNodeColumnWidth;
        if ( mPersistency.SymbolicValueColumnWidth != 0 ) mControl.SymbolicValueColumn.Width = mPersistency.SymbolicValueColumnWidth;
        if ( mPersistency.TxAckColumnWidth != 0 ) mControl.TxAckColumn.Width = mPersistency.TxAckColumnWidth;
        if ( mPersistency.SigLenColumnWidth != 0 ) mControl.SigLenColumn.Width = mPersistency.SigLenColumnWidth;

        // Grouping is applied only after all column settings, so it acts on the restored columns.
        UpdateGrouping();
      }
      else if( mModel.BusContext )
      {
        // Bus based context, show by default txNode column
        mControl.TxNodeColumn.Visible = true;
      }

      // Only the value columns take part in multi-select editing; the other columns keep
      // single-cell behaviour.
      mMultiSelectEditService = new XtraGridMultiSelectEditService( mControl.GridView, new GridColumn[] { mControl.RawColumn, mControl.PhysColumn, mControl.SymbolicValueColumn } );
      mControl.GridView.Appearance.HorzLine.BackColor = Vector.Common.GridColors.GridLines;
      mControl.GridView.Appearance.VertLine.BackColor = Vector.Common.GridColors.GridLines;

      // First reloads the grid through the shared helper, then updates the control for the model's
      // PDU-database flag.
      Refresh();
      Update();
    }


    /// <summary>
    /// Writes every key, including SigLen and width keys, so the result can always be read at patch
    /// level 2. Live column state is used when a control exists; otherwise the deserialized values
    /// are used. This way a view that was never initialized writes back what it read.
    /// </summary>
    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      info.AddValue( "Grouping", (int)mGrouping );

      info.AddValue( "SignalColumn_Visible", ( mControl != null ) ? mControl.SignalNameColumn.Visible : mPersistency.SignalColumnVisible );
      info.AddValue( "MuxColumn_Visible", ( mControl != null ) ? mControl.MuxColumn.Visible : mPersistency.MuxColumnVisible );
      info.AddValue( "SubframeColumn_Visible", ( mControl != null ) ? mControl.SubframeColumn.Visible : mPersistency.SubframeColumnVisible );
      info.AddValue( "PhysColumn_Visible", ( mControl != null ) ? mControl.PhysColumn.Visible : mPersistency.PhysColumnVisible );
      info.AddValue( "RawColumn_Visible", ( mControl != null ) ? mControl.RawColumn.Visible : mPersistency.RawColumnVisible );
      info.AddValue( "MessageColumn_Visible", ( mControl != null ) ? mControl.MessageColumn.Visible : mPersistency.MessageColumnVisible );
      info.AddValue( "UnitColumn_Visible", ( mControl != null ) ? mControl.UnitColumn.Visible : mPersistency.UnitColumnVisible );
      info.AddValue( "RxNodeColumn_Visible", ( mControl != null ) ? mControl.RxNodeColumn.Visible : mPersistency.RxNodeColumnVisible );
      info.AddValue( "TxNodeColumn_Visible", ( mControl != null ) ? mControl.TxNodeColumn.Visible : mPersistency.TxNodeColumnVisible );
      info.AddValue( "SymbolicValueColumn_Visible", ( mControl != null ) ? mControl.SymbolicValueColumn.Visible : mPersistency.SymbolicValueColumnVisible );
      info.AddValue( "TxAckColumn_Visible", ( mControl != null ) ? mControl.TxAckColumn.Visible : mPersistency.TxAckColumnVisible );
      info.AddValue( "SigLenColumn_Visible", ( mControl != null ) ? mControl.SigLenColumn.Visible : mPersistency.SigLenColumnVisible );
      info.AddValue( "SignalColumn_VisibleIndex", ( mControl != null ) ? mControl.SignalNameColumn.VisibleIndex : mPersistency.SignalColumnVisibleIndex );
      info.AddValue( "MuxColumn_VisibleIndex", ( mControl != null ) ? mControl.MuxColumn.VisibleIndex : mPersistency.MuxColumnVisibleIndex );
      info.AddValue( "SubframeColumn_VisibleIndex", ( mControl != null ) ? mControl.SubframeColumn.VisibleIndex : mPersistency.SubframeColumnVisibleIndex );
      info.AddValue( "PhysColumn_VisibleIndex", ( mControl != null ) ? mControl.PhysColumn.VisibleIndex : mPersistency.PhysColumnVisibleIndex );
      info.AddValue( "RawColumn_VisibleIndex", ( mControl != null ) ? mControl.RawColumn.VisibleIndex : mPersistency.RawColumnVisibleIndex );
      info.AddValue( "MessageColumn_VisibleIndex", ( mControl != null ) ? mControl.MessageColumn.VisibleIndex : mPersistency.MessageColumnVisibleIndex );
      info.AddValue( "UnitColumn_VisibleIndex", ( mControl != null ) ? mControl.UnitColumn.VisibleIndex : mPersistency.UnitColumnVisibleIndex );
      info.AddValue( "RxNodeColumn_VisibleIndex", ( mControl != null ) ? mControl.RxNodeColumn.VisibleIndex : mPersistency.RxNodeColumnVisibleIndex );
      info.AddValue( "TxNodeColumn_VisibleIndex", ( mControl != null ) ? mControl.TxNodeColumn.VisibleIndex : mPersistency.TxNodeColumnVisibleIndex );
      info.AddValue( "SymbolicValueColumn_VisibleIndex", ( mControl != null ) ? mControl.SymbolicValueColumn.VisibleIndex : mPersistency.SymbolicValueColumnVisibleIndex );
      info.AddValue( "TxAckColumn_VisibleIndex", ( mControl != null ) ? mControl.TxAckColumn.VisibleIndex : mPersistency.TxAckColumnVisibleIndex );
      info.AddValue( "SigLenColumn_VisibleIndex", ( mControl != null ) ? mControl.SigLenColumn.VisibleIndex : mPersistency.SigLenColumnVisibleIndex );
      info.AddValue( "SignalColumn_Width", ( mControl != null ) ? mControl.SignalNameColumn.Width : mPersistency.SignalColumnWidth );
      info.AddValue( "MuxColumn_Width", ( mControl != null ) ? mControl.MuxColumn.Width : mPersistency.MuxColumnWidth );
      info.AddValue( "SubframeColumn_Width", ( mControl != null ) ? mControl.SubframeColumn.Width : mPersistency.SubframeColumnWidth );
      info.AddValue( "PhysColumn_Width", ( mControl != null ) ? mControl.PhysColumn.Width : mPersistency.PhysColumnWidth );
      info.AddValue( "RawColumn_Width", ( mControl != null ) ? mControl.RawColumn.Width : mPersistency.RawColumnWidth );
      info.AddValue( "MessageColumn_Width", ( mControl != null ) ? mControl.MessageColumn.Width : mPersistency.MessageColumnWidth );
      info.AddValue( "UnitColumn_Width", ( mControl != null ) ? mControl.UnitColumn.Width : mPersistency.UnitColumnWidth );
      info.AddValue( "RxNodeColumn_Width", ( mControl != null ) ? mControl.RxNodeColumn.Width : mPersistency.RxNodeColumnWidth );
      info.AddValue( "TxNodeColumn_Width", ( mControl != null ) ? mControl.TxNodeColumn.Width : mPersistency.TxNodeColumnWidth );
      info.AddValue( "SymbolicValueColumn_Width", ( mControl != null ) ? mControl.SymbolicValueColumn.Width : mPersistency.SymbolicValueColumnWidth );
      info.AddValue( "TxAckColumn_Width", ( mControl != null ) ? mControl.TxAckColumn.Width : mPersistency.TxAckColumnWidth );
      info.AddValue( "SigLenColumn_Width", ( mControl != null ) ? mControl.SigLenColumn.Width : mPersistency.SigLenColumnWidth );
    }

    #endregion



#region VSignalView Impl


    /// <summary>
    /// Model Link
    /// </summary>
    public VModel Model
    {
      // Moves the four model subscriptions from the old model to the new one. The grid's
      // DataSource is not rebound here; Initialize does that.
      set
      {
        if ( mModel != null )
        {
          mModel.OnDataLoaded -= new VModel.OnDataLoadedHandler( Model_OnDataLoaded );
          mModel.OnSignalsChanged -= new VModel.OnSignalsChangedHandler( Model_OnSignalsChanged );
          mModel.OnGlobalOptionsChanged -= new VModel.OnGlobalOptionsChangedHandler( Model_OnGlobalOptionsChanged );
          mModel.OnMessageEnabled -= new VModel.OnMessageEnabledHandler( Model_OnMessageEnabled );
        }

        mModel = value;

        if ( mModel != null )
        {
          mModel.OnDataLoaded += new VModel.OnDataLoadedHandler( Model_OnDataLoaded );
          mModel.OnSignalsChanged += new VModel.OnSignalsChangedHandler( Model_OnSignalsChanged );
          mModel.OnGlobalOptionsChanged += new VModel.OnGlobalOptionsChangedHandler( Model_OnGlobalOptionsChanged );
          mModel.OnMessageEnabled += new VModel.OnMessageEnabledHandler( Model_OnMessageEnabled );
        }
      }
      get { return mModel; }
    }

    /// <summary>
    /// Helper Link
    /// </summary>
    public INodeSignalPanelHelper Helper
    {
      get { return mNodeSignalPanelHelper; }
    }

    /// <summary>
    /// Grid Control
    /// </summary>
    public GridControl GridControl { get { return mControl.GridControl; } }

    /// <summary>
    /// GridView
    /// </summary>
    public GridView MasterView { get { return mControl.GridView; } }


    /// <summary>
    /// mControl
    /// </summary>
    public VSignalControl ViewControl
    {
      get { return mControl; }
    }

    /// <summary>
    /// Grouping Support
    /// </summary>
    public VGroupingToolStripDropDownButton.Grouping Grouping
    {
      get { return mGrouping; }
    }
    #endregion



#region GUI-Events

    private void GridView_ColumnWidthChanged( object sender, ColumnEventArgs e )
    {
      DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      if ( gridView != null )
      {
        VUtilFunctions.Instance.Resize( gridView );
      }
    }

    private void GridView_ColumnPositionChanged( object sender, EventArgs e )
    {
      GridColumn column = sender as GridColumn;
      GridView gridView = column.View as GridView;
      if ( gridView != null )
      {
        VUtilFunctions.Instance.UpdateLayout( gridView );
        VUtilFunctions.Instance.Resize( gridView );
      }
    }


    private void GridControl_Resize( object sender, EventArgs e )
    {
      if ( mControl == null ) return;
      VUtilFunctions.Instance.Resize( mControl.GridView );
    }

    private void GridControl_Load( object sender, EventArgs e )
    {
      VUtilFunctions.Instance.Resize( mControl.GridView );
    }

    /// <summary>
    /// Keeps the view and the checker on the same helper, so measurement checks and sends use one
    /// source.
    /// </summary>
    public void OnNodeSignalPanelHelperChanged( INodeSignalPanelHelper nodeSignalPanelHelper )
    {
      mNodeSignalPanelHelper = nodeSignalPanelHelper;
      mSignalChecker.SetNodeSignalPanelHelper( mNodeSignalPanelHelper );
    }

    /// <summary>
    /// Disabling the whole control blocks editing while the view is inactive; the layout is then
    /// updated for the new state.
    /// </summary>
    public void OnActiveChanged( bool active )
    {
      if ( mControl != null )
      {
        mControl.Enabled = active;
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
      }
    }

    /// <summary>
    /// Validates the typed text against the focused signal. If it is valid, a one-shot
    /// OnSignalChanged handler is attached so the resulting change is sent to a running
    /// measurement. If it is not valid, Cancel keeps the editor open and nothing is attached.
    /// </summary>
    private void TextEditRawValue_Validating( object sender, CancelEventArgs e )
    {
      TextEdit textEdit = sender as TextEdit;
      if ( textEdit != null )
      {
        GridView grdView = mControl.GridControl.FocusedView as GridView;
        if ( grdView == null ) return;
        VSignal signal = VUtilFunctions.Instance.GetFocusedSignal( grdView );
        if ( signal != null )
        {
          bool valueValid = signal.ValidateRawValue( textEdit.Text );
          if ( valueValid )
          {
            // Model_OnSignalChanged removes itself first, so one accepted edit leads to one send.
            signal.OnSignalChanged += new VSignal.OnSignalChangedHandler( Model_OnSignalChanged );
          }
          e.Cancel = !valueValid;
        }
      }
    }

    /// <summary>
    /// Same flow as the raw editor, but the text is checked as a physical value.
    /// </summary>
    private void TextEditPhysValue_Validating( object sender, CancelEventArgs e )
    {
      TextEdit textEdit = sender as TextEdit;
      if ( textEdit != null )
      {
        GridView grdView = mControl.GridControl.FocusedView as GridView;
        if ( grdView == null ) return;
        VSignal signal = VUtilFunctions.Instance.GetFocusedSignal( grdView );
        if ( signal != null )
        {
          bool valueValid = signal.ValidatePhysValue( textEdit.Text );
          if ( valueValid )
          {
            signal.OnSignalChanged += new VSignal.OnSignalChangedHandler( Model_OnSignalChanged );
          }
          e.Cancel = !valueValid;
        }
      }
    }

    private void GridView_InvalidValueException( object sender, InvalidValueExceptionEventArgs e )
    {
      // Every invalid-value case is set to Ignore, so the grid's default error display is not
      // used. Rejection is handled by the Validating handlers above.
      e.ExceptionMode = ExceptionMode.Ignore;
    }

    private void GridView_MouseDown( object sender, MouseEventArgs e )
    {
      // The hit info of each press is kept as the drag origin. Forwarding afterwards lets the
      // multi-select service handle the same click.
      mDragHitInfo = mControl.GridView.CalcHitInfo( e.Location );
      mMultiSelectEditService.MouseDown( e );
    }

    private void GridView_MouseUp( object sender, MouseEventArgs e )
    {
      mMultiSelectEditService.MouseUp( e );
    }

    private void GridView_CellValueChanged( object sender, CellValueChangedEventArgs e )
    {
      mMultiSelectEditService.CellValueChanged( e );
    }

    /// <summary>
    /// A drag starts only with the left button held and the cursor outside a DragSize box centred
    /// on the press point. With a 4x4 DragSize and a press at (100,50), the box covers x 98 to 101,
    /// so moving to (101,50) does nothing and moving to (102,50) starts the drag.
    /// </summary>
    private void GridView_MouseMove( object sender, MouseEventArgs e )
    {
      if ( mDragHitInfo == null || e.Button != MouseButtons.Left ) return;

      Point hitPoint = mDragHitInfo.HitPoint;
      Rectangle dragBox = new Rectangle(
        new Point( hitPoint.X - SystemInformation.DragSize.Width / 2,
        mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2 ),
      SystemInformation.DragSize );

      if ( !dragBox.Contains( e.Location ) )
      {
        // Only a press inside a row cell starts a drag; presses on headers or empty space are
        // ignored.
        if ( mDragHitInfo.InRowCell )
        {
          // All selected signal rows are dragged, not only the row under the cursor, and the model
          // is passed along with them.
          List<VSignal> signals = VUtilFunctions.Instance.GetSelectedSignalRows( sender as GridView );
          VDataExchangeServer.DragSignalData( signals, this.mModel );
        }
      }
    }

    #endregion



#region VGridViewPopupMenu

    /// <summary>
    /// Called by the grouping drop-down: the value is stored for serialization and applied at once.
    /// </summary>
    public void DropDownMenu_OnGroupingChanged( VGroupingToolStripDropDownButton.Grouping curSelection )
    {
      mGrouping = curSelection;
      UpdateGrouping();
    }

    /// <summary>
    /// Saves the selected row handles, clears grouping from every column, groups one column at
    /// index 0 according to mGrouping, then selects the saved handle values again. None leaves the
    /// grid ungrouped.
    /// </summary>
    private void UpdateGrouping()
    {
      int[] selectedIndexes = null;

      bool anySelected = false;
      if ( mControl.GridView.SelectedRowsCount > 0 )
      {
        anySelected = true;
        selectedIndexes = mControl.GridView.GetSelectedRows();
      }

      foreach ( GridColumn gridColumn in mControl.GridView.Columns )
      {
        // Clearing every column first makes sure at most one column is grouped at a time.
        gridColumn.GroupIndex = -1;
      }

      if ( mGrouping == VGroupingToolStripDropDownButton.Grouping.Message )
      {
        mControl.MessageColumn.GroupIndex = 0;
      }
      else if ( mGrouping == VGroupingToolStripDropDownButton.Grouping.Node )
      {
        mControl.RxNodeColumn.GroupIndex = 0;
      }
      else if ( mGrouping == VGroupingToolStripDropDownButton.Grouping.Mux )
      {
        mControl.MuxColumn.GroupIndex = 0;
      }

      if ( anySelected )
      {
        // BeginSelection and EndSelection batch the reselection into one selection change instead
        // of one per row.
        mControl.GridView.BeginSelection();
        foreach ( int index in selectedIndexes )
        {
          mControl.GridView.MakeRowVisible( index, true );
          mControl.GridView.SelectRow( index );
        }
        mControl.GridView.EndSelection();
      }
    }
#endregion



#region GridControl Events
    /// <summary>
    /// Replaces a group row's caption when its group has no real key. A child signal of the group
    /// is inspected. Under Node grouping, a TX message without RX nodes gets the no-node text.
    /// Under Mux grouping, a signal that is neither multiplexed nor a multiplexor gets the no-mux
    /// text. Message grouping keeps the default caption.
    /// </summary>
    private void GridView_CustomDrawGroupRow( object sender, RowObjectCustomDrawEventArgs e )
    {
      GridGroupRowInfo info = e.Info as GridGroupRowInfo;
      if ( info != null )
      {
        // visual indication to user if grouping item has no associated signals
        if ( info.IsGroupRow )
        {
          DevExpress.Data.GroupRowInfo groupRowInfo = info.RowKey as DevExpress.Data.GroupRowInfo;
          if ( groupRowInfo != null )
          {
            // The group's child controller row supplies one signal that stands for the whole
            // group.
            VSignal signal = VUtilFunctions.Instance.GetSignal( mControl.GridView, groupRowInfo.ChildControllerRow );
            if ( signal != null )
            {
              if ( mGrouping == VGroupingToolStripDropDownButton.Grouping.Node )
              {
                if ( signal.TxMessage.GetRxNodes().Count == 0 )
                {
                  info.GroupText = GlobalResources.STR_SIGNALS_NO_NODE;
                  return;
                }
              }
              else if ( mGrouping == VGroupingToolStripDropDownButton.Grouping.Mux )
              {
                if ( ( !signal.HasMultiplexor() ) && ( !signal.IsMultiplexor() ) )
                {
                  info.GroupText = GlobalResources.STR_SIGNALS_NO_MUX;
                }
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Picks a per-bus editor for the name, mux, message and node columns. Bus types not listed
    /// fall to the default editors, and J1939 is sent to the default explicitly for node columns.
    /// Columns not handled here keep their designer editor.
    /// </summary>
    private void GridView_CustomRowCellEdit( object sender, CustomRowCellEditEventArgs e )
    {
      if ( mControl.SignalNameColumn == e.Column )
      {
        switch ( mModel.BusType )
        {
          case BusType.bsCAN:
            e.RepositoryItem = mControl.TextEditNameCAN;
            break;
          case BusType.bsLIN:
            e.RepositoryItem = mControl.TextEditNameLIN;
            break;
          case BusType.bsFlexRay:
            e.RepositoryItem = mControl.TextEditNameFR;
            break;
          case BusType.bsEthernet:
            e.RepositoryItem = mControl.TextEditNameETH;
            break;
          default:
            e.RepositoryItem = mControl.TextEditNameDefault;
            break;
        }
      }
      else if ( mControl.MuxColumn == e.Column )
      {
        switch ( mModel.BusType )
        {
          case BusType.bsCAN:
            e.RepositoryItem = mControl.TextEditMuxCAN;
            break;
          case BusType.bsLIN:
            e.RepositoryItem = mControl.TextEditMuxLIN;
            break;
          case BusType.bsFlexRay:
            e.RepositoryItem = mControl.TextEditMuxFR;
            break;
          case BusType.bsEthernet:
            e.RepositoryItem = mControl.TextEditMuxETH;
            break;
          default:
            e.RepositoryItem = mControl.TextEditMuxDefault;
            break;
        }
      }
      else if ( mControl.MessageColumn == e.Column )
      {
        // A PDU database uses the PDU message editor whatever the bus type, so the bus switch
        // below is skipped.
        if ( mModel.IsPduDatabase )
        {
          e.RepositoryItem = mControl.TextEditMessagePDU;
          return;
        }

        switch ( mModel.BusType )
        {
          case BusType.bsCAN:
            e.RepositoryItem = mControl.TextEditMessageCAN;
            break;
          case BusType.bsLIN:
            e.RepositoryItem = mControl.TextEditMessageLIN;
            break;
          case BusType.bsFlexRay:
            e.RepositoryItem = mControl.TextEditMessageFR;
            break;
          case BusType.bsEthernet:
            e.RepositoryItem = mControl.TextEditMessageETH;
            break;
          default:
            e.RepositoryItem = mControl.TextEditMessageDefault;
            break;
        }
      }
      else if ( ( mControl.RxNodeColumn == e.Column ) || ( mControl.TxNodeColumn == e.Column ) )
      {
        switch ( mModel.BusType )
        {
          case BusType.bsCAN:
            e.RepositoryItem = mControl.TextEditNodeCAN;
            break;
          case BusType.bsLIN:
            e.RepositoryItem = mControl.TextEditNodeLIN;
            break;
          case BusType.bsFlexRay:
            e.RepositoryItem = mControl.TextEditNodeFR;
            break;
          case BusType.bsEthernet:
            e.RepositoryItem = mControl.TextEditNodeETH;
            break;
          case BusType.bsJ1939:
          default:
            e.RepositoryItem = mControl.TextEditNodeDefault;
            break;
        }
      }
    }


    private void GridView_ShowingEditor( object sender, CancelEventArgs e )
    {
      GridView grdView = sender as GridView;
      if ( grdView != null )
      {
        // The shared helper decides, from the focused row, whether editing is refused; a true
        // result cancels the editor.
        e.Cancel = VUtilFunctions.Instance.CancelShowingEditor( grdView, grdView.FocusedRowHandle );
      }
    }

    private void GridView_RowCellStyle( object sender, RowCellStyleEventArgs e )
    {
      GridView grdView = sender as GridView;

      // Grey-out Message-Column if Message is disabled
      if ( grdView != null )
      {
        // The helper decides which cells are drawn disabled; only the text colour changes, and
        // editing is governed separately by ShowingEditor.
        if ( VUtilFunctions.Instance.DisplayRowCellDisabled( grdView, e.Column, e.RowHandle ) )
        {
          e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
        }
      }
    }

    /// <summary>
    /// Feeds the two unbound columns. The symbolic column reads and writes through the signal. The
    /// TxAck column is read-only and shows the pending icon. The list-source index is first turned
    /// into a row handle because GetSignal works on handles.
    /// </summary>
    private void GridView_CustomUnboundColumnData( object sender, CustomColumnDataEventArgs e )
    {
      if ( mControl.SymbolicValueColumn == e.Column )
      {
        int grdRowHandle = mControl.GridView.GetRowHandle( e.ListSourceRowIndex );
        VSignal signal = VUtilFunctions.Instance.GetSignal( mControl.GridView, grdRowHandle );
        if ( signal != null )
        {
          if ( e.IsGetData )
          {
            e.Value = signal.GetSymbolicValue();
          }
          else if ( e.IsSetData )
          {
            // A written value is applied only when it is a textual encoding; any other value type
            // is dropped.
            VTextualEncoding textualEncoding = e.Value as VTextualEncoding;
            if ( textualEncoding != null )
            {
              signal.SetSymbolicValue( textualEncoding );
            }
          }
        }
      }
      else if ( mControl.TxAckColumn == e.Column )
      {
        int grdRowHandle = mControl.GridView.GetRowHandle( e.ListSourceRowIndex );
        VSignal signal = VUtilFunctions.Instance.GetSignal( mControl.GridView, grdRowHandle );
        if ( signal != null )
        {
          if ( e.IsGetData )
          {
            e.Value = this.GetPendingCellIcon( signal );
          }
        }
      }
    }

    /// <summary>
    /// Each time the symbolic editor opens, its item list is rebuilt from the focused signal, so
    /// entries from an earlier row never remain.
    /// </summary>
    private void GridView_ShownEditor( object sender, EventArgs e )
    {
      GridView gridView = sender as GridView;
      if ( gridView == null ) return;

      VSignal signal = VUtilFunctions.Instance.GetFocusedSignal( gridView );
      if ( signal != null )
      {
        if ( mControl.SymbolicValueColumn == gridView.FocusedColumn )
        {
          ComboBoxEdit comboBoxEdit = gridView.ActiveEditor as ComboBoxEdit;
          if ( comboBoxEdit != null )
          {
            comboBoxEdit.Properties.Items.Clear();
            comboBoxEdit.Properties.Items.AddRange( signal.GetSymbolicValues().ToArray() );
          }
        }
      }
    }

    private void TextEditSignalValue_KeyDown( object sender, KeyEventArgs e )
    {
      TextEdit textEdit = sender as TextEdit;
      if ( ( textEdit != null ) && ( e.KeyCode == Keys.Return ) )
      {
        // Marking the editor modified on Return makes the grid handle the value as edited.
        // Confirming an unchanged value then still runs validation and can send it again.
        textEdit.IsModified = true;
      }
    }

    private void ComboSymbolicValue_SelectedIndexChanged( object sender, EventArgs e )
    {
      // The selection is posted at once, so the value reaches the signal through the unbound set
      // path without leaving the cell.
      mControl.GridView.PostEditor();
    }

    /// <summary>
    /// The symbolic value needs no text check because it comes from the list. Only the one-shot
    /// send handler is attached for the focused signal.
    /// </summary>
    private void ComboSymbolicValue_Validating( object sender, CancelEventArgs e )
    {
      ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
      if ( comboBoxEdit != null )
      {
        GridView grdView = mControl.GridControl.FocusedView as GridView;
        if ( grdView == null ) return;
        VSignal signal = VUtilFunctions.Instance.GetFocusedSignal( grdView );
        if ( signal != null )
        {
          signal.OnSignalChanged += new VSignal.OnSignalChangedHandler( Model_OnSignalChanged );
        }
      }
    }
#endregion



#region Model Events Handling

    public void Refresh()
    {
      if ( mControl == null ) return;
      VUtilFunctions.Instance.Refresh( mControl.GridView );
    }

    private void Update()
    {
      if ( mControl == null ) return;
      // The control adapts to whether the model is a PDU database.
      mControl.Update( mModel.IsPduDatabase );
    }

    /// <summary>
    /// Drops every outstanding trigger when measurement stops. Pending flags are not cleared here,
    /// and the layout is only redrawn.
    /// </summary>
    public void OnMeasurementStopped()
    {
      mSignalChecker.RemoveAllOnSignalHandler();

      if ( mControl != null )
      {
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
      }
    }

    private void Model_OnDataLoaded()
    {
      this.Refresh();
      this.Update();
    }

    /// <summary>
    /// While a measurement runs, every signal in the list is marked pending, registered with the
    /// checker for its physical value and sent through the helper. The trigger is registered before
    /// the send, so the checker already expects the value if it comes back at once. The grid is
    /// then redrawn.
    /// </summary>
    private void Model_OnSignalsChanged()
    {
      if ( ( mModel != null ) && ( mNodeSignalPanelHelper != null ) && mNodeSignalPanelHelper.IsMeasurementStarted() )
      {
        foreach ( VSignal signal in mModel.SignalList )
        {
          signal.Pending = true;
          mSignalChecker.AddOnSignalTrigger( new OnSignalHandler( SignalServer_OnSignal ), mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode( mModel.TxECUName ), signal.PhysValue );
          mNodeSignalPanelHelper.SetSignal( mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode( mModel.TxECUName ), signal.PhysValue );
        }
      }

      if ( mControl != null )
      {
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
        this.Refresh();
      }
    }

    private void Model_OnSignalChanged( VSignal signal )
    {
      // Unsubscribing first keeps this a one-shot handler: each Validating or Reset subscription
      // causes at most one send.
      signal.OnSignalChanged -= new VSignal.OnSignalChangedHandler( Model_OnSignalChanged );
      if ( ( mNodeSignalPanelHelper != null ) && mNodeSignalPanelHelper.IsMeasurementStarted() )
      {
        signal.Pending = true;
        mSignalChecker.AddOnSignalTrigger( new OnSignalHandler( SignalServer_OnSignal ), mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode( mModel.TxECUName ), signal.PhysValue );
        mNodeSignalPanelHelper.SetSignal( mModel.AppChannel, signal.DatabaseSignal, signal.GetUniqueTxNode( mModel.TxECUName ), signal.PhysValue );
      }

      if ( mControl != null )
      {
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
        this.Refresh();
      }
    }

    /// <summary>
    /// Called by the checker's triggers with an incoming value. Signals not in the model's list are
    /// ignored. On a match, the signal stops being pending and its trigger is removed, keyed by the
    /// frame's first TX node. Without a match, the signal stays pending and the trigger stays
    /// active.
    /// </summary>
    private void SignalServer_OnSignal( IMappedSignal signal, double value )
    {
      VSignal vSignal = mModel.SignalList.GetSignal( signal );
      if ( vSignal == null ) return;

      if ( mSignalChecker.Check( signal, value ) )
      {
        vSignal.Pending = false;

        // Update Layout if Requested
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
        // The trigger is removed only after a match, so a non-matching value leaves the signal
        // waiting for the next one.
        mSignalChecker.RemoveOnSignalTrigger( new OnSignalHandler( SignalServer_OnSignal ), mModel.AppChannel, signal, signal.FrameOrPDU.TxNodes[0] );
      }
    }

    private void Model_OnGlobalOptionsChanged()
    {
      this.Refresh();
    }

    private void Model_OnMessageEnabled( VMessage message, bool enabled )
    {
      this.Refresh();
    }

    /// <summary>
    /// Returns null, an empty cell, when the signal is not pending. Otherwise it picks an icon by
    /// bus: CAN 0, LIN 1, FlexRay 2, Ethernet 4, any other bus 3.
    /// </summary>
    private Image GetPendingCellIcon( VSignal signal )
    {
      if ( ( signal == null ) || ( !signal.Pending ) )
      {
        return null;
      }
      else
      {
        if ( mModel.BusType == BusType.bsCAN )
          return mControl.PendingImageList.Images[0];
        else if ( mModel.BusType == BusType.bsLIN )
          return mControl.PendingImageList.Images[1];
        else if ( mModel.BusType == BusType.bsFlexRay )
          return mControl.PendingImageList.Images[2];
        else if ( mModel.BusType == BusType.bsEthernet )
          return mControl.PendingImageList.Images[4];
        else
          return mControl.PendingImageList.Images[3];
      }
    }

    #endregion

    #region IView Members

    /// <summary>
    /// Enables / Disables message data
    /// </summary>
    /// <param name="dataList">List of DataObjects</param>
    /// <param name="enable">true=enable data; false = disable data</param>
    public void EnableData( List<IData> dataList, bool enable )
    {
      // Only message items from the list are considered; a null result skips both the toggling and
      // the layout update.
      List<IData> msgList = VUtilFunctions.Instance.GetMessageList( dataList );

      if ( msgList != null )
      {
        foreach ( VMessage message in msgList )
        {
          // Only messages whose state differs are toggled, so asking to enable an already enabled
          // message does nothing.
          if ( message.IsEnabled() != enable )
          {
            message.DoEnable( Helper, Model, enable );
          }
        }

        // Update Layout if Requested
        VUtilFunctions.Instance.UpdateLayout( mControl.GridView );
      }
    }

    /// <summary>
    /// RESET: Signals are updated with it's initial values
    /// </summary>
    /// <param name="dataList">List of DataObjects</param>
    public void ResetData( List<IData> dataList )
    {
      // Subscribing before Reset lets a change event raised by Reset reach Model_OnSignalChanged,
      // which sends the initial value during a measurement.
      List<IData> sigList = VUtilFunctions.Instance.GetSignalList( dataList );
      foreach ( VSignal signal in sigList )
      {
        signal.OnSignalChanged += new VSignal.OnSignalChangedHandler( Model_OnSignalChanged );
        signal.Reset();
      }
    }

    /// <summary>
    /// Updates message data
    /// </summary>
    /// <param name="dataList">List of DataObjects</param>
    public void UpdateData( List<IData> dataList )
    {
      // Nice to have - not supported by NSP
    }

    #endregion
  }
}
