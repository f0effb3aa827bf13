using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Filtering;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Toolbar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ExpandedChangeEventArgs = DevComponents.DotNetBar.ExpandedChangeEventArgs;
using Strings = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.GeneralStrings;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    ///     User control hosting the offline version of the Manual GUI
    /// </summary>
    public sealed partial class ManualGUIUserControl : UserControl, IMainUserControl, IMeasurementObserver
    {
        #region Fields

        /// <summary>
        ///     GUI settings stored by the VTS
        /// </summary>
        private readonly GuiSettingsProvider mGuiSettings;

        /// <summary>
        ///     Main controller containing the Manual GUI's business logic
        /// </summary>
        private readonly MainController mMainController;

        /// <summary>
        ///     Online state provider state to detect whether CANoe is in online mode
        /// </summary>
        private readonly IOnlineStateProvider mOnlineStateProvider;

        // Controller of the sidebar list view, created on first access
        private MGUIListViewController mListViewController;

        // Stores the user selected page
        private int mUserSelectedPage;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     True while the control owns a window handle
        /// </summary>
        public bool HasActiveHandle { get; private set; }

        /// <summary>
        ///     Tree view containing the VTS overview
        /// </summary>
        public TreeList VTSTreeOverview
        {
            get { return tvVTSOverview; }
        }

        /// <summary>
        ///     Controller of the sidebar property list
        /// </summary>
        public MGUIListViewController VTSPropertyGrid
        {
            // Created lazily on first access. Because it wraps lvSideBar, the first access must
            // come after InitializeComponent.
            get { return mListViewController ?? (mListViewController = new MGUIListViewController(lvSideBar)); }
        }

        /// <summary>
        ///     Canvas of the schematic view
        /// </summary>
        public PictureBox VTSLogicalCanvas
        {
            get { return pbCanvasSchematics; }
        }

        /// <summary>
        ///     Canvas of the physical (connector) view
        /// </summary>
        public PictureBox VTSPhysicalCanvas
        {
            get { return pbCanvasPhysical; }
        }

        /// <summary>
        ///     Toolbar of the main views
        /// </summary>
        public ToolStrip VTSPhysicalCanvasToolBar
        {
            get { return mToolstrip; }
        }

        /// <summary>
        ///     Toolbar of the code generator area
        /// </summary>
        public ToolStrip VTSCodeGenToolBar
        {
            get { return mCodeGenToolStrip; }
        }

        /// <summary>
        ///     Text box showing the generated code
        /// </summary>
        public SyntaxTextBox VTSCodeGenTextBox
        {
            get { return txtCode; }
        }

        /// <summary>
        ///     Expansion state of the code generator area
        /// </summary>
        public bool IsCodeGenExpanded
        {
            // Setting this raises SplitterExpandedChanged, which persists the state and notifies
            // the main controller.
            get { return spltCodeGen.Expanded; }
            set { spltCodeGen.Expanded = value; }
        }

        #endregion Properties

        #region Initalization_Shutdown

        /// <summary>
        ///     Class constructor that creates all sub controllers
        /// </summary>
        /// <param name="onlineStateProvider">RTE component instance to query the online state</param>
        public ManualGUIUserControl(IOnlineStateProvider onlineStateProvider)
        {
            // Must run first, because every later step uses controls created here.
            InitializeComponent();

            // Read the applied properties from VTS
            mGuiSettings = new GuiSettingsProvider();

            // Store the reference
            mOnlineStateProvider = onlineStateProvider;

            // Override PS renderer for custom color
            mToolstrip.Renderer = new CustomToolStripProfessionalRenderer();

            // Init the main controller
            mMainController = new MainController();

            // For High DPI monitors its necessary to adjust the rowheight manually
            // Bind it to the current dpi which is 100% = 96 dpi per definition
            var g = CreateGraphics();
            var sizeX = g.DpiX;
            // Scales the 16 px base row height by the screen DPI, with 96 dpi as 100 %. At 144 dpi
            // (150 %) this gives 144 / 96 * 16 = 24 px. The cast truncates, so 120 dpi gives
            // exactly 20 px.
            tvVTSOverview.RowHeight = (int) (sizeX / 96.0*16.0);

            // Sidebar is default closed
            pnlTreeView.Expanded = false;
        }

        /// <summary>
        ///     Brings this Manual GUI to the top or switches between physical and schematic view
        /// </summary>
        public void ChoosePhysicalView()
        {
            // Setting SelectedIndex raises tabMainView_SelectedIndexChanged, which overwrites
            // mUserSelectedPage with 1. The saved value is written back so that
            // ReleasePhysicalView returns to the page the user had chosen, not to the forced
            // physical page.
            var tmpPage = mUserSelectedPage;
            tabMainView.SelectedIndex = 1;
            mUserSelectedPage = tmpPage;
            tvVTSOverview.Focus();
        }

        public void ReleasePhysicalView()
        {
            // Switching back raises SelectedIndexChanged again, which stores the same index it
            // restores.
            tabMainView.SelectedIndex = mUserSelectedPage;
            tvVTSOverview.Focus();
        }
        public ViewMode GetSelectedView()
        {
            // Only index 0 counts as schematic. Any other index is reported as physical, the same
            // mapping tabMainView_SelectedIndexChanged uses.
            return tabMainView.SelectedIndex == 0 ? ViewMode.Schematic : ViewMode.Physical;
        }

        /// <summary>
        ///     Shows a message box
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="title">Caption of the message box</param>
        /// <param name="buttons">Buttons to show</param>
        /// <param name="icon">Icon to show</param>
        public void ShowMessage(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Blocks until the user closes the box.
            MessageBox.Show(message, title, buttons, icon);
        }

        /// <summary>
        ///     Sets the tool tip of the help button
        /// </summary>
        /// <param name="text">Tool tip text, ignored if null</param>
        public void SetContextSensitiveHelpLinkText(string text)
        {
            // A null text keeps the previous tool tip instead of clearing it.
            if (text != null)
                btnGlobalHelp.ToolTipText = text;
        }

        /// <summary>
        ///     Cleanup references
        /// </summary>
        public void Cleanup()
        {
            // Destroy GUI resources
            txtCode.Dispose();
            mToolstrip.Dispose();
            mCodeGenToolStrip.Dispose();
            tvVTSOverview.Dispose();

            // Unsubscribe events
            mMainController.OnSelectedObjectChanged -= OnMMainControllerOnSelectedObjectChanged;
            mMainController.Dispose();
        }

        /// <summary>
        ///     Init function to load all sub controllers after object construction and set the VTS dependency
        /// </summary>
        /// <param name="vtsInterface">VTS interface of the VTS class that containts the VTS dependency</param>
        /// <param name="channelInterface">Interface to load the channel states from the physical state of the measurement</param>
        /// <param name="svProvider">Interface to check the sysvars</param>
        public void Initialize(IVTSFunctionInterface vtsInterface, IVTSChannelStateInterface channelInterface, ISysvarProvider svProvider)
        {
            // Alert Controller that manger GUI was opened and start initialization
            mMainController.Init(this, svProvider, vtsInterface, channelInterface, mGuiSettings);

            // Subscribe for changes in order to update the manual GUI's title bar
            mMainController.OnSelectedObjectChanged += OnMMainControllerOnSelectedObjectChanged;

            // Pass GUI settings to sidebar
            lvSideBar.Initialize(mGuiSettings);

            // This must run after mMainController.Init. Restoring spltCodeGen.Expanded raises
            // SplitterExpandedChanged, which calls mMainController.CodeGenExpandedChanged.
            RestoreUserGuiSettings();
        }

        /// <summary>
        ///     Loads settings of the Manual GUI from datafs
        /// </summary>
        /// <param name="si">Serialization info containing the serialized data</param>
        public void LoadSettings(SerializationInfo si)
        {
            // Without serialization info nothing is loaded, and the settings keep the values
            // GuiSettingsProvider started with.
            if (si == null)
                return;
            mGuiSettings.LoadSettings(si);
        }

        /// <summary>
        ///     Overrides F1-Hook again since it is needed for manual GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void ManualGUIUserControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Always pop-up manual GUI's context specific help
            mMainController.OnHelpRequested(true);
        }

        /// <summary>
        ///     Raised when the control got a handle assigned
        /// </summary>
        /// <param name="e">UI Event arguments</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Set before the online check so that code reached from OnMeasurementStart already
            // sees an active handle.
            HasActiveHandle = true;

            // Check if CANoe is online
            if (mOnlineStateProvider != null && mOnlineStateProvider.Online)
            {
                // A measurement that started before the handle existed produced no start
                // notification here, so it is replayed when the handle is created.
                OnMeasurementStart(true);
            }

            // The base call raises the HandleCreated event only after the online state has been
            // replayed. OnManualGUIWasOpened runs last, after both.
            base.OnHandleCreated(e);

            // Show VTSChannelState
            mMainController.OnManualGUIWasOpened();
        }

        /// <summary>
        ///     Raised when the handle free'd
        /// </summary>
        /// <param name="e">UI Event arguments</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            HasActiveHandle = false;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        ///     Callback raised when the VTS selection changed
        /// </summary>
        /// <param name="obj">Display name of the selected object</param>
        private void OnMMainControllerOnSelectedObjectChanged(string obj)
        {
            // The title shows the fixed caption followed by the selected object's name, for
            // example "<caption> - <name>".
            Text = Strings.MainFormTitle + @" - " + obj;
        }

        #endregion Initalization_Shutdown

        #region Control

        /// <summary>
        ///     Restore and reset filter
        /// </summary>
        private void OnMTreeFilterOnCancel()
        {
            mTreeFilter.ClearFilter();
            // Collapsing raises OnPnlTreeViewExpandedChanging, which clears the filter again. That
            // second clear finds it already empty.
            pnlTreeView.Expanded = false;
            tvVTSOverview.Focus();
        }

        private void OnMTreeFilterOnFilterChanged(string filterString)
        {
            // Old conditions are removed first so that successive filter strings don't stack. A
            // null or empty string leaves no condition and shows every node.
            tvVTSOverview.FilterConditions.Clear();
            if (!string.IsNullOrEmpty(filterString))
            {
                // Matches on colName, which is bound to the DisplayName field, so only the visible
                // name is searched.
                var condition = new FilterCondition(FilterConditionEnum.Contains, colName, filterString);
                tvVTSOverview.FilterConditions.Add(condition);
            }
        }

        private void OnPnlResize(object sender, EventArgs e)
        {
            // Resize can fire during the layout done in InitializeComponent. That is before the
            // constructor assigns mGuiSettings, so the null check skips those early resizes.
            if (sender == null)
                return;
            if (mGuiSettings == null)
                return;
            if (sender == pnlTreeView)
            {
                // The tree and sidebar areas store a width, while the code generator area stores a
                // height.
                mGuiSettings.NavigationAreaSize = pnlTreeView.Size.Width;
            }
            else if (sender == pnlSidebar)
            {
                mGuiSettings.SidebarAreaSize = pnlSidebar.Size.Width;
            }
            else if (sender == pnlCodeGen)
            {
                mGuiSettings.CodeGenAreaSize = pnlCodeGen.Size.Height;
            }
        }

        /// <summary>
        ///     Tree view expand callback to set focus on filter
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">(not used)</param>
        private void OnPnlTreeViewExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (pnlTreeView.Expanded)
                mTreeFilter.Focus();
        }

        /// <summary>
        ///     Clear filter on collapse to show all items on further expand
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">(not used)</param>
        private void OnPnlTreeViewExpandedChanging(object sender, ExpandedChangeEventArgs e)
        {
            // ExpandedChanging fires before the state flips, so Expanded still being true here
            // means the panel is about to collapse.
            if (pnlTreeView.Expanded)
                mTreeFilter.ClearFilter();
        }

        /// <summary>
        ///     Callback raised if a key was pressed on the tree view to show the fixed filter
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">Event object containing the pressed character</param>
        private void OnTvVTSOverviewKeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the filter panel is open, key presses are left to the tree.
            if (pnlTreeView.Expanded)
                return;

            pnlTreeView.Expanded = true;
            // The pressed character is forwarded so that the key which opened the filter becomes
            // its first input instead of being lost.
            mTreeFilter.StartEditing(e.KeyChar);
        }

        /// <summary>
        ///     Called from VTS if an asynchronous Check... function failed with return code VTSERR_CONSTRAINT_FAILED.
        /// </summary>
        /// <param name="errorMsg">The error message</param>
        /// <remarks>
        ///     Use this function if you want to do something like notifying the user that something went wrong.
        ///     If this function is not implemented the Manual-GUI pops up a message box in that case.
        /// </remarks>
        /// <seealso cref="ReportFunctionCallFailed" />
        public void ReportConstraintCheckFailed(string errorMsg)
        {
            mMainController.ReportConstraintCheckFailed(errorMsg);
        }

        /// <summary>
        ///     Called from VTS if an asynchronous VTS function call fails (returns something different from VTSERR_OK).
        /// </summary>
        /// <remarks>
        ///     This function is called only for functions other than Check...
        /// </remarks>
        /// <param name="returnCode">The return code</param>
        /// <remarks>
        ///     Use this function if you want to do something like notifying the user that something went wrong.
        ///     If this function is notimplemented the Manual-GUI pops up a message boxin that case.
        /// </remarks>
        /// <seealso cref="ReportConstraintCheckFailed" />
        public void ReportFunctionCallFailed(int returnCode)
        {
            mMainController.ReportFunctionCallFailed(returnCode);
        }

        /// <summary>
        ///     Restores the user selected GUI settings e.g. tree size
        /// </summary>
        private void RestoreUserGuiSettings()
        {
            // Sizes are restored before the Expanded states. Each size assignment raises
            // OnPnlResize, which writes the same value back into mGuiSettings.
            pnlTreeView.Size = new System.Drawing.Size(mGuiSettings.NavigationAreaSize, pnlTreeView.Size.Height);
            spltTreeView.Expanded = mGuiSettings.IsNavigationAreaExpanded;

            pnlSidebar.Size = new System.Drawing.Size(mGuiSettings.SidebarAreaSize, pnlSidebar.Size.Height);
            spltSidebar.Expanded = mGuiSettings.IsSidebarAreaExpanded;

            pnlCodeGen.Size = new System.Drawing.Size(pnlCodeGen.Size.Width, mGuiSettings.CodeGenAreaSize);
            // Assigning Expanded raises SplitterExpandedChanged. For this splitter that also
            // informs the main controller of the restored state.
            spltCodeGen.Expanded = mGuiSettings.IsCodeGenAreaExpanded;
        }

        /// <summary>
        ///     Saves settings of the Manual GUI to datafs
        /// </summary>
        /// <param name="si">Serialization info containing the serialized data</param>
        public void SaveSettings(SerializationInfo si)
        {
            // Without serialization info nothing is written.
            if (si == null)
                return;
            mGuiSettings.SaveSettings(si);
        }

        /// <summary>
        ///     Called if the VTS sent an asynchronous callback
        /// </summary>
        /// <param name="response">Response code</param>
        public void SendAsyncRequestResponse(int response)
        {
            mMainController.SendAsyncRequestResponse(response);
        }

        /// <summary>
        ///     Callback raised if user collapsed or expanded one of the splitter
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event object</param>
        private void SplitterExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (sender == spltTreeView)
            {
                mGuiSettings.IsNavigationAreaExpanded = spltTreeView.Expanded;
            }
            else if (sender == spltSidebar)
            {
                mGuiSettings.IsSidebarAreaExpanded = spltSidebar.Expanded;
            }
            else if (sender == spltCodeGen)
            {
                mGuiSettings.IsCodeGenAreaExpanded = spltCodeGen.Expanded;
                // Only the code generator splitter is reported to the controller. The other two
                // are merely persisted.
                mMainController.CodeGenExpandedChanged(spltCodeGen.Expanded);
            }
        }

        /// <summary>
        ///     This method is invoked if a new ChannelParameter-Object is received.
        ///     Only the callback ctChannelStatesChanged calls this method.
        /// </summary>
        /// <param name="channelState">Object containing the new channel state</param>
        public void UpdateChannelState(IChannelState channelState)
        {
            mMainController.UpdateChannelState(channelState);
        }

        /// <summary>
        ///     This method is invoked if a new SensorConfig-Object is received.
        ///     Only the callback CSensorConfigChanged calls this method.
        /// </summary>
        /// <param name="sensorInfo">Object containing the new sensor info</param>
        public void UpdateSensorConfig(MguiSensorInfo sensorInfo)
        {
            mMainController.UpdateSensorConfig(sensorInfo);
            // The toolbar is a single control shared by both tabs, so it is re-parented to
            // whichever tab is currently selected.
            mToolstrip.Parent = tabMainView.SelectedTab;
        }

        /// <summary>
        ///     This method is invoked if a new VTSConfig-Object is received.
        ///     Only the callback VTSChange calls this method.
        /// </summary>
        /// <param name="vtsConfig">Ovject containing the new VTS configuration</param>
        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            mMainController.UpdateVtsConfig(vtsConfig);
            // Same re-parenting as after a sensor update, keeping the shared toolbar on the
            // visible tab.
            mToolstrip.Parent = tabMainView.SelectedTab;
        }

        /// <summary>
        ///     Callback is raised if the mouse enters the Connector area.
        ///     Used to preventfocus loss due to manual break out.
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Event object</param>
        private void pbCanvasPhysical_MouseEnter(object sender, EventArgs e)
        {
            // The physical canvas takes focus whenever the mouse enters, unless the label editor
            // is open, so the editor keeps its input.
            if (!mMainController.IsLabelEditorVisible)
            {
                pbCanvasPhysical.Focus();
            }
        }

        /// <summary>
        ///     Callback is raised if the mouse enters the Schematics area.
        ///     Used to prevent focus loss due to manual break out.
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Event object</param>
        private void pbCanvasSchematics_MouseEnter(object sender, EventArgs e)
        {
            // The schematic canvas only takes focus if this control already holds it, so hovering
            // doesn't pull focus from another window.
            if (ContainsFocus && !mMainController.IsLabelEditorVisible)
            {
                pbCanvasSchematics.Focus();
            }
        }

        /// <summary>
        ///     Callback raised if the user switched between the schematic and the physical view
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">(not used)</param>
        private void tabMainView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records the page as the user's choice. ChoosePhysicalView undoes this for its forced
            // switch.
            mUserSelectedPage = tabMainView.SelectedIndex;
            var viewMode = ViewMode.Schematic;
            // Any index other than 1 is treated as the schematic view.
            if (tabMainView.SelectedIndex == 1)
                viewMode = ViewMode.Physical;

            // The toolbar is shared by both views
            mToolstrip.Parent = tabMainView.SelectedTab;
            mMainController.OnActiveViewChanged(viewMode);
        }

        /// <summary>
        ///     Called if CANoe went online
        /// </summary>
        /// <param name="isCanoeInOnlineMode">If in online mode</param>
        public void OnMeasurementStart(bool isCanoeInOnlineMode)
        {
            mMainController.OnMeasurementStart(isCanoeInOnlineMode);
        }

        /// <summary>
        ///     Called if CANoe went offline
        /// </summary>
        public void OnMeasurementStop()
        {
            mMainController.OnMeasurementStop();
        }

        #endregion Control
    }
}
