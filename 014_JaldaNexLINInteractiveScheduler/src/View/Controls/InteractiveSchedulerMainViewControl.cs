/*
 * Main view of the scheduler: a toolbar above a three-panel layout with the network tree on the
 * left, the schedule-table and frame pages in the centre and a two-part property view on the
 * right. Selection travels in one direction: a tree selection sets SelectedNetworkTreeElement,
 * which sets SelectedNetwork and the centre page, while the focused centre item sets
 * SelectedTreeListItem. Both selections decide what the property panels show. The constructor
 * builds the child controls and hands one ViewSettings instance to each settings sink. The first
 * OnLoad binds the model and subscribes to model and command events, and Dispose removes those
 * subscriptions again. Toolbar buttons only run command-manager commands; their enabled and
 * checked states are refreshed from command and settings events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.EventHandling;
using JaldaNex.LIN.InteractiveScheduler.View.Settings;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    internal class InteractiveSchedulerMainViewControl : System.Windows.Forms.UserControl
    {
        #region Fields

        private readonly InteractiveSchedulerDataModel mInteractiveSchedulerData;
        private readonly ViewSettings mViewSettings;
        private INetwork mSelectedNetwork;
        private InteractiveScheduler.Utilities.Interfaces.ICloneableObject mSelectedNetworkTreeElement;
        private InteractiveScheduler.Utilities.Interfaces.ICloneableObject mSelectedTreeListItem;
        /// <summary>
        /// True only while InitializeView runs; child selection events are ignored then, because
        /// InitializeView reads the child selections itself once their settings are applied.
        /// </summary>
        private bool mInitializingView;
        /// <summary>
        /// Keeps a later OnLoad call from binding the view and subscribing the handlers a second
        /// time.
        /// </summary>
        private bool mLoaded;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private TripleSplitContainerControl mTripleSplitContainerControl;
        private PageSelectionControl mPageSelectionControl;
        private TabbedTreeViewControl mTabbedTreeViewControl;
        private DualPropertyControl mDualPropertyControl;
        private System.Windows.Forms.ToolStripButton tsbToggleSchedulerCommands;
        private System.Windows.Forms.ToolStripButton tsbToggleMasterCommands;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbToggleMasterMode;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so that the child controls exist when
        /// AssignViewSettingsToSinks walks the control tree. The data model may be null, in which
        /// case OnLoad leaves the view unbound.
        /// </summary>
        public InteractiveSchedulerMainViewControl(InteractiveSchedulerDataModel interactiveSchedulerData, IInteractiveCommandManager commandManager)
        {
            InitializeComponent();
            mInteractiveSchedulerData = interactiveSchedulerData;
            mViewSettings = new ViewSettings(commandManager);
            AssignViewSettingsToSinks(this, mViewSettings);
        }

        #endregion

        #region Properties

        public InteractiveScheduler.Utilities.Interfaces.ICloneableObject SelectedNetworkTreeElement
        {
            get { return mSelectedNetworkTreeElement; }

            // The equality check makes reassigning the same object a no-op, so change handling
            // runs only on a real change; the two properties below follow the same pattern.
            private set
            {
                if (mSelectedNetworkTreeElement == value)
                    return;
                mSelectedNetworkTreeElement = value;
                OnSelectedNetworkTreeElementChanged();
            }
        }

        public InteractiveScheduler.Utilities.Interfaces.ICloneableObject SelectedTreeListItem
        {
            get { return mSelectedTreeListItem; }

            private set
            {
                if (mSelectedTreeListItem == value)
                    return;
                mSelectedTreeListItem = value;
                OnSelectedTreeListItemChanged();
            }
        }

        public INetwork SelectedNetwork
        {
            get { return mSelectedNetwork; }

            private set
            {
                if (mSelectedNetwork == value)
                    return;
                mSelectedNetwork = value;
                OnSelectedNetworkChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changes the single ViewSettings instance that was handed to every sink in the
        /// constructor.
        /// </summary>
        public void SetNumberFormat(bool hexadecimalNumberDisplay)
        {
            mViewSettings.HexadecimalNumberDisplay = hexadecimalNumberDisplay;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Detaches the handlers that InitializeView attached, so the model and command objects
        /// stop referencing this control. The IsCANoe check matches the condition under which the
        /// master-mode handler was subscribed. Passing null clears the settings reference in every
        /// sink.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (mInteractiveSchedulerData != null)
                {
                    mInteractiveSchedulerData.Networks.ListChanged -= Networks_ListChanged;
                    mInteractiveSchedulerData.Settings.CaplFilterSettings.PropertyChanged -= CaplFilterSettings_PropertyChanged;
                }
                mViewSettings.CommandManager.ToggleCaplFilterCommand.CanExecuteChanged -= ToggleCaplFilterCommand_CanExecuteChanged;
                if (mViewSettings.CommandManager.IsCANoe)
                    mViewSettings.CommandManager.ToggleMasterModeCommand.CanExecuteChanged -= ToggleMasterModeCommand_CanExecuteChanged;
                AssignViewSettingsToSinks(this, null);
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (mLoaded)
                return;
            if (mInteractiveSchedulerData != null)
            {
                InitializeView();
            }
            mLoaded = true;
        }

        #endregion

        #region Auxiliaries

        /// <summary>
        /// Walks the control tree depth-first, assigning the settings to this control and to every
        /// descendant that implements IViewSettingsSink, whatever its nesting level.
        /// </summary>
        private void AssignViewSettingsToSinks(System.Windows.Forms.Control control, IViewSettings viewSettings)
        {
            if (control == null)
                return;

            if (control is IViewSettingsSink)
                ((IViewSettingsSink)control).ViewSettings = viewSettings;

            foreach (var childControl in control.Controls.Cast<System.Windows.Forms.Control>())
            {
                AssignViewSettingsToSinks(childControl, viewSettings);
            }
        }

        /// <summary>
        /// Each child gets its stored tree or splitter settings before its current selection is
        /// read. Assigning the selections here runs the change handlers directly, since the guard
        /// flag only blocks the child events.
        /// </summary>
        private void InitializeView()
        {
            mInitializingView = true;

            // Init tabbed tree view
            mTabbedTreeViewControl.SelectedNetworks = mInteractiveSchedulerData.Networks;
            mTabbedTreeViewControl.SetNetworkTreeSettings(mInteractiveSchedulerData.ViewData.NetworkTreeSettings);
            SelectedNetworkTreeElement = mTabbedTreeViewControl.SelectedNetworkTreeElement;

            // Init page selection control
            mPageSelectionControl.SetScheduleTableTreeSettings(mInteractiveSchedulerData.ViewData.ScheduleTableTreeSettings);
            mPageSelectionControl.SetFramesTreeSettings(mInteractiveSchedulerData.ViewData.FramesTreeSettings);
            mPageSelectionControl.SetFramesSplitterSettings(mInteractiveSchedulerData.ViewData.FramesSplitterSettings);
            SelectedTreeListItem = mPageSelectionControl.FocusedCloneableObject;

            // Init dual property control
            mDualPropertyControl.SetSplitterSettings(mInteractiveSchedulerData.ViewData.PropertyViewSplitterSettings);
            mDualPropertyControl.BothPropertyControlsVisible = false;

            // Init view control
            mTripleSplitContainerControl.SetLeftSplitterSettings(mInteractiveSchedulerData.ViewData.MainViewLeftSplitterSettings);
            mTripleSplitContainerControl.SetRightSplitterSettings(mInteractiveSchedulerData.ViewData.MainViewRightSplitterSettings);

            mInteractiveSchedulerData.Networks.ListChanged += Networks_ListChanged;

            mInteractiveSchedulerData.Settings.CaplFilterSettings.PropertyChanged += CaplFilterSettings_PropertyChanged;
            // Calling the handlers with null arguments brings the toolbar in line with the current
            // state now, because the events only report later changes.
            CaplFilterSettings_PropertyChanged(null, null);
            mViewSettings.CommandManager.ToggleCaplFilterCommand.CanExecuteChanged += ToggleCaplFilterCommand_CanExecuteChanged;
            ToggleCaplFilterCommand_CanExecuteChanged(null, null);
            if (mViewSettings.CommandManager.IsCANoe)
            {
                mViewSettings.CommandManager.ToggleMasterModeCommand.CanExecuteChanged += ToggleMasterModeCommand_CanExecuteChanged;
                ToggleMasterModeCommand_CanExecuteChanged(null, null);
            }
            else
            {
                // Outside CANoe the master-mode command is never subscribed to, and its button is
                // hidden.
                tsbToggleMasterMode.Visible = false;
            }

            mInitializingView = false;
        }

        private void OnSelectedNetworkTreeElementChanged()
        {
            // Takes the owning network when the element is an INetworkMember; otherwise it falls
            // back to the first network, or null when the list is empty.
            SelectedNetwork = (SelectedNetworkTreeElement as INetworkMember)?.Network ?? mInteractiveSchedulerData.Networks.FirstOrDefault();

            // Nodes and node lists open the frames page, with the element as the frame container;
            // any other element opens the schedule-tables page.
            if (SelectedNetworkTreeElement is INode || SelectedNetworkTreeElement is INodeList)
            {
                mPageSelectionControl.SelectedInteractiveSchedulerTabPage = InteractiveSchedulerTabPageType.PageFrames;
                mPageSelectionControl.SelectedFrameContainer = SelectedNetworkTreeElement;
            }
            else
            {
                mPageSelectionControl.SelectedInteractiveSchedulerTabPage = InteractiveSchedulerTabPageType.PageScheduleTables;
            }
            UpdateActivePropertyObject();
        }

        private void OnSelectedTreeListItemChanged()
        {
            UpdateActivePropertyObject();
        }

        private void OnSelectedNetworkChanged()
        {
            // A null network clears the schedule-table list in the centre page.
            mPageSelectionControl.SelectedScheduleTables = SelectedNetwork?.ScheduleTables;
        }

        /// <summary>
        /// When the network tree has focus and a network or network list is selected, the upper
        /// panel shows SelectedNetwork and the lower panel is cleared. In every other case the
        /// upper panel shows the centre item if it is an IPropertyList, and the lower panel shows
        /// its node if it is an INodeMember. Both panels are shown only when the lower object
        /// exists and differs from the upper one. For example, an item whose Node is N shows the
        /// item above N, while an item with no node leaves only the upper panel visible.
        /// </summary>
        private void UpdateActivePropertyObject()
        {
            if (mTabbedTreeViewControl.ContainsFocus &&
                (SelectedNetworkTreeElement is INetwork || SelectedNetworkTreeElement is INetworkList))
            {
                mDualPropertyControl.UpperPanelPropertyObject = SelectedNetwork;
                mDualPropertyControl.LowerPanelPropertyObject = null;
            }
            else
            {
                mDualPropertyControl.UpperPanelPropertyObject = SelectedTreeListItem as InteractiveScheduler.Utilities.Interfaces.IPropertyList;
                mDualPropertyControl.LowerPanelPropertyObject = (SelectedTreeListItem as INodeMember)?.Node;
            }
            mDualPropertyControl.BothPropertyControlsVisible = 
                mDualPropertyControl.UpperPanelPropertyObject != mDualPropertyControl.LowerPanelPropertyObject &&
                mDualPropertyControl.LowerPanelPropertyObject != null;
        }

        /// <summary>
        /// Ignores which property changed and refreshes both check states on every notification; it
        /// is also called with null arguments during initialization.
        /// </summary>
        private void CaplFilterSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            tsbToggleMasterCommands.Checked = mInteractiveSchedulerData.Settings.CaplFilterSettings.FilterCaplMasterCommands;
            tsbToggleSchedulerCommands.Checked = mInteractiveSchedulerData.Settings.CaplFilterSettings.FilterCaplSchedulerCommands;
        }

        #endregion

        #region Event Handling

        private void InteractiveSchedulerMainViewControl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens help through the command manager with default arguments; the event arguments
            // are not used.
            mViewSettings.CommandManager.ShowHelpCommand.Execute(new ShowHelpCommandArgs());
        }

        /// <summary>
        /// During initialization the selection is read directly in InitializeView, so the event is
        /// dropped here.
        /// </summary>
        private void mTabbedTreeViewControl_SelectedNetworkTreeElementChanged(object sender, System.EventArgs e)
        {
            if (mInitializingView)
                return;
            SelectedNetworkTreeElement = mTabbedTreeViewControl.SelectedNetworkTreeElement;
        }

        /// <summary>
        /// Tree focus can change which panel content UpdateActivePropertyObject chooses, even when
        /// no selection changes.
        /// </summary>
        private void mTabbedTreeViewControl_TreeListGotFocus(object sender, System.EventArgs e)
        {
            UpdateActivePropertyObject();
        }

        private void mPageSelectionControl_FocusedCloneableObjectChanged(object sender, System.EventArgs e)
        {
            if (mInitializingView)
                return;
            SelectedTreeListItem = mPageSelectionControl.FocusedCloneableObject;
        }

        private void mPageSelectionControl_TreeListGotFocus(object sender, System.EventArgs e)
        {
            UpdateActivePropertyObject();
        }

        /// <summary>
        /// Reacts only to an addition while no network is selected. For example, if the list was
        /// empty at load, the first network added becomes SelectedNetwork and its schedule tables
        /// appear. The tree element selection is left unchanged.
        /// </summary>
        private void Networks_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded && SelectedNetwork == null)
            {
                SelectedNetwork = mInteractiveSchedulerData.Networks.First();
            }
        }

        /// <summary>
        /// The command is queried once for each filter flag, so each button is enabled
        /// independently of the other.
        /// </summary>
        private void ToggleCaplFilterCommand_CanExecuteChanged(object sender, System.EventArgs e)
        {
            var toggleCaplCommandArgsScheduler = new ToggleCaplFilterCommandArgs
            {
                ToggleFilterCaplSchedulerCommands = true
            };
            var toggleCaplCommandArgsMaster = new ToggleCaplFilterCommandArgs
            {
                ToggleFilterCaplMasterCommands = true
            };
            tsbToggleSchedulerCommands.Enabled = mViewSettings.CommandManager.ToggleCaplFilterCommand.CanExecute(toggleCaplCommandArgsScheduler);
            tsbToggleMasterCommands.Enabled = mViewSettings.CommandManager.ToggleCaplFilterCommand.CanExecute(toggleCaplCommandArgsMaster);
        }

        /// <summary>
        /// IsMasterModeActive is read from the arguments after CanExecute, so the checked state
        /// reflects what CanExecute left in them.
        /// </summary>
        private void ToggleMasterModeCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            var toggleMasterModeCommandArgs = new ToggleMasterModeCommandArgs();
            tsbToggleMasterMode.Enabled = mViewSettings.CommandManager.ToggleMasterModeCommand.CanExecute(toggleMasterModeCommandArgs);
            tsbToggleMasterMode.Checked = toggleMasterModeCommandArgs.IsMasterModeActive;
        }

        /// <summary>
        /// Checked is not set here; it follows from the resulting settings change through
        /// CaplFilterSettings_PropertyChanged.
        /// </summary>
        private void tsbToggleMasterCommands_Click(object sender, System.EventArgs e)
        {
            var toggleCommandArgs = new ToggleCaplFilterCommandArgs
            {
                ToggleFilterCaplMasterCommands = true
            };
            mViewSettings.CommandManager.ToggleCaplFilterCommand.Execute(toggleCommandArgs);
        }

        /// <summary>
        /// The button's checked state is refreshed through
        /// ToggleMasterModeCommand_CanExecuteChanged, not in this handler.
        /// </summary>
        private void tsbToggleMasterMode_Click(object sender, System.EventArgs e)
        {
            var toggleMasterModeCommandArgs = new ToggleMasterModeCommandArgs();
            mViewSettings.CommandManager.ToggleMasterModeCommand.Execute(toggleMasterModeCommandArgs);
        }

        private void tsbToggleSchedulerCommands_Click(object sender, EventArgs e)
        {
            var toggleCommandArgs = new ToggleCaplFilterCommandArgs
            {
                ToggleFilterCaplSchedulerCommands = true
            };
            mViewSettings.CommandManager.ToggleCaplFilterCommand.Execute(toggleCommandArgs);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: the tree view goes in the left panel, the page control in the centre
        /// and the property control on the right. It also wires the child selection and focus
        /// events to the handlers above, and applies the localized resources for each control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractiveSchedulerMainViewControl));
            this.mTripleSplitContainerControl = new TripleSplitContainerControl();
            this.mPageSelectionControl = new PageSelectionControl();
            this.mTabbedTreeViewControl = new TabbedTreeViewControl();
            this.mDualPropertyControl = new DualPropertyControl();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbToggleSchedulerCommands = new System.Windows.Forms.ToolStripButton();
            this.tsbToggleMasterCommands = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToggleMasterMode = new System.Windows.Forms.ToolStripButton();
            this.mTripleSplitContainerControl.CenterPanel.SuspendLayout();
            this.mTripleSplitContainerControl.LeftPanel.SuspendLayout();
            this.mTripleSplitContainerControl.RightPanel.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTripleSplitContainerControl
            // 
            this.mTripleSplitContainerControl.CenterPanel.Controls.Add(this.mPageSelectionControl);
            resources.ApplyResources(this.mTripleSplitContainerControl.CenterPanel, "mTripleSplitContainerControl.CenterPanel");
            this.mTripleSplitContainerControl.CenterPanel.Name = "CenterPanel";
            resources.ApplyResources(this.mTripleSplitContainerControl, "mTripleSplitContainerControl");
            this.mTripleSplitContainerControl.LeftPanel.Controls.Add(this.mTabbedTreeViewControl);
            resources.ApplyResources(this.mTripleSplitContainerControl.LeftPanel, "mTripleSplitContainerControl.LeftPanel");
            this.mTripleSplitContainerControl.LeftPanel.Name = "LeftPanel";
            this.mTripleSplitContainerControl.LeftPanelWidth = 200;
            this.mTripleSplitContainerControl.Name = "mTripleSplitContainerControl";
            this.mTripleSplitContainerControl.RightPanel.Controls.Add(this.mDualPropertyControl);
            resources.ApplyResources(this.mTripleSplitContainerControl.RightPanel, "mTripleSplitContainerControl.RightPanel");
            this.mTripleSplitContainerControl.RightPanel.Name = "RightPanel";
            this.mTripleSplitContainerControl.RightPanelWidth = 200;
            // 
            // mPageSelectionControl
            // 
            resources.ApplyResources(this.mPageSelectionControl, "mPageSelectionControl");
            this.mPageSelectionControl.Name = "mPageSelectionControl";
            this.mPageSelectionControl.SelectedFrameContainer = null;
            this.mPageSelectionControl.SelectedInteractiveSchedulerTabPage = InteractiveSchedulerTabPageType.PageScheduleTables;
            this.mPageSelectionControl.SelectedScheduleTables = null;
            this.mPageSelectionControl.FocusedCloneableObjectChanged += new System.EventHandler(this.mPageSelectionControl_FocusedCloneableObjectChanged);
            this.mPageSelectionControl.TreeListGotFocus += new System.EventHandler(this.mPageSelectionControl_TreeListGotFocus);
            // 
            // mTabbedTreeViewControl
            // 
            resources.ApplyResources(this.mTabbedTreeViewControl, "mTabbedTreeViewControl");
            this.mTabbedTreeViewControl.Name = "mTabbedTreeViewControl";
            this.mTabbedTreeViewControl.SelectedNetworks = null;
            this.mTabbedTreeViewControl.SelectedNetworkTreeElement = null;
            this.mTabbedTreeViewControl.SelectedNetworkTreeElementChanged += new System.EventHandler(this.mTabbedTreeViewControl_SelectedNetworkTreeElementChanged);
            this.mTabbedTreeViewControl.TreeListGotFocus += new System.EventHandler(this.mTabbedTreeViewControl_TreeListGotFocus);
            // 
            // mDualPropertyControl
            // 
            resources.ApplyResources(this.mDualPropertyControl, "mDualPropertyControl");
            this.mDualPropertyControl.LowerPanelPropertyObject = null;
            this.mDualPropertyControl.Name = "mDualPropertyControl";
            this.mDualPropertyControl.SplitterPosition = 200;
            this.mDualPropertyControl.UpperPanelPropertyObject = null;
            // 
            // mToolStrip
            // 
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbToggleSchedulerCommands,
            this.tsbToggleMasterCommands,
            this.toolStripSeparator1,
            this.tsbToggleMasterMode});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // tsbToggleSchedulerCommands
            // 
            this.tsbToggleSchedulerCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToggleSchedulerCommands.Image = Resources.FilterSchedulerCommands;
            resources.ApplyResources(this.tsbToggleSchedulerCommands, "tsbToggleSchedulerCommands");
            this.tsbToggleSchedulerCommands.Name = "tsbToggleSchedulerCommands";
            this.tsbToggleSchedulerCommands.Click += new System.EventHandler(this.tsbToggleSchedulerCommands_Click);
            // 
            // tsbToggleMasterCommands
            // 
            this.tsbToggleMasterCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToggleMasterCommands.Image = Resources.FilterMasterCommands;
            resources.ApplyResources(this.tsbToggleMasterCommands, "tsbToggleMasterCommands");
            this.tsbToggleMasterCommands.Name = "tsbToggleMasterCommands";
            this.tsbToggleMasterCommands.Click += new System.EventHandler(this.tsbToggleMasterCommands_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbToggleMasterMode
            // 
            this.tsbToggleMasterMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToggleMasterMode.Image = Resources.ToggleMasterMode;
            this.tsbToggleMasterMode.Name = "tsbToggleMasterMode";
            resources.ApplyResources(this.tsbToggleMasterMode, "tsbToggleMasterMode");
            this.tsbToggleMasterMode.Click += new System.EventHandler(this.tsbToggleMasterMode_Click);
            // 
            // InteractiveSchedulerMainViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTripleSplitContainerControl);
            this.Controls.Add(this.mToolStrip);
            this.Name = "InteractiveSchedulerMainViewControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.InteractiveSchedulerMainViewControl_HelpRequested);
            this.mTripleSplitContainerControl.CenterPanel.ResumeLayout(false);
            this.mTripleSplitContainerControl.LeftPanel.ResumeLayout(false);
            this.mTripleSplitContainerControl.RightPanel.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
