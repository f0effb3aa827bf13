/*
 * Shows the signals of one measurement group in a DevExpress grid whose rows are VSignalPresenter
 * objects. For each row and column it decides which editor is shown, whether editing may start and
 * whether the cell is drawn gray, using the presenter, the group's Active flag, the device state
 * and VXcpConfigurator.IsMeasurementStarting. DataChanged is the entry point: it swaps the bound
 * list and every event subscription, then sets the value polling timer and the upload buttons.
 * While the device is connected, a 200 ms GUI timer repaints the Value cells of the rows on
 * screen, and a measurement overload stops it. Edits that span the selected rows are bracketed by
 * BeginUpdate/EndUpdate on the group, a drag exports the selected rows as symbol items, and Ctrl+C
 * copies their sysvar names.
 */
namespace ZenraRo.XCPConfigurator.Views.SignalView
{
    #region Using Directives

    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Localization;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using JaldaNex.DataExchange;
    using JaldaNex;
    using ZenraRo.SystemVariables;
    using ZenraRo.XCPConfigurator.Application;
    using ZenraRo.XCPConfigurator.Database;
    using ZenraRo.XCPConfigurator.Model;
    using ZenraRo.XCPConfigurator.Properties;
    using ZenraRo.XCPConfigurator.Public;
    using ZenraRo.XCPConfigurator.SysVar;
    using ZenraRo.XCPConfigurator.Views.MainView;
    using Vector.Common.DevExpress;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils.Menu;
    #endregion



    /// <summary>
    /// For design a common control for signals instead of programing 2 different 
    /// controls for A2L signals (view MeasurementView) and system variables 
    /// (Class <see cref="VSignalsSysVarsSetupView"/>).
    /// </summary>
    internal partial class VSignalGridControl : UserControl,
                                                IControlFocusClient
    {
        #region Public Types

        /// <summary>
        /// Invokes the update of a new sysvar value
        /// </summary>
        /// <param name="device">Concerning XCP device</param>
        /// <param name="signal">Signal instance</param>
        public delegate void SysVarUploadHandler(VDevice device, VSignalInstance signal);

        /// <summary>
        /// Handler for invoking change of visibility of configured parameters
        /// </summary>
        public delegate void ConfiguredParametersVisibilityChangedHandler(object sender, bool value);

        #endregion

        #region Public Events

        /// <summary>
        /// Invokes the update of a new sysvar value
        /// </summary>
        public event SysVarUploadHandler UploadSysVar;

        /// <summary>
        /// Invokes the update of configured parameters visibility
        /// </summary>
        public event ConfiguredParametersVisibilityChangedHandler OnConfiguredParametersVisibilityChanged;

        #endregion

        #region Private Fields

        /// <summary>
        /// Helper that receives the view's mouse down, filter popup, popup menu, focus change and
        /// load events. Column sizing and dragging on mouse down, and the initial appearance, are
        /// handled there rather than in this class.
        /// </summary>
        private XtraGridGeneralService mGeneralService;
        /// <summary>
        /// Receives the grid key, editor key and ShownEditor events, so keyboard navigation between
        /// cells is handled by this helper and not by this class.
        /// </summary>
        private XtraGridKeyboardNavigationService mKeyboardNavigationService;
        /// <summary>
        /// Is given the Enabled, AutoRead, MeasurementMethod and MeasurementCycle columns and
        /// receives mouse and CellValueChanged events. It raises MultiSelectValueChangedBegin and
        /// MultiSelectValueChangedEnd around a value change that covers the selection.
        /// </summary>
        private XtraGridMultiSelectEditService mMultiSelectEditService;
        /// <summary>
        /// The four measurement method items are static, so every grid instance shares them. Each
        /// constructor call replaces them with new objects. ShowingEditor and RowCellStyle compare
        /// a presenter's MeasurementMethod with them using ==.
        /// </summary>
        private static VMeasurementMethodItem mMeasurementMethodPollingItem;
        private static VMeasurementMethodItem mMeasurementMethodDAQItem;
        private static VMeasurementMethodItem mMeasurementMethodOnConnectItem;
        private static VMeasurementMethodItem mMeasurementMethodCyclicItem;
        /// <summary>
        /// Group whose device state, Active, DAQ event list and RefreshRequired events are
        /// subscribed. It is null until DataChanged passes a group, and most state checks below
        /// treat null as "no group" and fall through to their else branch.
        /// </summary>
        private VMeasurementGroup mCurrentGroup;
        private JaldaNex.IApplication mApplication;
        /// <summary>
        /// GUI timer whose Elapsed event runs UpdateSysVarValues. It is created in the constructor
        /// but started only by UpdateTimer.
        /// </summary>
        private JaldaNex.ITimer mSysVarPollingTimer;
        /// <summary>
        /// Static copy of the application's hexadecimal display option. All instances share it,
        /// HexadicimalNumberDisplay exposes it, and GlobalOptionsChanged refreshes it.
        /// </summary>
        private static bool mHexadicimalNumberDisplay;
        /// <summary>
        /// Stored "configured only" choice. ApplyVisibilityFilter turns it into a filter on the
        /// Enabled column.
        /// </summary>
        private bool mShowConfiguredParametersOnly;
        /// <summary>
        /// True while the measurement reports a queue state that is not normal. UpdateTimer keeps
        /// the polling timer stopped as long as it is set.
        /// </summary>
        private bool mOverload;
        /// <summary>
        /// Hit info of a left press inside a data row. It is the start point of a possible drag and
        /// is cleared on mouse up or once a drag has started.
        /// </summary>
        private GridHitInfo mDownHitInfo;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of VSignalGridControl..
        /// </summary>
        /// <param name="application">The application.</param>
        public VSignalGridControl(JaldaNex.IApplication application)
        {
            // The designer controls must exist before the settings and subscriptions below touch
            // them.
            this.InitializeComponent();

            // Both start empty. The group arrives through DataChanged, and the hit info through a
            // left press in a row.
            this.mCurrentGroup = null;
            this.mDownHitInfo = null;
            this.Dock = DockStyle.Fill;

            // setup global settings for grid control
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            // Turning off the default look and feel makes the grid use its own settings, so it
            // keeps the flat XP-themed style set here whatever skin the application uses.
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.LookAndFeel.Style = LookAndFeelStyle.Flat;

            // setup global grid view settings
            mSignalView.OptionsCustomization.AllowSort = true;
            // These view settings override the designer values. Grouping, column filtering and
            // quick hiding of columns are enabled here although the designer turns them off, while
            // the group panel stays hidden. The find panel is allowed but stays hidden until
            // ToggleFindPanel shows it.
            mSignalView.OptionsCustomization.AllowGroup = true;
            mSignalView.OptionsView.ShowGroupPanel = false;
            mSignalView.OptionsCustomization.AllowFilter = true;
            mSignalView.OptionsCustomization.AllowQuickHideColumns = true;
            mSignalView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            mSignalView.OptionsView.EnableAppearanceEvenRow = true;
            mSignalView.OptionsFind.AllowFindPanel = true;
            mSignalView.OptionsFind.AlwaysVisible = false;
            mSignalView.OptionsFind.ShowCloseButton = true;

            // create helper object
            this.mGeneralService = new XtraGridGeneralService(mSignalView);
            this.mKeyboardNavigationService = new XtraGridKeyboardNavigationService(mSignalView);
            // Only these four columns take part in multi-row editing. The Begin/End events let the
            // current group bundle the updates that result from one change.
            this.mMultiSelectEditService = new XtraGridMultiSelectEditService(mSignalView, new GridColumn[] 
												{ 
													mColEnabled, mColAutoRead, mColMeasurementMethod, mColMeasurementCycle 
												});
            // Both handlers must stay subscribed as a pair, because Begin opens an update on the
            // group that only End closes.
            this.mMultiSelectEditService.MultiSelectValueChangedBegin += new EventHandler(MultiSelectEditService_MultiSelectValueChangedBegin);
            this.mMultiSelectEditService.MultiSelectValueChangedEnd += new EventHandler(MultiSelectEditService_MultiSelectValueChangedEnd);

            // setup measurement method items
            mMeasurementMethodPollingItem = new VMeasurementMethodItem(XcpSignalReadMode.Polling);
            // Each instance overwrites the shared static items, so code that reads the static
            // properties sees the items of the most recently constructed control.
            mMeasurementMethodDAQItem = new VMeasurementMethodItem(XcpSignalReadMode.DAQ);
            mMeasurementMethodOnConnectItem = new VMeasurementMethodItem(XcpSignalReadMode.OnConnect);
            mMeasurementMethodCyclicItem = new VMeasurementMethodItem(XcpSignalReadMode.Cyclic);

            // setup sysvar polling timer
            mApplication = application;
            // With 200 ms the visible Value cells are repainted about five times a second while
            // the timer runs. Elapsed is subscribed here, but the timer is not started here.
            mSysVarPollingTimer = mApplication.CreateGUITimer();
            mSysVarPollingTimer.Intervall = 200;
            mSysVarPollingTimer.Elapsed += new EventHandler(this.mSysVarPollingTimer_Elapsed);
            // Overload notifications set mOverload and start or stop the timer. Dispose removes
            // this subscription.
            mApplication.Measurement.OverloadChanged += new EventHandler<IMeasurement.OverloadEventArgs>(this.Measurement_OverloadChanged);

            // setup global options
            mHexadicimalNumberDisplay = mApplication.Options.HexadecimalNumberDisplay;

            // setup combo boxes
            mComboBoxMeasurementMethod.Items.Add(mMeasurementMethodPollingItem);
            // The shared combo box lists the items in the order Polling, DAQ, Cyclic, OnConnect.
            // Editing a method cell opens a per-row combo box from
            // mSignalView_CustomRowCellEditForEditing, which contains only the methods that signal
            // allows.
            mComboBoxMeasurementMethod.Items.Add(mMeasurementMethodDAQItem);
            mComboBoxMeasurementMethod.Items.Add(mMeasurementMethodCyclicItem);
            mComboBoxMeasurementMethod.Items.Add(mMeasurementMethodOnConnectItem);
            // Choosing an item closes the editor at once, so the choice is committed without
            // leaving the cell.
            mComboBoxMeasurementMethod.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);

            // setup repository item edits
            mCheckEditAutoRead.CheckedChanged += new EventHandler(this.mCheckEditAutoRead_CheckedChanged);
            // Toggling either check box also closes the editor, so every click is committed at
            // once.
            mCheckEditEnabled.CheckedChanged += new EventHandler(this.mCheckEditEnabled_CheckedChanged);
            // Both value editors end in UploadSysVarValue. The combo box does so only for its
            // button at index 1.
            mSysVarUploadBtn.ButtonClick += this.mSysVarUploadBtn_ButtonClick;
            mComboBoxSysVarValue.ButtonClick += this.mComboBoxSysVarValue_ButtonClick;

            // setup grid view events
            mSignalView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.mSignalView_CustomRowCellEdit);
            // CustomRowCellEdit chooses the editors used for display, CustomRowCellEditForEditing
            // chooses the editor that opens, and ShowingEditor can refuse to open one at all.
            // Together they make up the per-cell editing rules.
            mSignalView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.mSignalView_CustomRowCellEditForEditing);
            mSignalView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mSignalView_ShowingEditor);
            mSignalView.RowCellStyle += new RowCellStyleEventHandler(this.mSignalView_RowCellStyle);
            mSignalView.MouseDown += new MouseEventHandler(this.mSignalView_MouseDown);
            mSignalView.MouseMove += new MouseEventHandler(this.mSignalView_MouseMove);
            mSignalView.MouseUp += new MouseEventHandler(this.mSignalView_MouseUp);
            mSignalView.KeyDown += new KeyEventHandler(this.mSignalView_KeyDown);
            mSignalView.CellValueChanged += new CellValueChangedEventHandler(this.mSignalView_CellValueChanged);
            mSignalView.ShowFilterPopupListBox += new FilterPopupListBoxEventHandler(this.mSignalView_ShowFilterPopupListBox);
            mSignalView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.mSignalView_PopupMenuShowing);
            mSignalView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.mSignalView_FocusedColumnChanged);
            mSignalView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.mSignalView_FocusedRowChanged);
            mSignalView.ShownEditor += new EventHandler(this.mSignalView_ShownEditor);
            mSignalView.ColumnFilterChanged += new EventHandler(this.mSignalView_ColumnFilterChanged);
            mSignalView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.mSignalView_CustomDrawCell);
            mSignalView.ColumnPositionChanged += new EventHandler(this.mSignalView_ColumnPositionChanged);
            mSignalView.Layout += new EventHandler(this.mSignalView_Layout);

            // setup grid control events
            mGridControl.ToolTipController = new Vector.Common.DevExpress.XtraToolTipController();
            // Load applies the stored visibility filter. Resize and Layout keep the last column
            // aligned with the panel width.
            mGridControl.Load += new EventHandler(this.mGridControl_Load);
            mGridControl.ProcessGridKey += new KeyEventHandler(this.mGridControl_ProcessGridKey);
            mGridControl.EditorKeyDown += new KeyEventHandler(this.mGridControl_EditorKeyDown);
            mGridControl.Resize += new EventHandler(this.mGridControl_Resize);
            // setup grid columns
            mColName.OptionsColumn.AllowMove = false;

            // At start no filter is requested and no overload is assumed.
            // ToggleConfiguredSignalsFilter, SetConfiguredParametersVisibility and the overload
            // event change these flags later.
            this.mShowConfiguredParametersOnly = false;
            this.mOverload = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Frees all used resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to only release 
        /// unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup removes each handler subscribed in the constructor and in
            // DataChanged before setting the field to null. After that the view, editors, group,
            // device, presenters, list and measurement hold no handlers of this control.
            if(disposing)
            {
                this.mGeneralService = null;
                this.mKeyboardNavigationService = null;

                // Each field is tested for null before its handlers are removed.
                if (this.mMultiSelectEditService != null)
                {
                    this.mMultiSelectEditService.MultiSelectValueChangedBegin -= new EventHandler(MultiSelectEditService_MultiSelectValueChangedBegin);
                    this.mMultiSelectEditService.MultiSelectValueChangedEnd -= new EventHandler(MultiSelectEditService_MultiSelectValueChangedEnd);
                    this.mMultiSelectEditService = null;
                }

                if (this.mComboBoxMeasurementMethod != null)
                {
                    this.mComboBoxMeasurementMethod.SelectedIndexChanged -= new EventHandler(this.ComboBox_SelectedIndexChanged);
                    this.mComboBoxMeasurementMethod = null;
                }

                if (this.mCheckEditAutoRead != null)
                {
                    this.mCheckEditAutoRead.CheckedChanged -= new EventHandler(this.mCheckEditAutoRead_CheckedChanged);
                    this.mCheckEditAutoRead = null;
                }

                if (this.mCheckEditEnabled != null)
                {
                    this.mCheckEditEnabled.CheckedChanged -= new EventHandler(this.mCheckEditEnabled_CheckedChanged);
                    this.mCheckEditEnabled = null;
                }

                if (this.mSysVarUploadBtn != null)
                {
                    this.mSysVarUploadBtn.ButtonClick -= this.mSysVarUploadBtn_ButtonClick;
                    this.mSysVarUploadBtn = null;
                }

                if (this.mComboBoxSysVarValue != null)
                {
                    this.mComboBoxSysVarValue.ButtonClick -= this.mComboBoxSysVarValue_ButtonClick;
                    this.mComboBoxSysVarValue = null;
                }

                if (this.mSignalView != null)
                {
                    this.mSignalView.CustomRowCellEdit -= new CustomRowCellEditEventHandler(this.mSignalView_CustomRowCellEdit);
                    this.mSignalView.CustomRowCellEditForEditing -= new CustomRowCellEditEventHandler(this.mSignalView_CustomRowCellEditForEditing);
                    this.mSignalView.ShowingEditor -= new System.ComponentModel.CancelEventHandler(this.mSignalView_ShowingEditor);
                    this.mSignalView.RowCellStyle -= new RowCellStyleEventHandler(this.mSignalView_RowCellStyle);
                    this.mSignalView.MouseDown -= new MouseEventHandler(this.mSignalView_MouseDown);
                    this.mSignalView.MouseMove -= new MouseEventHandler(this.mSignalView_MouseMove);
                    this.mSignalView.MouseUp -= new MouseEventHandler(this.mSignalView_MouseUp);
                    this.mSignalView.KeyDown -= new KeyEventHandler(this.mSignalView_KeyDown);
                    this.mSignalView.CellValueChanged -= new CellValueChangedEventHandler(this.mSignalView_CellValueChanged);
                    this.mSignalView.ShowFilterPopupListBox -= new FilterPopupListBoxEventHandler(this.mSignalView_ShowFilterPopupListBox);
                    this.mSignalView.PopupMenuShowing -= new PopupMenuShowingEventHandler(this.mSignalView_PopupMenuShowing);
                    this.mSignalView.FocusedColumnChanged -= new FocusedColumnChangedEventHandler(this.mSignalView_FocusedColumnChanged);
                    this.mSignalView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.mSignalView_FocusedRowChanged);
                    this.mSignalView.ShownEditor -= new EventHandler(this.mSignalView_ShownEditor);
                    this.mSignalView.ColumnFilterChanged -= new EventHandler(this.mSignalView_ColumnFilterChanged);
                    this.mSignalView.CustomDrawCell -= new RowCellCustomDrawEventHandler(this.mSignalView_CustomDrawCell);
                    this.mSignalView.ColumnPositionChanged -= new EventHandler(this.mSignalView_ColumnPositionChanged);
                    this.mSignalView.Layout -= new EventHandler(this.mSignalView_Layout);
                    this.mSignalView = null;
                }

                if (this.mGridControl != null)
                {
                    this.mGridControl.Load -= new EventHandler(this.mGridControl_Load);
                    this.mGridControl.ProcessGridKey -= new KeyEventHandler(this.mGridControl_ProcessGridKey);
                    this.mGridControl.EditorKeyDown -= new KeyEventHandler(this.mGridControl_EditorKeyDown);
                    this.mGridControl.Resize -= new EventHandler(this.mGridControl_Resize);

                    // The presenters and the list still hold handlers of this control. They are
                    // detached before the data source is cleared, because afterwards the list can
                    // no longer be reached through DataSource.
                    VSignalPresenterList signalPresenterList = this.mGridControl.DataSource as VSignalPresenterList;
                    if (signalPresenterList != null)
                    {
                        foreach (VSignalPresenter presenter in signalPresenterList)
                        {
                            presenter.RefreshRequired -= new VSignalPresenter.RefreshRequiredHandler(this.SignalPresenter_RefreshRequired);
                        }
                        signalPresenterList.StatisticsChanged -= new VSignalPresenterList.StatisticsChangedHandler(this.VSignalPresenterList_StatisticsChanged);
                        this.mGridControl.DataSource = null;
                    }
                    this.mGridControl = null;
                }

                if (this.mCurrentGroup != null)
                {
                    this.mCurrentGroup.Device.DeviceStateChanged -= new VDevice.DeviceStateChangedHandler(this.CurrentDevice_DeviceStateChanged);
                    this.mCurrentGroup.ActiveChanged -= new VMeasurementGroup.ActiveChangedHandler(this.mCurrentGroup_ActiveChanged);
                    // DAQ events are subscribed only when the device has a DAQ object, so the same
                    // test guards their removal.
                    if (this.mCurrentGroup.Device.McDevice.Daq != null)
                    {
                        this.mCurrentGroup.Device.McDevice.Daq.DAQEventListChanged -= new EventHandler(this.DAQEventsChanged);
                    }
                    this.mCurrentGroup.RefreshRequired -= new VMeasurementGroup.RefreshRequiredHandler(this.CurrentGroup_RefreshRequired);
                    this.mCurrentGroup = null;
                }

                if (this.mSysVarPollingTimer != null)
                {
                    this.mSysVarPollingTimer.Elapsed -= new EventHandler(this.mSysVarPollingTimer_Elapsed);
                    // The timer is disposed here, not only stopped.
                    this.mSysVarPollingTimer.Dispose();
                    this.mSysVarPollingTimer = null;
                }

                // mApplication is assigned in the constructor, so the overload handler is removed
                // here without a null test.
                mApplication.Measurement.OverloadChanged -= new EventHandler<IMeasurement.OverloadEventArgs>(this.Measurement_OverloadChanged);
                mApplication = null;

                // Disposing the container frees the designer components created with it: the
                // binding source and the image collection.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Signals that measurement has been initialized so overload state can be reset.
        /// </summary>
        public void MeasurementInit()
        {
            // Only the flag is reset. The polling timer follows on the next UpdateTimer call, for
            // example after a device state or overload change.
            this.mOverload = false;
        }

        /// <summary>
        /// Signals that measurement has been stopped so overload state can be reset.
        /// </summary>
        public void MeasurementStop()
        {
            // As in MeasurementInit, only the flag is reset and the timer is left as it is until
            // UpdateTimer runs again.
            this.mOverload = false;
        }



        /// <summary>
        /// Gets SignalView.
        /// </summary>
        /// <value>The SignalView.</value>
        public GridView SignalView
        {
            get { return this.mSignalView; }
        }
        /// <summary>
        /// Gets ColName.
        /// </summary>
        /// <value>The ColName.</value>
        public GridColumn ColName
        {
            get { return this.mColName; }
        }
        /// <summary>
        /// Gets ColAutoRead.
        /// </summary>
        /// <value>The ColAutoRead.</value>
        public GridColumn ColAutoRead
        {
            get { return this.mColAutoRead; }
        }
        /// <summary>
        /// Gets ColMeasurementMethod.
        /// </summary>
        /// <value>The ColMeasurementMethod.</value>
        public GridColumn ColMeasurementMethod
        {
            get { return this.mColMeasurementMethod; }
        }
        /// <summary>
        /// Gets ColMeasurementCycle.
        /// </summary>
        /// <value>The ColMeasurementCycle.</value>
        public GridColumn ColMeasurementCycle
        {
            get { return this.mColMeasurementCycle; }
        }
        /// <summary>
        /// Gets ColComment.
        /// </summary>
        /// <value>The ColComment.</value>
        public GridColumn ColComment
        {
            get { return this.mColComment; }
        }
        /// <summary>
        /// Gets ColSignalGroupName.
        /// </summary>
        /// <value>The ColSignalGroupName.</value>
        public GridColumn ColSignalGroupName
        {
            get { return this.mColSignalGroupName; }
        }
        /// <summary>
        /// Gets ColAddress.
        /// </summary>
        /// <value>The ColAddress.</value>
        public GridColumn ColAddress
        {
            get { return this.mColAddress; }
        }
        /// <summary>
        /// Gets ColEnabled.
        /// </summary>
        /// <value>The ColEnabled.</value>
        public GridColumn ColEnabled
        {
            get { return this.mColEnabled; }
        }

        /// <summary>
        /// Gets ColValue.
        /// </summary>
        /// <value>The ColValue.</value>
        public GridColumn ColValue
        {
            get { return this.mColValue; }
        }

        /// <summary>
        /// Gets MeasurementMethodPollingItem.
        /// </summary>
        /// <value>The MeasurementMethodPollingItem.</value>
        public static VMeasurementMethodItem MeasurementMethodPollingItem
        {
            // Returns the shared static item, which is null until the first VSignalGridControl has
            // been constructed. The same holds for the other three method items.
            get { return mMeasurementMethodPollingItem; }
        }

        /// <summary>
        /// Gets MeasurementMethodDAQItem.
        /// </summary>
        /// <value>The MeasurementMethodDAQItem.</value>
        public static VMeasurementMethodItem MeasurementMethodDAQItem
        {
            get { return mMeasurementMethodDAQItem; }
        }

        /// <summary>
        /// Gets MeasurementMethodOnConnectItem.
        /// </summary>
        /// <value>The MeasurementMethodOnConnectItem.</value>
        public static VMeasurementMethodItem MeasurementMethodOnConnectItem
        {
            get { return mMeasurementMethodOnConnectItem; }
        }

        /// <summary>
        /// Gets MeasurementMethodCyclicItem.
        /// </summary>
        /// <value>The MeasurementMethodCyclicItem.</value>
        public static VMeasurementMethodItem MeasurementMethodCyclicItem
        {
            get { return mMeasurementMethodCyclicItem; }
        }

        /// <summary>
        /// Gets HexadicimalNumberDisplay.
        /// </summary>
        /// <value>The HexadicimalNumberDisplay.</value>
        public static bool HexadicimalNumberDisplay
        {
            // Holds the value read in the latest constructor or GlobalOptionsChanged call. Because
            // it is static, every grid instance reports the same value.
            get { return mHexadicimalNumberDisplay; }
        }

        /// <summary>
        /// Toggles the visibility of the find panel (Find toolbar) on the signal grid.
        /// </summary>
        public void ToggleFindPanel()
        {
            // The choice depends on the view's current find panel state, so a panel closed with
            // its own close button is shown again on the next call.
            if (this.mSignalView.IsFindPanelVisible)
            {
                this.mSignalView.HideFindPanel();
            }
            else
            {
                this.mSignalView.ShowFindPanel();
            }
        }

        /// <summary>
        /// Toggles the filter condition on the column which displays the visibility of parameter signals.
        /// </summary>
        /// <param name="showConfiguredOnly">True if only measurement parameters shall be displayed, false if all parameters shall be displayed.</param>
        public void ToggleConfiguredSignalsFilter(bool showConfiguredOnly)
        {
            // Unlike SetConfiguredParametersVisibility, this applies the filter right away instead
            // of only storing the flag.
            this.mShowConfiguredParametersOnly = showConfiguredOnly;

            this.ApplyVisibilityFilter();
        }

        private void ApplyVisibilityFilter()
        {
            // With the flag set, the Enabled column is filtered on the value true, so only rows
            // whose Enabled box is checked remain. Otherwise an empty ColumnFilterInfo removes the
            // filter. It is called from here and from the grid's Load handler.
            if (this.mShowConfiguredParametersOnly)
            {
                mColEnabled.FilterInfo = new ColumnFilterInfo(mColEnabled, this.mShowConfiguredParametersOnly);
            }
            else
            {
                mColEnabled.FilterInfo = new ColumnFilterInfo();
            }
        }
        #endregion

        #region Internal Methods and Operators

        internal void SetConfiguredParametersVisibility(bool showConfiguredOnly)
        {
            // Stores the flag and notifies listeners, but does not touch the grid filter. The
            // filter follows when ApplyVisibilityFilter runs on grid load or through
            // ToggleConfiguredSignalsFilter.
            this.mShowConfiguredParametersOnly = showConfiguredOnly;

            if (this.OnConfiguredParametersVisibilityChanged != null)
            {
                this.OnConfiguredParametersVisibilityChanged(this, this.mShowConfiguredParametersOnly);
            }
        }



        #endregion

        #region Private Methods and Operators

        /// <summary>Handles the ColumnFilterChanged event of the mSignalView control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mSignalView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Reports the Enabled column filter to listeners. A filter with a value passes that
            // value, cast to bool. If there is no filter info or no value, false is reported. The
            // event fires for a filter change on any column, and it always reports the Enabled
            // column's state. Example: while ApplyVisibilityFilter has set the true filter,
            // listeners receive true.
            if (this.OnConfiguredParametersVisibilityChanged != null && this.mColEnabled.FilterInfo != null && this.mColEnabled.FilterInfo.Value != null)
            {
                bool showConfiguredOnly = (bool) this.mColEnabled.FilterInfo.Value;
                this.OnConfiguredParametersVisibilityChanged(this, showConfiguredOnly);
            }
            else if (this.OnConfiguredParametersVisibilityChanged != null)
            {
                this.OnConfiguredParametersVisibilityChanged(this, false);
            }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh()
        {
            // LayoutChanged makes the view recalculate and repaint, so RowCellStyle,
            // CustomRowCellEdit and CustomDrawCell run again against the current group and device
            // state. DAQ event, Active and device state changes all redraw through this method.
            base.Refresh();
            this.mSignalView.LayoutChanged();
        }

        /// <summary>
        /// Adjusts the column width to fit the content.
        /// </summary>
        public void BestFitAll()
        {
            // Only the rows currently laid out are counted, so best fit measures what is on
            // screen. Example: with 30 rows visible out of 2000, column widths come from those 30
            // rows. If the view info is not a GridViewInfo, nothing changes.
            GridViewInfo info = this.mSignalView.GetViewInfo() as GridViewInfo;
            if (info != null)
            {
                this.mSignalView.BestFitMaxRowCount = info.RowsInfo.Count;
                this.mSignalView.BestFitColumns();
            }
        }

        /// <summary>
        /// "BeginUpdate" is triggered from this event in order to avoid sending multiple update 
        /// information to different devices (XCP configurator window is the owner of the sent
        /// messages, but free project windows is the owner of this couple of messages.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiSelectEditService_MultiSelectValueChangedBegin(object sender, EventArgs e)
        {
            // Runs before a value change spreads over the selected rows. BeginUpdate here must be
            // matched by EndUpdate in the End handler. Nothing happens while no group is set.
            if (this.mCurrentGroup != null)
            {
                this.mCurrentGroup.BeginUpdate();

                // The definition batch and the wait cursor are used only for the Enabled column.
                // StopDefinitionBatch in the End handler ends the batch.
                if (this.mSignalView.FocusedColumn == this.mColEnabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // this feature sends many messages, each for modified signal
                    VSysVarManager.Instance.Manager.StartDefinitionBatch();
                }
            }
        }

        /// <summary>
        /// "EndUpdate" is triggered from this event in order to avoid sending multiple update 
        /// information to different devices (XCP configurator window is the owner of the sent
        /// messages, but free project windows is the owner of this couple of messages.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiSelectEditService_MultiSelectValueChangedEnd(object sender, EventArgs e)
        {
            // Mirrors the Begin handler. EndUpdate closes the update opened there.
            if (this.mCurrentGroup != null)
            {
                this.mCurrentGroup.EndUpdate();

                // The batch is stopped and the cursor reset only if the Enabled column is still
                // focused. Both handlers must therefore see the same focused column for the start
                // and stop calls to pair up.
                if (this.mSignalView.FocusedColumn == this.mColEnabled)
                {
                    // now can free project window be updated
                    VSysVarManager.Instance.Manager.StopDefinitionBatch();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Chooses the editor that opens in a cell, separately from the display editor. For the
        /// cycle column in DAQ mode, a new combo box lists the names of the DAQ events whose ids
        /// the presenter offers, skipping ids for which GetDAQEvent returns null. Other read modes
        /// get a plain text editor.
        /// </summary>
        private void mSignalView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.mColMeasurementCycle)
            {
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;

                if (signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.DAQ)
                {
                    // display selectable DAQ event names in combo box
                    RepositoryItemComboBox comboBox = new RepositoryItemComboBox();
                    comboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    comboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);

                    VDaqEvent eventItem;
                    // fill combo box with fixed event names
                    foreach (ushort daqEventNumber in signalPresenter.DaqEventIdList)
                    {
                        uint daqEventId = daqEventNumber; // get rid of compiler warning
                        eventItem = signalPresenter.GetDAQEvent(daqEventId);
                        // get the DAQ event
                        if (eventItem != null)
                        {
                            comboBox.Items.Add(eventItem.Name);
                        }
                    }
                    e.RepositoryItem = comboBox;
                }
                else
                {
                    e.RepositoryItem = new RepositoryItemTextEdit();
                }
            }
            else if (e.Column == this.mColMeasurementMethod)
            {
                // display selectable measurement methods in combo box
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;

                // A new combo box is built for each opened method cell. With multisampling only
                // DAQ is offered. Otherwise Polling and OnConnect are always listed, with DAQ and
                // Cyclic between them when DAQ is allowed. Example: DAQ not allowed gives Polling,
                // OnConnect.
                RepositoryItemComboBox comboBox = new RepositoryItemComboBox();
                comboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                comboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);

                if (signalPresenter.IsMultisamplingUsed())
                {
                    comboBox.Items.Add(mMeasurementMethodDAQItem);
                }
                else
                {
                    comboBox.Items.Add(mMeasurementMethodPollingItem);
                    if (signalPresenter.IsDAQAllowed())
                    {
                        comboBox.Items.Add(mMeasurementMethodDAQItem);
                        comboBox.Items.Add(mMeasurementMethodCyclicItem);
                    }
                    comboBox.Items.Add(mMeasurementMethodOnConnectItem);
                }
                e.RepositoryItem = comboBox;
            }
            else if (e.Column == this.mColValue)
            {
                // No editor is assigned for the value column here. The shared mComboBoxSysVarValue
                // is cleared and refilled with the texts of this signal's value table in table
                // order, and mSignalView_CustomRowCellEdit assigns that combo box to such rows.
                // Rows without a value table leave it untouched.
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;
                VSignalInstance signalInstance = signalPresenter.GetSignalInstance();

                if (signalInstance.SysVar.SysVarValueTable != null)
                {
                    this.mComboBoxSysVarValue.Items.Clear();
                    this.mComboBoxSysVarValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    this.mComboBoxSysVarValue.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                    foreach (KeyValuePair<long, string> valueAndString in signalInstance.SysVar.SysVarValueTable)
                    {
                        this.mComboBoxSysVarValue.Items.Add(valueAndString.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CustomRowCellEdit event of the mSignalView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs"/> instance containing the event data.</param>
        private void mSignalView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Chooses display editors. Each column branch returns, so later column tests are
            // skipped, and columns not handled here keep their designer editor.
            if (e.Column == this.mColMeasurementCycle)
            {
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;

                if (signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.DAQ)
                {
                    e.RepositoryItem = new RepositoryItemComboBox();

                    // In DAQ mode the cycle cell shows an empty combo box. Its enabled state
                    // depends on the group and device. In an inactive group it is enabled only
                    // when the signal is enabled and no measurement is starting. In an active
                    // group with a connected device it is disabled. Otherwise it follows the
                    // signal's Enabled flag. Example: an active group, a disconnected device and
                    // an enabled signal give an enabled box.
                    if (mCurrentGroup != null && !mCurrentGroup.Active)
                    {
                        if (!signalPresenter.Enabled || VXcpConfigurator.IsMeasurementStarting)
                        {
                            e.RepositoryItem.Enabled = false;
                        }
                        else
                        {
                            e.RepositoryItem.Enabled = true;
                        }
                    }
                    else if (mCurrentGroup != null && mCurrentGroup.Device.State == VDevice.DeviceState.Connected)
                    {
                        e.RepositoryItem.Enabled = false;
                    }
                    else
                    {
                        if (!signalPresenter.Enabled)
                        {
                            e.RepositoryItem.Enabled = false;
                        }
                        else
                        {
                            e.RepositoryItem.Enabled = true;
                        }
                    }
                }
                else
                {
                    e.RepositoryItem = new RepositoryItemTextEdit();
                }
                return;
            }
            if (e.Column == this.mColValue)
            {
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;

                // Disabled signals keep the column's own editor. Enabled ones show the shared
                // value combo box when the sysvar has a value table, and otherwise the button
                // editor with the upload button.
                if (!signalPresenter.Enabled) return;

                VSignalInstance signalInstance = signalPresenter.GetSignalInstance();
                if (signalInstance.SysVar.SysVarValueTable != null)
                {
                    e.RepositoryItem = this.mComboBoxSysVarValue;
                }
                else
                {
                    e.RepositoryItem = this.mSysVarUploadBtn;
                }

                return;
            }
            if (e.Column == this.mColName)
            {
                VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
                if (signalPresenter == null) return;
                // The name cell becomes an image combo box with one item, so it shows the image at
                // the presenter's ImageIndex in mSignalImageList next to the name.
                RepositoryItemImageComboBox unit = new RepositoryItemImageComboBox();
                unit.SmallImages = mSignalImageList;
                unit.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(signalPresenter.Name, signalPresenter.ImageIndex));
                e.RepositoryItem = unit;
            }
        }

        /// <summary>
        /// Decides whether an editor may open in the focused cell. There are two sets of rules.
        /// While a measurement is starting, editing is limited to runtime-configured signals of an
        /// active group and to what the device state allows. Otherwise only enabled signals can be
        /// edited, and the Enabled column always can.
        /// </summary>
        private void mSignalView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VSignalPresenter signalPresenter = GetSignalPresenter(this.mSignalView.FocusedRowHandle);
            if (signalPresenter == null) return;

            if(VXcpConfigurator.IsMeasurementStarting)
            {
                // While starting, an inactive group or a signal not configured for runtime blocks
                // editing in every column.
                if(mCurrentGroup != null && !mCurrentGroup.Active)
                {
                    e.Cancel = true;
                }
                else if (!signalPresenter.RuntimeConfigured)
                {
                    e.Cancel = true;
                }
                else if (this.mSignalView.FocusedColumn == this.mColAutoRead)
                {
                    // AutoRead stays editable for Polling, and for DAQ or Cyclic only with a
                    // disconnected device. Other cases with a device that is not disconnected are
                    // cancelled. The remaining cases, such as no group, keep e.Cancel as it was
                    // passed in.
                    if(signalPresenter.MeasurementMethod == MeasurementMethodPollingItem)
                    {
                        e.Cancel = false;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodDAQItem &&
                            mCurrentGroup != null &&
                            mCurrentGroup.Device.State == VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = false;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodCyclicItem &&
                            mCurrentGroup != null &&
                            mCurrentGroup.Device.State == VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = false;
                    }
                    else if (mCurrentGroup != null && mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = true;
                    }
                }
                else if (this.mSignalView.FocusedColumn == this.mColMeasurementMethod)
                {
                    // The measurement method can change only while the device is disconnected.
                    // Having no group also cancels.
                    if (mCurrentGroup != null && mCurrentGroup.Device.State == VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (this.mSignalView.FocusedColumn == this.mColMeasurementCycle)
                {
                    // The cycle opens for Polling, or for DAQ or Cyclic with a disconnected
                    // device. Everything else is cancelled. Example: a DAQ signal on a connected
                    // device cannot change its cycle while starting.
                    if (signalPresenter.MeasurementMethod == MeasurementMethodPollingItem)
                    {
                        e.Cancel = false;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodDAQItem &&
                            mCurrentGroup != null &&
                            mCurrentGroup.Device.State == VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = false;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodCyclicItem &&
                            mCurrentGroup != null &&
                            mCurrentGroup.Device.State == VDevice.DeviceState.Disconnected)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if(this.mSignalView.FocusedColumn == this.mColValue)
                {
                    // The value cell opens unless the signal is enabled and the device is not
                    // connected. For a connected device the shared editors' text style is set
                    // before opening: read-only signals and Array, Curve, Map, String and
                    // ValueBlock types get no text input, and all others get standard input. Both
                    // editors are shared, so this style applies to every cell that uses them until
                    // the next editor opens.
                    e.Cancel = false;
                    if (signalPresenter.Enabled)
                    {
                        if (mCurrentGroup != null && mCurrentGroup.Device.State != VDevice.DeviceState.Connected)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            VSignalInstance signalInstance = signalPresenter.GetSignalInstance();
                            VSysVar sysVar = signalInstance.SysVar;
                            if(!sysVar.Signal.WriteMode)
                            {
                                this.mSysVarUploadBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                                this.mComboBoxSysVarValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                            }
                            else if(sysVar.SysVarDataType.DataType == SVDataType.Array ||
                                    sysVar.SysVarDataType.DataType == SVDataType.Curve ||
                                    sysVar.SysVarDataType.DataType == SVDataType.Map ||
                                    sysVar.SysVarDataType.DataType == SVDataType.String ||
                                    sysVar.SysVarDataType.DataType == SVDataType.ValueBlock)
                            { // download is disabled until table support will be implemented
                                this.mSysVarUploadBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                                this.mComboBoxSysVarValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                            }
                            else
                            {
                                this.mSysVarUploadBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                                this.mComboBoxSysVarValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                            }
                        }
                    }
                }
                else
                {
                    // While starting, any other column, including Enabled and Name, is locked.
                    e.Cancel = true;
                }
            }
            else
            {
                // Outside measurement start, a disabled signal can only have its Enabled box
                // changed. The cycle opens only for DAQ and Cyclic. Value never opens, and other
                // columns keep e.Cancel as passed in.
                if (!signalPresenter.Enabled && 
                    this.mSignalView.FocusedColumn != this.mColEnabled)
                {
                    e.Cancel = true;
                }
                else if (this.mSignalView.FocusedColumn == this.mColMeasurementCycle)
                {
                    if (signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.OnConnect ||
                        signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.Polling)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
                else if (this.mSignalView.FocusedColumn == this.mColValue)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Grays cell text so the cells that ShowingEditor locks look locked.
        /// </summary>
        private void mSignalView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            VSignalPresenter signalPresenter = GetSignalPresenter(e.RowHandle);
            if (signalPresenter == null) return;

            // While starting, every cell of an inactive group or of a signal not configured for
            // runtime is gray. AutoRead and cycle turn gray for DAQ or Cyclic on a device that is
            // not disconnected. The method turns gray on any device that is not disconnected.
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                if (mCurrentGroup != null && !mCurrentGroup.Active)
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
                else if (!signalPresenter.RuntimeConfigured)
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
                else if (e.Column == this.mColAutoRead)
                {
                    if (signalPresenter.MeasurementMethod == MeasurementMethodDAQItem &&
                        mCurrentGroup != null &&
                        mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodCyclicItem &&
                        mCurrentGroup != null &&
                        mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                }
                else if (e.Column == this.mColMeasurementMethod)
                {
                    if (mCurrentGroup != null && mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                }
                else if(e.Column == this.mColMeasurementCycle)
                {
                    if (signalPresenter.MeasurementMethod == MeasurementMethodDAQItem &&
                        mCurrentGroup != null &&
                        mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                    else if (signalPresenter.MeasurementMethod == MeasurementMethodCyclicItem &&
                        mCurrentGroup != null &&
                        mCurrentGroup.Device.State != VDevice.DeviceState.Disconnected)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                }
            }
            else
            {
                // Outside measurement start, a disabled signal is gray in every column except
                // Enabled.
                if (!signalPresenter.Enabled &&
                    e.Column != this.mColEnabled)
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }

            // Applied after the rules above in both cases. The Value text of an enabled signal
            // turns gray when the signal is not writable or when its type is Array, Curve, Map,
            // String or ValueBlock.
            if (e.Column == this.mColValue && 
                signalPresenter.Enabled)
            {
                VSignalInstance signalInstance = signalPresenter.GetSignalInstance();
                VSysVar sysVar = signalInstance.SysVar;
                if (!sysVar.Signal.WriteMode)
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
                else if (sysVar.SysVarDataType.DataType == SVDataType.Array ||
                        sysVar.SysVarDataType.DataType == SVDataType.Curve ||
                        sysVar.SysVarDataType.DataType == SVDataType.Map ||
                        sysVar.SysVarDataType.DataType == SVDataType.String ||
                        sysVar.SysVarDataType.DataType == SVDataType.ValueBlock)
                { // download is disabled until table support will be implemented
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the chosen item by closing the editor. It is used by the shared combo boxes
            // and by each combo box built in CustomRowCellEditForEditing.
            this.mSignalView.CloseEditor();
        }

        private void mCheckEditAutoRead_CheckedChanged(object sender, EventArgs e)
        {
            // Closing the editor on every toggle commits the value at once, so CellValueChanged
            // reaches the multi-select service while the cell is still focused.
            this.mSignalView.CloseEditor();
        }

        private void mCheckEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.mSignalView.CloseEditor();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Passes the given group and signal presenter list to the grid and updates the 
        /// grid events and the grid color.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="signalPresenterList">The signal presenter list.</param>
        public void DataChanged(VMeasurementGroup group,
                                VSignalPresenterList signalPresenterList)
        {
            // The data source is updated first so that mCurrentGroup is set. UpdateTimer and
            // UpdateButtonStyles then read the device state of the new group.
            this.UpdateDataSource(group, signalPresenterList);
            this.UpdateTimer();
            this.UpdateButtonStyles();
        }

        #endregion

        #region Private Methods and Operators

        private void UpdateDataSource(VMeasurementGroup group,
                                      VSignalPresenterList signalPresenterList)
        {
            // The previous group's handlers are removed before the field is replaced. Otherwise
            // the old group and device would keep refreshing this grid.
            if(this.mCurrentGroup != null)
            {
                this.mCurrentGroup.Device.DeviceStateChanged -= new VDevice.DeviceStateChangedHandler(this.CurrentDevice_DeviceStateChanged);
                this.mCurrentGroup.ActiveChanged -= new VMeasurementGroup.ActiveChangedHandler(this.mCurrentGroup_ActiveChanged);
                if(this.mCurrentGroup.Device.McDevice.Daq != null)
                {
                    this.mCurrentGroup.Device.McDevice.Daq.DAQEventListChanged -= new EventHandler(this.DAQEventsChanged);
                }
                this.mCurrentGroup.RefreshRequired -= new VMeasurementGroup.RefreshRequiredHandler(this.CurrentGroup_RefreshRequired);
            }
            this.mCurrentGroup = group;
            if(this.mCurrentGroup != null)
            {
                this.mCurrentGroup.Device.DeviceStateChanged += new VDevice.DeviceStateChangedHandler(this.CurrentDevice_DeviceStateChanged);
                this.mCurrentGroup.ActiveChanged += new VMeasurementGroup.ActiveChangedHandler(this.mCurrentGroup_ActiveChanged);
                if (this.mCurrentGroup.Device.McDevice.Daq != null)
                {
                    this.mCurrentGroup.Device.McDevice.Daq.DAQEventListChanged += new EventHandler(this.DAQEventsChanged);
                }
                this.mCurrentGroup.RefreshRequired += new VMeasurementGroup.RefreshRequiredHandler(this.CurrentGroup_RefreshRequired);
            }

            // The old list is read from DataSource before it is replaced, because only through it
            // can its presenters and its StatisticsChanged handler be detached.
            VSignalPresenterList signalList = this.mGridControl.DataSource as VSignalPresenterList;
            if (signalList != null)
            {
                foreach (VSignalPresenter presenter in signalList)
                {
                    presenter.RefreshRequired -= new VSignalPresenter.RefreshRequiredHandler(this.SignalPresenter_RefreshRequired);
                }
            }

            // Each new presenter's RefreshRequired makes the view reload its data.
            foreach (VSignalPresenter presenter in signalPresenterList)
            {
                presenter.RefreshRequired += new VSignalPresenter.RefreshRequiredHandler(SignalPresenter_RefreshRequired);
            }

            // GetSignalPresenter later casts the view's DataSource to VSignalPresenterList, so the
            // list itself is bound here.
            this.mGridControl.DataSource = signalPresenterList;

            if (signalList != null)
            {
                signalList.StatisticsChanged -= new VSignalPresenterList.StatisticsChangedHandler(this.VSignalPresenterList_StatisticsChanged);
            }
            
            // The label is filled right away, so it matches the new list before its first
            // StatisticsChanged event.
            if (signalPresenterList != null)
            {
                signalPresenterList.StatisticsChanged += new VSignalPresenterList.StatisticsChangedHandler(this.VSignalPresenterList_StatisticsChanged);
                this.UpdateStatistics(signalPresenterList);
            }
        }

        private void VSignalPresenterList_StatisticsChanged()
        {
            // The handler receives no arguments, so the current list is read back from the data
            // source.
            VSignalPresenterList signalPresenterList = this.mGridControl.DataSource as VSignalPresenterList;
            if (signalPresenterList != null)
            {
                this.UpdateStatistics(signalPresenterList);
            }
        }

        private void UpdateStatistics(VSignalPresenterList signalPresenterList)
        {
            if (signalPresenterList != null)
            {
                // Resources.StrStatistics gets the configured count, the total count and the
                // auto-read count as arguments 0, 1 and 2. Example: 12 configured signals out of
                // 40, with 5 auto-read, pass "12", "40" and "5".
                string strStatistics = string.Format(Resources.StrStatistics,
                                                     signalPresenterList.ConfiguredCount.ToString(),
                                                     signalPresenterList.Count.ToString(),
                                                     signalPresenterList.AutoReadCount.ToString());

                this.mStatisticsLabel.Text = strStatistics;
                this.mStatisticsLabel.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// A changed DAQ event list affects the cycle column, so the grid is redrawn.
        /// </summary>
        private void DAQEventsChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// The Active flag drives most locking and graying rules, so the grid is redrawn.
        /// </summary>
        private void mCurrentGroup_ActiveChanged(VMeasurementGroup group)
        {
            this.Refresh();
        }

        /// <summary>
        /// The device state drives buttons, polling and cell states. Buttons and timer are updated
        /// before Refresh so the repaint already sees the new state.
        /// </summary>
        private void CurrentDevice_DeviceStateChanged(VDevice device)
        {
            this.UpdateButtonStyles();
            this.UpdateTimer();
            this.Refresh();
        }

        private void UpdateTimer()
        {
            // Polling runs only when all four conditions hold: a group is set, there is no
            // overload, the device is connected and the Value column is visible. Example: hiding
            // the Value column stops polling on the next call, for instance from
            // ColumnPositionChanged.
            if (this.mCurrentGroup != null &&
                !this.mOverload &&
                this.mCurrentGroup.Device.State == VDevice.DeviceState.Connected &&
                this.mColValue.Visible)
            {
                this.mSysVarPollingTimer.Start();
            }
            else
            {
                this.mSysVarPollingTimer.Stop();
            }
        }

        private void UpdateButtonStyles()
        {
            // For an inactive group the buttons are disabled while a measurement is starting, and
            // otherwise left as they were. A connected device enables them, and any other state,
            // including no group, disables them. The combo box button at index 1 is the one that
            // triggers the upload.
            if (this.mCurrentGroup != null &&
                !this.mCurrentGroup.Active)
            {
                if (VXcpConfigurator.IsMeasurementStarting)
                {
                    this.mSysVarUploadBtn.Buttons[0].Enabled = false;
                    this.mComboBoxSysVarValue.Buttons[0].Enabled = false;
                    this.mComboBoxSysVarValue.Buttons[1].Enabled = false;
                }
            }
            else if (this.mCurrentGroup != null && 
                    this.mCurrentGroup.Device.State == VDevice.DeviceState.Connected)
            {
                this.mSysVarUploadBtn.Buttons[0].Enabled = true;
                this.mComboBoxSysVarValue.Buttons[0].Enabled = true;
                this.mComboBoxSysVarValue.Buttons[1].Enabled = true;
            }
            else
            {
                this.mSysVarUploadBtn.Buttons[0].Enabled = false;
                this.mComboBoxSysVarValue.Buttons[0].Enabled = false;
                this.mComboBoxSysVarValue.Buttons[1].Enabled = false;
            }
        }

        #endregion

        #region Internal Methods and Operators

        /// <summary>
        /// Acts only when the removed device belongs to the current group.
        /// </summary>
        public void DeviceRemoved(VDevice device)
        {
            if (this.mCurrentGroup != null &&
                this.mCurrentGroup.Device == device)
            {
                // The presenters are detached and the list object itself is cleared, so any other
                // holder of the list also sees it empty. Then the grid is unbound.
                VSignalPresenterList signalList = this.mGridControl.DataSource as VSignalPresenterList;
                if (signalList != null)
                {
                    foreach (VSignalPresenter presenter in signalList)
                    {
                        presenter.RefreshRequired -= new VSignalPresenter.RefreshRequiredHandler(this.SignalPresenter_RefreshRequired);
                    }
                    signalList.Clear();
                }
                this.mGridControl.DataSource = null;
            }
        }

        #endregion

        #region Private Methods and Operators

        /// <summary>
        /// RefreshData reloads the cell values from the presenters. Unlike Refresh, it does not
        /// force a new layout.
        /// </summary>
        private void SignalPresenter_RefreshRequired()
        {
            this.mSignalView.RefreshData();
        }

        private void CurrentGroup_RefreshRequired(VMeasurementGroup group)
        {
            this.mSignalView.RefreshData();
        }

        /// <summary>
        /// Converts a view row handle, which follows sorting and filtering, into an index in the
        /// bound list. It returns null when no list is bound or when the handle maps to no data
        /// row. Every handler calls it and stops on null.
        /// </summary>
        private VSignalPresenter GetSignalPresenter(int rowHandle)
        {
            VSignalPresenterList signalList = this.mSignalView.DataSource as VSignalPresenterList;
            if (signalList == null) return null;

            // A negative index means the handle has no data row behind it.
            int row = this.mSignalView.GetDataSourceRowIndex(rowHandle);
            if (row < 0) return null;

            return signalList[row];
        }

        #endregion

        #region Internal Methods and Operators

        private void mSignalView_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C and Ctrl+Insert copy the sysvar names of all selected rows, joined by CRLF.
            // Example: rows named A and B give "A" CRLF "B". If no name is collected, the key is
            // not marked handled.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert)
                {
                    string clipBoardText = string.Empty;
                    int[] selectedRowHandles = this.mSignalView.GetSelectedRows();
                    foreach (int selectedRowHandle in selectedRowHandles)
                    {
                        VSignalPresenter signalPresenter = this.GetSignalPresenter(selectedRowHandle);
                        if (signalPresenter != null)
                        {
                            // The separator goes before every name except the first, so the text
                            // has no trailing line break.
                            if (clipBoardText != string.Empty)
                            {
                                clipBoardText += "\r\n";
                            }
                            clipBoardText += signalPresenter.GetSysVarName();
                        }
                    }
                    if (clipBoardText != string.Empty)
                    {
                        System.Windows.Forms.Clipboard.SetDataObject(clipBoardText);
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion

        #region Drag'n'drop support

        /// <summary>
        /// Remember mouse position on left button press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSignalView_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so a press outside a data row or with another button cannot
            // start a drag from an old position. Only left presses inside a row and not on the row
            // indicator are stored.
            this.mDownHitInfo = null;
            GridView view = sender as GridView;
            if (view == null) return;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (e.Button == MouseButtons.Left &&
                hitInfo.InRow &&
                hitInfo.HitTest != GridHitTest.RowIndicator)
            {
                this.mDownHitInfo = hitInfo;
            }

            // Mouse event sizing and dragging
            this.mGeneralService.MouseDown(e);

            // Mouse event for multiple edit
            this.mMultiSelectEditService.MouseDown(e);
        }

        /// <summary>
        /// Give the signal to an external change service to update view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSignalView_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends any possible drag.
            this.mDownHitInfo = null;

            // Mouse event for multiple edit
            this.mMultiSelectEditService.MouseUp(e);
        }

        /// <summary>
        /// Starts dragging the selected signals once the mouse has left the drag rectangle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSignalView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            // A drag starts when the left button moves outside a rectangle of
            // SystemInformation.DragSize centred on the press point. Example: a press at (100,50)
            // with a 4 by 4 drag size gives a rectangle covering x 98 to 101 and y 48 to 51, so a
            // move to (102,50) starts the drag.
            if (e.Button == MouseButtons.Left && this.mDownHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(mDownHitInfo.HitPoint.X - dragSize.Width / 2,
                                                            this.mDownHitInfo.HitPoint.Y - dragSize.Height / 2),
                                                            dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // All selected rows are dragged, not only the pressed one. Each becomes a
                    // symbol item in an exchange data list, which is handed to DragDataList and
                    // disposed afterwards.
                    List<SymbolSelectionItem> selectedItems = new List<SymbolSelectionItem>();
                    int[] rowHandles = this.mSignalView.GetSelectedRows();
                    foreach (int rowHandle in rowHandles)
                    {
                        VSignalPresenter signalPresenter = this.GetSignalPresenter(rowHandle);
                        if (signalPresenter != null)
                        {
                            selectedItems.Add(CreateSymbolSelectionItem(signalPresenter));
                        }
                    }

                    IExchangeDataList exchangeDataArray = DataExchangeFactory.CreateExchangeDataList();

                    foreach (SymbolSelectionItem item in selectedItems)
                    {
                        exchangeDataArray.AddSymbolicData(item, null);
                    }
                    JaldaNex.DataExchange.DragAndDrop.DragDataList(exchangeDataArray);
                    exchangeDataArray.Dispose();

                    // Clearing the hit info stops a second drag from the same press. The
                    // DevExpress mouse event is marked handled so the grid skips its own handling
                    // of this move.
                    this.mDownHitInfo = null;
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Builds a drag item for one presenter. It is a bus variable for all bus types, its ID and
        /// VariableType are chosen from the sysvar data type by the switch, and the sysvar name is
        /// spread over the name fields below.
        /// </summary>
        private SymbolSelectionItem CreateSymbolSelectionItem(VSignalPresenter signalPresenter)
        {
            SymbolSelectionItem ssi = new SymbolSelectionItem();
            ssi.ItemType = SymbolItemType.BusVariable;
            ssi.BusType = JaldaNex.BusType.All;

            // Unknown gets ID 0 with Integer. Types not listed fall to the default branch.
            SVDataType dataType = signalPresenter.GetSignalInstance().SysVar.SysVarDataType.DataType;
            switch (dataType)
            {
                case SVDataType.Unknown:
                    {
                        ssi.ID = 0;
                        ssi.VariableType = SymbolVariableType.Integer;
                        break;
                    }
                case SVDataType.Float:
                    {
                        ssi.ID = 1;
                        ssi.VariableType = SymbolVariableType.Float;
                        break;
                    }
                case SVDataType.Int:
                    {
                        ssi.ID = 2;
                        ssi.VariableType = SymbolVariableType.Char;
                        break;
                    }
                case SVDataType.Double:
                    {
                        ssi.ID = 3;
                        ssi.VariableType = SymbolVariableType.Double;
                        break;
                    }
                case SVDataType.String:          // 8 bit string; 
                    {
                        ssi.ID = 4;
                        ssi.VariableType = SymbolVariableType.PCharArray;
                        break;
                    }
                case SVDataType.Curve:
                    {
                        ssi.ID = 5;
                        ssi.VariableType = SymbolVariableType.UCharArray;
                        break;
                    }
                case SVDataType.ValueBlock:
                    {
                        ssi.ID = 7;
                        ssi.VariableType = SymbolVariableType.LongArray;
                        break;
                    }
                case SVDataType.UInt:
                    {
                        ssi.ID = 6;
                        ssi.VariableType = SymbolVariableType.ByteArray;
                        break;
                    }
                case SVDataType.Array:
                    {
                        ssi.ID = 98;
                        ssi.VariableType = SymbolVariableType.Undefined;
                        break;
                    }
                case SVDataType.Map:
                    {
                        ssi.ID = 99;
                        ssi.VariableType = SymbolVariableType.Signal;
                        break;
                    }
                // Types not listed above get ID 0 and keep the VariableType the new
                // SymbolSelectionItem starts with.
                default:
                    {
                        ssi.ID = 0;
                        break;
                    }
            }

            string longSysVar = signalPresenter.GetSysVarName();

            // The name is cut into pieces of up to 255 characters, in the order DatabaseName,
            // NodeName, MessageName, SignalName, NetworkName. Example with 600 characters:
            // DatabaseName takes characters 0 to 254, NodeName 255 to 509, and MessageName the
            // last 90. SignalName and NetworkName stay empty.
            ssi.DatabaseName = ssi.MessageName = ssi.NodeName = ssi.NetworkName = ssi.SignalName = string.Empty;
            // Database name is restricted to 255 characters. As we can not cut-off any lexical unit,
            // we put the full path into the parts
            ssi.DatabaseName = (longSysVar.Length > 255) ? longSysVar.Substring(0, 255) : longSysVar;
            if (longSysVar.Length > 255)
            {
                longSysVar = longSysVar.Substring(255);
                int length = (longSysVar.Length > 255) ? 255 : longSysVar.Length;
                ssi.NodeName = longSysVar.Substring(0, length);
            }
            if (longSysVar.Length > 255)
            {
                longSysVar = longSysVar.Substring(255);
                int length = (longSysVar.Length > 255) ? 255 : longSysVar.Length;
                ssi.MessageName = longSysVar.Substring(0, length);
            }
            if (longSysVar.Length > 255)
            {
                longSysVar = longSysVar.Substring(255);
                int length = (longSysVar.Length > 255) ? 255 : longSysVar.Length;
                ssi.SignalName = longSysVar.Substring(0, length);
            }
            if (longSysVar.Length > 255)
            {
                longSysVar = longSysVar.Substring(255);
                int length = (longSysVar.Length > 255) ? 255 : longSysVar.Length;
                ssi.NetworkName = longSysVar.Substring(0, length);
            }
            // EnvVarName copies NetworkName, which is only non-empty for names longer than 1020
            // characters.
            ssi.EnvVarName = ssi.NetworkName;
            // FullName and Name get what remains after the cuts. That is the whole name for up to
            // 255 characters, and otherwise the last piece, such as the 90 characters in the
            // example above.
            ssi.FullName = longSysVar;

            ssi.Name = longSysVar;

            return ssi;
        }

        #endregion

        /// <summary>Handles the CellValueChanged event of the mSignalView control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void mSignalView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The multi-select service sees every committed cell change.
            this.mMultiSelectEditService.CellValueChanged(e);
        }

        private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            this.mKeyboardNavigationService.GridControlProcessGridKey(e);
        }

        private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            this.mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }

        private void mSignalView_ShownEditor(object sender, EventArgs e)
        {
            this.mKeyboardNavigationService.GridViewShownEditor();
        }

        private void mGridControl_Load(object sender, EventArgs e)
        {
            // The filter is applied on load, so a flag stored earlier through
            // SetConfiguredParametersVisibility takes effect once the grid exists.
            this.ApplyVisibilityFilter();
            this.mGeneralService.InitAppearance();
        }

        private void mSignalView_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            this.mGeneralService.ShowFilterPopupListBox(e);
        }

        private void mSignalView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // After the general service has adjusted the menu, the auto-filter-row entry is
            // removed from the column header menu.
            this.mGeneralService.PopupMenuShowing(e);
            if (e.Menu is GridViewColumnMenu)
            {
                FindRemoveItem(e.Menu, GridStringId.MenuColumnAutoFilterActive);
            }
        }
        /// <summary>
        /// Matches by the localized caption of the given string id, so it works in any UI language.
        /// Only the first match is removed, and the loop ends right after the removal so it does
        /// not continue over the changed collection.
        /// </summary>
        private void FindRemoveItem(GridViewMenu menu, GridStringId gridStringId)
        {
            foreach (DXMenuItem menuItem in menu.Items)
            {
                if (menuItem.Caption == GridLocalizer.Active.GetLocalizedString(gridStringId))
                {
                    menu.Items.Remove(menuItem);
                    break;
                }
            }
        }
        
        private void mSignalView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            this.mGeneralService.FocusedColumnChanged(e);
        }

        private void mSignalView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.mGeneralService.FocusedRowChanged(e);
        }

        /// <summary>
        /// Each tick repaints the Value cells of the visible rows.
        /// </summary>
        private void mSysVarPollingTimer_Elapsed(object sender, EventArgs e)
        {
            this.UpdateSysVarValues();
        }

        private void Measurement_OverloadChanged(object sender, IMeasurement.OverloadEventArgs e)
        {
            // Overload means the measurement queue state is not normal. The timer is re-evaluated
            // immediately.
            this.mOverload = ! e.QueueStateNormal;
            this.UpdateTimer();
        }

        internal void GlobalOptionsChanged()
        {
            // Values are repainted only when the option has really changed.
            if(mHexadicimalNumberDisplay != mApplication.Options.HexadecimalNumberDisplay)
            {
                mHexadicimalNumberDisplay = mApplication.Options.HexadecimalNumberDisplay;
                this.UpdateSysVarValues();
            }
        }

        /// <summary>
        /// Updates the displayed signal values. Does not access the active editor.
        /// Updates only the currently displayed rows.
        /// </summary>
        private void UpdateSysVarValues()
        {
            // Nothing is refreshed while the view is dragging. The drag state is also checked
            // again for each row and ends the pass early.
            if (this.mSignalView == null ||
                this.mSignalView.IsDraggingState)
            {
                return;
            }

            GridViewInfo viewInfo = this.mSignalView.GetViewInfo() as GridViewInfo;
            if (viewInfo != null &&
                viewInfo.RowsInfo != null)
            {
                // RowsInfo holds only the rows laid out on screen, so the work per tick follows
                // the visible rows and not the size of the list.
                foreach (GridRowInfo rowInfo in viewInfo.RowsInfo)
                {
                    if (this.mSignalView.IsDraggingState)
                    {
                        return;
                    }
                    VSignalPresenter signalPresenter = this.GetSignalPresenter(rowInfo.RowHandle);
                    if (signalPresenter != null &&
                        signalPresenter.Enabled)
                    {
                        VSignalInstance signalInstance = signalPresenter.GetSignalInstance();
                        if (signalInstance != null)
                        {
                            // A cell is repainted unless it is the Value cell being edited for a
                            // writable signal. That case is skipped so polling does not overwrite
                            // what the user is typing. Example: an open editor on a read-only
                            // signal's Value cell is still refreshed.
                            if (this.mSignalView.ActiveEditor == null ||
                                rowInfo.RowHandle != this.mSignalView.FocusedRowHandle ||
                                this.mSignalView.FocusedColumn != this.ColValue ||
                                !signalInstance.WriteMode)
                            {
                                this.mSignalView.RefreshRowCell(rowInfo.RowHandle, this.mColValue);
                            }
                        }
                    }
                }
            }
        }

        private void mSignalView_ColumnPositionChanged(object sender, EventArgs e)
        {
            // The sender is taken as the column. Only a change of the Value column re-evaluates
            // polling, since UpdateTimer depends on its Visible flag.
            GridColumn column = sender as GridColumn;
            if(column != null && column == this.mColValue)
            {
                this.UpdateTimer();
            }
        }

        private void mComboBoxSysVarValue_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the button at index 1 uploads. A press on the button at index 0 does nothing
            // here.
            if (e.Button.Index == 1)
            { // download button is second the button
                this.UploadSysVarValue();
            }
        }

        private void UploadSysVarValue()
        {
            // Without a group or a subscriber nothing is sent. The focused row's signal instance
            // and the group's device are passed on, and the editor closes in every case.
            if (this.mCurrentGroup != null && this.UploadSysVar != null)
            {
                VSignalPresenter signalPresenter = this.GetSignalPresenter(this.SignalView.FocusedRowHandle);
                this.UploadSysVar(this.mCurrentGroup.Device, signalPresenter.GetSignalInstance());
            }
            this.SignalView.CloseEditor();
        }

        private void mSysVarUploadBtn_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.UploadSysVarValue();
        }

        /// <summary>
        /// Draws cells gray to match the locking. For an inactive group the Enabled cell is gray
        /// while a measurement is starting, and every other cell is gray when the signal is
        /// disabled or a measurement is starting.
        /// </summary>
        private void mSignalView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            VSignalPresenter signalPresenter = this.GetSignalPresenter(e.RowHandle);
            if (signalPresenter == null) return;

            if (mCurrentGroup != null && !mCurrentGroup.Active)
            {
                if (e.Column == this.mColEnabled)
                {
                    if (VXcpConfigurator.IsMeasurementStarting)
                    {
                        DrawDisabledEditors(e);
                    }
                }
                else
                {
                    if (!signalPresenter.Enabled || VXcpConfigurator.IsMeasurementStarting)
                    {
                        DrawDisabledEditors(e);
                    }
                }
            }
            else if (e.Column == this.mColAutoRead)
            {
                // For an active group or no group, AutoRead is gray for a disabled signal, or on a
                // connected device when the mode is DAQ, Cyclic or OnConnect. Method is gray on a
                // connected device or for a disabled signal. Enabled is gray while a measurement
                // is starting, and other columns are left alone.
                if (!signalPresenter.Enabled)
                {
                    DrawDisabledEditors(e);
                }
                else if (this.mCurrentGroup != null && 
                    this.mCurrentGroup.Device.State == VDevice.DeviceState.Connected &&
                    (
                    signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.DAQ ||
                    signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.Cyclic ||
                    signalPresenter.MeasurementMethod.ReadMode == XcpSignalReadMode.OnConnect
                    )
                    )
                {
                    DrawDisabledEditors(e);
                }
            }
            else if(e.Column == this.mColMeasurementMethod)
            {
                if(mCurrentGroup != null && mCurrentGroup.Device.State == VDevice.DeviceState.Connected)
                {
                    DrawDisabledEditors(e);
                }
                else if (!signalPresenter.Enabled)
                {
                    DrawDisabledEditors(e);
                }
            }
            else if (e.Column == this.mColEnabled && VXcpConfigurator.IsMeasurementStarting)
            {
                DrawDisabledEditors(e);
            }
        }

        /// <summary>
        /// Draws editors used for <paramref name="e"/>.Column in dissabled state.
        /// Used for repository item check box and repository item combo box with
        /// single button.
        /// </summary>
        /// <param name="e">Event definition describes custom draw event.</param>
        private void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
        {
            // Only the cell's view info is changed. e.Handled is not set, so the grid still draws
            // the cell. Check boxes get a forced Disabled state with their view info recalculated,
            // and combo boxes get their first button marked disabled. The choice is based on the
            // column's ColumnEdit, not on a per-row editor.
            if(e.Column.ColumnEdit is RepositoryItemCheckEdit)
            {
                CheckEditViewInfo checkInfo = ((GridCellInfo)e.Cell).ViewInfo as CheckEditViewInfo;
                if (checkInfo == null) return;
                checkInfo.AllowOverridedState = true;
                checkInfo.OverridedState = DevExpress.Utils.Drawing.ObjectState.Disabled;
                checkInfo.CalcViewInfo(e.Graphics);
            }
            else if (e.Column.ColumnEdit is RepositoryItemComboBox)
            {
                ComboBoxViewInfo comboInfo = ((GridCellInfo)e.Cell).ViewInfo as ComboBoxViewInfo;
                RepositoryItemComboBox comboItem = e.Column.ColumnEdit as RepositoryItemComboBox;
                if (comboInfo == null || comboItem == null || comboItem.Buttons.Count == 0) return;
                EditorButtonObjectInfoArgs buttonInfo = comboInfo.ButtonInfoByButton(comboItem.Buttons[0]);
                if (buttonInfo == null) return;
                buttonInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
            }
        }

        /// <summary>
        /// Force expansion or shrink of last visible column in a group view
        /// so as panel column width and summed width of columns to be equal
        /// </summary>
        private void AdjustLastColumnSize()
        {
            // Works on the focused view and resizes its last visible column so the columns nearly
            // fill the panel width.
            if (mGridControl == null || mGridControl.FocusedView == null)
            {
                return;
            }
            GridView view = mGridControl.FocusedView as GridView;

            if (view != null && view.VisibleColumns.Count > 0)
            {
                GridViewInfo viewInfo = view.GetViewInfo() as GridViewInfo;
                if (viewInfo != null)
                {
                    // The difference is moved one step toward zero and added to the last column.
                    // Example: a panel of 500 and columns of 480 give 20, then 19, so the columns
                    // end up one short of the panel. A panel of 400 and columns of 450 give -50,
                    // then -49. A difference of 1 in either direction becomes 0 and is left as it
                    // is.
                    int diff = viewInfo.ViewRects.ColumnPanelWidth - viewInfo.ViewRects.ColumnTotalWidth;
                    if (diff < 0)
                    {
                        diff++;
                    }
                    else if (diff > 0)
                    {
                        diff--;
                    }

                    if (diff != 0)
                    {
                        view.VisibleColumns[view.VisibleColumns.Count - 1].Width += diff;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Resize event of the GridControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mGridControl_Resize(object sender, EventArgs e)
        {
            // Resize and Layout both trigger the adjustment, so the last column follows both size
            // and layout changes.
            this.AdjustLastColumnSize();
        }

        /// <summary>
        /// Handles the Layout event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mSignalView_Layout(object sender, EventArgs e)
        {
            this.AdjustLastColumnSize();
        }

        #region IControlFocusClient Explicit Implementations

        /// <summary>
        /// Forwards to the control's own Enter and Leave events, so focus clients react to focus
        /// entering or leaving this whole control.
        /// </summary>
        event EventHandler IControlFocusClient.Enter
        {
            add { this.Enter += value; }
            remove { this.Enter -= value; }
        }

        event EventHandler IControlFocusClient.Leave
        {
            add { this.Leave += value; }
            remove { this.Leave -= value; }
        }

        #endregion
    }
}                     
